using System;
namespace DORBEZO {
    // memory (bytes) and power-on time (seconds) for the status page
    [Serializable()]
    public class DivisionSystemStatus {
        public UInt64 InstalledMemory;
        public UInt64 UsablePhysicalMemory;
        public UInt64 FreePhysicalMemory;
        public UInt64 TotalVirtualMemory;
        public UInt64 FreeVirtualMemory;
        public UInt64 TotalPagingFileMemory;
        public UInt64 FreePagingFileMemory;
        public UInt64 PowerOnTime;
    }
}
