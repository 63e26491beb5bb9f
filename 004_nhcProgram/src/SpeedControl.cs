using DORBEZO;
using NHC_PROGRAM.Devices;

namespace NHC_PROGRAM
{
    /// <summary>The processor speed mode on AC and on battery, and the states it allows the processor.</summary>
    public static class SpeedControl
    {
        private const string AcKey = "Speed.Ac";
        private const string BatteryKey = "Speed.Battery";
        private const string ControlKey = "Speed.Controlled";

        /// <summary>NHC controls the processor speed; when it does not, the processor may use all its states.</summary>
        public static bool Controlled
        {
            get { return Settings.Get(ControlKey, true); }
            set { Settings.Set(ControlKey, value); Apply(); }
        }

        public static ProcessorSpeedMode AcMode
        {
            get { return Settings.Get(AcKey, ProcessorSpeedMode.DynamicSwitching); }
            set { Settings.Set(AcKey, value); Apply(); }
        }

        public static ProcessorSpeedMode BatteryMode
        {
            get { return Settings.Get(BatteryKey, ProcessorSpeedMode.DynamicSwitching); }
            set { Settings.Set(BatteryKey, value); Apply(); }
        }

        public static SpeedModes Read()
        {
            var modes = new SpeedModes();
            modes.AcMode = AcMode;
            modes.BatteryMode = BatteryMode;
            return modes;
        }

        /// <summary>Sets the processor's states to the mode of the power source it runs on.</summary>
        public static void Apply()
        {
            INotebookDevice device = NotebookDevice.Current;
            if (device == null)
                return;
            int slowest = device.States.Length - 1;
            switch (!Controlled ? ProcessorSpeedMode.DynamicSwitching : device.AcOnline ? AcMode : BatteryMode)
            {
                case ProcessorSpeedMode.MaximumPerformance:
                    device.SetStateRange(0, 0);
                    break;
                case ProcessorSpeedMode.MaximumBattery:
                    device.SetStateRange(slowest, slowest);
                    break;
                case ProcessorSpeedMode.BatteryOptimized:
                    device.SetStateRange(slowest > 0 ? 1 : 0, slowest);
                    break;
                default:
                    device.SetStateRange(0, slowest);
                    break;
            }
        }
    }
}
