using NHC_PROGRAM;

namespace TALVALIX.Backend
{
    public static partial class Connection
    {
        public static partial class Accessors
        {
            /// <summary>NHC Pro registration (stays unregistered: the licence check is in force).</summary>
            public static class DocumentState
            {
                /// <summary>The registered name; null: not registered.</summary>
                public static string GetTitle()
                {
                    return Registration.RegisteredName;
                }

                public static bool SetDocument(string user, string company, string key)
                {
                    return Registration.Register(user, company, key);
                }
            }
        }
    }
}
