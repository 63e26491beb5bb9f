// Stand-in, identification area: CPUID. Functions 0, 1, 4, 0x80000000 and 0x80000002..4 are built from the
// vendor, signature, feature bits, core count and brand string of section <cpuid>; <leaf> elements there give
// further functions (or replace these).
using System;
using System.Text;
using System.Xml.Linq;

namespace NotebookDevice
{
    public partial class SimulatedNotebook
    {
        public bool Cpuid(uint function, out uint eax, out uint ebx, out uint ecx, out uint edx)
        {
            eax = ebx = ecx = edx = 0;
            XElement section = Section("cpuid");
            uint maxStandard = 4, maxExtended = 0x80000004;
            foreach (XElement leaf in section.Elements("leaf"))
            {
                uint number = Unsigned(leaf, "function", 0);
                if (number < 0x80000000)
                    maxStandard = Math.Max(maxStandard, number);
                else
                    maxExtended = Math.Max(maxExtended, number);
                if (number == function)
                {
                    eax = Unsigned(leaf, "eax", 0);
                    ebx = Unsigned(leaf, "ebx", 0);
                    ecx = Unsigned(leaf, "ecx", 0);
                    edx = Unsigned(leaf, "edx", 0);
                    return true;
                }
            }
            if (function < 0x80000000 ? function > maxStandard : function > maxExtended)
                return false;
            byte[] vendor = Encoding.ASCII.GetBytes(Text(section, "vendor", "GenuineIntel").PadRight(12));
            switch (function)
            {
                case 0:
                    eax = maxStandard;
                    ebx = BitConverter.ToUInt32(vendor, 0);
                    edx = BitConverter.ToUInt32(vendor, 4);
                    ecx = BitConverter.ToUInt32(vendor, 8);
                    break;
                case 1:
                    eax = Unsigned(section, "signature", 0);
                    ebx = (Unsigned(section, "logical", 1) << 16) | (8u << 8) | (Unsigned(section, "brandId", 0) & 0xFF);
                    ecx = Unsigned(section, "extFeatures", 0);
                    edx = Unsigned(section, "features", 0);
                    break;
                case 4:
                    eax = ((Unsigned(section, "cores", 1) - 1) << 26) | 0x121;
                    break;
                case 0x80000000:
                    eax = maxExtended;
                    break;
                case 0x80000002:
                case 0x80000003:
                case 0x80000004:
                    byte[] brand = new byte[48];
                    Encoding.ASCII.GetBytes(Text(section, "brand", ""), 0, Math.Min(47, Text(section, "brand", "").Length), brand, 0);
                    int offset = (int)(function - 0x80000002) * 16;
                    eax = BitConverter.ToUInt32(brand, offset);
                    ebx = BitConverter.ToUInt32(brand, offset + 4);
                    ecx = BitConverter.ToUInt32(brand, offset + 8);
                    edx = BitConverter.ToUInt32(brand, offset + 12);
                    break;
            }
            return true;
        }
    }
}
