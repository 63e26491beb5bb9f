// Stand-in (not a real machine): evaluates the AML methods of the simulated notebook's tables and of the
// methods the program hands in. It knows the opcodes simple firmware methods use (data, locals and
// arguments, Store, arithmetic and logic, If/Else/While, Return, Index/DerefOf/SizeOf, method calls,
// field units); anything else ends the call with an error, as an unsupported opcode would.
using System;
using System.Collections.Generic;
using System.Text;

namespace NotebookDevice.Acpi
{
    internal sealed class AmlInterpreter
    {
        private const int MaxDepth = 32;
        private const long MaxSteps = 1000000;

        private readonly AcpiNamespace ns;
        private readonly ulong ones;
        private int depth;
        private long steps;

        public AmlInterpreter(AcpiNamespace ns, int bits)
        {
            this.ns = ns;
            ones = bits == 32 ? 0xFFFFFFFFUL : ulong.MaxValue;
        }

        private sealed class Frame
        {
            public byte[] Aml;
            public AcpiNode Scope;
            public readonly object[] Args = new object[7];
            public readonly object[] Locals = new object[8];
            public readonly List<AcpiNode> Temporary = new List<AcpiNode>();
            public bool Returned, Break, Continue;
            public object Result;
        }

        // A place a value can be stored to (target of Store and the operators).
        private abstract class Ref
        {
            public abstract object Get();
            public abstract void Set(object value);
        }

        private sealed class SlotRef : Ref
        {
            private readonly object[] slots;
            private readonly int index;
            public SlotRef(object[] slots, int index) { this.slots = slots; this.index = index; }
            public override object Get() { return slots[index]; }
            public override void Set(object value) { slots[index] = value; }
        }

        private sealed class NullRef : Ref
        {
            public override object Get() { return 0UL; }
            public override void Set(object value) { }
        }

        private sealed class NodeRef : Ref
        {
            private readonly AmlInterpreter owner;
            public readonly AcpiNode Node;
            public NodeRef(AmlInterpreter owner, AcpiNode node) { this.owner = owner; Node = node; }
            public override object Get() { return owner.NodeValue(Node); }
            public override void Set(object value) { owner.StoreTo(Node, value); }
        }

        private sealed class ElementRef : Ref
        {
            private readonly AmlInterpreter owner;
            private readonly object container;
            private readonly int index;
            public ElementRef(AmlInterpreter owner, object container, int index) { this.owner = owner; this.container = container; this.index = index; }
            public override object Get()
            {
                var list = container as List<object>;
                if (list != null)
                    return list[index];
                return (ulong)((byte[])container)[index];
            }
            public override void Set(object value)
            {
                var list = container as List<object>;
                if (list != null)
                    list[index] = Copy(value);
                else
                    ((byte[])container)[index] = (byte)owner.Integer(value);
            }
        }

        public object Evaluate(AcpiNode node, object[] args)
        {
            if (node.Kind == AcpiKind.Method)
                return Invoke(node, args);
            return Copy(NodeValue(node));
        }

        private object NodeValue(AcpiNode node)
        {
            switch (node.Kind)
            {
                case AcpiKind.Name: return node.Value;
                case AcpiKind.FieldUnit: return ns.ReadField(node);
                case AcpiKind.Method: return Invoke(node, new object[0]);
                default: return node;
            }
        }

        public void StoreTo(AcpiNode node, object value)
        {
            switch (node.Kind)
            {
                case AcpiKind.Name:
                    node.Value = node.Value is ulong ? (object)(Integer(value) & ones) : Copy(value);
                    return;
                case AcpiKind.FieldUnit:
                    ns.WriteField(node, Integer(value));
                    return;
                default:
                    throw new AmlException("cannot store to " + node.Path);
            }
        }

        private object Invoke(AcpiNode method, object[] args)
        {
            if (++depth > MaxDepth)
                throw new AmlException("calls nested too deep");
            var frame = new Frame { Aml = method.Aml, Scope = method };
            for (int i = 0; i < method.ArgCount; i++)
                frame.Args[i] = i < args.Length ? args[i] : 0UL;
            try
            {
                Run(frame, method.BodyStart, method.BodyEnd);
            }
            finally
            {
                foreach (AcpiNode temporary in frame.Temporary)
                    temporary.Parent.Children.Remove(temporary);
                depth--;
            }
            return frame.Result ?? 0UL;
        }

        private void Run(Frame f, int pos, int end)
        {
            while (pos < end && !f.Returned && !f.Break && !f.Continue)
                Statement(f, ref pos, end);
        }

        private void Statement(Frame f, ref int pos, int end)
        {
            if (++steps > MaxSteps)
                throw new AmlException("method does not end");
            byte[] aml = f.Aml;
            switch (aml[pos])
            {
                case 0xA4: // Return
                    pos++;
                    f.Result = Value(f, ref pos);
                    f.Returned = true;
                    return;
                case 0xA0: // If [Else]
                {
                    pos++;
                    int blockEnd = Aml.PkgEnd(aml, ref pos);
                    bool taken = Integer(Value(f, ref pos)) != 0;
                    if (taken)
                        Run(f, pos, blockEnd);
                    pos = blockEnd;
                    if (pos < end && aml[pos] == 0xA1)
                    {
                        pos++;
                        int elseEnd = Aml.PkgEnd(aml, ref pos);
                        if (!taken)
                            Run(f, pos, elseEnd);
                        pos = elseEnd;
                    }
                    return;
                }
                case 0xA2: // While
                {
                    pos++;
                    int blockEnd = Aml.PkgEnd(aml, ref pos);
                    int predicate = pos;
                    while (!f.Returned)
                    {
                        int p = predicate;
                        if (Integer(Value(f, ref p)) == 0)
                            break;
                        Run(f, p, blockEnd);
                        f.Continue = false;
                        if (f.Break)
                        {
                            f.Break = false;
                            break;
                        }
                        if (++steps > MaxSteps)
                            throw new AmlException("method does not end");
                    }
                    pos = blockEnd;
                    return;
                }
                case 0xA5: pos++; f.Break = true; return;
                case 0x9F: pos++; f.Continue = true; return;
                case 0xA3: pos++; return;
                case 0x08: // Name inside a method: lives until the method returns
                {
                    pos++;
                    string name = Aml.NameString(aml, ref pos);
                    var node = new AcpiNode { Name = name.PadRight(4, '_'), Parent = f.Scope, Kind = AcpiKind.Name };
                    node.Value = DataObject(f, ref pos);
                    f.Scope.Children.Add(node);
                    f.Temporary.Add(node);
                    return;
                }
                default:
                    Value(f, ref pos);
                    return;
            }
        }

        /// <summary>A Name's value or an operation region argument at table load (no method context).</summary>
        public object DataObject(byte[] aml, ref int pos)
        {
            return DataObject(new Frame { Aml = aml, Scope = ns.Root }, ref pos);
        }

        public ulong ConstantInteger(byte[] aml, ref int pos)
        {
            var frame = new Frame { Aml = aml, Scope = ns.Root };
            return Integer(Value(frame, ref pos));
        }

        private object DataObject(Frame f, ref int pos)
        {
            return Value(f, ref pos);
        }

        /// <summary>Evaluates one term argument and gives its value.</summary>
        private object Value(Frame f, ref int pos)
        {
            object value = Term(f, ref pos);
            var reference = value as Ref;
            return reference != null && !(reference is ElementRef) ? reference.Get() : value;
        }

        private object Term(Frame f, ref int pos)
        {
            byte[] aml = f.Aml;
            byte op = aml[pos];
            if (op >= 0x60 && op <= 0x67)
            {
                pos++;
                return new SlotRef(f.Locals, op - 0x60);
            }
            if (op >= 0x68 && op <= 0x6E)
            {
                pos++;
                return new SlotRef(f.Args, op - 0x68);
            }
            if (Aml.IsNameStart(op))
            {
                AcpiNode node = ns.Resolve(Aml.NameString(aml, ref pos), f.Scope, false, AcpiKind.Name);
                if (node.Kind != AcpiKind.Method)
                    return new NodeRef(this, node);
                var args = new object[node.ArgCount];
                for (int i = 0; i < args.Length; i++)
                    args[i] = Value(f, ref pos);
                return Invoke(node, args);
            }
            pos++;
            switch (op)
            {
                case 0x00: return 0UL;
                case 0x01: return 1UL;
                case 0xFF: return ones;
                case 0x0A: return (ulong)aml[pos++];
                case 0x0B: pos += 2; return (ulong)BitConverter.ToUInt16(aml, pos - 2);
                case 0x0C: pos += 4; return (ulong)BitConverter.ToUInt32(aml, pos - 4);
                case 0x0E: pos += 8; return BitConverter.ToUInt64(aml, pos - 8);
                case 0x0D:
                {
                    int start = pos;
                    while (aml[pos] != 0)
                        pos++;
                    return Encoding.ASCII.GetString(aml, start, pos++ - start);
                }
                case 0x11: // Buffer
                {
                    int end = Aml.PkgEnd(aml, ref pos);
                    int size = (int)Integer(Value(f, ref pos));
                    var buffer = new byte[Math.Max(size, end - pos)];
                    Array.Copy(aml, pos, buffer, 0, end - pos);
                    pos = end;
                    return buffer;
                }
                case 0x12: // Package
                case 0x13: // VarPackage
                {
                    int end = Aml.PkgEnd(aml, ref pos);
                    int count = op == 0x12 ? aml[pos++] : (int)Integer(Value(f, ref pos));
                    var list = new List<object>();
                    while (pos < end)
                    {
                        if (Aml.IsNameStart(aml[pos]))
                            list.Add(Aml.NameString(aml, ref pos));
                        else
                            list.Add(Value(f, ref pos));
                    }
                    while (list.Count < count)
                        list.Add(0UL);
                    return list;
                }
                case 0x70: // Store
                {
                    object value = Value(f, ref pos);
                    Target(f, ref pos).Set(Copy(value));
                    return value;
                }
                case 0x72: return Binary(f, ref pos, (a, b) => a + b);
                case 0x74: return Binary(f, ref pos, (a, b) => a - b);
                case 0x77: return Binary(f, ref pos, (a, b) => a * b);
                case 0x79: return Binary(f, ref pos, (a, b) => b >= 64 ? 0 : a << (int)b);
                case 0x7A: return Binary(f, ref pos, (a, b) => b >= 64 ? 0 : a >> (int)b);
                case 0x7B: return Binary(f, ref pos, (a, b) => a & b);
                case 0x7C: return Binary(f, ref pos, (a, b) => ~(a & b));
                case 0x7D: return Binary(f, ref pos, (a, b) => a | b);
                case 0x7E: return Binary(f, ref pos, (a, b) => ~(a | b));
                case 0x7F: return Binary(f, ref pos, (a, b) => a ^ b);
                case 0x85: return Binary(f, ref pos, (a, b) => { if (b == 0) throw new AmlException("divide by zero"); return a % b; });
                case 0x78: // Divide: dividend, divisor, remainder, quotient
                {
                    ulong a = Integer(Value(f, ref pos));
                    ulong b = Integer(Value(f, ref pos));
                    if (b == 0)
                        throw new AmlException("divide by zero");
                    Target(f, ref pos).Set(a % b);
                    Target(f, ref pos).Set(a / b);
                    return a / b;
                }
                case 0x80: // Not
                {
                    ulong result = ~Integer(Value(f, ref pos)) & ones;
                    Target(f, ref pos).Set(result);
                    return result;
                }
                case 0x75: // Increment
                case 0x76: // Decrement
                {
                    Ref target = Target(f, ref pos);
                    ulong result = (Integer(target.Get()) + (op == 0x75 ? 1UL : ones)) & ones;
                    target.Set(result);
                    return result;
                }
                case 0x90: return Logic(Integer(Value(f, ref pos)) != 0 & Integer(Value(f, ref pos)) != 0);
                case 0x91: return Logic(Integer(Value(f, ref pos)) != 0 | Integer(Value(f, ref pos)) != 0);
                case 0x92: return Logic(Integer(Value(f, ref pos)) == 0);
                case 0x93: return Logic(Compare(Value(f, ref pos), Value(f, ref pos)) == 0);
                case 0x94: return Logic(Compare(Value(f, ref pos), Value(f, ref pos)) > 0);
                case 0x95: return Logic(Compare(Value(f, ref pos), Value(f, ref pos)) < 0);
                case 0x88: // Index: source, index, target
                {
                    object source = Source(f, ref pos);
                    int index = (int)Integer(Value(f, ref pos));
                    int count = source is List<object> ? ((List<object>)source).Count : source is byte[] ? ((byte[])source).Length : -1;
                    if (index < 0 || index >= count)
                        throw new AmlException("index outside the object");
                    var element = new ElementRef(this, source, index);
                    Target(f, ref pos).Set(element);
                    return element;
                }
                case 0x83: // DerefOf
                {
                    object reference = Term(f, ref pos);
                    if (reference is SlotRef)
                        reference = ((Ref)reference).Get();
                    var element = reference as Ref;
                    return element != null ? element.Get() : reference;
                }
                case 0x71: // RefOf
                    return Target(f, ref pos);
                case 0x87: // SizeOf
                {
                    object value = Source(f, ref pos);
                    if (value is List<object>) return (ulong)((List<object>)value).Count;
                    if (value is byte[]) return (ulong)((byte[])value).Length;
                    if (value is string) return (ulong)((string)value).Length;
                    throw new AmlException("SizeOf of an integer");
                }
                case 0x99: // ToInteger
                {
                    ulong result = Integer(Value(f, ref pos));
                    Target(f, ref pos).Set(result);
                    return result;
                }
                case 0x86: // Notify
                    Target(f, ref pos);
                    Value(f, ref pos);
                    return 0UL;
                case 0x5B:
                    return Extended(f, ref pos);
                default:
                    throw new AmlException("unsupported opcode 0x" + op.ToString("X2"));
            }
        }

        private object Extended(Frame f, ref int pos)
        {
            byte op = f.Aml[pos++];
            switch (op)
            {
                case 0x30: return 2UL;                      // Revision
                case 0x31: return new NullRef();            // Debug
                case 0x21:                                  // Stall
                case 0x22:                                  // Sleep
                    Value(f, ref pos);
                    return 0UL;
                case 0x23:                                  // Acquire: always granted
                    Target(f, ref pos);
                    pos += 2;
                    return 0UL;
                case 0x27:                                  // Release
                    Target(f, ref pos);
                    return 0UL;
                default:
                    throw new AmlException("unsupported opcode 0x5B 0x" + op.ToString("X2"));
            }
        }

        private ulong Binary(Frame f, ref int pos, Func<ulong, ulong, ulong> operation)
        {
            ulong a = Integer(Value(f, ref pos));
            ulong b = Integer(Value(f, ref pos));
            ulong result = operation(a, b) & ones;
            Target(f, ref pos).Set(result);
            return result;
        }

        private ulong Logic(bool value)
        {
            return value ? ones : 0UL;
        }

        private int Compare(object a, object b)
        {
            if (a is string && b is string)
                return string.CompareOrdinal((string)a, (string)b);
            return Integer(a).CompareTo(Integer(b));
        }

        /// <summary>The object itself (not a copy) a name, local or argument holds: Index and SizeOf work on it.</summary>
        private object Source(Frame f, ref int pos)
        {
            object value = Term(f, ref pos);
            var node = value as NodeRef;
            if (node != null && node.Node.Kind == AcpiKind.Name)
                return node.Node.Value;
            var reference = value as Ref;
            return reference != null ? reference.Get() : value;
        }

        /// <summary>A target (SuperName or NullName).</summary>
        private Ref Target(Frame f, ref int pos)
        {
            if (f.Aml[pos] == 0x00)
            {
                pos++;
                return new NullRef();
            }
            object target = Term(f, ref pos);
            var reference = target as Ref;
            if (reference == null)
                throw new AmlException("not a target");
            return reference;
        }

        public ulong Integer(object value)
        {
            var reference = value as Ref;
            if (reference != null)
                value = reference.Get();
            if (value is ulong)
                return (ulong)value;
            var buffer = value as byte[];
            if (buffer != null)
            {
                ulong result = 0;
                for (int i = 0; i < buffer.Length && i < 8; i++)
                    result |= (ulong)buffer[i] << (8 * i);
                return result & ones;
            }
            var text = value as string;
            if (text != null)
            {
                ulong result;
                string digits = text.StartsWith("0x", StringComparison.OrdinalIgnoreCase) ? text.Substring(2) : text;
                if (ulong.TryParse(digits, System.Globalization.NumberStyles.HexNumber, null, out result))
                    return result & ones;
            }
            throw new AmlException("not an integer");
        }

        /// <summary>Stores copy: packages and buffers are copied, the rest are values already.</summary>
        public static object Copy(object value)
        {
            var buffer = value as byte[];
            if (buffer != null)
                return buffer.Clone();
            var list = value as List<object>;
            if (list != null)
            {
                var copy = new List<object>(list.Count);
                foreach (object element in list)
                    copy.Add(Copy(element));
                return copy;
            }
            return value;
        }
    }
}
