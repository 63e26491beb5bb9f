using System;
using DORBEZO;
using NHC_PROGRAM.Devices;

namespace NHC_PROGRAM
{
    /// <summary>Processor performance control: the P-states used and their VIDs (saved), and stability tests.</summary>
    public static class PerformanceControl
    {
        private const string EnabledKey = "PerformanceControl.Enabled";
        private const string VidKey = "PerformanceControl.Vids";

        private static INotebookDevice restoredOn;

        private static INotebookDevice Device { get { return NotebookDevice.Current; } }

        /// <summary>Applies the saved states once to the processor.</summary>
        public static void Restore()
        {
            INotebookDevice device = Device;
            if (device == null || restoredOn == device)
                return;
            restoredOn = device;
            bool[] enabled = Settings.Get<bool[]>(EnabledKey, null);
            uint[] vids = Settings.Get<uint[]>(VidKey, null);
            if (enabled == null || vids == null || enabled.Length != device.States.Length || vids.Length != enabled.Length)
                return;
            for (int i = 0; i < enabled.Length; i++)
                device.SetState(i, enabled[i], vids[i]);
        }

        /// <summary>The power (mW) a state whose default VID needs defaultPower takes at vid.</summary>
        public static uint PowerAt(uint vid, uint defaultVid, uint defaultPower)
        {
            INotebookDevice device = Device;
            if (device == null)
                return defaultPower;
            double ratio = device.VidToVoltage(vid) / device.VidToVoltage(defaultVid);
            return (uint)Math.Round(defaultPower * ratio * ratio);
        }

        /// <summary>Sets a state's VID and whether it is used (enabled != 0), and saves the states.</summary>
        public static bool SetState(int index, uint enabled, uint vid)
        {
            INotebookDevice device = Device;
            if (device == null)
                return false;
            Restore();
            if (!device.SetState(index, enabled != 0, vid))
                return false;
            Save(device);
            return true;
        }

        /// <summary>Applies the voltages a stability test found stable.</summary>
        public static bool Apply(Performance.Requests.VoltageRecord record)
        {
            INotebookDevice device = Device;
            if (device == null || record == null)
                return false;
            Restore();
            bool applied = true;
            foreach (Performance.Requests.VoltageRecord.Node node in record.Nodes)
                applied &= device.SetState(node.CoreId, device.IsStateEnabled(node.CoreId), node.Voltage);
            Save(device);
            return applied;
        }

        /// <summary>All states enabled at their default voltages; nothing saved.</summary>
        public static bool Reset()
        {
            INotebookDevice device = Device;
            if (device == null)
                return false;
            Restore();
            device.ResetStates();
            Settings.Remove(EnabledKey);
            Settings.Remove(VidKey);
            return true;
        }

        /// <summary>Holds the processor in state index at vid for a test (index -1: normal control again).</summary>
        public static bool Hold(int index, uint vid)
        {
            INotebookDevice device = Device;
            return device != null && device.HoldState(index, vid);
        }

        private static void Save(INotebookDevice device)
        {
            ProcessorState[] states = device.States;
            var enabled = new bool[states.Length];
            var vids = new uint[states.Length];
            for (int i = 0; i < states.Length; i++)
            {
                enabled[i] = device.IsStateEnabled(i);
                vids[i] = states[i].Vid;
            }
            Settings.Set(EnabledKey, enabled);
            Settings.Set(VidKey, vids);
        }
    }

    /// <summary>Model specific registers: consecutive MSRs of one logical processor, split into EAX (low) and EDX (high).</summary>
    public static class Msr
    {
        public static bool TryRead(uint address, int count, ref uint[] eax, ref uint[] edx, int cpu)
        {
            INotebookDevice device = NotebookDevice.Current;
            if (device == null || count < 0)
                return false;
            var low = new uint[count];
            var high = new uint[count];
            for (int i = 0; i < count; i++)
            {
                ulong value;
                // past 0xFFFFFFFF the last address, as the window shows it
                if (!device.ReadMsr(cpu, (uint)Math.Min((ulong)address + (uint)i, uint.MaxValue), out value))
                    return false;
                low[i] = (uint)value;
                high[i] = (uint)(value >> 32);
            }
            eax = low;
            edx = high;
            return true;
        }
    }

    /// <summary>How the processor clock is calculated: multiplier x bus clock, or the measured TSC rate.</summary>
    public static class ClockMeasurement
    {
        private const string ModeKey = "Clock.Mode";
        private const uint TimeStampCounter = 0x10, Mperf = 0xE7, Aperf = 0xE8, PerfStatus = 0x198;
        private const int StallMicroseconds = 10000;

        private static readonly object sync = new object();
        private static readonly System.Diagnostics.Stopwatch counter = System.Diagnostics.Stopwatch.StartNew();
        private static double lastTime;
        private static ulong lastTsc, lastMperf, lastAperf;
        private static double tscRate, averageRatio;

        private static INotebookDevice Device { get { return NotebookDevice.Current; } }

        public static bool MultiplierReadable
        {
            get
            {
                ulong status;
                INotebookDevice device = Device;
                return device != null && device.ReadMsr(0, PerfStatus, out status) && ((status >> 8) & 0xFF) != 0;
            }
        }

        public static Enumerations.CpuClockMode Mode
        {
            get
            {
                Enumerations.CpuClockMode mode = Settings.Get(ModeKey, Enumerations.CpuClockMode.Multiplier);
                bool stall = mode == Enumerations.CpuClockMode.StallFunction || mode == Enumerations.CpuClockMode.StallFunctionNoMultiplier;
                if (!MultiplierReadable)
                    return stall ? Enumerations.CpuClockMode.StallFunctionNoMultiplier : Enumerations.CpuClockMode.PerformanceCounterNoMultiplier;
                if (mode == Enumerations.CpuClockMode.PerformanceCounterNoMultiplier)
                    return Enumerations.CpuClockMode.PerformanceCounter;
                return stall ? Enumerations.CpuClockMode.StallFunction : mode;
            }
            set { Settings.Set(ModeKey, value); }
        }

        /// <summary>The clock in the chosen mode (MHz), the multiplier, the time stamp counter's rate (MHz) and the
        /// average clock while busy (APERF/MPERF x time stamp counter rate, MHz).</summary>
        public static bool TryGetVector(ref int mhz, ref double multiplier, ref double tsc, ref double average)
        {
            INotebookDevice device = Device;
            if (device == null)
                return false;
            Enumerations.CpuClockMode mode = Mode;
            bool stall = mode == Enumerations.CpuClockMode.StallFunction || mode == Enumerations.CpuClockMode.StallFunctionNoMultiplier;
            lock (sync)
            {
                if (!Measure(device, stall))
                    return false;
                ulong status;
                device.ReadMsr(0, PerfStatus, out status);
                multiplier = (status >> 8) & 0xFF;
                tsc = tscRate;
                average = tscRate * averageRatio;
                mhz = (int)Math.Round(mode == Enumerations.CpuClockMode.Multiplier ? multiplier * device.BusClock : tscRate);
                return true;
            }
        }

        /// <summary>The clock the processor runs at now in the chosen mode, MHz.</summary>
        public static int Clock(INotebookDevice device, ProcessorReading reading)
        {
            if (Mode == Enumerations.CpuClockMode.Multiplier)
                return (int)Math.Round(device.BusClock * reading.Multiplier);
            int mhz = 0;
            double multiplier = 0, tsc = 0, average = 0;
            TryGetVector(ref mhz, ref multiplier, ref tsc, ref average);
            return mhz;
        }

        /// <summary>Time stamp counter rate against the performance counter: over the time since the last measurement
        /// (at least 20 ms), or over a stall of StallMicroseconds.</summary>
        private static bool Measure(INotebookDevice device, bool stall)
        {
            if (stall || lastTsc == 0 || counter.Elapsed.TotalSeconds - lastTime < 0.02)
            {
                if (!ReadCounters(device, out lastTsc, out lastMperf, out lastAperf, out lastTime))
                    return false;
                double until = lastTime + (stall ? StallMicroseconds / 1e6 : 0.02);
                while (counter.Elapsed.TotalSeconds < until)
                    System.Threading.Thread.SpinWait(100);
            }
            ulong tsc, mperf, aperf;
            double time;
            if (!ReadCounters(device, out tsc, out mperf, out aperf, out time))
                return false;
            tscRate = (tsc - lastTsc) / (time - lastTime) / 1e6;
            if (mperf > lastMperf)
                averageRatio = (double)(aperf - lastAperf) / (mperf - lastMperf);
            lastTsc = tsc;
            lastMperf = mperf;
            lastAperf = aperf;
            lastTime = time;
            return true;
        }

        /// <summary>The time stamp counter with the time it was read (the middle of a read; a read the system held up
        /// for more than 0.5 ms is taken again), then MPERF and APERF.</summary>
        private static bool ReadCounters(INotebookDevice device, out ulong tsc, out ulong mperf, out ulong aperf, out double time)
        {
            tsc = mperf = aperf = 0;
            time = 0;
            for (int attempt = 0; attempt < 5; attempt++)
            {
                double before = counter.Elapsed.TotalSeconds;
                if (!device.ReadMsr(0, TimeStampCounter, out tsc))
                    return false;
                double after = counter.Elapsed.TotalSeconds;
                time = (before + after) / 2;
                if (after - before < 0.0005)
                    break;
            }
            device.ReadMsr(0, Mperf, out mperf);
            device.ReadMsr(0, Aperf, out aperf);
            return true;
        }
    }
}
