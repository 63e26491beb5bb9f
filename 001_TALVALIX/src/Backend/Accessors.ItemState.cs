using DORBEZO;
using NHC_PROGRAM;

namespace TALVALIX.Backend
{
    public static partial class Connection
    {
        public static partial class Accessors
        {
            /// <summary>The machine's description: its SMBIOS (DMI) tables and the hardware summary.</summary>
            public static class ItemState
            {
                public static DmiDefinition.DmiTable GetFirstItem()
                {
                    return HardwareInformation.ReadDmi();
                }

                public static HardwareDefinition.HardwareSummary GetSecondItem()
                {
                    return HardwareInformation.ReadSummary();
                }
            }
        }
    }
}
