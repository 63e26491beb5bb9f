using DORBEZO;
using NHC_PROGRAM;

namespace TALVALIX.Backend
{
    public static partial class Connection
    {
        public static partial class Accessors
        {
            /// <summary>The CPUID window's table.</summary>
            public static class CpuidStore
            {
                /// <summary>The vendor's CPUID functions with their registers and bit fields as this processor reports them; null when unavailable.</summary>
                public static CpuidFeatures GetOptions()
                {
                    return CpuidFeatureTable.Read();
                }
            }
        }
    }
}
