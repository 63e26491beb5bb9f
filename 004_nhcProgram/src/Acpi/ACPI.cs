using Op = DORBEZO.ACPI.AcpiDebuggerCommunication.AcpiDebuggerState.AcpiDebugOperation;

namespace NHC_PROGRAM.Acpi
{
    /// <summary>What the ACPI control classes call to read and write ACPI objects (paths from the root).</summary>
    public static class ACPI
    {
        public static class NAME
        {
            public static bool Read(string name, ref int value) { bool ok = AcpiObjects.TryReadInteger(name, out value); return AcpiDebugger.Record(Op.DNRR_NAME_READ, name, value, ok); }
            public static bool Write(string name, int value) { return AcpiDebugger.Record(Op.DNRR_NAME_WRITE, name, value, AcpiObjects.WriteInteger(name, value)); }
            public static bool Read(string method, string name, ref int value) { return AcpiDebugger.ReadElement(method, name, 0, 0, null, ref value); }
            public static bool Write(string method, string name, int value) { return AcpiDebugger.WriteElement(method, name, 0, 0, null, value); }
        }

        public static class FIELD
        {
            public static bool Read(string name, ref int value) { bool ok = AcpiObjects.TryReadInteger(name, out value); return AcpiDebugger.Record(Op.DNRR_FIELD_READ, name, value, ok); }
            public static bool Write(string name, int value) { return AcpiDebugger.Record(Op.DNRR_FIELD_WRITE, name, value, AcpiObjects.WriteInteger(name, value)); }
            public static bool ReadByOffset(string region, ref int value, int offset, int bits) { return ReadByOffset(region, ref value, offset, (byte)bits, "ByteAcc", "Lock", "Preserve"); }
            public static bool WriteByOffset(string region, int value, int offset, int bits) { return WriteByOffset(region, value, offset, (byte)bits, "ByteAcc", "Lock", "Preserve"); }

            /// <summary>bits of a region from byte offset on; the access, lock and update rules are recorded (the regions are byte wide).</summary>
            public static bool ReadByOffset(string region, ref int value, int offset, byte bits, string accessType, string lockRule, string updateRule)
            {
                bool ok = AcpiObjects.TryReadUnits(region, 1, offset, bits, out value);
                return AcpiDebugger.Record(Op.DNRR_FIELD_READ_BY_OFFSET, region, value, offset, AcpiDebugger.FieldFlags(bits, accessType, lockRule, updateRule), 0, ok);
            }

            public static bool WriteByOffset(string region, int value, int offset, byte bits, string accessType, string lockRule, string updateRule)
            {
                bool ok = AcpiObjects.WriteUnits(region, value, 1, offset, bits);
                return AcpiDebugger.Record(Op.DNRR_FIELD_WRITE_BY_OFFSET, region, value, offset, AcpiDebugger.FieldFlags(bits, accessType, lockRule, updateRule), 0, ok);
            }
        }

        public static class PACKAGE
        {
            public static bool Read(string name, string element, ref int value) { bool ok = AcpiObjects.TryReadElement(name, element, out value); return AcpiDebugger.Record(Op.DNRR_PACKAGE_READ, name, value, 0, element, 0, ok); }
            public static bool Write(string name, string element, int value) { return AcpiDebugger.Record(Op.DNRR_PACKAGE_WRITE, name, value, 0, element, 0, AcpiObjects.WriteElement(name, element, value)); }
            public static bool Read(string method, string name, string element, ref int value) { return AcpiDebugger.ReadElement(method, name, 2, 0, element, ref value); }
            public static bool Write(string method, string name, string element, int value) { return AcpiDebugger.WriteElement(method, name, 2, 0, element, value); }
        }

        public static class BUFFER
        {
            public static bool Read(string name, int index, ref byte value)
            {
                int read;
                bool ok = AcpiObjects.TryReadUnits(name, 1, index, 8, out read);
                value = (byte)read;
                return AcpiDebugger.Record(Op.DNRR_BUFFER_READ, name, index, value, null, 0, ok);
            }

            public static bool Write(string name, int index, byte value) { return AcpiDebugger.Record(Op.DNRR_BUFFER_WRITE, name, index, value, null, 0, AcpiObjects.WriteUnits(name, value, 1, index, 8)); }

            public static bool Read(string method, string name, int index, ref byte value)
            {
                int read = 0;
                bool ok = AcpiDebugger.ReadElement(method, name, 1, index, null, ref read);
                value = (byte)read;
                return ok;
            }

            public static bool Write(string method, string name, int index, byte value) { return AcpiDebugger.WriteElement(method, name, 1, index, null, value); }
        }

        public static class METHOD
        {
            public static bool Call(string name) { return AcpiDebugger.Record(Op.DNRR_METHOD_CALL, name, 0, AcpiObjects.Call(name, null, 0, null, 0)); }

            public static bool Call(string name, int[] arguments, int argumentCount, ref int[] results, int resultCount)
            {
                bool ok = AcpiObjects.Call(name, arguments, argumentCount, results, resultCount);
                return AcpiDebugger.Record(Op.DNRR_METHOD_COMPLEXARGUMENT, name, argumentCount, resultCount, AcpiDebugger.Arguments(arguments, argumentCount, results, resultCount), 0, ok);
            }

            public static bool GetValue(string name, ref int value)
            {
                var results = new int[1];
                bool ok = AcpiObjects.Call(name, null, 0, results, 1);
                value = results[0];
                return AcpiDebugger.Record(Op.DNRR_METHOD_GET, name, value, ok);
            }

            public static bool SetValue(string name, int value) { return AcpiDebugger.Record(Op.DNRR_METHOD_SET, name, value, AcpiObjects.Call(name, new[] { value }, 1, null, 0)); }

            public static bool SetValueWithReturn(string name, int value, ref int result)
            {
                var results = new int[1];
                bool ok = AcpiObjects.Call(name, new[] { value }, 1, results, 1);
                result = results[0];
                return AcpiDebugger.Record(Op.DNRR_METHOD_SETWITHRETURN, name, value, result, null, 0, ok);
            }
        }
    }
}
