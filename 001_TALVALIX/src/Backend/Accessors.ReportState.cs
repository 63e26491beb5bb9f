using System.Collections.Generic;
using NHC_PROGRAM;

namespace TALVALIX.Backend
{
    public static partial class Connection
    {
        public static partial class Accessors
        {
            /// <summary>The NHC profile service (options page). Setting it up or removing it needs administrator
            /// rights: without them nhc.exe starts again with the rights and the page's arguments.</summary>
            public static class ReportState
            {
                /// <summary>The profile service is set up.</summary>
                public static bool HasReport()
                {
                    return Options.ProfileService;
                }

                /// <summary>Sets the profile service up.</summary>
                public static void SetReportLines(List<string> arguments)
                {
                    if (Messages.ShowInProgram(arguments))
                        Options.ProfileService = true;
                }

                /// <summary>Removes the profile service.</summary>
                public static void SetReportNotes(List<string> arguments)
                {
                    if (Messages.ShowInProgram(arguments))
                        Options.ProfileService = false;
                }
            }
        }
    }
}
