/*
 * Starts the embedded Python runtime once and gives each test a fresh data folder and an engine
 * object over it. NewAppData points Program's private static data path at a new temp folder name.
 * NewApp imports the engine module and wraps a new DupeGuru instance. LoadedApp writes the Results
 * document into the folder and loads it. Tests are run one at a time because this static state and
 * Global are shared between them.
 */
using System.IO;
using System.Reflection;
using OBTARIX.DupeGuru.Base;
using Python.Runtime;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace dupeGuru.Tests
{
    /// <summary>
    /// Starts the engine once, as Program does, and makes per-test data folders.
    /// </summary>
    static class Engine
    {
        static Engine()
        {
            PythonEngine.Initialize();
            // Releases the interpreter lock that Initialize leaves held, so App and NewApp can
            // take it with Py.GIL from any test thread.
            PythonEngine.BeginAllowThreads();
        }

        /// <summary>
        /// A new folder name, not yet created, set as Program.AppData.
        /// </summary>
        public static string NewAppData()
        {
            string appdata = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            // Sets the private static field by reflection. The folder is only named here, not
            // created.
            typeof(Program).GetField("_appdata", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, appdata);
            return appdata;
        }

        public static App NewApp(string appdata)
        {
            using (Py.GIL())
            {
                PyObject app_dotnet = Py.Import("dupeguru.app_dotnet");
                // Calls DupeGuru with the module's data attribute and the folder path as a Python
                // string, while the GIL is held.
                return new App(app_dotnet.GetAttr("DupeGuru").Invoke(app_dotnet.GetAttr("data"), new PyString(appdata)));
            }
        }

        /// <summary>
        /// Two groups of two files each, which the engine turns into the four rows that AppTests
        /// expects.
        /// </summary>
        public const string Results =
            "<results><group percentage=\"100\">" +
            "<file path=\"/data/photos/beach.jpg\" size=\"204800\" ctime=\"1700000000\" mtime=\"1700003600\" />" +
            "<file path=\"/data/backup/beach.jpg\" size=\"204800\" ctime=\"1700100000\" mtime=\"1700103600\" />" +
            "</group><group percentage=\"87\">" +
            "<file path=\"/data/docs/report.txt\" size=\"1025\" ctime=\"1690000000\" mtime=\"1690500000\" />" +
            "<file path=\"/data/old/notes\" size=\"0\" ctime=\"1680000000\" mtime=\"1680000060\" />" +
            "</group></results>";

        /// <summary>
        /// An app over a new data folder holding Results, loaded.
        /// </summary>
        public static App LoadedApp(out string appdata)
        {
            appdata = NewAppData();
            Directory.CreateDirectory(appdata);
            File.WriteAllText(Path.Combine(appdata, "last_results.xml"), Results);
            App app = NewApp(appdata);
            app.Load();
            return app;
        }
    }
}
