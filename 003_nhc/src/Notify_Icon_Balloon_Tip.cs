using System.Windows.Forms;

namespace SOLVAVIA
{
    public partial class Notify_Icon
    {
        /// <summary>
        /// Show a balloon tip on a tray icon of the "Notify Icon" application
        /// </summary>
        public static class TrayBalloon
        {
            /// <summary>
            /// Show balloon tip if a tray icon is active
            /// </summary>
            public static bool TryShowBalloon(string tooltip_title, string tooltip_text, ToolTipIcon tooltip_icon)
            {
                // The && short-circuits, so ShowBalloon runs only while IsActive is true; an
                // inactive icon yields false without calling it.
                return NHC_Notify_Icon.IsActive && NHC_Notify_Icon.ShowBalloon(tooltip_title, tooltip_text, tooltip_icon);
            }
        }
    }
}
