using System.Collections.Generic;
using NHC_PROGRAM;

namespace TALVALIX.Backend
{
    public static partial class Connection
    {
        public static partial class Accessors
        {
            /// <summary>The language of the user interface, and messages to the running nhc.exe.</summary>
            public static class MessageState
            {
                /// <summary>The language table to show: a culture tag ("en", "de-de").</summary>
                public static string Language
                {
                    get { return Messages.Language; }
                }

                public static string CultureName
                {
                    set { Messages.Language = value; }
                }

                /// <summary>True when this process may do the page action; else nhc.exe starts again with administrator rights and these arguments ("-show", "-open Options").</summary>
                public static bool HasMessages(List<string> arguments)
                {
                    return Messages.ShowInProgram(arguments);
                }

                /// <summary>Reads the backend's settings again.</summary>
                public static void Refresh()
                {
                    Settings.Load();
                }
            }
        }
    }
}
