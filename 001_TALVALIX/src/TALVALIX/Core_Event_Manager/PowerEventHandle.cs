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
                ProgramHostForm.Instance.RefreshDisplayWithMode(PanelTypes.PanelType.Network);
            }
            return;
        }

        public static void StopActiveSensor()
        {
            Box nhcControl;
            ProcessorPowerPanel powerPanel;

            bool oldValue;

            nhcControl = ProgramHostForm.Instance.ActivePanel;
            if ((PanelTypes.PanelType)nhcControl.Tag == PanelTypes.PanelType.ProcessorPower)
            {
                oldValue = SingleInstanceGuard.Acquire();
                powerPanel = (ProcessorPowerPanel)(object)nhcControl;
                powerPanel.ApplyPanelSettings();
                SingleInstanceGuard.Release(oldValue);
            }
        }
    }
}
