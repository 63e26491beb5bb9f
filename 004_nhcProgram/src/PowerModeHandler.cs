using Microsoft.Win32;

namespace NHC_PROGRAM
{
    /// <summary>
    /// The backend's side of power events nhc.exe receives (PowerMonitor.cs): a power source change or a resume,
    /// and the display coming back on.
    /// </summary>
    public static class PowerModeHandler
    {
        /// <summary>Raised for every power mode change the backend is told of.</summary>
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
