using System.Collections.Generic;
using System.Text;

namespace NHC_PROGRAM
{
    /// <summary>One structure of the SMBIOS (DMI) table: its formatted area (from the header on, so offsets are
    /// the specification's) and its strings.</summary>
    public class SmbiosStructure
    {
        public byte Type;
        public ushort Handle;
        public byte[] Data;
        public List<string> Strings = new List<string>();

        public int Length { get { return Data.Length; } }

        public byte Byte(int offset)
        {
            return offset < Data.Length ? Data[offset] : (byte)0;
        }

        public ushort Word(int offset)
        {
            return (ushort)(Byte(offset) | Byte(offset + 1) << 8);
        }

        public ulong QWord(int offset)
        {
            ulong value = 0;
            for (int i = 7; i >= 0; i--)
                value = value << 8 | Byte(offset + i);
            return value;
        }

        /// <summary>The string the byte at offset numbers (1 = first); null for 0 or a missing one.</summary>
        public string String(int offset)
        {
            int number = Byte(offset);
            return number == 0 || number > Strings.Count ? null : Strings[number - 1];
        }

        /// <summary>Names of the set bits, one per line; names[i] is bit first + i, null names are skipped.</summary>
        public static string Bits(ulong value, int first, string[] names)
        {
            var text = new StringBuilder();
            for (int i = 0; i < names.Length; i++)
            {
                if (names[i] != null && (value >> (first + i) & 1) != 0)
                    text.Append(names[i]).Append("\r\n");
            }
            return text.Length == 0 ? null : text.ToString(0, text.Length - 2);
        }

        /// <summary>names[value - first], or the value in hex when the table has no name for it.</summary>
        public static string Name(int value, int first, string[] names)
        {
            int index = value - first;
            return index >= 0 && index < names.Length && names[index] != null ? names[index] : "0x" + value.ToString("X2");
        }

        /// <summary>Splits a structure table into its structures, up to the end-of-table structure (type 127).</summary>
        public static List<SmbiosStructure> Parse(byte[] table)
        {
            var structures = new List<SmbiosStructure>();
            int position = 0;
            while (table != null && position + 4 <= table.Length)
            {
                int length = table[position + 1];
                if (length < 4 || position + length > table.Length)
                    break;
                var structure = new SmbiosStructure();
                structure.Type = table[position];
                structure.Handle = (ushort)(table[position + 2] | table[position + 3] << 8);
                structure.Data = new byte[length];
                System.Array.Copy(table, position, structure.Data, 0, length);
                position += length;
                if (position < table.Length && table[position] == 0)
                    position++;
                while (position < table.Length && table[position] != 0)
                {
                    int start = position;
                    while (position < table.Length && table[position] != 0)
                        position++;
                    structure.Strings.Add(Encoding.ASCII.GetString(table, start, position - start).Trim());
                    position++;
                }
                position++;
                if (structure.Type == 127)
                    break;
                structures.Add(structure);
            }
            return structures;
        }
    }
}
