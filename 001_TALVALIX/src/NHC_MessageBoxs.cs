using System;
using System.Windows.Forms;

namespace TALVALIX
{
    /// <summary>"About" of the tray and monitoring menus: the main window turns to its Info page.</summary>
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
