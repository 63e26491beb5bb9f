using System;
using System.Windows.Forms;

namespace TALVALIX
{
    /// <summary>
    /// "About" of the tray menu and the monitoring windows' menu: the program, its version and its developer,
    /// in a message box over the window given.
    /// </summary>
    public static class NHC_MessageBoxs
    {
        public static void If_MessageBox_Yes_NoOn(Control owner)
        {
            string text = Translation.AppTitle.Text + " " + Application.ProductVersion + Environment.NewLine + Environment.NewLine
                + Translation.Translate("ABOUT_NHC_DEVELOPER");
            MessageBox.Show(owner, text, Translation.Translate("NOTIFY_ICON_ABOUT") + " - " + Translation.AppTitle.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
    }
}
