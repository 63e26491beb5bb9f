// Stand-in, ACPI area: the firmware tables of the simulated notebook (acpi/*.asl, compiled with iasl when this
// project builds and embedded in NotebookDevice.dll), their namespace and the embedded controller behind the
// operation region of the EC device. The EC keeps its sensor registers up to date from the processor and power
// readings; the other registers hold what was written. Section <acpi>.
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Linq;
using NHC_PROGRAM.Devices;
using NotebookDevice.Acpi;

namespace NotebookDevice
{
    public partial class SimulatedNotebook
    {
        private const byte EmbeddedControlSpace = 3;

        private AcpiNamespace acpi;
        private AcpiTable[] acpiTables;
        private byte[] ecRegisters;
        private readonly List<KeyValuePair<int, XElement>> ecSensors = new List<KeyValuePair<int, XElement>>();
        private readonly List<AcpiNode> loadedMethods = new List<AcpiNode>();

        private void EnsureAcpi()
        {
            if (acpi != null)
                return;
            XElement section = Section("acpi");
            ecRegisters = new byte[256];
            XElement ec = section.Element("ec") ?? new XElement("ec");
            foreach (XElement register in ec.Elements("register"))
                ecRegisters[Unsigned(register, "offset", 0) & 0xFF] = (byte)Unsigned(register, "value", 0);
            foreach (XElement sensor in ec.Elements("sensor"))
                ecSensors.Add(new KeyValuePair<int, XElement>((int)(Unsigned(sensor, "offset", 0) & 0xFF), sensor));

            acpi = new AcpiNamespace();
            acpi.RegionContents = (space, length) => space == EmbeddedControlSpace ? ecRegisters : null;
            acpi.RegionAccess = region => { if (region.Contents == ecRegisters) UpdateEcSensors(); };

            var tables = new List<AcpiTable>();
            foreach (string signature in Text(section, "tables", "DSDT").Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries))
            {
                using (Stream stream = typeof(SimulatedNotebook).Assembly.GetManifestResourceStream("acpi." + signature + ".aml"))
                {
                    if (stream == null)
                        continue;
                    var data = new byte[stream.Length];
                    stream.Read(data, 0, data.Length);
                    tables.Add(new AcpiTable { Signature = signature, Data = data });
                }
            }
            acpiTables = tables.ToArray();
            foreach (AcpiTable table in acpiTables)
                acpi.Load(table.Data);
        }

        /// <summary>The EC firmware refreshes its sensor registers (temperatures, battery, AC and lid state).</summary>
        private void UpdateEcSensors()
        {
            if (ecSensors.Count == 0)
                return;
            ProcessorReading processor = ReadProcessor();
            BatteryReading battery = ReadBattery();
            bool ac = AcOnline;
            double cpu = 0;
            foreach (double temperature in processor.CoreTemperatures)
                cpu = Math.Max(cpu, temperature);
            double ambient = Number(Section("processor"), "ambient", 35);
            foreach (KeyValuePair<int, XElement> sensor in ecSensors)
            {
                double value;
                switch (Text(sensor.Value, "reading", ""))
                {
                    case "cpuTemperature": value = cpu; break;
                    case "systemTemperature": value = ambient + (cpu - ambient) * 0.3; break;
                    case "batteryPercent": value = battery == null || battery.FullChargeCapacity == 0 ? 0 : 100.0 * battery.RemainingCapacity / battery.FullChargeCapacity; break;
                    case "batteryState": value = battery == null ? 0 : battery.Rate < 0 ? 1 : battery.Rate > 0 ? 2 : 0; break;
                    case "batteryVoltage": value = battery == null ? 0 : battery.Voltage; break;
                    case "batteryCurrent": value = battery == null || battery.Voltage == 0 ? 0 : Math.Abs(battery.Rate) * 1000.0 / battery.Voltage; break;
                    case "powerFlags": value = (ac ? 1 : 0) | (Number(sensor.Value, "lid", 1) != 0 ? 2 : 0); break;
                    default: continue;
                }
                ulong raw = (ulong)Math.Max(0, Math.Round(value));
                int size = (int)Unsigned(sensor.Value, "size", 1);
                for (int i = 0; i < size && sensor.Key + i < ecRegisters.Length; i++)
                    ecRegisters[sensor.Key + i] = (byte)(raw >> (8 * i));
            }
        }

        public AcpiTable[] AcpiTables
        {
            get { lock (sync) { EnsureAcpi(); return acpiTables; } }
        }

        public AcpiObject[] AcpiObjects()
        {
            lock (sync)
            {
                EnsureAcpi();
                var list = new List<AcpiObject>();
                acpi.Collect(acpi.Root, list);
                return list.ToArray();
            }
        }

        public bool AcpiEvaluate(string path, object[] arguments, out object result)
        {
            result = null;
            lock (sync)
            {
                EnsureAcpi();
                AcpiNode node = acpi.Find(path);
                if (node == null)
                    return false;
                try
                {
                    object[] args = arguments == null ? null : Array.ConvertAll(arguments, FromCaller);
                    result = ToCaller(acpi.Evaluate(node, args));
                    return true;
                }
                catch (AmlException)
                {
                    return false;
                }
            }
        }

        public bool AcpiStore(string path, ulong value)
        {
            lock (sync)
            {
                EnsureAcpi();
                AcpiNode node = acpi.Find(path);
                if (node == null || (node.Kind != AcpiKind.FieldUnit && !(node.Kind == AcpiKind.Name && node.Value is ulong)))
                    return false;
                acpi.Store(node, value);
                return true;
            }
        }

        public bool AcpiReadBytes(string path, int offset, byte[] data)
        {
            lock (sync)
            {
                EnsureAcpi();
                byte[] bytes = ObjectBytes(acpi.Find(path), true);
                if (bytes == null || offset < 0 || offset + data.Length > bytes.Length)
                    return false;
                Array.Copy(bytes, offset, data, 0, data.Length);
                return true;
            }
        }

        public bool AcpiWriteBytes(string path, int offset, byte[] data)
        {
            lock (sync)
            {
                EnsureAcpi();
                byte[] bytes = ObjectBytes(acpi.Find(path), false);
                if (bytes == null || offset < 0 || offset + data.Length > bytes.Length)
                    return false;
                Array.Copy(data, 0, bytes, offset, data.Length);
                return true;
            }
        }

        /// <summary>The bytes behind a region (read through the hardware) or a buffer Name, or null.</summary>
        private byte[] ObjectBytes(AcpiNode node, bool read)
        {
            if (node == null)
                return null;
            if (node.Kind == AcpiKind.Region)
                return read ? acpi.ReadRegion(node) : node.Contents;
            if (node.Kind == AcpiKind.Name)
                return node.Value as byte[];
            return null;
        }

        public bool AcpiStoreElement(string path, int[] indexes, ulong value)
        {
            lock (sync)
            {
                EnsureAcpi();
                AcpiNode node = acpi.Find(path);
                if (node == null || node.Kind != AcpiKind.Name || indexes == null || indexes.Length == 0)
                    return false;
                var package = node.Value as List<object>;
                for (int i = 0; package != null && i < indexes.Length; i++)
                {
                    if (indexes[i] < 0 || indexes[i] >= package.Count)
                        return false;
                    if (i == indexes.Length - 1)
                    {
                        if (!(package[indexes[i]] is ulong))
                            return false;
                        package[indexes[i]] = value;
                        return true;
                    }
                    package = package[indexes[i]] as List<object>;
                }
                return false;
            }
        }

        public bool AcpiLoadMethods(byte[][] methods)
        {
            lock (sync)
            {
                EnsureAcpi();
                foreach (AcpiNode method in loadedMethods)
                    method.Parent.Children.Remove(method);
                loadedMethods.Clear();
                if (methods == null)
                    return true;
                try
                {
                    foreach (byte[] method in methods)
                    {
                        int pos = 1;
                        Aml.PkgLength(method, ref pos);
                        if (method[0] != 0x14 || acpi.Find(Aml.NameString(method, ref pos)) != null)
                            return false;
                        int before = acpi.Root.Children.Count;
                        acpi.LoadTerms(method, 0, method.Length, acpi.Root, 64);
                        for (int i = before; i < acpi.Root.Children.Count; i++)
                            loadedMethods.Add(acpi.Root.Children[i]);
                    }
                    return true;
                }
                catch (Exception ex) when (ex is AmlException || ex is IndexOutOfRangeException)
                {
                    return false;
                }
            }
        }

        private static object FromCaller(object value)
        {
            if (value is int) return (ulong)(uint)(int)value;
            if (value is long) return (ulong)(long)value;
            if (value is uint) return (ulong)(uint)value;
            var array = value as object[];
            if (array != null) return new List<object>(Array.ConvertAll(array, FromCaller));
            return value;
        }

        private static object ToCaller(object value)
        {
            var list = value as List<object>;
            if (list != null) return list.ConvertAll(ToCaller).ToArray();
            if (value is AcpiNode) return ((AcpiNode)value).Path;
            return value;
        }
    }
}
