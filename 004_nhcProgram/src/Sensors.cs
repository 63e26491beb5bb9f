using System;
using System.Collections.Generic;
using System.Threading;
using NHC_PROGRAM.Devices;

namespace NHC_PROGRAM
{
    /// <summary>Processor readings from the device and the per-core temperature history.</summary>
    public static class Sensors
    {
        public const int SampleCount = 30;

        private static readonly object sync = new object();
        private static Timer sampler;
        private static double[][] samples;
        private static int position;

        /// <summary>The ACPI thermal zone's temperature, null when none gives the processor temperature.</summary>
        public static Func<double?> AcpiTemperature;

        static Sensors()
        {
            Host.Released += StopSampling;
            PowerModeHandler.SensorsStopped += StopSampling;
            AcpiTemperature = Acpi.ThermalZones.CpuTemperature;
        }

        private static INotebookDevice Device { get { return NotebookDevice.Current; } }

        public static int CoreCount
        {
            get { return Device == null ? 0 : Device.CoreCount; }
        }

        /// <summary>The highest clock the processor reaches, MHz.</summary>
        public static int MaxClock
        {
            get
            {
                INotebookDevice device = Device;
                if (device == null || device.States.Length == 0)
                    return 0;
                return (int)Math.Round(device.BusClock * Math.Max(device.TurboMultiplier, device.States[0].Multiplier));
            }
        }

        /// <summary>The processor now, in the speed mode of the power source it runs on.</summary>
        public static ProcessorReading Read()
        {
            if (Device == null)
                return null;
            SpeedControl.Apply();
            PerformanceControl.Restore();
            return Device.ReadProcessor();
        }

        /// <summary>Total load (average of the cores) and the load of each core, percent.</summary>
        public static bool TryGetLoad(ref double load, ref double[] coreLoads)
        {
            ProcessorReading reading = Read();
            if (reading == null)
                return false;
            double sum = 0;
            foreach (double core in reading.CoreLoads)
                sum += core;
            load = Math.Round(sum / reading.CoreLoads.Length, 1);
            coreLoads = reading.CoreLoads;
            return true;
        }

        /// <summary>Clock (MHz), the multiplier of the state asked for, the multiplier measured and the voltage.</summary>
        public static bool TryGetClock(ref int mhz, ref double nominal, ref double multiplier, ref double voltage)
        {
            INotebookDevice device = Device;
            ProcessorReading reading = Read();
            if (reading == null)
                return false;
            mhz = ClockMeasurement.Clock(device, reading);
            nominal = device.States[reading.State].Multiplier;
            multiplier = reading.Multiplier;
            voltage = reading.Voltage;
            return true;
        }

        /// <summary>The ACPI (thermal zone) temperature and the core temperatures, each with whether it is there.</summary>
        public static bool GetTemperatures(ref bool hasAcpi, ref double acpi, ref bool hasCores, ref double[] cores)
        {
            double? zone = AcpiTemperature == null ? null : AcpiTemperature();
            hasAcpi = zone.HasValue;
            acpi = zone.GetValueOrDefault();
            ProcessorReading reading = Read();
            hasCores = reading != null && reading.CoreTemperatures.Length > 0;
            cores = reading == null ? new double[0] : reading.CoreTemperatures;
            return hasAcpi || hasCores;
        }

        /// <summary>The temperature history: SampleCount values per core, then [next write position]; or null.</summary>
        public static List<double[]> GetSamples()
        {
            lock (sync)
            {
                if (samples == null && !StartSampling())
                    return null;
                var result = new List<double[]>(samples.Length + 1);
                foreach (double[] core in samples)
                    result.Add((double[])core.Clone());
                result.Add(new double[] { position });
                return result;
            }
        }

        private static bool StartSampling()
        {
            ProcessorReading reading = Read();
            if (reading == null || reading.CoreTemperatures.Length == 0)
                return false;
            samples = new double[reading.CoreTemperatures.Length][];
            for (int core = 0; core < samples.Length; core++)
            {
                samples[core] = new double[SampleCount];
                for (int i = 0; i < SampleCount; i++)
                    samples[core][i] = reading.CoreTemperatures[core];
            }
            position = 0;
            sampler = new Timer(Sample, null, 1000, 1000);
            return true;
        }

        private static void Sample(object state)
        {
            ProcessorReading reading = Read();
            lock (sync)
            {
                if (samples == null || reading == null)
                    return;
                for (int core = 0; core < samples.Length && core < reading.CoreTemperatures.Length; core++)
                    samples[core][position] = reading.CoreTemperatures[core];
                position = (position + 1) % SampleCount;
            }
        }

        private static void StopSampling()
        {
            lock (sync)
            {
                if (sampler != null)
                    sampler.Dispose();
                sampler = null;
                samples = null;
            }
        }
    }
}
