using System;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Text;

namespace NHC_PROGRAM.Acpi
{
    /// <summary>The Intel ACPI compiler/disassembler the program ships as acpi/iASL/iasl.exe.</summary>
    public static class Iasl
    {
        public static string Executable
        {
            get { return Path.Combine(Path.Combine(Path.Combine(Host.Directory, "acpi"), "iASL"), "iasl.exe"); }
        }

        /// <summary>Runs iasl in a folder; gives its exit code (-1 when it could not be started) and its output.</summary>
        public static int Run(string arguments, string folder, out string output)
        {
            StringBuilder text = new StringBuilder(), errors = new StringBuilder();
            var start = new ProcessStartInfo(Executable, arguments)
            {
                UseShellExecute = false,
                CreateNoWindow = true,
                RedirectStandardOutput = true,
                RedirectStandardError = true,
                WorkingDirectory = folder
            };
            try
            {
                using (Process iasl = Process.Start(start))
                {
                    iasl.OutputDataReceived += (sender, e) => { if (e.Data != null) text.AppendLine(e.Data); };
                    iasl.ErrorDataReceived += (sender, e) => { if (e.Data != null) errors.AppendLine(e.Data); };
                    iasl.BeginOutputReadLine();
                    iasl.BeginErrorReadLine();
                    iasl.WaitForExit();
                    output = text.ToString() + errors.ToString(); // each stream in its own order: a position line stays before its error
                    return iasl.ExitCode;
                }
            }
            catch (Win32Exception ex)
            {
                output = ex.Message;
                return -1;
            }
        }

        /// <summary>A new empty folder for one run.</summary>
        public static string WorkFolder()
        {
            string folder = Path.Combine(Path.GetTempPath(), "nhc-iasl-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            return folder;
        }

        public static void Remove(string folder)
        {
            try
            {
                Directory.Delete(folder, true);
            }
            catch (IOException)
            {
            }
            catch (UnauthorizedAccessException)
            {
            }
        }
    }
}
