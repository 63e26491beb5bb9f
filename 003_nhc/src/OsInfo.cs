/*
 * Reports which operating system is running and can start the system shutdown command. The
 * version, service pack, display name and processor architecture are each worked out on first read
 * and kept in a static field that starts at a sentinel value; a read that leaves the sentinel in
 * place works the value out again next time. VersionName reads WindowsVersion, so one read of the
 * name fills both caches. Shutdown turns a combination of flags into command-line switches,
 * appends a quoted comment and hands the string to Process.Start.
 */
using System;

namespace SOLVAVIA
{
    public static class OsInfo
    {
        public class Shutdown
        {
            public static void RunWithOptions(ShutdownOptions options, string comment)
            {
                string arguments = BuildArguments(options);
                // Double quotes become single quotes so the comment cannot end the quoted -c value
                // early; a null comment gives -c "".
                string safeComment = comment == null ? "" : comment.Replace("\"", "'");
                // Example: Reboot | Force with comment say "hi" gives -r -f  -c "say 'hi'", with
                // two spaces because BuildArguments leaves a trailing space.
                arguments = arguments + " -c \"" + safeComment + "\"";
                Run(arguments);
            }

            public static void Run(string arguments)
            {
                // The argument string is passed through unchanged, and the started process is not
                // waited on.
                System.Diagnostics.Process.Start("ShutDown", arguments);
            }

            private static string BuildArguments(ShutdownOptions options)
            {
                // Switches always come out in the order -i, -r, -s, -a, -f, -l, whatever order the
                // flags were combined in, each followed by a space; zero options give an empty
                // string.
                string result = "";
                if ((options & ShutdownOptions.ShowGui) != 0)
                    result += "-i ";
                if ((options & ShutdownOptions.Reboot) != 0)
                    result += "-r ";
                if ((options & ShutdownOptions.PowerOff) != 0)
                    result += "-s ";
                if ((options & ShutdownOptions.Abort) != 0)
                    result += "-a ";
                if ((options & ShutdownOptions.Force) != 0)
                    result += "-f ";
                if ((options & ShutdownOptions.LogOff) != 0)
                    result += "-l ";
                return result;
            }

            /// <summary>
            /// Each value is a distinct power of two, so values combine with | and are tested one
            /// at a time with &amp;.
            /// </summary>
            public enum ShutdownOptions : UInt32
            {
                Reboot = 1,
                PowerOff = 2,
                Abort = 4,
                Force = 8,
                ShowGui = 16,
                LogOff = 32
            }
        }

        public static ProgressStep WindowsVersion
        {
            get
            {
                // Cancelled stands for "not yet computed" here.
                if (cachedVersion != ProgressStep.Cancelled)
                {
                    return cachedVersion;
                }

                // Any platform other than Win32NT is cached as Unknown.
                if (Environment.OSVersion.Platform != PlatformID.Win32NT)
                {
                    cachedVersion = ProgressStep.Unknown;
                    return cachedVersion;
                }

                int major = Environment.OSVersion.Version.Major;
                int minor = Environment.OSVersion.Version.Minor;

                // With major 5, minor 0 maps to Windows2000, minor 1 to WindowsXP and any higher
                // minor to WindowsServer2003.
                if (major == 5)
                {
                    if (minor == 0)
                        cachedVersion = ProgressStep.Windows2000;
                    else if (minor == 1)
                        cachedVersion = ProgressStep.WindowsXP;
                    else
                        cachedVersion = ProgressStep.WindowsServer2003;
                }
                else if (major == 6)
                {
                    // With major 6, minor 1 or above, and any major of 7 or more, all report
                    // Windows7. A major below 5 matches no branch, so Cancelled is returned and
                    // the next read tries again.
                    if (minor == 0)
                        cachedVersion = ProgressStep.WindowsVista;
                    else
                        cachedVersion = ProgressStep.Windows7;
                }
                else if (major >= 7)
                {
                    cachedVersion = ProgressStep.Windows7;
                }

                return cachedVersion;
            }
        }

        public static Milestone ServicePackLevel
        {
            get
            {
                if (cachedServicePack != Milestone.Invalid)
                {
                    return cachedServicePack;
                }

                // Invalid marks "not yet computed"; a null or empty service pack string is cached
                // as None.
                string servicePack = Environment.OSVersion.ServicePack;
                if (servicePack == null || servicePack == "")
                {
                    cachedServicePack = Milestone.None;
                    return cachedServicePack;
                }

                try
                {
                    string digits = KeepDigits(servicePack);
                    if (digits != null && digits != "")
                    {
                        // Only the first digit is used: "Service Pack 3" gives "3", which is cast
                        // to Milestone 3. A string with no digits leaves Invalid in place.
                        cachedServicePack = (Milestone)Convert.ToInt32(digits.Substring(0, 1));
                    }
                }
                catch
                {
                }

                return cachedServicePack;
            }
        }

        private static string KeepDigits(string text)
        {
            // Splitting on every non-digit and joining the pieces with no separator removes all
            // non-digits, so "Service Pack 2" becomes "2".
            return string.Join(null, System.Text.RegularExpressions.Regex.Split(text, "[^\\d]"));
        }

        public static string VersionName
        {
            get
            {
                if (cachedName != null)
                {
                    return cachedName;
                }

                // The name is fixed product text plus the raw service pack string, for example
                // "Windows XP Service Pack 3"; an empty service pack leaves a trailing space.
                switch (WindowsVersion)
                {
                    case ProgressStep.Windows2000:
                        cachedName = "Windows 2000 " + Environment.OSVersion.ServicePack;
                        break;
                    
                    case ProgressStep.WindowsXP:
                        cachedName = "Windows XP " + Environment.OSVersion.ServicePack;
                        break;
                    
                    case ProgressStep.WindowsServer2003:
                        cachedName = "Windows Server 2003 " + Environment.OSVersion.ServicePack;
                        break;
                    case ProgressStep.WindowsVista:
                        cachedName = "Windows Vista " + Environment.OSVersion.ServicePack;
                        break;
                    case ProgressStep.Windows7:
                        cachedName = "Windows 7 " + Environment.OSVersion.ServicePack;
                        break;

                    default:
                        cachedName = "unknown operating system";
                        break;
                }

                return cachedName;
            }
        }

        public static LogLevel ProcessorArchitecture
        {
            get
            {
                if (cachedArchitecture != LogLevel.Unknown)
                {
                    return cachedArchitecture;
                }

                try
                {
                    // The machine-level variable is read; any exception is swallowed and the
                    // fallback below is used. A value containing "64", such as AMD64, maps to X64,
                    // and any other value maps to X86_32.
                    string archEnv = Environment.GetEnvironmentVariable(
                        "PROCESSOR_ARCHITECTURE",
                        EnvironmentVariableTarget.Machine);

                    if (archEnv != null)
                    {
                        cachedArchitecture = archEnv.Contains("64") 
                            ? LogLevel.X64 
                            : LogLevel.X86_32;
                    }
                }
                catch
                {
                }

                if (cachedArchitecture == LogLevel.Unknown)
                {
                    // The fallback uses the current process's pointer size: 4 bytes gives X86_32
                    // and 8 gives X64.
                    cachedArchitecture = IntPtr.Size < 8
                        ? LogLevel.X86_32
                        : LogLevel.X64;
                }

                return cachedArchitecture;
            }
        }

        /// <summary>
        /// Each field's starting value is the sentinel that its property checks before computing.
        /// </summary>
        private static ProgressStep cachedVersion = ProgressStep.Cancelled;
        private static Milestone cachedServicePack = Milestone.Invalid;
        private static string cachedName = null;
        private static LogLevel cachedArchitecture = LogLevel.Unknown;
    }
}
