using System.Collections.Generic;
using DORBEZO.ACPI;
using NHC_PROGRAM.Acpi;

namespace TALVALIX.Backend
{
    public static partial class Connection
    {
        public static partial class Accessors
        {
            public static partial class ConfigStore
            {
                /// <summary>The ACPI thermal zones.</summary>
                public static class ListState
                {
                    public static bool HasItems
                    {
                        get { return ThermalZones.Items.Count > 0; }
                    }

                    /// <summary>The zone that gives the CPU temperature.</summary>
                    public static int Count
                    {
                        get { return ThermalZones.CpuZone; }
                        set { ThermalZones.CpuZone = value; }
                    }

                    /// <summary>Per zone: shown.</summary>
                    public static List<bool> Flags
                    {
                        get { return ThermalZones.Shown; }
                    }

                    public static List<ACPIBios.ThermalZone> Items
                    {
                        get { return ThermalZones.Items; }
                    }
                }
            }
        }
    }
}
