using System.Collections.Generic;
using System.Globalization;

namespace NHC_PROGRAM
{
    /// <summary>The language both user interfaces show, and the administrator rights a page action needs.</summary>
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

        /// <summary>True with administrator rights; else nhc.exe starts again with them and the arguments.</summary>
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
