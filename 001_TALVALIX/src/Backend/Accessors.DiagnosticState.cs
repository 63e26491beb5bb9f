using DORBEZO;
using NHC_PROGRAM;

namespace TALVALIX.Backend
{
    public static partial class Connection
    {
        public static partial class Accessors
        {
            /// <summary>Memory and power-on time.</summary>
            public static class DiagnosticState
            {
                public static DivisionSystemStatus Diagnostics
                {
                    get { return SystemStatus.Read(); }
                }
            }
        }
    }
}
