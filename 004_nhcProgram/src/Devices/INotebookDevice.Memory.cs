namespace NHC_PROGRAM.Devices
{
    /// <summary>Memory and power-on time.</summary>
    public partial interface INotebookDevice
    {
        MemoryReading ReadMemory();
    }

    public class MemoryReading
    {
        public ulong Installed;         // bytes
        public ulong TotalPhysical;     // usable by the system
        public ulong FreePhysical;
        public ulong TotalVirtual;
        public ulong FreeVirtual;
        public ulong TotalPagingFile;
        public ulong FreePagingFile;
        public ulong PowerOnTime;       // seconds since the notebook was switched on
    }
}
