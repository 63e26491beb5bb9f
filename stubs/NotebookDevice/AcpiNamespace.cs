// Stand-in (not a real machine): the ACPI namespace of the simulated notebook. It loads the AML tables
// (DefinitionBlocks compiled by iasl), keeps the objects and the operation region contents, and evaluates
// the methods of these tables with the small AML interpreter in AmlInterpreter.cs (the opcodes simple
// firmware methods use; no full ACPI interpreter).
using System;
using System.Collections.Generic;
using System.Text;

namespace NotebookDevice.Acpi
{
    internal enum AcpiKind { Scope, Device, Processor, ThermalZone, PowerResource, Method, Name, Region, FieldUnit, Mutex }

    internal sealed class AcpiNode
    {
        public string Name;                 // 4 characters
        public AcpiNode Parent;
        public AcpiKind Kind;
        public readonly List<AcpiNode> Children = new List<AcpiNode>();

        public object Value;                // Name: ulong, string, byte[] or List<object> (package)

        public byte[] Aml;                  // Method: the table it lives in, its body and its argument count
        public int BodyStart, BodyEnd, ArgCount;
        public int IntegerBits = 64;

        public byte Space;                  // Region: address space, length, contents
        public ulong RegionOffset;
        public byte[] Contents;

        public AcpiNode Region;             // FieldUnit: region, bit offset and bit length
        public int BitOffset, BitLength;

        public AcpiNode Child(string name)
        {
            foreach (AcpiNode child in Children)
                if (child.Name == name)
                    return child;
            return null;
        }

        public string Path
        {
            get
            {
                if (Parent == null)
                    return "\\";
                string parent = Parent.Path;
                return parent == "\\" ? "\\" + Name : parent + "." + Name;
            }
        }
    }

    internal sealed class AmlException : Exception
    {
        public AmlException(string message) : base(message) { }
    }

    internal sealed class AcpiNamespace
    {
        public readonly AcpiNode Root = new AcpiNode { Name = "\\", Kind = AcpiKind.Scope };

        /// <summary>Called before a region's contents are read, so the hardware behind it can update them.</summary>
        public Action<AcpiNode> RegionAccess;

        /// <summary>Gives the contents of a region when it is declared (space, length).</summary>
        public Func<byte, int, byte[]> RegionContents;

        public AcpiNamespace()
        {
            foreach (string scope in new[] { "_GPE", "_PR_", "_SB_", "_SI_", "_TZ_" })
                Root.Children.Add(new AcpiNode { Name = scope, Parent = Root, Kind = AcpiKind.Scope });
        }

        /// <summary>Loads a DefinitionBlock (table header + term list) into the namespace.</summary>
        public void Load(byte[] table)
        {
            if (table == null || table.Length < 36)
                throw new AmlException("table too short");
            int length = BitConverter.ToInt32(table, 4);
            int bits = table[8] < 2 ? 32 : 64;
            LoadTerms(table, 36, Math.Min(length, table.Length), Root, bits);
        }

        /// <summary>Loads term lists that hold only declarations (methods handed in by the program).</summary>
        public void LoadTerms(byte[] aml, int start, int end, AcpiNode scope, int bits)
        {
            int pos = start;
            while (pos < end)
                LoadTerm(aml, ref pos, end, scope, bits);
        }

        private void LoadTerm(byte[] aml, ref int pos, int end, AcpiNode scope, int bits)
        {
            int op = aml[pos++];
            int blockEnd;
            switch (op)
            {
                case 0x10: // Scope
                {
                    blockEnd = Aml.PkgEnd(aml, ref pos);
                    AcpiNode node = Resolve(Aml.NameString(aml, ref pos), scope, true, AcpiKind.Scope);
                    LoadTerms(aml, pos, blockEnd, node, bits);
                    pos = blockEnd;
                    return;
                }
                case 0x08: // Name
                {
                    AcpiNode node = Declare(Aml.NameString(aml, ref pos), scope, AcpiKind.Name);
                    node.IntegerBits = bits;
                    node.Value = new AmlInterpreter(this, bits).DataObject(aml, ref pos);
                    return;
                }
                case 0x14: // Method
                {
                    blockEnd = Aml.PkgEnd(aml, ref pos);
                    AcpiNode node = Declare(Aml.NameString(aml, ref pos), scope, AcpiKind.Method);
                    node.ArgCount = aml[pos++] & 7;
                    node.Aml = aml;
                    node.BodyStart = pos;
                    node.BodyEnd = blockEnd;
                    node.IntegerBits = bits;
                    pos = blockEnd;
                    return;
                }
                case 0xA0: // If at table level (iasl puts Externals in If (Zero))
                {
                    blockEnd = Aml.PkgEnd(aml, ref pos);
                    bool taken = new AmlInterpreter(this, bits).ConstantInteger(aml, ref pos) != 0;
                    if (taken)
                        LoadTerms(aml, pos, blockEnd, scope, bits);
                    pos = blockEnd;
                    if (pos < end && aml[pos] == 0xA1)
                    {
                        pos++;
                        int elseEnd = Aml.PkgEnd(aml, ref pos);
                        if (!taken)
                            LoadTerms(aml, pos, elseEnd, scope, bits);
                        pos = elseEnd;
                    }
                    return;
                }
                case 0x15: // External
                    Aml.NameString(aml, ref pos);
                    pos += 2;
                    return;
                case 0x06: // Alias: not used by these tables
                    Aml.NameString(aml, ref pos);
                    Aml.NameString(aml, ref pos);
                    return;
                case 0x5B:
                    LoadExtended(aml, ref pos, scope, bits);
                    return;
                default:
                    throw new AmlException("unsupported declaration 0x" + op.ToString("X2") + " at " + (pos - 1));
            }
        }

        private void LoadExtended(byte[] aml, ref int pos, AcpiNode scope, int bits)
        {
            int op = aml[pos++];
            int blockEnd;
            AcpiNode node;
            switch (op)
            {
                case 0x82: // Device
                case 0x85: // ThermalZone
                    blockEnd = Aml.PkgEnd(aml, ref pos);
                    node = Declare(Aml.NameString(aml, ref pos), scope, op == 0x82 ? AcpiKind.Device : AcpiKind.ThermalZone);
                    LoadTerms(aml, pos, blockEnd, node, bits);
                    pos = blockEnd;
                    return;
                case 0x83: // Processor: id, PBLK address, PBLK length
                    blockEnd = Aml.PkgEnd(aml, ref pos);
                    node = Declare(Aml.NameString(aml, ref pos), scope, AcpiKind.Processor);
                    LoadTerms(aml, pos + 6, blockEnd, node, bits);
                    pos = blockEnd;
                    return;
                case 0x84: // PowerResource: system level, resource order
                    blockEnd = Aml.PkgEnd(aml, ref pos);
                    node = Declare(Aml.NameString(aml, ref pos), scope, AcpiKind.PowerResource);
                    LoadTerms(aml, pos + 3, blockEnd, node, bits);
                    pos = blockEnd;
                    return;
                case 0x01: // Mutex
                    Declare(Aml.NameString(aml, ref pos), scope, AcpiKind.Mutex);
                    pos++;
                    return;
                case 0x80: // OperationRegion
                {
                    node = Declare(Aml.NameString(aml, ref pos), scope, AcpiKind.Region);
                    node.Space = aml[pos++];
                    var interpreter = new AmlInterpreter(this, bits);
                    node.RegionOffset = interpreter.ConstantInteger(aml, ref pos);
                    ulong length = interpreter.ConstantInteger(aml, ref pos);
                    node.Contents = RegionContents != null ? RegionContents(node.Space, (int)length) : null;
                    if (node.Contents == null)
                        node.Contents = new byte[length];
                    return;
                }
                case 0x81: // Field
                {
                    blockEnd = Aml.PkgEnd(aml, ref pos);
                    AcpiNode region = Resolve(Aml.NameString(aml, ref pos), scope, false, AcpiKind.Region);
                    pos++; // flags
                    int bit = 0;
                    while (pos < blockEnd)
                    {
                        byte lead = aml[pos];
                        if (lead == 0x00) // reserved bits
                        {
                            pos++;
                            bit += Aml.PkgLength(aml, ref pos);
                        }
                        else if (lead == 0x01) // access type
                            pos += 3;
                        else if (lead == 0x02 || lead == 0x03)
                            throw new AmlException("unsupported field element");
                        else
                        {
                            string name = Encoding.ASCII.GetString(aml, pos, 4);
                            pos += 4;
                            int width = Aml.PkgLength(aml, ref pos);
                            AcpiNode unit = Declare(name, scope, AcpiKind.FieldUnit);
                            unit.Region = region;
                            unit.BitOffset = bit;
                            unit.BitLength = width;
                            bit += width;
                        }
                    }
                    pos = blockEnd;
                    return;
                }
                default:
                    throw new AmlException("unsupported declaration 0x5B 0x" + op.ToString("X2"));
            }
        }

        private AcpiNode Declare(string path, AcpiNode scope, AcpiKind kind)
        {
            AcpiNode parent = scope;
            string[] segments = Split(path, ref parent);
            for (int i = 0; i < segments.Length - 1; i++)
                parent = Child(parent, segments[i], true, AcpiKind.Scope);
            string name = segments[segments.Length - 1];
            AcpiNode node = parent.Child(name);
            if (node == null)
            {
                node = new AcpiNode { Name = name, Parent = parent };
                parent.Children.Add(node);
            }
            node.Kind = kind;
            return node;
        }

        private AcpiNode Child(AcpiNode parent, string name, bool create, AcpiKind kind)
        {
            AcpiNode node = parent.Child(name);
            if (node == null && create)
            {
                node = new AcpiNode { Name = name, Parent = parent, Kind = kind };
                parent.Children.Add(node);
            }
            return node;
        }

        /// <summary>Splits an AML name path; prefixes move the start scope (root or parents).</summary>
        private static string[] Split(string path, ref AcpiNode scope)
        {
            int i = 0;
            if (path.StartsWith("\\", StringComparison.Ordinal))
            {
                while (scope.Parent != null)
                    scope = scope.Parent;
                i = 1;
            }
            while (i < path.Length && path[i] == '^')
            {
                if (scope.Parent != null)
                    scope = scope.Parent;
                i++;
            }
            string rest = path.Substring(i);
            if (rest.Length == 0)
                return new string[0];
            string[] segments = rest.Split('.');
            for (int s = 0; s < segments.Length; s++)
                segments[s] = segments[s].PadRight(4, '_');
            return segments;
        }

        /// <summary>
        /// Finds an object by name as AML does: prefixed and multi-segment paths from their start scope,
        /// single names searched from the scope up to the root.
        /// </summary>
        public AcpiNode Resolve(string path, AcpiNode scope, bool create, AcpiKind kind)
        {
            AcpiNode start = scope;
            string[] segments = Split(path, ref start);
            if (segments.Length == 0)
                return start;
            bool search = segments.Length == 1 && start == scope && !path.StartsWith("\\", StringComparison.Ordinal);
            for (AcpiNode candidate = start; candidate != null; candidate = search ? candidate.Parent : null)
            {
                AcpiNode node = candidate;
                for (int i = 0; i < segments.Length && node != null; i++)
                    node = node.Child(segments[i]);
                if (node != null)
                    return node;
            }
            if (!create)
                throw new AmlException("object not found: " + path);
            AcpiNode parent = start;
            for (int i = 0; i < segments.Length; i++)
                parent = Child(parent, segments[i], true, kind);
            return parent;
        }

        /// <summary>An object by its path from the root ("_SB.PCI0.LPCB.EC0.CTMP" or "\_SB.BAT0"), or null.</summary>
        public AcpiNode Find(string path)
        {
            if (string.IsNullOrEmpty(path))
                return null;
            AcpiNode node = Root;
            foreach (string segment in path.TrimStart('\\').Split('.'))
            {
                node = node.Child(segment.PadRight(4, '_'));
                if (node == null)
                    return null;
            }
            return node;
        }

        /// <summary>The value of an object: a Name's value, a field's contents or what a method returns.</summary>
        public object Evaluate(AcpiNode node, object[] args)
        {
            return new AmlInterpreter(this, node.IntegerBits).Evaluate(node, args ?? new object[0]);
        }

        /// <summary>Writes an object: an integer Name or a field unit.</summary>
        public void Store(AcpiNode node, object value)
        {
            new AmlInterpreter(this, node.IntegerBits).StoreTo(node, value);
        }

        public ulong ReadField(AcpiNode unit)
        {
            if (RegionAccess != null)
                RegionAccess(unit.Region);
            ulong value = 0;
            for (int i = 0; i < unit.BitLength && i < 64; i++)
            {
                int bit = unit.BitOffset + i;
                if (bit / 8 < unit.Region.Contents.Length && (unit.Region.Contents[bit / 8] & (1 << (bit % 8))) != 0)
                    value |= 1UL << i;
            }
            return value;
        }

        public void WriteField(AcpiNode unit, ulong value)
        {
            for (int i = 0; i < unit.BitLength && i < 64; i++)
            {
                int bit = unit.BitOffset + i;
                if (bit / 8 >= unit.Region.Contents.Length)
                    break;
                if ((value & (1UL << i)) != 0)
                    unit.Region.Contents[bit / 8] |= (byte)(1 << (bit % 8));
                else
                    unit.Region.Contents[bit / 8] &= (byte)~(1 << (bit % 8));
            }
        }

        public byte[] ReadRegion(AcpiNode region)
        {
            if (RegionAccess != null)
                RegionAccess(region);
            return region.Contents;
        }

        /// <summary>Every object below the root with its type name, for listings and compiler externals.</summary>
        public void Collect(AcpiNode node, List<NHC_PROGRAM.Devices.AcpiObject> list)
        {
            foreach (AcpiNode child in node.Children)
            {
                list.Add(new NHC_PROGRAM.Devices.AcpiObject { Path = child.Path, Type = TypeName(child), ArgumentCount = child.ArgCount });
                Collect(child, list);
            }
        }

        private static string TypeName(AcpiNode node)
        {
            switch (node.Kind)
            {
                case AcpiKind.Device: return "DeviceObj";
                case AcpiKind.Processor: return "ProcessorObj";
                case AcpiKind.ThermalZone: return "ThermalZoneObj";
                case AcpiKind.PowerResource: return "PowerResObj";
                case AcpiKind.Method: return "MethodObj";
                case AcpiKind.Region: return "OpRegionObj";
                case AcpiKind.FieldUnit: return "FieldUnitObj";
                case AcpiKind.Mutex: return "MutexObj";
                case AcpiKind.Name:
                    if (node.Value is string) return "StrObj";
                    if (node.Value is byte[]) return "BuffObj";
                    if (node.Value is List<object>) return "PkgObj";
                    return "IntObj";
                default: return "UnknownObj";
            }
        }
    }

    /// <summary>AML encoding helpers (package lengths, name strings).</summary>
    internal static class Aml
    {
        public static int PkgLength(byte[] aml, ref int pos)
        {
            int lead = aml[pos++];
            int count = lead >> 6;
            if (count == 0)
                return lead & 0x3F;
            int length = lead & 0x0F;
            for (int i = 0; i < count; i++)
                length |= aml[pos++] << (4 + 8 * i);
            return length;
        }

        /// <summary>Reads a package length and gives the position where the package ends.</summary>
        public static int PkgEnd(byte[] aml, ref int pos)
        {
            int start = pos;
            return start + PkgLength(aml, ref pos);
        }

        public static bool IsNameStart(byte b)
        {
            return b == 0x5C || b == 0x5E || b == 0x2E || b == 0x2F || b == 0x5F || (b >= 0x41 && b <= 0x5A);
        }

        /// <summary>Reads a NameString as text ("\_SB_.PCI0", "^^EC0_.CTMP", "FSPD").</summary>
        public static string NameString(byte[] aml, ref int pos)
        {
            var text = new StringBuilder();
            while (aml[pos] == 0x5C || aml[pos] == 0x5E)
                text.Append((char)aml[pos++]);
            int count;
            if (aml[pos] == 0x00)
            {
                pos++;
                count = 0;
            }
            else if (aml[pos] == 0x2E)
            {
                pos++;
                count = 2;
            }
            else if (aml[pos] == 0x2F)
            {
                pos++;
                count = aml[pos++];
            }
            else
                count = 1;
            for (int i = 0; i < count; i++)
            {
                if (i > 0)
                    text.Append('.');
                text.Append(Encoding.ASCII.GetString(aml, pos, 4));
                pos += 4;
            }
            return text.ToString();
        }
    }
}
