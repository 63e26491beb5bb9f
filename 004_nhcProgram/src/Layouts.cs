using System;
using System.Collections.Generic;
using DORBEZO;
using NHC_PROGRAM.Devices;

namespace NHC_PROGRAM
{
    /// <summary>Monitoring: on/off and one item per value that can be shown in the desktop windows.</summary>
    public static class Layouts
    {
        private const string ActiveKey = "Monitoring.Active";
        private const string ItemsKey = "Monitoring.Items";

        private static readonly Definitions.style_data_ids[] codes =
        {
            Definitions.style_data_ids.CPU_CLOCK, Definitions.style_data_ids.CPU_USAGE_PERCENTAGE,
            Definitions.style_data_ids.CPU_CLOCK_MULTIPLIER, Definitions.style_data_ids.CPU_VOLTAGE,
            Definitions.style_data_ids.CPU_POWER, Definitions.style_data_ids.CPU_CORE_TEMPERATURE,
            Definitions.style_data_ids.ACPI_TEMPERATURE, Definitions.style_data_ids.BATTERY_CHARGE_PERCENTAGE,
            Definitions.style_data_ids.BATTERY_FULL_CAPACITY, Definitions.style_data_ids.BATTERY_DISCHARGE_RATE,
            Definitions.style_data_ids.BATTERY_DISCHARGE_RUNTIME, Definitions.style_data_ids.PHYSICAL_MEMORY_CAPACITY,
            Definitions.style_data_ids.VIRTUAL_MEMORY_CAPACITY, Definitions.style_data_ids.PAGING_FILE_MEMORY_CAPACITY
        };

        /// <summary>The flag records (ACPI control classes) whose values can be monitored; null: none loaded.</summary>
        public static Func<Definitions.ClassTable.ClassEntry[]> FlagRecords = Acpi.AcpiControlSystem.GetEntries;

        public static Func<int, int, double> FlagRecordValue = Acpi.AcpiControlSystem.GetValue;

        public static bool Active
        {
            get { return Settings.Get(ActiveKey, false); }
        }

        /// <summary>Starts or stops monitoring; notify hands it on to nhc.exe's monitoring windows.</summary>
        public static void SetActive(bool active, bool notify)
        {
            Settings.Set(ActiveKey, active);
            if (notify)
                Host.Dispatch(Ids.MonitoringRefresh, false);
        }

        /// <summary>The free version shows the default layout (the licence check stays in force).</summary>
        public static bool IsDefault
        {
            get { return !Registration.IsRegistered; }
        }

        /// <summary>All items: the stored ones, with the values that can be shown now added and marked.</summary>
        public static List<Monitoring.MonitorItem> Items
        {
            get
            {
                List<Monitoring.MonitorItem> stored = Settings.Copy(Settings.Get<List<Monitoring.MonitorItem>>(ItemsKey, null));
                var items = new List<Monitoring.MonitorItem>();
                foreach (Monitoring.MonitorItem item in Defaults())
                {
                    Monitoring.MonitorItem kept = stored == null ? null : stored.Find(s => s.code == item.code && s.ఊ == item.ఊ && s.ఋ == item.ఋ);
                    if (kept != null)
                    {
                        kept.__nb80ba9ff06412149ee713b9f = item.__nb80ba9ff06412149ee713b9f;
                        if (item.State == Monitoring.ItemState.NotAvailable)
                            kept.State = Monitoring.ItemState.NotAvailable;
                        else if (kept.State == Monitoring.ItemState.NotAvailable)
                            kept.State = Monitoring.ItemState.Disabled;
                        items.Add(kept);
                    }
                    else
                        items.Add(item);
                }
                return items;
            }
        }

        /// <summary>Stores one item; notify hands it on to nhc.exe (reset: its window is built again).</summary>
        public static void SetItem(Monitoring.MonitorItem item, bool notify, bool reset)
        {
            List<Monitoring.MonitorItem> items = Items;
            int index = items.FindIndex(s => s.code == item.code && s.ఊ == item.ఊ && s.ఋ == item.ఋ);
            if (index < 0)
                return;
            items[index] = Settings.Copy(item);
            // the free version shows one monitoring window: the item switched on last
            if (IsDefault && item.State == Monitoring.ItemState.Enabled)
                for (int other = 0; other < items.Count; other++)
                    if (other != index && items[other].State == Monitoring.ItemState.Enabled)
                        items[other].State = Monitoring.ItemState.Disabled;
            Settings.Set(ItemsKey, items);
            if (notify)
                Host.Dispatch(Ids.MonitoringRefresh, reset);
        }

        private static List<Monitoring.MonitorItem> Defaults()
        {
            INotebookDevice device = NotebookDevice.Current;
            var items = new List<Monitoring.MonitorItem>();
            foreach (Definitions.style_data_ids code in codes)
                items.Add(NewItem(code, 0, 0, Available(device, code), Maximum(device, code)));
            Definitions.ClassTable.ClassEntry[] records = FlagRecords == null ? null : FlagRecords();
            for (int record = 0; records != null && record < records.Length; record++)
            {
                Definitions.ClassTable.ClassEntry.ClassDefinition.Element[] elements = records[record].Definition.Elements;
                for (int element = 0; element < elements.Length; element++)
                    items.Add(NewItem(Definitions.style_data_ids.FLAG_RECORD, record, element, records[record].Definition.Enabled, elements[element].Limits.Maximum));
            }
            for (int i = 0; i < items.Count; i++)
                items[i].__nb80ba9ff06412149ee713b9f = i;
            return items;
        }

        private static Monitoring.MonitorItem NewItem(Definitions.style_data_ids code, int record, int element, bool available, double maximum)
        {
            var item = new Monitoring.MonitorItem();
            item.code = code;
            item.ఊ = record;
            item.ఋ = element;
            item.State = available ? Monitoring.ItemState.Disabled : Monitoring.ItemState.NotAvailable;
            item.ไ = 1;
            item.భ = Monitoring.จ.CHART;
            item.__n511684f570668052b1cac05f = Monitoring.ค.NORMAL;
            item.__nc260b288e70ce634423059ce = Monitoring.ญ.POSITIVE_ONLY;
            item.__n7f399b6d02048dcc7907479e = 0;
            item.__n31ce0a914517cd75d486517c = maximum;
            item.__ncaa1783b7af92523c143abe3 = 60;
            item.__nd63f517edf31739357889ad4 = 360;
            item.__nb86b7f248ce3cff4ec07dbd5 = 120;
            item.ห = 1.0;
            item.ฬ = 0.5;
            item.อ = 0xFF32CD32;
            item.ฮ = 0xFF000000;
            item.ะ = 0xFFFF00FF;
            return item;
        }

        private static bool Available(INotebookDevice device, Definitions.style_data_ids code)
        {
            switch ((uint)code & 0xFF000000u)
            {
                case 0x01000000:
                    if (code == Definitions.style_data_ids.ACPI_TEMPERATURE)
                        return Sensors.AcpiTemperature != null && Sensors.AcpiTemperature().HasValue;
                    return device != null;
                case 0x02000000:
                    return PowerSource.IsValid;
                default:
                    return device != null;
            }
        }

        private static double Maximum(INotebookDevice device, Definitions.style_data_ids code)
        {
            if (device == null)
                return 100;
            switch (code)
            {
                case Definitions.style_data_ids.CPU_CLOCK:
                    return Sensors.MaxClock;
                case Definitions.style_data_ids.CPU_CLOCK_MULTIPLIER:
                    return Math.Max(device.TurboMultiplier, device.States.Length > 0 ? device.States[0].Multiplier : 0);
                case Definitions.style_data_ids.CPU_VOLTAGE:
                    return 1.5;
                case Definitions.style_data_ids.CPU_POWER:
                    return device.States.Length > 0 ? device.States[0].Power / 1000.0 : 100;
                case Definitions.style_data_ids.CPU_CORE_TEMPERATURE:
                case Definitions.style_data_ids.ACPI_TEMPERATURE:
                    return Options.Fahrenheit ? device.MaximumTemperature * 1.8 + 32 : device.MaximumTemperature;
                case Definitions.style_data_ids.BATTERY_FULL_CAPACITY:
                case Definitions.style_data_ids.BATTERY_DISCHARGE_RATE:
                    BatteryReading battery = device.ReadBattery();
                    return battery == null ? 100 : battery.DesignCapacity / 1000.0;
                case Definitions.style_data_ids.BATTERY_DISCHARGE_RUNTIME:
                    return 300;
                case Definitions.style_data_ids.PHYSICAL_MEMORY_CAPACITY:
                case Definitions.style_data_ids.VIRTUAL_MEMORY_CAPACITY:
                case Definitions.style_data_ids.PAGING_FILE_MEMORY_CAPACITY:
                    MemoryReading memory = device.ReadMemory();
                    ulong total = code == Definitions.style_data_ids.PHYSICAL_MEMORY_CAPACITY ? memory.TotalPhysical
                        : code == Definitions.style_data_ids.VIRTUAL_MEMORY_CAPACITY ? memory.TotalVirtual : memory.TotalPagingFile;
                    return total / 1048576.0;
                default:
                    return 100;
            }
        }

        /// <summary>The value a monitoring window shows now, in its unit (MHz, %, x, V, W, °C/°F, Wh, minutes, MB).</summary>
        public static double ReadValue(Definitions.style_data_ids code, int record, int element)
        {
            switch ((uint)code & 0xFF000000u)
            {
                case 0x01000000:
                    return ProcessorValue(code);
                case 0x02000000:
                    return BatteryValue(code);
                case 0x03000000:
                    return FlagRecordValue == null ? double.NaN : FlagRecordValue(record, element);
                case 0x04000000:
                    DivisionSystemStatus status = SystemStatus.Read();
                    ulong free = code == Definitions.style_data_ids.PHYSICAL_MEMORY_CAPACITY ? status.FreePhysicalMemory
                        : code == Definitions.style_data_ids.VIRTUAL_MEMORY_CAPACITY ? status.FreeVirtualMemory : status.FreePagingFileMemory;
                    return Math.Round(free / 1048576.0);
            }
            return double.NaN;
        }

        private static double ProcessorValue(Definitions.style_data_ids code)
        {
            int mhz = 0;
            double nominal = 0, multiplier = 0, voltage = 0, load = 0;
            double[] cores = null;
            switch (code)
            {
                case Definitions.style_data_ids.CPU_CLOCK:
                    return Sensors.TryGetClock(ref mhz, ref nominal, ref multiplier, ref voltage) ? mhz : double.NaN;
                case Definitions.style_data_ids.CPU_CLOCK_MULTIPLIER:
                    return Sensors.TryGetClock(ref mhz, ref nominal, ref multiplier, ref voltage) ? multiplier : double.NaN;
                case Definitions.style_data_ids.CPU_VOLTAGE:
                    return Sensors.TryGetClock(ref mhz, ref nominal, ref multiplier, ref voltage) ? voltage : double.NaN;
                case Definitions.style_data_ids.CPU_USAGE_PERCENTAGE:
                    return Sensors.TryGetLoad(ref load, ref cores) ? load : double.NaN;
                case Definitions.style_data_ids.CPU_POWER:
                    ProcessorReading reading = Sensors.Read();
                    return reading == null ? double.NaN : Math.Round(reading.Power, 4);
            }
            bool hasAcpi = false, hasCores = false;
            double acpi = 0;
            Sensors.GetTemperatures(ref hasAcpi, ref acpi, ref hasCores, ref cores);
            double celsius = double.NaN;
            if (code == Definitions.style_data_ids.ACPI_TEMPERATURE && hasAcpi)
                celsius = acpi;
            if (code == Definitions.style_data_ids.CPU_CORE_TEMPERATURE && hasCores)
            {
                celsius = double.MinValue;
                foreach (double core in cores)
                    celsius = Math.Max(celsius, core);
            }
            return Options.Fahrenheit ? celsius * 1.8 + 32 : celsius;
        }

        private static double BatteryValue(Definitions.style_data_ids code)
        {
            ValueDefinitions.SecondValueType status = PowerSource.ReadStatus();
            if (!status.IsBatteryPresent)
                return double.NaN;
            switch (code)
            {
                case Definitions.style_data_ids.BATTERY_CHARGE_PERCENTAGE:
                    return status.FullChargedCapacity == 0 ? double.NaN : 100.0 * status.RemainingCapacity / status.FullChargedCapacity;
                case Definitions.style_data_ids.BATTERY_FULL_CAPACITY:
                    return status.FullChargedCapacity / 1000.0;
                case Definitions.style_data_ids.BATTERY_DISCHARGE_RATE:
                    return Math.Max(0, -status.Rate) / 1000.0;
                case Definitions.style_data_ids.BATTERY_DISCHARGE_RUNTIME:
                    return status.BatteryLifeTime < 0 ? double.NaN : status.BatteryLifeTime / 60.0;
            }
            return double.NaN;
        }
    }
}
