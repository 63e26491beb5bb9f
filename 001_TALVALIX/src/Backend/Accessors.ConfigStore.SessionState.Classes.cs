using DORBEZO;
using DORBEZO.ACPI.AcpiDebuggerCommunication;
using NHC_PROGRAM.Acpi;

namespace TALVALIX.Backend
{
    public static partial class Connection
    {
        public static partial class Accessors
        {
            public static partial class ConfigStore
            {
                /// <summary>The ACPI control classes of the loaded class file: entries, values, switches, status, debugger.</summary>
                public static partial class SessionState
                {
                    /// <summary>The control system is on and has classes.</summary>
                    public static bool IsActive
                    {
                        get { return AcpiControlSystem.Enabled && GetCount() > 0; }
                    }

                    public static bool Active
                    {
                        get { return IsActive; }
                    }

                    public static int GetCount()
                    {
                        return AcpiControlSystem.GetEntries().Length;
                    }

                    public static Definitions.ClassTable.ClassEntry[] GetEntries()
                    {
                        return AcpiControlSystem.GetEntries();
                    }

                    public static Definitions.ClassTable.ClassEntry GetEntry(int index)
                    {
                        return AcpiControlSystem.GetEntry(index);
                    }

                    /// <summary>The values of a class's members; null when there is no such class.</summary>
                    public static double[] GetValues(int index)
                    {
                        return AcpiControlSystem.GetValues(index);
                    }

                    /// <summary>A class's status text, or null.</summary>
                    public static string GetName(int index)
                    {
                        return AcpiControlSystem.GetStatusText(index);
                    }

                    public static void SetSelection(int index, bool enabled)
                    {
                        AcpiControlSystem.SetSelection(index, enabled);
                    }

                    /// <summary>Writes a member's value; false when refused (outside its limits, class off) or failed.</summary>
                    public static bool SetValue(int index, int element, double value)
                    {
                        return AcpiControlSystem.SetValue(index, element, value);
                    }

                    public static AcpiStatusFlags GetStatus()
                    {
                        return AcpiControlSystem.GetStatus();
                    }

                    /// <summary>The debugger's options and output.</summary>
                    public static class StateFlags
                    {
                        /// <summary>Show the classes' programming details.</summary>
                        public static bool IsDebug
                        {
                            get { return AcpiDebugger.ShowDetails; }
                            set { AcpiDebugger.ShowDetails = value; }
                        }

                        /// <summary>The debugger output is paused.</summary>
                        public static bool IsStrict
                        {
                            get { return AcpiDebugger.Paused; }
                            set { AcpiDebugger.Paused = value; }
                        }

                        /// <summary>The debugger is on.</summary>
                        public static bool IsTracing
                        {
                            get { return AcpiDebugger.Tracing; }
                            set { AcpiDebugger.Tracing = value; }
                        }

                        /// <summary>Only errors are recorded.</summary>
                        public static bool IsVerbose
                        {
                            get { return AcpiDebugger.OnlyErrors; }
                            set { AcpiDebugger.OnlyErrors = value; }
                        }

                        /// <summary>The requests recorded after index last (-1: all).</summary>
                        public static AcpiDebuggerState GetStateEntry(int last)
                        {
                            return AcpiDebugger.Since(last);
                        }
                    }
                }
            }
        }
    }
}
