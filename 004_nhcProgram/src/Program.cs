namespace NHC_PROGRAM
{
    /// <summary>The process and the folder nhc.exe runs from (handed on by nhc.exe).</summary>
    public static class Program
    {
        public static System.Diagnostics.Process CurrentProcess;
        public static string ProgramDirectory;
    }
}
