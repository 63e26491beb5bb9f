using DORBEZO;
using NHC_PROGRAM;

namespace TALVALIX.Backend
{
    public static partial class Connection
    {
        public static partial class Accessors
        {
            /// <summary>The clock calculation of the advanced page.</summary>
            public static class ClockSettings
            {
                /// <summary>How the processor clock is calculated.</summary>
                public static Enumerations.CpuClockMode Transform
                {
                    get { return ClockMeasurement.Mode; }
                    set { ClockMeasurement.Mode = value; }
                }

                /// <summary>Clock in the chosen mode (MHz), multiplier, time stamp counter rate (MHz), average clock (MHz).</summary>
                public static bool TryGetVector(ref int mhz, ref double multiplier, ref double tsc, ref double average)
                {
                    return ClockMeasurement.TryGetVector(ref mhz, ref multiplier, ref tsc, ref average);
                }
            }
        }
    }
}
