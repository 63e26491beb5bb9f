namespace NHC_PROGRAM
{
    /// <summary>
    /// NHC Pro registration. The licence check stays in force: there is no key this program accepts, so the
    /// registration always stays in the unregistered (free version) state and nothing is stored.
    /// </summary>
    public static class Registration
    {
        public static bool IsRegistered
        {
            get { return false; }
        }

        /// <summary>The registered user's name; null while unregistered.</summary>
        public static string RegisteredName
        {
            get { return null; }
        }

        /// <summary>Registers with a name, company and key; refused for every key.</summary>
        public static bool Register(string user, string company, string key)
        {
            return false;
        }
    }
}
