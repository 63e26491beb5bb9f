using System.Collections.Generic;
using System.Globalization;

namespace NHC_PROGRAM
{
    /// <summary>
    /// The language both user interfaces show (a culture tag such as "en" or "de-de"), and the administrator rights
    /// a page action needs (ShowInProgram).
    /// </summary>
    public static class Messages
    {
        private const string LanguageKey = "Language";

        public static string Language
        {
            get
            {
                string language = Settings.Get<string>(LanguageKey, null);
                if (!string.IsNullOrEmpty(language))
                    return language;
                CultureInfo culture = CultureInfo.InstalledUICulture;
                if (culture.Equals(CultureInfo.InvariantCulture))
                    return "en";
                return culture.IetfLanguageTag.ToLowerInvariant();
            }
            set { Settings.Set(LanguageKey, value); }
        }

        /// <summary>
        /// A page action that needs administrator rights (PageKeys.ShowPage): true when this process has them, so the
        /// caller goes on; otherwise nhc.exe is started again with "-AdminRights" and the arguments (the system asks
        /// for the rights, the new instance opens the page) and false.
        /// </summary>
        public static bool ShowInProgram(List<string> arguments)
        {
            if (Acpi.AcpiControlSystem.IsAdministrator)
                return true;
            string dir = Host.Directory;
            ProcessTools.Launcher.Start(System.IO.Path.Combine(dir, "nhc.exe"), "-AdminRights " + string.Join(" ", arguments), dir);
            return false;
        }
    }
}
