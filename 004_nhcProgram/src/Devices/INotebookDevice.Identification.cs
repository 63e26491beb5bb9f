namespace NHC_PROGRAM.Devices
{
    /// <summary>Processor identification: the CPUID instruction.</summary>
    public partial interface INotebookDevice
    {
        /// <summary>Executes CPUID for a function; false when the processor does not support it.</summary>
        bool Cpuid(uint function, out uint eax, out uint ebx, out uint ecx, out uint edx);
    }
}
