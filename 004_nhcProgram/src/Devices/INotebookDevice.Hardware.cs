namespace NHC_PROGRAM.Devices
{
    /// <summary>The machine's description: its firmware's SMBIOS (DMI) table, and the disks and display adapters
    /// the system reports.</summary>
    public partial interface INotebookDevice
    {
        /// <summary>The SMBIOS structure table as the firmware holds it (each structure: type, length, handle,
        /// the rest of its formatted area, then its strings), ending with type 127; null when there is none.</summary>
        byte[] ReadSmbiosTable(out byte majorVersion, out byte minorVersion);

        DiskReading[] ReadDisks();

        VideoReading[] ReadDisplayAdapters();
    }

    public class DiskReading
    {
        public string Model;
        public string InterfaceType;    // "IDE", "SCSI", "USB" ...
        public string MediaType;
        public uint Partitions;
        public ulong Cylinders;
        public uint Heads;              // tracks per cylinder
        public uint SectorsPerTrack;
        public uint BytesPerSector;
    }

    public class VideoReading
    {
        public string Name;
        public string VideoProcessor;
        public string AdapterCompatibility;
        public string VideoArchitecture;
        public ulong AdapterRam;        // bytes
        public string DacType;
        public string MemoryType;
        public string Availability;
        public uint HorizontalResolution;
        public uint VerticalResolution;
        public uint BitsPerPixel;
        public uint RefreshRate;        // Hz
        public string DisplayDrivers;
        public string DriverVersion;
        public string InfFile;
        public string InfSection;
    }
}
