using DORBEZO;
using Microsoft.Win32;
using NHC_PROGRAM.Devices;

namespace NHC_PROGRAM
{
    /// <summary>
    /// Processor speed control of the power scheme (Windows XP): the speed mode on AC and on battery are the
    /// scheme's (device); when NHC controls the speed, it holds the processor to the performance states the mode
    /// of the current power source allows, and follows the power source.
    /// </summary>
    public static class ProcessorSpeed
    {
        private const string ControlKey = "ProcessorSpeed.Controlled";

        static ProcessorSpeed()
        {
            PowerModeHandler.PowerModeChanged += OnPowerModeChanged;
            Apply();
        }

        private static INotebookDevice Device { get { return NotebookDevice.Current; } }

        /// <summary>The speed modes can be read and changed.</summary>
        public static bool Available { get { return Device != null; } }

        /// <summary>NHC controls the processor speed.</summary>
        public static bool Controlled
        {
            get { return Settings.Get(ControlKey, false); }
            set
            {
                bool was = Controlled;
                Settings.Set(ControlKey, value);
                if (value)
                    Apply();
                else if (was && Device != null)
                    Device.SetStateRange(0, Device.States.Length - 1);
            }
        }

        public static ProcessorSpeedMode GetMode(bool ac)
        {
            return Device == null ? ProcessorSpeedMode.MaximumPerformance : (ProcessorSpeedMode)Device.GetSpeedMode(ac);
        }

        public static void SetModes(ProcessorSpeedMode ac, ProcessorSpeedMode dc)
        {
            if (Device == null)
                return;
            Device.SetSpeedMode(true, (byte)ac);
            Device.SetSpeedMode(false, (byte)dc);
            Apply();
        }

        /// <summary>Holds the processor to the states of the current power source's mode, when NHC controls the speed.</summary>
        public static void Apply()
        {
            INotebookDevice device = Device;
            if (device == null || !Controlled || device.States.Length == 0)
                return;
            int slowest = device.States.Length - 1;
            switch (GetMode(device.AcOnline))
            {
                case ProcessorSpeedMode.MaximumPerformance:
                    device.SetStateRange(0, 0);
                    break;
                case ProcessorSpeedMode.BatteryOptimized:
                    device.SetStateRange(slowest > 0 ? 1 : 0, slowest);
                    break;
                case ProcessorSpeedMode.MaximumBattery:
                    device.SetStateRange(slowest, slowest);
                    break;
                default:
                    device.SetStateRange(0, slowest);
                    break;
            }
        }

        private static void OnPowerModeChanged(PowerModes mode)
        {
            if (mode != PowerModes.Suspend)
                Apply();
        }
    }
}
