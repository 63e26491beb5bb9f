using NHC_PROGRAM;

namespace TALVALIX.Backend
{
    public static partial class Connection
    {
        public static partial class Accessors
        {
            /// <summary>The program options (options page).</summary>
            public static class FlagProperties
            {
                /// <summary>Start NHC at logon.</summary>
                public static bool IsEnabled
                {
                    get { return Options.RunAtStart; }
                    set { Options.RunAtStart = value; }
                }

                /// <summary>Start for all users (else for this user).</summary>
                public static bool IsVisible
                {
                    get { return Options.AllUsers; }
                    set { Options.AllUsers = value; }
                }

                /// <summary>Check for updates online.</summary>
                public static bool IsReadOnly
                {
                    get { return Options.CheckUpdates; }
                    set { Options.CheckUpdates = value; }
                }

                /// <summary>The DSDT was extracted already.</summary>
                public static bool IsLocked
                {
                    get { return Options.DsdtExtracted; }
                    set { Options.DsdtExtracted = value; }
                }

                /// <summary>Main window transparency in percent.</summary>
                public static byte Priority
                {
                    get { return Options.Transparency; }
                    set { Options.Transparency = value; }
                }
            }
        }
    }
}
