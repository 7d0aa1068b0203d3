/*
 * Checks that preferences survive a save and load round trip, and that defaults come back both
 * from loading with no file and from ResetToDefault. Fields puts every preference into one array,
 * with the widths joined into a string, so a whole state can be compared with a single
 * Assert.Equal. Change moves every field away from its default.
 */
using System.IO;
using OBTARIX.DupeGuru.Base;
using Xunit;

namespace dupeGuru.Tests
{
    public class PreferencesTests
    {
        static object[] Fields(Preferences pref)
        {
            return new object[] { pref.ScanType, pref.WordWeighting, pref.MatchSimilarWords, pref.IgnoreSmallFiles,
                pref.SmallFileThreshold, pref.FilterHardness, pref.CopyMove, pref.MixFileKind, pref.UseRegexpFilter,
                pref.DeleteEmptyFolders, string.Join(",", pref.ColumnWidths) };
        }

        /// <summary>
        /// The expected defaults, in the order that Fields returns them.
        /// </summary>
        static readonly object[] Defaults = { ScanType.Contents, true, false, true, 5, 80, 0, false, false, false,
            "200,280,75,100,100,100,60" };

        static void Change(Preferences pref)
        {
            pref.ScanType = ScanType.FileName;
            pref.WordWeighting = false;
            pref.MatchSimilarWords = true;
            pref.IgnoreSmallFiles = false;
            pref.SmallFileThreshold = 42;
            pref.FilterHardness = 63;
            pref.CopyMove = 2;
            pref.MixFileKind = true;
            pref.UseRegexpFilter = true;
            pref.DeleteEmptyFolders = true;
            pref.ColumnWidths = new[] { 1, 2, 3, 4, 5, 6, 7 };
        }

        [Fact]
        public void SaveThenLoadKeepsEveryField()
        {
            string appdata = Engine.NewAppData();
            var saved = new Preferences();
            Change(saved);
            saved.Save();
            // Save creates the new folder and writes exactly one file into it.
            Assert.Single(Directory.GetFiles(appdata));

            var loaded = new Preferences();
            loaded.Load();
            Assert.Equal(new object[] { ScanType.FileName, false, true, false, 42, 63, 2, true, true, true,
                "1,2,3,4,5,6,7" }, Fields(loaded));
        }

        [Fact]
        public void NoFileGivesTheDefaultsAndResetRestoresThem()
        {
            Engine.NewAppData();
            var pref = new Preferences();
            Change(pref);
            // The new folder holds no file, so Load has to replace every changed value with its
            // default.
            pref.Load();
            Assert.Equal(Defaults, Fields(pref));

            Change(pref);
            pref.ResetToDefault();
            Assert.Equal(Defaults, Fields(pref));
        }
    }
}
