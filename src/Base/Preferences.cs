/*
 * Keeps the user's settings as plain fields and moves them to and from one config file through a
 * custom "main" section. The constructor builds the file path and sets every field to its default.
 * Load opens the file, adding an empty main section when none is there, and copies its values into
 * the fields. Save does the reverse and writes the file. Derived classes can extend the defaults,
 * the section type and the load and save steps through the virtual members.
 */
using System;
using System.Configuration;
using System.IO;

namespace OBTARIX.DupeGuru.Base
{
    /// <summary>
    /// The "main" config section. Its defaults match Preferences.ResetToDefault; an empty
    /// ColumnWidths stands for the default widths.
    /// </summary>
    public class MainSection : ConfigurationSection
    {
        /// <summary>
        /// When the file holds no value for a key, the section returns the DefaultValue given here.
        /// </summary>
        [ConfigurationProperty("FilterHardness", DefaultValue = 80)]
        public int FilterHardness
        {
            get { return (int)this["FilterHardness"]; }
            set { this["FilterHardness"] = value; }
        }

        [ConfigurationProperty("CopyMove", DefaultValue = 0)]
        public int CopyMove
        {
            get { return (int)this["CopyMove"]; }
            set { this["CopyMove"] = value; }
        }

        [ConfigurationProperty("MixFileKind", DefaultValue = false)]
        public bool MixFileKind
        {
            get { return (bool)this["MixFileKind"]; }
            set { this["MixFileKind"] = value; }
        }

        [ConfigurationProperty("UseRegexpFilter", DefaultValue = false)]
        public bool UseRegexpFilter
        {
            get { return (bool)this["UseRegexpFilter"]; }
            set { this["UseRegexpFilter"] = value; }
        }

        [ConfigurationProperty("DeleteEmptyFolders", DefaultValue = false)]
        public bool DeleteEmptyFolders
        {
            get { return (bool)this["DeleteEmptyFolders"]; }
            set { this["DeleteEmptyFolders"] = value; }
        }

        /// <summary>
        /// The widths, comma-separated.
        /// </summary>
        [ConfigurationProperty("ColumnWidths", DefaultValue = "")]
        public string ColumnWidths
        {
            get { return (string)this["ColumnWidths"]; }
            set { this["ColumnWidths"] = value; }
        }
    }

    /// <summary>
    /// Preferences kept in one config file in the per-user data folder. The file's name holds the
    /// format version, so a file of another version is not read.
    /// </summary>
    public class Preferences
    {
        public int FilterHardness;
        public int CopyMove;
        public bool MixFileKind;
        public bool UseRegexpFilter;
        public bool DeleteEmptyFolders;
        public int[] ColumnWidths;

        private string _path;

        public Preferences(int version, string appName, string appdata)
        {
            // With appName "app" and version 2 the path is appdata\app.2.config.
            _path = Path.Combine(appdata, string.Format("{0}.{1}.config", appName, version));
            // Fields hold defaults from the start, so a Preferences used without Load still has
            // values. Because this call is virtual, a derived override runs here, before the
            // derived constructor's body.
            ResetToDefault();
        }

        public virtual void ResetColumnsToDefault()
        {
            ColumnWidths = new int[] { 100, 100, 100, 100, 100, 100, 100 };
        }

        public virtual void ResetToDefault()
        {
            FilterHardness = 80;
            CopyMove = 0;
            MixFileKind = false;
            UseRegexpFilter = false;
            DeleteEmptyFolders = false;
            ResetColumnsToDefault();
        }

        /// <summary>
        /// Lets a derived class put its own section subclass into a file that has none, so its
        /// extra properties exist before they are read or written.
        /// </summary>
        protected virtual MainSection _newMainSection()
        {
            return new MainSection();
        }

        protected virtual void _loadMainSection(Configuration conf)
        {
            MainSection section = (MainSection)conf.Sections["main"];
            FilterHardness = section.FilterHardness;
            CopyMove = section.CopyMove;
            MixFileKind = section.MixFileKind;
            UseRegexpFilter = section.UseRegexpFilter;
            DeleteEmptyFolders = section.DeleteEmptyFolders;
            // An empty string means no widths were stored, so the defaults are used. Otherwise
            // "120,80,60" becomes {120, 80, 60}, and a non-numeric entry makes int.Parse throw a
            // FormatException out of Load.
            if (section.ColumnWidths == "")
                ResetColumnsToDefault();
            else
                ColumnWidths = Array.ConvertAll(section.ColumnWidths.Split(','), int.Parse);
        }

        protected virtual void _saveMainSection(Configuration conf)
        {
            MainSection section = (MainSection)conf.Sections["main"];
            section.FilterHardness = FilterHardness;
            section.CopyMove = CopyMove;
            section.MixFileKind = MixFileKind;
            section.UseRegexpFilter = UseRegexpFilter;
            section.DeleteEmptyFolders = DeleteEmptyFolders;
            // The reverse of the load step: {120, 80, 60} is stored as "120,80,60".
            section.ColumnWidths = string.Join(",", ColumnWidths);
        }

        private Configuration _open()
        {
            ExeConfigurationFileMap map = new ExeConfigurationFileMap();
            map.ExeConfigFilename = _path;
            // With ConfigurationUserLevel.None only the mapped file is opened, and if that file
            // does not exist yet the configuration starts empty.
            Configuration conf = ConfigurationManager.OpenMappedExeConfiguration(map, ConfigurationUserLevel.None);
            // Adding a missing main section lets both Load and Save cast Sections["main"] without
            // a null check. On Load this yields the section's defaults.
            if (conf.Sections["main"] == null)
                conf.Sections.Add("main", _newMainSection());
            return conf;
        }

        public void Load()
        {
            _loadMainSection(_open());
        }

        public void Save()
        {
            // The per-user folder may not exist yet, and writing the file needs it.
            // CreateDirectory does nothing when the folder already exists.
            Directory.CreateDirectory(Path.GetDirectoryName(_path));
            Configuration conf = _open();
            _saveMainSection(conf);
            // ForceSave writes the section even when the configuration system sees its values as
            // unchanged or equal to the defaults.
            conf.Sections["main"].SectionInformation.ForceSave = true;
            conf.Save();
        }
    }
}
