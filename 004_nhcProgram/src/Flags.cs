using System;

namespace NHC_PROGRAM
{
    /// <summary>On/off settings the pages keep by key (check boxes, expanded panels, lock states).</summary>
    public static class Flags
    {
        public const string CheckPrefix = "Check.";
        public const string PanelPrefix = "Panel.";
        public const string StatePrefix = "State.";

        public static bool Read(string prefix, string key, bool fallback)
        {
            return Settings.Get(prefix + key, fallback);
        }

        public static void Write(string prefix, string key, bool value)
        {
            Settings.Set(prefix + key, value);
        }

        /// <summary>A panel's expanded state: the user's own one, or the last one anybody stored when global.</summary>
        public static bool ReadPanel(string key, bool global)
        {
            if (!global && Settings.Contains(UserKey(key)))
                return Settings.Get(UserKey(key), false);
            return Settings.Get(PanelPrefix + key, false);
        }

        public static void WritePanel(string key, bool expanded)
        {
            Settings.Set(UserKey(key), expanded);
            Settings.Set(PanelPrefix + key, expanded);
        }

        private static string UserKey(string key)
        {
            return PanelPrefix + Environment.UserName + "." + key;
        }
    }
}
