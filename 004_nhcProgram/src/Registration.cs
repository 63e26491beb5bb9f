namespace NHC_PROGRAM
{
    /// <summary>NHC Pro registration: the licence check stays in force, no key is accepted.</summary>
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
