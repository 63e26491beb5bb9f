using NHC_PROGRAM;

namespace TALVALIX.Backend
{
    public static partial class Connection
    {
        public static partial class Accessors
        {
            /// <summary>The P-state table of the CPU control page: enable states, set their voltages, defaults.</summary>
            public static class PStateAccess
            {
                /// <summary>The power (mW) of a state at vid whose default VID needs defaultPower.</summary>
                public static uint ComputeOffset(uint vid, uint defaultVid, uint defaultPower)
                {
                    return PerformanceControl.PowerAt(vid, defaultVid, defaultPower);
                }

                /// <summary>Sets state row used (enabled != 0) or not, at vid.</summary>
                public static bool SetRange(int row, uint enabled, uint vid)
                {
                    return PerformanceControl.SetState(row, enabled, vid);
                }

                /// <summary>Ends the control: all states enabled at their default voltages.</summary>
                public static bool Deactivate()
                {
                    return PerformanceControl.Reset();
                }
            }
        }
    }
}
