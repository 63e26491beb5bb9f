// Stand-in, memory area: installed memory, what the system uses of it (a slow pattern plus this program's
// working set), virtual memory and paging file, and the power-on time. Section <memory>.
using System;
using System.Diagnostics;
using System.Xml.Linq;
using NHC_PROGRAM.Devices;

namespace NotebookDevice
{
    public partial class SimulatedNotebook
    {
        public MemoryReading ReadMemory()
        {
            XElement section = Section("memory");
            double now = Now;
            double ownMemory = Process.GetCurrentProcess().WorkingSet64;
            lock (sync)
            {
                var reading = new MemoryReading();
                reading.Installed = (ulong)Number(section, "installed", 0);
                reading.TotalPhysical = reading.Installed - (ulong)Number(section, "reserved", 0);
                double used = Number(section, "used", 0) + 64.0 * 1048576 * Math.Sin(now / 113.0) + ownMemory;
                reading.FreePhysical = Free(reading.TotalPhysical, used);
                reading.TotalVirtual = (ulong)Number(section, "virtual", 0);
                reading.FreeVirtual = Free(reading.TotalVirtual, used / 2);
                reading.TotalPagingFile = (ulong)Number(section, "pagingFile", 0);
                reading.FreePagingFile = Free(reading.TotalPagingFile, used / 3);
                reading.PowerOnTime = (ulong)(Number(section, "poweron", 0) + now);
                return reading;
            }
        }

        private static ulong Free(ulong total, double used)
        {
            return (ulong)Math.Max(0, Math.Min(total, total - used));
        }
    }
}
