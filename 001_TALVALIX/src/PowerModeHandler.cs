/*
 * Reacts to system power events and drives the processor view. OnPowerModeChanged refreshes the
 * host form only for a StatusChange event, while StopActiveSensor acts on the active view only
 * when its Tag marks it as the processor view, applying that panel's settings between
 * SingleInstanceGuard.TryClaim and Release.
 */
using Microsoft.Win32;
using DORBEZO;

namespace TALVALIX
{
    public static class PowerModeHandler
    {
        public static void OnPowerModeChanged(PowerModes sender)
        {
            if (sender == PowerModes.StatusChange)
            {
                // The refresh always requests the Network view kind, whichever view is active at
                // the time.
                ProgramHostForm.Instance.RefreshDisplayWithMode(MainView.ViewKind.Network);
            }
            return;
        }

        public static void StopActiveSensor()
        {
            Box nhcControl;
            ProcessorPowerPanel powerPanel;

            bool oldValue;

            nhcControl = ProgramHostForm.Instance.ActiveView;
            // Unboxing Tag to ViewKind throws NullReferenceException if Tag is null, and
            // InvalidCastException if it holds anything other than a boxed ViewKind.
            if ((MainView.ViewKind)nhcControl.Tag == MainView.ViewKind.Processor)
            {
                // The value returned by TryClaim is handed back to Release after
                // ApplyPanelSettings, bracketing the call.
                oldValue = SingleInstanceGuard.TryClaim();
                powerPanel = (ProcessorPowerPanel)(object)nhcControl;
                powerPanel.ApplyPanelSettings();
                SingleInstanceGuard.Release(oldValue);
            }
        }
    }
}
