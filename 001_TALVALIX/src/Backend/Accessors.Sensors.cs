using NHC_PROGRAM;

namespace TALVALIX.Backend
{
    public static partial class Connection
    {
        public static partial class Accessors
        {
            /// <summary>The processor sensors: load, clock, temperatures and their history.</summary>
            public static class CpuSensors
            {
                /// <summary>The processor speed mode on AC and on battery.</summary>
                public static DORBEZO.SpeedModes GetDefinition()
                {
                    return SpeedControl.Read();
                }

                /// <summary>The per-core temperature history (List&lt;double[]&gt;: one array per core, then [next position]).</summary>
                public static object GetSamples()
                {
                    return Sensors.GetSamples();
                }

                /// <summary>Total load and load per core, percent.</summary>
                public static bool TryGetSample(ref double load, ref double[] coreLoads)
                {
                    return Sensors.TryGetLoad(ref load, ref coreLoads);
                }

                /// <summary>Clock (MHz), nominal multiplier, measured multiplier, voltage.</summary>
                public static bool TryGetVector(ref int clock, ref double nominal, ref double multiplier, ref double voltage)
                {
                    return Sensors.TryGetClock(ref clock, ref nominal, ref multiplier, ref voltage);
                }

                /// <summary>ACPI temperature and core temperatures, each with whether it is there.</summary>
                public static bool GetState(ref bool hasAcpi, ref double acpi, ref bool hasCores, ref double[] cores)
                {
                    return Sensors.GetTemperatures(ref hasAcpi, ref acpi, ref hasCores, ref cores);
                }
            }
        }
    }
}
