// Stand-in for the Intel ACPI compiler the program ships as acpi/iASL/iasl.exe: it runs the real iasl of this
// system (Debian's acpica-tools) with the same arguments in the same folder, passes its output on and ends
// with its exit code.
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Text;

namespace Iasl
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            var arguments = new StringBuilder();
            foreach (string arg in args)
            {
                if (arguments.Length > 0)
                    arguments.Append(' ');
                arguments.Append(Quote(arg));
            }
            var start = new ProcessStartInfo("iasl", arguments.ToString())
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
                RedirectStandardError = true,
                WorkingDirectory = Environment.CurrentDirectory
            };
            try
            {
                using (Process iasl = Process.Start(start))
                {
                    iasl.OutputDataReceived += (sender, e) => { if (e.Data != null) Console.Out.WriteLine(e.Data); };
                    iasl.ErrorDataReceived += (sender, e) => { if (e.Data != null) Console.Error.WriteLine(e.Data); };
                    iasl.BeginOutputReadLine();
                    iasl.BeginErrorReadLine();
                    iasl.WaitForExit();
                    return iasl.ExitCode;
                }
            }
            catch (Win32Exception ex)
            {
                Console.Error.WriteLine("iasl: " + ex.Message + " (install acpica-tools)");
                return 1;
            }
        }

        private static string Quote(string arg)
        {
            if (arg.Length > 0 && arg.IndexOfAny(new[] { ' ', '\t', '"' }) < 0)
                return arg;
            return "\"" + arg.Replace("\\", "\\\\").Replace("\"", "\\\"") + "\"";
        }
    }
}
