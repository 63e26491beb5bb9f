using DORBEZO;
using NHC_PROGRAM;

namespace TALVALIX.Backend
{
    public static partial class Connection
    {
        public static partial class Accessors
        {
            /// <summary>The stability test: hold a state at a test voltage, back to normal control, apply what passed.</summary>
            public static class CpuControl
            {
                /// <summary>Normal control again after a test step.</summary>
                public static bool Activate()
                {
                    return PerformanceControl.Hold(-1, 0);
                }

                /// <summary>Sets state row used (state != 0) or not, at voltage (VID).</summary>
                public static bool SetRange(int row, uint state, uint voltage)
                {
                    return PerformanceControl.SetState(row, state, voltage);
                }

                /// <summary>Applies the voltages of a passed test.</summary>
                public static bool SetRecord(Performance.Requests.VoltageRecord test)
                {
                    return PerformanceControl.Apply(test);
                }

                /// <summary>Holds the processor in state row at voltage (VID) while the check runs.</summary>
                public static bool SetSpan(int row, uint voltage)
                {
                    return PerformanceControl.Hold(row, voltage);
                }
            }
        }
    }
}
