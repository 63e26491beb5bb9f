using System.Collections.Generic;
using System.Globalization;

namespace NHC_PROGRAM
{
    /// <summary>
    /// The language both user interfaces show (a culture tag such as "en" or "de-de"), and asking the running
    /// nhc.exe to show something: nhc.exe is started again with the arguments, and the running instance takes them.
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

        public static bool ShowInProgram(List<string> arguments)
        {
            string dir = Host.Directory;
            return ProcessTools.Launcher.Start(System.IO.Path.Combine(dir, "nhc.exe"), string.Join(" ", arguments), dir);
        }
    }
}
