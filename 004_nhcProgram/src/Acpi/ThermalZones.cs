using System;
using System.Collections.Generic;
using DORBEZO;
using DORBEZO.ACPI;
using NHC_PROGRAM.Devices;

namespace NHC_PROGRAM.Acpi
{
    /// <summary>The ACPI thermal zones, which ones are shown, and which one gives the CPU temperature.</summary>
    public static class ThermalZones
    {
        private const string CpuZoneKey = "Acpi.ThermalZones.CpuZone";
        private const string ShownKey = "Acpi.ThermalZones.Shown";

        private static readonly object sync = new object();
        private static List<ACPIBios.ThermalZone> zones;

        static ThermalZones()
        {
            Host.Released += () => { lock (sync) zones = null; };
        }

        public static List<ACPIBios.ThermalZone> Items
        {
            get
            {
                lock (sync)
                {
                    if (zones == null)
                        zones = Find();
                    return zones;
                }
            }
        }

        /// <summary>The zone whose temperature is the CPU temperature (index into all zones).</summary>
        public static int CpuZone
        {
            get { return Settings.Get(CpuZoneKey, 0); }
            set { Settings.Set(CpuZoneKey, value); }
        }

        /// <summary>The chosen zone's _TMP in °C, null when no zone is chosen or the read fails.</summary>
        public static double? CpuTemperature()
        {
            List<ACPIBios.ThermalZone> items = Items;
            int tmp, zone = CpuZone;
            if (zone < 0 || zone >= items.Count || !AcpiObjects.TryReadInteger(items[zone].object_path + "._TMP", out tmp))
                return null;
            return (tmp - 2732) / 10.0;
        }

        public static List<bool> Shown
        {
            get
            {
                List<bool> shown = Settings.Get<List<bool>>(ShownKey, null);
                int count = Items.Count;
                if (shown == null || shown.Count != count)
                {
                    shown = new List<bool>(count);
                    for (int i = 0; i < count; i++)
                        shown.Add(true);
                }
                return shown;
            }
            set { Settings.Set(ShownKey, value); }
        }

        private static List<ACPIBios.ThermalZone> Find()
        {
            var list = new List<ACPIBios.ThermalZone>();
            INotebookDevice device = NotebookDevice.Current;
            if (device == null)
                return list;
            AcpiObject[] objects = device.AcpiObjects();
            var paths = new HashSet<string>();
            foreach (AcpiObject item in objects)
                paths.Add(item.Path);
            foreach (AcpiObject item in objects)
            {
                if (item.Type != "ThermalZoneObj")
                    continue;
                string path = item.Path.TrimStart('\\');
                var zone = new ACPIBios.ThermalZone
                {
                    ACPINameSeg = path.Substring(path.LastIndexOf('.') + 1),
                    object_path = path
                };
                AddChild(zone, Definitions.Acpi.ThermalZone.AcpiMethodType.ActualTemp, item.Path, paths);
                foreach (Definitions.Acpi.ThermalZone.AcpiMethodType type in Enum.GetValues(typeof(Definitions.Acpi.ThermalZone.AcpiMethodType)))
                {
                    if (type != Definitions.Acpi.ThermalZone.AcpiMethodType.ActualTemp)
                        AddChild(zone, type, item.Path, paths);
                }
                list.Add(zone);
            }
            return list;
        }

        private static void AddChild(ACPIBios.ThermalZone zone, Definitions.Acpi.ThermalZone.AcpiMethodType type, string zonePath, HashSet<string> paths)
        {
            if (type == Definitions.Acpi.ThermalZone.AcpiMethodType.None || type == Definitions.Acpi.ThermalZone.AcpiMethodType.Undefined)
                return;
            var method = new Definitions.Acpi.ThermalZone.AcpiMethod(type, 0, 0);
            if (method.MethodName == null || !paths.Contains(zonePath + "." + method.MethodName))
                return;
            bool temperature = type <= Definitions.Acpi.ThermalZone.AcpiMethodType.PassiveTemp || type == Definitions.Acpi.ThermalZone.AcpiMethodType.ActualTemp;
            zone.childs.Add(new ACPIBios.ThermalZone.Child
            {
                degree_type = temperature ? ACPIBios.ThermalZone.TzType._KELVIN : ACPIBios.ThermalZone.TzType._VALUE,
                found_value = method.MethodName,
                type = method.MethodName,
                name = method.Description,
                tooltip = method.Tooltip
            });
        }
    }
}
