/*
 * Checks the engine wrapper against a known results file: the column names, the display rows built
 * from it, and that saving writes the results and the ignore list back unchanged. A second test
 * checks that a data folder with no files gives no rows, and that saving writes empty documents
 * into a folder that did not exist before.
 */
using System;
using System.IO;
using Xunit;

namespace dupeGuru.Tests
{
    public class AppTests
    {
        /// <summary>
        /// Formats seconds since the Unix epoch in local time, which is how the Created and
        /// Modified columns are expected to appear.
        /// </summary>
        static string Time(long seconds)
        {
            return DateTimeOffset.FromUnixTimeSeconds(seconds).LocalDateTime.ToString("yyyy/MM/dd HH:mm");
        }

        [Fact]
        public void LoadedResultsGiveTheComputedRowsAndAreWrittenBackTheSame()
        {
            string appdata;
            var app = Engine.LoadedApp(out appdata);
            string ignoreList = "<ignore_list><pair first=\"/data/a.txt\" second=\"/data/b.txt\" /></ignore_list>";
            File.WriteAllText(Path.Combine(appdata, "ignore_list.xml"), ignoreList);
            app.LoadIgnoreList();

            Assert.Equal(new[] { "Filename", "Folder", "Size (KB)", "Kind", "Created", "Modified", "Match %" }, app.ColumnNames);
            string[][] rows = app.Rows;
            Assert.Equal(4, rows.Length);
            // The expected sizes show that 204800 bytes is shown as "200" KB and 1025 bytes as
            // "2", so the size column rounds up. Match % is the group's percentage.
            Assert.Equal(new[] { "beach.jpg", "/data/photos", "200", "jpg", Time(1700000000), Time(1700003600), "100" }, rows[0]);
            Assert.Equal("/data/backup", rows[1][1]);
            Assert.Equal(new[] { "report.txt", "/data/docs", "2", "txt", Time(1690000000), Time(1690500000), "87" }, rows[2]);
            // A file name with no extension gives an empty Kind.
            Assert.Equal(new[] { "notes", "/data/old", "0", "", Time(1680000000), Time(1680000060), "87" }, rows[3]);

            // Deleting both files first makes sure the comparisons read what Save and
            // SaveIgnoreList have just written.
            File.Delete(Path.Combine(appdata, "last_results.xml"));
            File.Delete(Path.Combine(appdata, "ignore_list.xml"));
            app.Save();
            app.SaveIgnoreList();
            Assert.Equal(Engine.Results, File.ReadAllText(Path.Combine(appdata, "last_results.xml")));
            Assert.Equal(ignoreList, File.ReadAllText(Path.Combine(appdata, "ignore_list.xml")));
        }

        [Fact]
        public void NoFilesGiveNoResultsAndSavingCreatesTheFolder()
        {
            string appdata = Engine.NewAppData();
            var app = Engine.NewApp(appdata);
            app.LoadIgnoreList();
            app.Load();
            Assert.Empty(app.Rows);

            // The appdata folder was never created, so these calls have to create it themselves.
            app.Save();
            app.SaveIgnoreList();
            Assert.Equal("<results />", File.ReadAllText(Path.Combine(appdata, "last_results.xml")));
            Assert.Equal("<ignore_list />", File.ReadAllText(Path.Combine(appdata, "ignore_list.xml")));
        }
    }
}
