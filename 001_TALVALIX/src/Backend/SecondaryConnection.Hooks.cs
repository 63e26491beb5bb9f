using DORBEZO;
using NHC_PROGRAM;

namespace TALVALIX.Backend
{
    public static partial class SecondaryConnection
    {
        public static class Bridges
        {
            /// <summary>What the main window tells nhc.exe (tray icons, idle switching, update checker).</summary>
            public static class Hooks
            {
                public static class ChangeHook
                {
                    /// <summary>Something changed (profile, display, settings): nhc.exe takes it on.</summary>
                    public static bool SetChange(ProfileDefinitions.ChangeKind change)
                    {
                        return Call(Ids.SettingsChange, change);
                    }
                }

                public static class ControlHook
                {
                    /// <summary>The language changed.</summary>
                    public static string CultureName
                    {
                        set { Call(Ids.SetCulture, value); }
                    }

                    /// <summary>An option nhc.exe shows changed (the temperature unit): its display is refreshed.</summary>
                    public static bool Refresh(ProfileDefinitions.RefreshKind kind)
                    {
                        return Call(Ids.SettingsChange, ProfileDefinitions.ChangeKind.Display);
                    }

                    /// <summary>Keeps running on the NHC service; there is none to keep when nhcProgram is hosted.</summary>
                    public static bool ContinueService()
                    {
                        return false;
                    }
                }

                public static class SessionHook
                {
                    /// <summary>The update check option changed: nhc.exe checks for updates if it is on.</summary>
                    public static bool Flush()
                    {
                        return Query(Ids.CheckForUpdates);
                    }
                }
            }
        }
    }
}
