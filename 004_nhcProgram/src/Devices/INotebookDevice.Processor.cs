namespace NHC_PROGRAM.Devices
{
    /// <summary>Processor: cores, P-states, and clock, load, voltage, power and temperature readings.</summary>
    public partial interface INotebookDevice
    {
        int CoreCount { get; }

        /// <summary>Front side bus clock, MHz.</summary>
        double BusClock { get; }

        /// <summary>Highest temperature the cores may reach (Tj max), degrees Celsius.</summary>
        double MaximumTemperature { get; }

        /// <summary>The performance states, fastest first.</summary>
        ProcessorState[] States { get; }

        /// <summary>Multiplier the processor reaches above the fastest state under load (0 = none).</summary>
        double TurboMultiplier { get; }

        /// <summary>Restricts the states the processor may switch between (the speed policy); indexes into States.</summary>
        void SetStateRange(int fastest, int slowest);

        ProcessorReading ReadProcessor();
    }

    public class ProcessorState
    {
        public uint Fid;
        public uint Vid;
        public double Multiplier;
        public double Voltage;
        public uint Power;              // mW at full load
    }

    /// <summary>One consistent set of processor readings.</summary>
    public class ProcessorReading
    {
        public double[] CoreLoads;      // percent per core
        public int State;               // the state the processor runs in (index into States)
        public double Multiplier;       // effective: lower in idle states, higher in turbo
        public double Voltage;          // V
        public double Power;            // W
        public double[] CoreTemperatures; // degrees Celsius per core
    }
}
