/*
 * Detects the Windows family, service pack level and processor architecture. Each property detects
 * its value on first read and caches it in a static field. A cache still holding NotDetected or
 * null means detection runs again on the next read. OSVersion builds its text from Version.
 * ShutdownCommand turns a set of ShutdownOptions flags into arguments for the system ShutDown
 * command and starts that process.
 */
using System;
using DORBEZO;

namespace TALVALIX
{
    public static class OperatingSystemInfo
    {
        public static WindowsVersion Version
        {
            get
            {
                // The mapping applies only on Win32NT. For 5.x: minor 0 gives Windows2000, 1 gives
                // WindowsXP, and anything else gives WindowsServer2003. For 6.x: minor 0 gives
                // WindowsVista, and any other minor (6.1, 6.2, 6.3) gives Windows7. Major 7 or
                // higher, such as 10, also gives Windows7. Other platforms get Unknown. A major
                // below 5 assigns nothing, so NotDetected is returned and detection repeats.
                if (m_GetVersion != WindowsVersion.NotDetected)
                    return m_GetVersion;
                if (Environment.OSVersion.Platform == PlatformID.Win32NT)
                {
                    switch (Environment.OSVersion.Version.Major)
                    {
                        case 5:
                            switch (Environment.OSVersion.Version.Minor)
                            {
                                case 0:
                                    m_GetVersion = WindowsVersion.Windows2000;
                                    break;
                                case 1:
                                    m_GetVersion = WindowsVersion.WindowsXP;
                                    break;
                                default:
                                    m_GetVersion = WindowsVersion.WindowsServer2003;
                                    break;
                            }
                            break;
                        case 6:
                            switch (Environment.OSVersion.Version.Minor)
                            {
                                case 0:
                                    m_GetVersion = WindowsVersion.WindowsVista;
                                    break;
                                default:
                                    m_GetVersion = WindowsVersion.Windows7;
                                    break;
                            }
                            break;
                        default:
                            if (Environment.OSVersion.Version.Major >= 7)
                                m_GetVersion = WindowsVersion.Windows7;
                            break;
                    }
                }
                else
                    m_GetVersion = WindowsVersion.Unknown;
                return m_GetVersion;
            }
        }

        static WindowsVersion m_GetVersion = WindowsVersion.NotDetected;

        public static ServicePackLevel ServicePack
        {
            get
            {
                if (m_GetServicePack != ServicePackLevel.NotDetected)
                    return m_GetServicePack;
                // A null or empty string gives None. Otherwise only the first digit counts, cast
                // directly to ServicePackLevel: "Service Pack 2" gives "2", which becomes 2, while
                // "Service Pack 10" gives "10", which becomes 1.
                string s = Environment.OSVersion.ServicePack;
                if (s != null)
                {
                    if (s != "")
                    {
                        int i = 0;
                        string r;
                        try
                        {
                            r = RemoveNotNumber(s);
                            // With no digits, or if an exception is swallowed below, the value
                            // stays NotDetected and is recomputed on the next read.
                            if (r != null && r != "")
                            {
                                i = Convert.ToInt32(r.Substring(0, 1));
                                m_GetServicePack = (ServicePackLevel)i;
                            }
                        }
                        catch { }
                    }
                    else
                        m_GetServicePack = ServicePackLevel.None;
                }
                else
                    m_GetServicePack = ServicePackLevel.None;
                return m_GetServicePack;
            }
        }

        static ServicePackLevel m_GetServicePack = ServicePackLevel.NotDetected;
        private static string RemoveNotNumber(string s)
        {
            // Split cuts at every non-digit, and joining with a null separator glues the pieces
            // back together, leaving only the digits: "SP1a3" gives "13".
            return string.Join(null, System.Text.RegularExpressions.Regex.Split(s, "[^\\d]"));
        }

        public static string OSVersion
        {
            get
            {
                // The raw service pack text is appended after the family name, so XP with "Service
                // Pack 3" gives "Windows XP Service Pack 3". Any family not listed, including
                // Windows7 and Unknown, gets the fixed text. A non-null result is cached.
                if (m_OSVersion != null)
                    return m_OSVersion;
                switch (Version)
                {
                    case WindowsVersion.WindowsVista:
                        m_OSVersion = "Windows Vista " + Environment.OSVersion.ServicePack;
                        break;
                    case WindowsVersion.WindowsServer2003:
                        m_OSVersion = "Windows Server 2003 " + Environment.OSVersion.ServicePack;
                        break;
                    case WindowsVersion.Windows2000:
                        m_OSVersion = "Windows 2000 " + Environment.OSVersion.ServicePack;
                        break;
                    case WindowsVersion.WindowsXP:
                        m_OSVersion = "Windows XP " + Environment.OSVersion.ServicePack;
                        break;
                    default:
                        m_OSVersion = "unknown operating system";
                        break;
                }
                return m_OSVersion;
            }
        }

        static string m_OSVersion = null;

        public static ProcessorArchitecture Architecture
        {
            get
            {
                if (m_Get64Bit != ProcessorArchitecture.NotDetected)
                    return m_Get64Bit;
                try
                {
                    // The machine-scope variable is read first. If TextUtils.Contains reports "64"
                    // in it, as for "AMD64", the result is X64; any other present value gives X86.
                    string AMD64Bit_OS = Environment.GetEnvironmentVariable("PROCESSOR_ARCHITECTURE", EnvironmentVariableTarget.Machine);
                    if (AMD64Bit_OS != null)
                    {
                        if (TextUtils.Contains(AMD64Bit_OS, "64"))
                            m_Get64Bit = ProcessorArchitecture.X64;
                        else
                            m_Get64Bit = ProcessorArchitecture.X86;
                    }
                }
                catch { }
                if (m_Get64Bit != ProcessorArchitecture.NotDetected)
                    return m_Get64Bit;
                // Fallback when the variable is missing or reading it throws: 8-byte pointers give
                // X64, which reflects the running process rather than the OS.
                if (IntPtr.Size >= 8)
                    m_Get64Bit = ProcessorArchitecture.X64;
                else
                    m_Get64Bit = ProcessorArchitecture.X86;
                return m_Get64Bit;
            }
        }

        static ProcessorArchitecture m_Get64Bit = ProcessorArchitecture.NotDetected;

        public class ShutdownCommand
        {
            public static void Run(ShutdownOptions options, string comment)
            {
                string args = BuildArguments(options);
                // Double quotes in the comment become single quotes so the text cannot close its
                // own quoted argument. Example: Restart|Force with "bye" gives -r -f  -c "bye". A
                // null comment yields -c "".
                args = args + " -c \"" + (comment ?? "").Replace("\"", "'") + "\"";
                Execute(args);
            }

            public static void Execute(string arguments)
            {
                System.Diagnostics.Process.Start("ShutDown", arguments);
            }

            private static string BuildArguments(ShutdownOptions options)
            {
                string args = "";
                // Switches are written in the fixed order -i, -r, -s, -a, -f, -l, whatever order
                // the flags were combined in.
                if ((options & ShutdownOptions.ShowDialog) != 0)
                    args += "-i ";
                if ((options & ShutdownOptions.Restart) != 0)
                    args += "-r ";
                if ((options & ShutdownOptions.PowerOff) != 0)
                    args += "-s ";
                if ((options & ShutdownOptions.Abort) != 0)
                    args += "-a ";
                if ((options & ShutdownOptions.Force) != 0)
                    args += "-f ";
                if ((options & ShutdownOptions.LogOff) != 0)
                    args += "-l ";
                return args;
            }

            /// <summary>
            /// Each member is a distinct bit, so options combine with | and are tested with &amp;
            /// in BuildArguments.
            /// </summary>
            public enum ShutdownOptions : uint
            {
                Restart = 1u,
                PowerOff = 2u,
                Abort = 4u,
                Force = 8u,
                ShowDialog = 16u,
                LogOff = 32u
            }
        }
    }
}
