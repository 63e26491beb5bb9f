using System;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;

namespace NHC_PROGRAM
{
    public static class ProcessTools
    {
        public static class Launcher
        {
            /// <summary>Starts a program (Mono runs a managed .exe itself).</summary>
            public static bool Start(string exe, string args, string dir)
            {
                try
                {
                    var info = new ProcessStartInfo(exe, args ?? "");
                    info.WorkingDirectory = dir;
                    info.UseShellExecute = false;
                    Process.Start(info);
                    return true;
                }
                catch (Exception ex) when (ex is Win32Exception || ex is InvalidOperationException || ex is FileNotFoundException)
                {
                    return false;
                }
            }
        }

        /// <summary>Uninstall: removes what the backend left in the program folder and the autostart entries.</summary>
        public static class Cleanup
        {
            public static void Flush()
            {
                Options.RemoveAutostartEntries();
                if (!HostLauncher.IsRelaunching)
                    TextFiles.Delete(Path.Combine(Host.Directory, Settings.FileName));
            }
        }
    }
}
