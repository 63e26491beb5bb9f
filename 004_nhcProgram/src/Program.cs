namespace NHC_PROGRAM
{
    /// <summary>
    /// The process and the folder nhc.exe runs from; nhc.exe hands both on before it starts the host
    /// (HostLauncher) or cleans up (ProcessTools.Cleanup).
    /// </summary>
    public static class Program
    {
        public static System.Diagnostics.Process CurrentProcess;
        public static string ProgramDirectory;
    }
}
