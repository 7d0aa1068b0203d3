using Python.Runtime;

namespace OBTARIX.DupeGuru.Base
{
    /// <summary>
    /// Wraps the engine object. Each call takes the interpreter lock itself, so it can be made from
    /// any thread once the lock has been released.
    /// </summary>
    public class App
    {
        private PyObject _py;

        public App(PyObject py)
        {
            _py = py;
        }

        private PyObject _call(string name)
        {
            using (Py.GIL())
            {
                return _py.InvokeMethod(name);
            }
        }

        public void LoadIgnoreList() { _call("load_ignore_list"); }
        public void Load() { _call("load"); }
        public void SaveIgnoreList() { _call("save_ignore_list"); }
        public void Save() { _call("save"); }

        public string[] ColumnNames
        {
            get
            {
                using (Py.GIL())
                {
                    return _py.InvokeMethod("columns").As<string[]>();
                }
            }
        }

        /// <summary>
        /// One row of display strings a file, each group's files in order.
        /// </summary>
        public string[][] Rows
        {
            get
            {
                using (Py.GIL())
                {
                    return _py.InvokeMethod("rows").As<string[][]>();
                }
            }
        }
    }
}
