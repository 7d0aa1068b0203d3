/*
 * Keeps five scan settings as plain fields on Preferences and copies them to and from the "main"
 * configuration section. Its MainSection subclass declares those settings as configuration
 * properties with defaults. Load and save each run the base step first and then copy the five
 * extra values, so the base class still handles its own settings. _newMainSection returns the
 * derived section type that both copy steps cast to. The defaults appear three times, in the
 * attributes, the field initializers and ResetToDefault, and must be kept equal.
 */
using System.Windows.Forms;

using OBTARIX.DupeGuru.Base;
using dupeGuru;
using System.Configuration;

namespace dupeGuru
{
    public class MainSection : OBTARIX.DupeGuru.Base.MainSection
    {
        [ConfigurationProperty("ScanType", DefaultValue = ScanType.Contents)]
        public ScanType ScanType
        {
            get { return (ScanType)this["ScanType"]; }
            set { this["ScanType"] = value; }
        }

        [ConfigurationProperty("WordWeighting", DefaultValue = true)]
        public bool WordWeighting
        {
            get { return (bool)this["WordWeighting"]; }
            set { this["WordWeighting"] = value; }
        }

        [ConfigurationProperty("MatchSimilarWords", DefaultValue = false)]
        public bool MatchSimilarWords
        {
            get { return (bool)this["MatchSimilarWords"]; }
            set { this["MatchSimilarWords"] = value; }
        }

        [ConfigurationProperty("IgnoreSmallFiles", DefaultValue = true)]
        public bool IgnoreSmallFiles
        {
            get { return (bool)this["IgnoreSmallFiles"]; }
            set { this["IgnoreSmallFiles"] = value; }
        }

        /// <summary>
        /// The preferences dialog shows this threshold next to a KB label.
        /// </summary>
        [ConfigurationProperty("SmallFileThreshold", DefaultValue = 5)]
        public int SmallFileThreshold
        {
            get { return (int)this["SmallFileThreshold"]; }
            set { this["SmallFileThreshold"] = value; }
        }
    }
    public class Preferences : OBTARIX.DupeGuru.Base.Preferences
    {
        public ScanType ScanType = ScanType.Contents;
        public bool WordWeighting = true;
        public bool MatchSimilarWords = false;
        public bool IgnoreSmallFiles = true;
        public int SmallFileThreshold = 5;
        
        /// <summary>
        /// Program.AppData must already be set here; Main assigns it before constructing
        /// Preferences.
        /// </summary>
        public Preferences() : base(4, "dupeGuru", Program.AppData) {}
                
        public override void ResetColumnsToDefault()
        {
            // Base widths are set first and then overridden for columns 0, 1, 2 and 6; the other
            // columns keep the base widths.
            base.ResetColumnsToDefault();
            ColumnWidths[0] = 200;
            ColumnWidths[1] = 280;
            ColumnWidths[2] = 75;
            ColumnWidths[6] = 60;
        }

        public override void ResetToDefault()
        {
            base.ResetToDefault();
            this.ScanType = ScanType.Contents;
            this.WordWeighting = true;
            this.MatchSimilarWords = false;
            this.IgnoreSmallFiles = true;
            this.SmallFileThreshold = 5;
        }

        protected override void _loadMainSection(System.Configuration.Configuration conf)
        {
            base._loadMainSection(conf);
            // If "main" is absent, the cast yields null and the first property read throws
            // NullReferenceException.
            MainSection section = (MainSection)conf.Sections["main"];
            this.ScanType = section.ScanType;
            this.WordWeighting = section.WordWeighting;
            this.MatchSimilarWords = section.MatchSimilarWords;
            this.IgnoreSmallFiles = section.IgnoreSmallFiles;
            this.SmallFileThreshold = section.SmallFileThreshold;
        }

        protected override OBTARIX.DupeGuru.Base.MainSection _newMainSection()
        {
            return new MainSection();
        }

        protected override void _saveMainSection(System.Configuration.Configuration conf)
        {
            base._saveMainSection(conf);
            // This method only assigns section properties and never calls conf.Save itself.
            MainSection section = (MainSection)conf.Sections["main"];
            section.ScanType = this.ScanType;
            section.WordWeighting = this.WordWeighting;
            section.MatchSimilarWords = this.MatchSimilarWords;
            section.IgnoreSmallFiles = this.IgnoreSmallFiles;
            section.SmallFileThreshold = this.SmallFileThreshold;
        }
    }
}
