using System.Collections.Generic;
using System.Threading;
using DORBEZO;
using NHC_PROGRAM;

namespace SOLVAVIA.ProgramInterface
{
    public static partial class Bridge
    {
        public static class Channels
        {
            /// <summary>The language and the backend session.</summary>
            public static class Messages
            {
                /// <summary>The language to show (culture tag).</summary>
                public static string Table
                {
                    get { return NHC_PROGRAM.Messages.Language; }
                }

                public static string _GL
                {
                    get { return NHC_PROGRAM.Messages.Language; }
                }

                /// <summary>Writes what the backend holds to its files.</summary>
                public static void FlushMessages()
                {
                    Settings.Save();
                }

                /// <summary>Ends the backend session (nhc.exe exits).</summary>
                public static void ClearMessages()
                {
                    Host.Shutdown();
                    isReady = false;
                }
            }

            /// <summary>The active profile and idle mode switching.</summary>
            public static class ModeSettings
            {
                public static int ReadModeIndex()
                {
                    return Profiles.Level;
                }

                public static void WriteModeIndex(int profile)
                {
                    Profiles.Level = profile;
                }

                /// <summary>Idle mode switching: enabled (0/1), minutes without input, the profile to switch to.</summary>
                public static int[] ReadModeBuffer()
                {
                    return Profiles.IdleMode;
                }
            }

            public static class Toggles
            {
                /// <summary>Check for updates online.</summary>
                public static bool IsActive
                {
                    get { return Options.CheckUpdates; }
                }
            }

            /// <summary>The monitoring windows.</summary>
            public static class Overlays
            {
                /// <summary>Monitoring runs.</summary>
                public static bool IsActive
                {
                    get { return Layouts.Active; }
                    set { Layouts.SetActive(value, false); PostRefresh(); }
                }

                public static List<Monitoring.MonitorItem> aru
                {
                    get { return Layouts.Items; }
                }

                /// <summary>Stores an item changed in its window; apply: the windows follow it (else it is only kept).</summary>
                public static void ShowOverlay(Monitoring.MonitorItem item, bool notify, bool apply)
                {
                    Layouts.SetItem(item, false, false);
                    if (notify || apply)
                        PostRefresh();
                }

                // The windows change these from their own events (menu, closing, timer); the service's answer reaches
                // them as a posted message, after that event: here the monitoring request is posted to the UI thread.
                private static void PostRefresh()
                {
                    SynchronizationContext context = SynchronizationContext.Current;
                    if (context != null)
                        context.Post(delegate { Host.Dispatch(Ids.MonitoringRefresh, false); }, null);
                }

                public static double ReadOverlayValue(Definitions.style_data_ids code, int record, int element)
                {
                    return Layouts.ReadValue(code, record, element);
                }
            }

            public static class Records
            {
                public static class Flags2
                {
                    /// <summary>The ACPI control classes whose values can be monitored; null when none are loaded.</summary>
                    public static Definitions.ClassTable.ClassEntry[] ReadFlagRecords()
                    {
                        return Layouts.FlagRecords == null ? null : Layouts.FlagRecords();
                    }
                }
            }

            /// <summary>Processor readings for the tray icons.</summary>
            public static class SensorData
            {
                /// <summary>Number of cores.</summary>
                public static int ReadFirstCount()
                {
                    return Sensors.CoreCount;
                }

                /// <summary>Highest clock, MHz.</summary>
                public static int ReadSecondCount()
                {
                    return Sensors.MaxClock;
                }

                /// <summary>Total load and load per core, percent.</summary>
                public static bool ReadOptionalArray(ref double load, ref double[] coreLoads)
                {
                    return Sensors.TryGetLoad(ref load, ref coreLoads);
                }

                /// <summary>Clock (MHz), nominal multiplier, measured multiplier, voltage.</summary>
                public static bool ReadTripleVector(ref int clock, ref double nominal, ref double multiplier, ref double voltage)
                {
                    return Sensors.TryGetClock(ref clock, ref nominal, ref multiplier, ref voltage);
                }

                /// <summary>ACPI temperature and core temperatures, each with whether it is there.</summary>
                public static bool ReadFlaggedArray(ref bool hasAcpi, ref double acpi, ref bool hasCores, ref double[] cores)
                {
                    return Sensors.GetTemperatures(ref hasAcpi, ref acpi, ref hasCores, ref cores);
                }
            }
        }
    }
}
