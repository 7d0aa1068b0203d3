/*
 * Starts the application: builds the per-user data folder, starts the Python engine, and creates
 * the Python-backed App and the Preferences. It then loads the ignore list, results and
 * preferences before running MainForm. After the main form closes, it saves preferences, the
 * ignore list and results, then shuts Python down.
 */
using System;
using System.Windows.Forms;
using Microsoft.Win32;
using OBTARIX.DupeGuru.Base;
using Python.Runtime;
using System.IO;

namespace dupeGuru
{
    static class Program
    {
        private static string _appdata;
        
        public static string AppData
        {
            get { return _appdata; }
        }

        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            string appdata = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
            appdata = Path.Combine(appdata, Application.CompanyName);
            appdata = Path.Combine(appdata, Application.ProductName);
            // Set before the Python app and Preferences are created, since both receive this path.
            _appdata = appdata;
            
            PythonEngine.Initialize();
            PyObject app_dotnet = Py.Import("dupeguru.app_dotnet");
            PyObject DupeGuru = app_dotnet.GetAttr("DupeGuru");
            PyObject data = app_dotnet.GetAttr("data");
            Global.App = new App(DupeGuru.Invoke(data, new PyString(_appdata)));
            Global.pref = new Preferences();
            // Releases the Python lock this thread has held since Initialize, so other threads can
            // take it.
            PythonEngine.BeginAllowThreads();
            
            Global.App.LoadIgnoreList();
            ProgressDialog.ShowProgressDialog("Loading results...", new Work(Global.App.Load));
            Global.pref.Load();
            
            Application.Run(new MainForm());
            
            Global.pref.Save();
            Global.App.SaveIgnoreList();
            Global.App.Save();
            PythonEngine.Shutdown();
        }
    }
}
