using System;
using System.Globalization;
using System.IO;
using System.Xml;
using System.Xml.Linq;
using DORBEZO;
using NHC_PROGRAM.Devices;

namespace NHC_PROGRAM
{
    /// <summary>The CPUID window's table: the functions of the vendor's feature file, run on this processor.</summary>
    public static class CpuidFeatureTable
    {
        /// <summary>The vendor's feature file (named as the processor definition file, "Intel" + "_features.xml").</summary>
        public static string FilePath()
        {
            NameDefinitionType.ProcessorIdentity processor = Identification.ReadName().Processor;
            return Path.Combine(Path.Combine(Host.Directory, Identification.DefinitionFolder), processor.GetVendorName(processor.Vendor) + "_features.xml");
        }

        /// <summary>The table for this processor; null without a device, without a feature file, or when it cannot be read.</summary>
        public static CpuidFeatures Read()
        {
            INotebookDevice device = NotebookDevice.Current;
            if (device == null)
                return null;
            XElement root;
            try
            {
                root = XDocument.Load(FilePath()).Root;
            }
            catch (Exception ex) when (ex is IOException || ex is XmlException || ex is UnauthorizedAccessException)
            {
                return null;
            }
            var features = new CpuidFeatures();
            foreach (XElement function in root.Elements("function"))
            {
                uint number;
                if (!TryParse((string)function.Attribute("id"), out number))
                    continue;
                uint[] registers = new uint[4];
                if (!device.Cpuid(number, out registers[0], out registers[1], out registers[2], out registers[3]))
                    continue;
                var entry = new CpuidFeatures.CpuidFunction();
                entry.Id = "0x" + number.ToString("X8");
                entry.Description = (string)function.Attribute("description");
                foreach (XElement register in function.Elements("register"))
                {
                    int which = Array.IndexOf(new[] { "EAX", "EBX", "ECX", "EDX" }, ((string)register.Attribute("id") ?? "").ToUpperInvariant());
                    if (which < 0)
                        continue;
                    uint value = registers[which];
                    var item = new CpuidFeatures.CpuidFunction.Register();
                    item.Id = ((string)register.Attribute("id")).ToUpperInvariant();
                    item.Name = (string)register.Attribute("name") ?? item.Id;
                    item.Value = value.ToString(CultureInfo.InvariantCulture);
                    item.HexValue = "0x" + value.ToString("X8");
                    foreach (XElement bit in register.Elements("bit"))
                        item.Bits.Add(Field(bit, value));
                    entry.Registers.Add(item);
                }
                features.Functions.Add(entry);
            }
            return features;
        }

        /// <summary>A bit field: index = its lowest bit, count = its width (1 when not given).</summary>
        private static CpuidFeatures.CpuidFunction.Register.Bit Field(XElement bit, uint register)
        {
            uint index, count;
            if (!TryParse((string)bit.Attribute("index"), out index) || index > 31)
                index = 0;
            if (!TryParse((string)bit.Attribute("count"), out count) || count < 1 || index + count > 32)
                count = 1;
            uint value = (uint)((register >> (int)index) & (count == 32 ? uint.MaxValue : (1u << (int)count) - 1));
            var field = new CpuidFeatures.CpuidFunction.Register.Bit();
            field.Index = (int)index;
            field.Name = (string)bit.Attribute("name");
            field.Description = (string)bit.Attribute("description");
            field.Value = value.ToString(CultureInfo.InvariantCulture);
            field.HexValue = "0x" + value.ToString("X");
            return field;
        }

        private static bool TryParse(string text, out uint value)
        {
            value = 0;
            if (text == null)
                return false;
            text = text.Trim();
            if (text.StartsWith("0x", StringComparison.OrdinalIgnoreCase))
                return uint.TryParse(text.Substring(2), NumberStyles.HexNumber, CultureInfo.InvariantCulture, out value);
            return uint.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out value);
        }
    }
}
