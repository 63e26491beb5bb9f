namespace NHC_PROGRAM.Devices
{
    /// <summary>Processor performance control: MSRs, the P-states' VIDs and which states may be used.</summary>
    public partial interface INotebookDevice
    {
        /// <summary>Reads an MSR of one logical processor; false when there is no such processor.</summary>
        bool ReadMsr(int cpu, uint address, out ulong value);

        /// <summary>The P-states as the processor came: default VIDs and power.</summary>
        ProcessorState[] DefaultStates { get; }

        /// <summary>The voltage a VID stands for, V.</summary>
        double VidToVoltage(uint vid);

        bool IsStateEnabled(int index);

        /// <summary>Sets a P-state's VID and whether the processor may use it; false when there is no such state, the VID is
        /// out of range or no state would be left enabled.</summary>
        bool SetState(int index, bool enabled, uint vid);

        /// <summary>All P-states enabled at their default VIDs.</summary>
        void ResetStates();

        /// <summary>Holds the processor in one P-state at a test VID (a stability test); index -1 ends the test.</summary>
        bool HoldState(int index, uint vid);
    }
}
