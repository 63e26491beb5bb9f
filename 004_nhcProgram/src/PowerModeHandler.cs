using Microsoft.Win32;

namespace NHC_PROGRAM
{
    /// <summary>The backend's side of the power events nhc.exe receives.</summary>
    public static class PowerModeHandler
    {
        public static event System.Action<PowerModes> PowerModeChanged;

        /// <summary>Raised when the display came back on: sampling parts restart.</summary>
        public static event System.Action SensorsStopped;

        public static void OnPowerModeChanged(PowerModes mode)
        {
            if (PowerModeChanged != null)
                PowerModeChanged(mode);
        }

        public static void StopActiveSensor()
        {
            if (SensorsStopped != null)
                SensorsStopped();
        }
    }
}
