namespace NHC_PROGRAM.Devices
{
    /// <summary>ACPI: the firmware's AML tables and its namespace (objects, operation regions, methods).</summary>
    public partial interface INotebookDevice
    {
        /// <summary>The tables that hold AML, DSDT first.</summary>
        AcpiTable[] AcpiTables { get; }

        /// <summary>Every object of the namespace below the root.</summary>
        AcpiObject[] AcpiObjects();

        /// <summary>Evaluates an object by its path (integers as ulong, buffers as byte[], packages as object[]).</summary>
        bool AcpiEvaluate(string path, object[] arguments, out object result);

        /// <summary>Writes an integer Name or a field.</summary>
        bool AcpiStore(string path, ulong value);

        /// <summary>Reads bytes of an operation region or a buffer, from offset on.</summary>
        bool AcpiReadBytes(string path, int offset, byte[] data);

        /// <summary>Writes bytes of an operation region or a buffer, from offset on.</summary>
        bool AcpiWriteBytes(string path, int offset, byte[] data);

        /// <summary>Writes one integer element of a package; indexes lead from the outer package inwards.</summary>
        bool AcpiStoreElement(string path, int[] indexes, ulong value);

        /// <summary>Loads methods (each one AML DefMethod) into the root scope; they replace those loaded before.</summary>
        bool AcpiLoadMethods(byte[][] methods);
    }

    public class AcpiObject
    {
        public string Path;             // "\_SB_.PCI0.LPCB"
        public string Type;             // ASL object type: "DeviceObj", "MethodObj", "IntObj", "FieldUnitObj", ...
        public int ArgumentCount;       // methods
    }

    public class AcpiTable
    {
        public string Signature;
        public byte[] Data;
    }
}
