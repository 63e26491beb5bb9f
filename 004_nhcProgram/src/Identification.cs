using System;
using System.Globalization;
using System.IO;
using System.Text;
using System.Xml.Linq;
using DORBEZO;
using NHC_PROGRAM.Devices;

namespace NHC_PROGRAM
{
    /// <summary>What the processor is: CPUID identification, definition file entry, ACPI performance states.</summary>
    public static class Identification
    {
        public const string DefinitionFolder = "cpu";

        private static INotebookDevice Device { get { return NotebookDevice.Current; } }

        public static NameDefinitionType ReadName()
        {
            var name = new NameDefinitionType();
            INotebookDevice device = Device;
            uint eax, ebx, ecx, edx;
            if (device == null || !device.Cpuid(0, out eax, out ebx, out ecx, out edx))
                return name;
            uint maxStandard = eax;
            byte[] vendor = new byte[12];
            BitConverter.GetBytes(ebx).CopyTo(vendor, 0);
            BitConverter.GetBytes(edx).CopyTo(vendor, 4);
            BitConverter.GetBytes(ecx).CopyTo(vendor, 8);
            name.Processor.VendorString = Encoding.ASCII.GetString(vendor);
            name.Processor.Vendor = name.Processor.VendorString == "GenuineIntel" ? NameDefinitionType.CpuVendor.Intel
                : name.Processor.VendorString == "AuthenticAMD" ? NameDefinitionType.CpuVendor.AMD : NameDefinitionType.CpuVendor.Unknown;

            device.Cpuid(1, out eax, out ebx, out ecx, out edx);
            name.Processor.Signature = eax;
            name.Processor.Stepping = eax & 0xF;
            name.Processor.Model = (eax >> 4) & 0xF;
            name.Processor.Family = (eax >> 8) & 0xF;
            if (name.Processor.Family == 0xF)
                name.Processor.Family += (eax >> 20) & 0xFF;
            if (name.Processor.Family == 0x6 || name.Processor.Family >= 0xF)
                name.Processor.Model += ((eax >> 16) & 0xF) << 4;
            name.Processor.BrandId = ebx & 0xFF;
            name.Features.Mmx = (edx >> 23) & 1;
            name.Features.Sse = (edx >> 25) & 1;
            name.Features.Sse2 = (edx >> 26) & 1;
            int logical = ((edx >> 28) & 1) != 0 ? (int)((ebx >> 16) & 0xFF) : 1;

            int cores = 1;
            if (name.Processor.Vendor == NameDefinitionType.CpuVendor.Intel && maxStandard >= 4 && device.Cpuid(4, out eax, out ebx, out ecx, out edx))
                cores = (int)(eax >> 26) + 1;
            else if (name.Processor.Vendor == NameDefinitionType.CpuVendor.AMD && device.Cpuid(0x80000008, out eax, out ebx, out ecx, out edx))
                cores = (int)(ecx & 0xFF) + 1;
            name.Topology.PhysicalProcessors = 1;
            name.Topology.Cores = cores;
            name.ProcessorCount = Math.Max(logical, cores);

            var brand = new StringBuilder();
            for (uint function = 0x80000002; function <= 0x80000004; function++)
            {
                if (!device.Cpuid(function, out eax, out ebx, out ecx, out edx))
                    break;
                foreach (uint register in new[] { eax, ebx, ecx, edx })
                    brand.Append(Encoding.ASCII.GetString(BitConverter.GetBytes(register)));
            }
            name.Processor.BrandString = brand.ToString().TrimEnd('\0').Trim();
            name.MaxClock = Sensors.MaxClock;
            name.Options.Display.ClockRangeMode = device.TurboMultiplier > 0 ? 1 : 0;
            return name;
        }

        public static FieldDefinitionType ReadField()
        {
            var field = new FieldDefinitionType();
            INotebookDevice device = Device;
            if (device == null)
                return field;
            NameDefinitionType name = ReadName();
            field.Clock.BusClock = device.BusClock;
            PerformanceControl.Restore();
            ProcessorState[] states = device.States, defaults = device.DefaultStates;
            for (int i = 0; i < states.Length; i++)
            {
                ProcessorState state = states[i];
                var entry = new FieldDefinitionType.ControlDefinition.PStateSet.PStateTable.PState();
                entry.Enabled = device.IsStateEnabled(i) ? 1u : 0u;
                entry.DefaultEnabled = 1;
                entry.Fid = state.Fid;
                entry.Vid = state.Vid;
                entry.DefaultVid = defaults[i].Vid;
                entry.Frequency = (uint)Math.Round(device.BusClock * state.Multiplier);
                entry.Power = state.Power;
                entry.DefaultPower = defaults[i].Power;
                field.Cpu.PStates.Table.Entries.Add(entry);
            }
            if (states.Length > 0)
                field.Cpu.Boost.TopFid = states[0].Fid;

            XElement processor = FindDefinition(name);
            if (processor == null)
                return field;
            field.IsValid = true;
            field.Clock.Series = (string)processor.Attribute("series");
            field.Clock.CodeName = (string)processor.Attribute("codename");
            field.Clock.Stepping = (string)processor.Attribute("stepping");
            field.Clock.Architecture = (string)processor.Attribute("architecture");
            field.Clock.Cache = (string)processor.Attribute("cache");
            field.Clock.MaxClockText = (string)processor.Attribute("maxclock");
            field.Clock.ThermalDesignPower = (string)processor.Attribute("tdp");
            field.Clock.maximum_temperature = (string)processor.Attribute("tjmax");
            field.Clock.ImageFile = (string)processor.Attribute("image");
            field.Cpu.ControlAvailable = (string)processor.Attribute("control") == "1";
            field.Cpu.VoltageControlAvailable = (string)processor.Attribute("voltagecontrol") == "1";
            XElement multiplier = processor.Element("multiplier");
            if (multiplier != null)
            {
                field.Cpu.Scales.Multiplier.Start = Number(multiplier, "start", 0);
                field.Cpu.Scales.Multiplier.Step = Number(multiplier, "step", 1);
            }
            XElement voltage = processor.Element("voltage");
            if (voltage != null)
            {
                field.Cpu.Scales.Voltage.StartVoltage = Number(voltage, "start", 0);
                field.Cpu.Scales.Voltage.EndVoltage = Number(voltage, "end", 0);
                field.Cpu.Scales.Voltage.Step = Number(voltage, "step", 0);
                field.Cpu.Scales.Voltage.StartVid = (uint)Number(voltage, "startvid", 0);
                field.Cpu.Scales.Voltage.VidStep = (int)Number(voltage, "vidstep", 1);
            }
            XElement caution = processor.Element("caution");
            if (caution != null)
            {
                foreach (string value in ((string)caution.Attribute("multipliers") ?? "").Split(new[] { ' ', ',' }, StringSplitOptions.RemoveEmptyEntries))
                    field.Cpu.Caution.Multiplier.Critical.Add(double.Parse(value, CultureInfo.InvariantCulture));
            }
            return field;
        }

        public static PackageDefinitionType ReadPackage()
        {
            var package = new PackageDefinitionType();
            INotebookDevice device = Device;
            if (device == null)
                return package;
            ProcessorState[] states = device.States;
            package.States.Entries = new PackageDefinitionType.PerformanceStates.State[states.Length];
            for (int i = 0; i < states.Length; i++)
            {
                var state = new PackageDefinitionType.PerformanceStates.State();
                state.CoreFrequency = (uint)Math.Round(device.BusClock * states[i].Multiplier);
                state.Power = states[i].Power;
                state.Control = (states[i].Fid << 8) | states[i].Vid;
                state.Status = state.Control;
                package.States.Entries[i] = state;
            }
            package.States.Count = states.Length;
            package.IsValid = states.Length > 0;
            return package;
        }

        /// <summary>The definition file of the processor's vendor ("Intel.xml"), in the program folder's cpu folder.</summary>
        public static string DefinitionFile(NameDefinitionType name)
        {
            return Path.Combine(Path.Combine(Host.Directory, DefinitionFolder), name.Processor.GetVendorName(name.Processor.Vendor) + ".xml");
        }

        private static XElement FindDefinition(NameDefinitionType name)
        {
            string file = DefinitionFile(name);
            if (!File.Exists(file))
                return null;
            XElement root;
            try
            {
                root = XDocument.Load(file).Root;
            }
            catch (System.Xml.XmlException)
            {
                return null;
            }
            foreach (XElement processor in root.Elements("processor"))
            {
                if (Number(processor, "family", -1) != name.Processor.Family || Number(processor, "model", -1) != name.Processor.Model)
                    continue;
                string brand = (string)processor.Attribute("brand");
                if (string.IsNullOrEmpty(brand) || (name.Processor.BrandString ?? "").Contains(brand))
                    return processor;
            }
            return null;
        }

        private static double Number(XElement element, string attribute, double fallback)
        {
            XAttribute value = element.Attribute(attribute);
            double result;
            return value != null && double.TryParse(value.Value, NumberStyles.Float, CultureInfo.InvariantCulture, out result) ? result : fallback;
        }
    }
}
