using System.Diagnostics;

namespace SOLVAVIA
{
  public static partial class Program
  {
    public static Process CurrentProcess;    // process
    public static string ProgramDirectory;  // path to program
  }
}
