// Stand-in, performance control area: the model specific registers (MSR) of each logical processor and the
// P-state control the driver does through them. Fixed registers come from section <msr> of notebook.xml; the
// time stamp counter, APERF/MPERF, PERF_STATUS/PERF_CTL and THERM_STATUS are computed from the processor model
// (SimulatedNotebook.Processor.cs). Writing a P-state's VID changes its voltage and power; a disabled state is
// not used; a held state (stability test) is used whatever the load.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Xml.Linq;
using NHC_PROGRAM.Devices;

namespace NotebookDevice
{
    public partial class SimulatedNotebook
    {
        private const uint TimeStampCounter = 0x10, ApicBase = 0x1B, Mperf = 0xE7, Aperf = 0xE8;
        private const uint PerfStatus = 0x198, PerfControl = 0x199, ThermStatus = 0x19C;

        private ProcessorState[] defaultStates;
        private bool[] stateEnabled;
        private Dictionary<uint, ulong> registers;
        private int heldState = -1;
        private uint heldRestoreVid;
        private double[] aperf, mperf;
        private double lastCounterTime;

        private void EnsureControl()
        {
            EnsureProcessor();
            if (defaultStates != null)
                return;
            defaultStates = new ProcessorState[states.Length];
            stateEnabled = new bool[states.Length];
            for (int i = 0; i < states.Length; i++)
            {
                ProcessorState state = states[i];
                defaultStates[i] = new ProcessorState { Fid = state.Fid, Vid = state.Vid, Multiplier = state.Multiplier, Voltage = state.Voltage, Power = state.Power };
                stateEnabled[i] = true;
            }
            registers = new Dictionary<uint, ulong>();
            foreach (XElement register in Section("msr").Elements("register"))
                registers[Unsigned(register, "address", 0)] = ulong.Parse(Text(register, "value", "0x0").Substring(2), NumberStyles.HexNumber, CultureInfo.InvariantCulture);
            aperf = new double[coreCount];
            mperf = new double[coreCount];
            lastCounterTime = Now;
        }

        public ProcessorState[] DefaultStates
        {
            get { lock (sync) { EnsureControl(); return (ProcessorState[])defaultStates.Clone(); } }
        }

        public double VidToVoltage(uint vid)
        {
            lock (sync)
            {
                EnsureProcessor();
                return vidBase + vid * vidStep;
            }
        }

        public bool IsStateEnabled(int index)
        {
            lock (sync)
            {
                EnsureControl();
                return index >= 0 && index < states.Length && stateEnabled[index];
            }
        }

        public bool SetState(int index, bool enabled, uint vid)
        {
            lock (sync)
            {
                EnsureControl();
                if (index < 0 || index >= states.Length || vid > 0x3F)
                    return false;
                if (!enabled && Array.FindAll(stateEnabled, e => e).Length == 1 && stateEnabled[index])
                    return false;
                stateEnabled[index] = enabled;
                if (heldState == index)
                    heldRestoreVid = vid;
                else
                    ApplyVid(index, vid);
                return true;
            }
        }

        public void ResetStates()
        {
            lock (sync)
            {
                EnsureControl();
                for (int i = 0; i < states.Length; i++)
                {
                    stateEnabled[i] = true;
                    if (heldState == i)
                        heldRestoreVid = defaultStates[i].Vid;
                    else
                        ApplyVid(i, defaultStates[i].Vid);
                }
            }
        }

        public bool HoldState(int index, uint vid)
        {
            lock (sync)
            {
                EnsureControl();
                if (index >= states.Length || vid > 0x3F)
                    return false;
                if (heldState >= 0)
                    ApplyVid(heldState, heldRestoreVid);
                heldState = index < 0 ? -1 : index;
                if (heldState >= 0)
                {
                    heldRestoreVid = states[index].Vid;
                    ApplyVid(index, vid);
                }
                return true;
            }
        }

        /// <summary>A state's voltage and with it its power (power grows with the square of the voltage).</summary>
        private void ApplyVid(int index, uint vid)
        {
            ProcessorState state = states[index], original = defaultStates[index];
            state.Vid = vid;
            state.Voltage = vidBase + vid * vidStep;
            state.Power = (uint)Math.Round(original.Power * Math.Pow(state.Voltage / original.Voltage, 2));
        }

        /// <summary>The state the processor runs in instead of the one on-demand chose: the held state, or the nearest
        /// enabled one (a faster one first).</summary>
        private int UsableState(int chosen)
        {
            EnsureControl();
            if (heldState >= 0)
                return heldState;
            for (int i = chosen; i >= 0; i--)
            {
                if (stateEnabled[i])
                    return i;
            }
            for (int i = chosen + 1; i < states.Length; i++)
            {
                if (stateEnabled[i])
                    return i;
            }
            return chosen;
        }

        private bool Held { get { return heldState >= 0; } }

        public bool ReadMsr(int cpu, uint address, out ulong value)
        {
            value = 0;
            lock (sync)
            {
                EnsureControl();
                if (cpu < 0 || cpu >= coreCount)
                    return false;
                double tscRate = busClock * defaultStates[0].Multiplier * 1e6;
                switch (address)
                {
                    case TimeStampCounter:
                        value = (ulong)(Now * tscRate) + 0x2A3B4C5DUL;
                        return true;
                    case ApicBase:
                        value = cpu == 0 ? 0xFEE00900UL : 0xFEE00800UL;
                        return true;
                    case Mperf:
                    case Aperf:
                    {
                        ProcessorReading reading = ReadProcessor();
                        double dt = Now - lastCounterTime;
                        lastCounterTime = Now;
                        for (int core = 0; core < coreCount; core++)
                        {
                            double busy = reading.CoreLoads[core] / 100.0 * dt;
                            mperf[core] += busy * tscRate;
                            aperf[core] += busy * busClock * reading.Multiplier * 1e6;
                        }
                        value = (ulong)(address == Mperf ? mperf[cpu] : aperf[cpu]);
                        return true;
                    }
                    case PerfStatus:
                    case PerfControl:
                    {
                        ProcessorReading reading = ReadProcessor();
                        ProcessorState target = states[reading.State];
                        uint fid = target.Fid, vid = target.Vid;
                        if (address == PerfStatus)
                        {
                            fid = (uint)Math.Round(reading.Multiplier);
                            vid = (uint)Math.Round((reading.Voltage - vidBase) / vidStep);
                            value = ((ulong)defaultStates[0].Fid << 40) | ((ulong)defaultStates[0].Vid << 32);
                        }
                        value |= (fid << 8) | vid;
                        return true;
                    }
                    case ThermStatus:
                    {
                        ProcessorReading reading = ReadProcessor();
                        uint readout = (uint)Math.Max(0, Math.Round(maximumTemperature - reading.CoreTemperatures[cpu]));
                        value = 0x88000000UL | (readout << 16);
                        return true;
                    }
                }
                registers.TryGetValue(address, out value);
                return true;
            }
        }
    }
}
