using System;
using System.Windows.Forms;

namespace TALVALIX
{
    /// <summary>
    /// "About" of the tray menu and the monitoring windows' menu: the main window (which the caller shows first, as
    /// MonitoringManager does before it turns the window to the monitoring page) turns to its Info page, with the
    /// program's title, copyright, licence and the credits (AboutForm2).
    /// </summary>
    public static class NHC_MessageBoxs
    {
        public static void If_MessageBox_Yes_NoOn(Control owner)
        {
            ProgramHostForm window = owner as ProgramHostForm;
            if (window != null)
                window.ApplyMode(MainView.ViewKind.Export);
        }
    }
}
