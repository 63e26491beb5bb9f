using System.Diagnostics;

namespace TALVALIX
{
    /// <summary>The "Help" menu of the tool windows; it fills itself with the online help entry.</summary>
    public class HelpMenuItem : LocalizedToolStripMenuItem
    {
        public static string OnlineHelpUrl = "http://www.NotebookHardwareControl.net";

        public HelpMenuItem()
        {
            LanguageKey = "TEXT_HELP";
            LocalizedToolStripMenuItem onlineHelp = new LocalizedToolStripMenuItem();
            onlineHelp.LanguageKey = "TEXT_ONLINE_HELP";
            onlineHelp.ToolTipText = OnlineHelpUrl;
            onlineHelp.Click += (sender, e) =>
            {
                try { Process.Start(new ProcessStartInfo(OnlineHelpUrl)); }
                catch { }
            };
            DropDownItems.Add(onlineHelp);
        }
    }
}
