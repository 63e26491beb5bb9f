using DORBEZO;
using NHC_PROGRAM;

namespace TALVALIX.Backend
{
    public static partial class Connection
    {
        public static partial class Accessors
        {
            /// <summary>The operating system's processor power settings: speed modes (XP) and power plans (Vista, 7).</summary>
            public static partial class Devices
            {
                /// <summary>Processor speed control of the power scheme (Windows XP).</summary>
                public static class DeviceBuffer
                {
                    /// <summary>The speed modes on AC and on battery, whether NHC controls the speed, whether it can.</summary>
                    public static SpeedDefinitions.SpeedModeSettings GetBuffer()
                    {
                        var buffer = new SpeedDefinitions.SpeedModeSettings();
                        buffer.AcMode = SpeedControl.AcMode;
                        buffer.BatteryMode = SpeedControl.BatteryMode;
                        buffer.Controlled = SpeedControl.Controlled;
                        buffer.Available = NHC_PROGRAM.Devices.NotebookDevice.Current != null;
                        return buffer;
                    }

                    /// <summary>Sets the speed modes on AC and on battery (ProcessorSpeedMode values).</summary>
                    public static void SetBytes(byte ac, byte dc)
                    {
                        SpeedControl.AcMode = (ProcessorSpeedMode)ac;
                        SpeedControl.BatteryMode = (ProcessorSpeedMode)dc;
                    }

                    /// <summary>NHC controls the processor speed (or not).</summary>
                    public static void SetReady(bool controlled)
                    {
                        SpeedControl.Controlled = controlled;
                    }
                }

                /// <summary>The power plans (Windows 7): plans, processor settings and the plan-to-profile link.</summary>
                public static class PowerState
                {
                    public static bool IsAvailable { get { return PowerPlans.Available; } }

                    public static PowerDefinitions.PowerPlanSet GetLevel()
                    {
                        return PowerPlans.Read();
                    }

                    /// <summary>Gives the active plan its default processor settings back.</summary>
                    public static void Reset()
                    {
                        PowerPlans.RestoreDefaults();
                    }

                    /// <summary>Activates a plan.</summary>
                    public static void SetLimit(int plan)
                    {
                        PowerPlans.Activate(plan);
                    }

                    /// <summary>Links the active plan to a profile (-1: none).</summary>
                    public static void SetTimeout(int profile)
                    {
                        PowerPlans.LinkProfile(profile);
                    }

                    /// <summary>Changes the active plan's processor settings on AC or on battery.</summary>
                    public static void SetProcessorSettings(bool ac, int minimumState, int maximumState, bool passiveCooling)
                    {
                        PowerPlans.SetProcessorSettings(ac, minimumState, maximumState, passiveCooling);
                    }
                }

                /// <summary>The power plans (Windows Vista).</summary>
                public static class SensorState
                {
                    /// <summary>Power plans can be read.</summary>
                    public static bool IsAvailable { get { return PowerPlans.Available; } }

                    /// <summary>The active plan and a stamp that changes with every change of the plans.</summary>
                    public static bool TryGetReading(ref int plan, ref long stamp)
                    {
                        return PowerPlans.TryGetActive(ref plan, ref stamp);
                    }

                    public static PowerDefinitions.PowerPlanSet Reading { get { return PowerPlans.Read(); } }

                    /// <summary>Power plans are changed only through NHC.</summary>
                    public static bool IsActiveSensor
                    {
                        get { return PowerPlans.OnlyThroughNhc; }
                        set { PowerPlans.OnlyThroughNhc = value; }
                    }

                    /// <summary>Activates a plan.</summary>
                    public static void SetSampleRate(int plan)
                    {
                        PowerPlans.Activate(plan);
                    }

                    /// <summary>Gives the active plan its default processor settings back.</summary>
                    public static void Calibrate()
                    {
                        PowerPlans.RestoreDefaults();
                    }
                }
            }
        }
    }
}
