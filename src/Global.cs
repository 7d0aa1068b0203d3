/*
 * Gives the shared base preferences slot this application's Preferences type.
 */
namespace dupeGuru
{
    class Global : OBTARIX.DupeGuru.Base.Global
    {
        public static new Preferences pref
        {
            get { return (Preferences)_pref; }
            set { _pref = value; }
        }
    }
}
