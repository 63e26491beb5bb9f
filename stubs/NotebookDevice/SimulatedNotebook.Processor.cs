// Stand-in, processor area: cores, P-states chosen on demand from the load, idle states and turbo, and a
// thermal model per core (temperature follows the core's power with a time constant). Load is a background
// pattern over time plus this program's own processor use. Section <processor> of notebook.xml.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Xml.Linq;
using NHC_PROGRAM.Devices;

namespace NotebookDevice
{
    public partial class SimulatedNotebook
    {
        private ProcessorState[] states;
        private int coreCount;
        private double busClock, maximumTemperature, turboMultiplier, ambient, thermalResistance, timeConstant, idleLoad;
        private double vidBase, vidStep;
        private double[] coreOffsets, temperatures;
        private int fastestAllowed, slowestAllowed;
        private double lastThermalTime = -1, lastCpuTime, lastCpuSample;
        private double ownLoad;

        private void EnsureProcessor()
        {
            if (states != null)
                return;
            XElement section = Section("processor");
            coreCount = (int)Number(section, "cores", 1);
            busClock = Number(section, "bus", 100);
            maximumTemperature = Number(section, "tjmax", 100);
            turboMultiplier = Number(section, "turbo", 0);
            ambient = Number(section, "ambient", 40);
            thermalResistance = Number(section, "thermalResistance", 2);
            timeConstant = Number(section, "timeConstant", 15);
            idleLoad = Number(section, "idleLoad", 2);
            vidBase = Number(section, "vidBase", 0.7125);
            vidStep = Number(section, "vidStep", 0.0125);
            var list = new List<ProcessorState>();
            foreach (XElement state in section.Elements("state"))
            {
                var entry = new ProcessorState();
                entry.Fid = Unsigned(state, "fid", 0);
                entry.Vid = Unsigned(state, "vid", 0);
                entry.Multiplier = Number(state, "multiplier", entry.Fid);
                entry.Voltage = vidBase + entry.Vid * vidStep;
                entry.Power = Unsigned(state, "power", 0);
                list.Add(entry);
            }
            states = list.ToArray();
            coreOffsets = new double[coreCount];
            int index = 0;
            foreach (XElement core in section.Elements("core"))
            {
                if (index < coreCount)
                    coreOffsets[index++] = Number(core, "offset", 0);
            }
            fastestAllowed = 0;
            slowestAllowed = states.Length - 1;
            temperatures = new double[coreCount];
            lastCpuTime = Process.GetCurrentProcess().TotalProcessorTime.TotalSeconds;
            lastCpuSample = Now;
        }

        public int CoreCount
        {
            get { lock (sync) { EnsureProcessor(); return coreCount; } }
        }

        public double BusClock
        {
            get { lock (sync) { EnsureProcessor(); return busClock; } }
        }

        public double MaximumTemperature
        {
            get { lock (sync) { EnsureProcessor(); return maximumTemperature; } }
        }

        public double TurboMultiplier
        {
            get { lock (sync) { EnsureProcessor(); return turboMultiplier; } }
        }

        public ProcessorState[] States
        {
            get { lock (sync) { EnsureProcessor(); return (ProcessorState[])states.Clone(); } }
        }

        public void SetStateRange(int fastest, int slowest)
        {
            lock (sync)
            {
                EnsureProcessor();
                fastestAllowed = Math.Max(0, Math.Min(fastest, states.Length - 1));
                slowestAllowed = Math.Max(fastestAllowed, Math.Min(slowest, states.Length - 1));
            }
        }

        public ProcessorReading ReadProcessor()
        {
            lock (sync)
            {
                EnsureProcessor();
                double now = Now;
                var reading = new ProcessorReading();
                reading.CoreLoads = CoreLoads(now);
                double maxLoad = 0, sumLoad = 0;
                foreach (double load in reading.CoreLoads)
                {
                    maxLoad = Math.Max(maxLoad, load);
                    sumLoad += load;
                }

                // on demand: the slowest allowed state that still gives the clock the busiest core needs
                int state = fastestAllowed;
                double needed = states[fastestAllowed].Multiplier * Math.Min(1.0, maxLoad / 80.0);
                for (int i = slowestAllowed; i > fastestAllowed; i--)
                {
                    if (states[i].Multiplier >= needed)
                    {
                        state = i;
                        break;
                    }
                }
                state = UsableState(state);
                reading.State = state;
                ProcessorState current = states[state];
                double hottest = 0;
                foreach (double t in temperatures)
                    hottest = Math.Max(hottest, t);
                reading.Multiplier = current.Multiplier;
                reading.Voltage = current.Voltage;
                if (maxLoad < 5 && !Held)
                {
                    // idle state (C1E): the cores drop to the slowest state
                    ProcessorState slowest = states[states.Length - 1];
                    reading.Multiplier = slowest.Multiplier;
                    reading.Voltage = slowest.Voltage;
                }
                else if (turboMultiplier > 0 && state == 0 && maxLoad > 90 && hottest < maximumTemperature - 15)
                {
                    reading.Multiplier = turboMultiplier;
                }
                double activity = 0.25 + 0.75 * sumLoad / (100.0 * coreCount);
                double voltageRatio = current.Voltage > 0 ? reading.Voltage / current.Voltage : 1;
                reading.Power = current.Power / 1000.0 * activity * voltageRatio * voltageRatio;
                reading.CoreTemperatures = Temperatures(now, reading, current);
                return reading;
            }
        }

        /// <summary>Background load per core over time, plus this program's own processor use.</summary>
        private double[] CoreLoads(double now)
        {
            if (now - lastCpuSample >= 0.5)
            {
                double cpu = Process.GetCurrentProcess().TotalProcessorTime.TotalSeconds;
                ownLoad = 100.0 * (cpu - lastCpuTime) / (now - lastCpuSample) / Environment.ProcessorCount;
                lastCpuTime = cpu;
                lastCpuSample = now;
            }
            var loads = new double[coreCount];
            for (int i = 0; i < coreCount; i++)
            {
                double wave = (0.5 + 0.5 * Math.Sin(now / 23.0 + 1.7 * i)) * (0.5 + 0.5 * Math.Sin(now / 7.3 + 0.9 * i));
                double burst = Math.Pow(Math.Max(0, Math.Sin(now / 61.0 + i)), 8);
                double load = idleLoad + 12 * wave + 70 * burst + ownLoad;
                loads[i] = Math.Round(Math.Max(0, Math.Min(100, load)), 1);
            }
            return loads;
        }

        /// <summary>Each core moves toward ambient + thermal resistance x its power, with the time constant.</summary>
        private double[] Temperatures(double now, ProcessorReading reading, ProcessorState current)
        {
            double dt = lastThermalTime < 0 ? double.PositiveInfinity : now - lastThermalTime;
            lastThermalTime = now;
            double step = 1 - Math.Exp(-dt / timeConstant);
            var result = new double[coreCount];
            for (int i = 0; i < coreCount; i++)
            {
                double corePower = current.Power / 1000.0 / coreCount * (0.25 + 0.75 * reading.CoreLoads[i] / 100.0);
                double target = ambient + coreOffsets[i] + thermalResistance * corePower;
                temperatures[i] += (target - temperatures[i]) * step;
                result[i] = Math.Round(temperatures[i]);
            }
            return result;
        }
    }
}
