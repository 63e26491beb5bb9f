using DORBEZO;
using NHC_PROGRAM.Devices;

namespace NHC_PROGRAM
{
    /// <summary>Memory and power-on time from the device (status page).</summary>
    public static class SystemStatus
    {
        public static DivisionSystemStatus Read()
        {
            var status = new DivisionSystemStatus();
            INotebookDevice device = NotebookDevice.Current;
            if (device == null)
                return status;
            MemoryReading memory = device.ReadMemory();
            status.InstalledMemory = memory.Installed;
            status.UsablePhysicalMemory = memory.TotalPhysical;
            status.FreePhysicalMemory = memory.FreePhysical;
            status.TotalVirtualMemory = memory.TotalVirtual;
            status.FreeVirtualMemory = memory.FreeVirtual;
            status.TotalPagingFileMemory = memory.TotalPagingFile;
            status.FreePagingFileMemory = memory.FreePagingFile;
            status.PowerOnTime = memory.PowerOnTime;
            return status;
        }
    }
}
