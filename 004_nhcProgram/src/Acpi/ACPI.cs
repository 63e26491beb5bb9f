namespace NHC_PROGRAM.Acpi
{
    /// <summary>
    /// What the ACPI control system's class files (acpi/&lt;manufacturer&gt;.cs, compiled against nhcProgram) call to
    /// read and write the notebook's ACPI objects; paths from the root ("_SB.PCI0.LPCB.EC0.FSPD").
    /// </summary>
    public static class ACPI
    {
        public static class NAME
        {
            public static bool Read(string name, ref int value) { return AcpiObjects.TryReadInteger(name, out value); }
            public static bool Write(string name, int value) { return AcpiObjects.WriteInteger(name, value); }
        }

        public static class FIELD
        {
            public static bool Read(string name, ref int value) { return AcpiObjects.TryReadInteger(name, out value); }
            public static bool Write(string name, int value) { return AcpiObjects.WriteInteger(name, value); }
            public static bool ReadByOffset(string region, ref int value, int offset, int bits) { return AcpiObjects.TryReadUnits(region, 1, offset, bits, out value); }
            public static bool WriteByOffset(string region, int value, int offset, int bits) { return AcpiObjects.WriteUnits(region, value, 1, offset, bits); }
        }

        public static class PACKAGE
        {
            public static bool Read(string name, string element, ref int value) { return AcpiObjects.TryReadElement(name, element, out value); }
            public static bool Write(string name, string element, int value) { return AcpiObjects.WriteElement(name, element, value); }
        }

        public static class BUFFER
        {
            public static bool Read(string name, int index, ref byte value)
            {
                int read;
                bool ok = AcpiObjects.TryReadUnits(name, 1, index, 8, out read);
                value = (byte)read;
                return ok;
            }

            public static bool Write(string name, int index, byte value) { return AcpiObjects.WriteUnits(name, value, 1, index, 8); }
        }

        public static class METHOD
        {
            public static bool Call(string name) { return AcpiObjects.Call(name, null, 0, null, 0); }

            public static bool Call(string name, int[] arguments, int argumentCount, ref int[] results, int resultCount)
            {
                return AcpiObjects.Call(name, arguments, argumentCount, results, resultCount);
            }

            public static bool GetValue(string name, ref int value)
            {
                var results = new int[1];
                bool ok = AcpiObjects.Call(name, null, 0, results, 1);
                value = results[0];
                return ok;
            }

            public static bool SetValue(string name, int value) { return AcpiObjects.Call(name, new[] { value }, 1, null, 0); }

            public static bool SetValueWithReturn(string name, int value, ref int result)
            {
                var results = new int[1];
                bool ok = AcpiObjects.Call(name, new[] { value }, 1, results, 1);
                result = results[0];
                return ok;
            }
        }
    }
}
