namespace OBTARIX.DupeGuru.Base
{
    /// <summary>
    /// The app's shared state: the engine and the preferences. An app hides pref with its own type.
    /// </summary>
    public class Global
    {
        public static App App;
        protected static Preferences _pref;

        public static Preferences pref
        {
            get { return _pref; }
            set { _pref = value; }
        }
    }
}
