using System;
using System.IO;

namespace NHC_PROGRAM
{
    /// <summary>The program options of the options page (start at logon writes an XDG autostart entry).</summary>
    public static class Options
    {
        private const string RunAtStartKey = "Option.RunAtStart";
        private const string AllUsersKey = "Option.AllUsers";
        private const string CheckUpdatesKey = "Option.CheckUpdates";
        private const string DsdtExtractedKey = "Option.DsdtExtracted";
        private const string TransparencyKey = "Option.Transparency";
        private const string ProfileServiceKey = "Option.ProfileService";
        private const string FahrenheitKey = Flags.StatePrefix + "Fahrenheit";
        private const string EntryName = "nhc.desktop";

        public static bool RunAtStart
        {
            get { return Settings.Get(RunAtStartKey, false); }
            set
            {
                Settings.Set(RunAtStartKey, value);
                WriteAutostartEntry();
            }
        }

        public static bool AllUsers
        {
            get { return Settings.Get(AllUsersKey, false); }
            set
            {
                RemoveAutostartEntries();
                Settings.Set(AllUsersKey, value);
                WriteAutostartEntry();
            }
        }

        public static bool CheckUpdates
        {
            get { return Settings.Get(CheckUpdatesKey, true); }
            set { Settings.Set(CheckUpdatesKey, value); }
        }

        public static bool DsdtExtracted
        {
            get { return Settings.Get(DsdtExtractedKey, false); }
            set { Settings.Set(DsdtExtractedKey, value); }
        }

        /// <summary>Transparency of the main window in percent.</summary>
        public static byte Transparency
        {
            get { return Settings.Get(TransparencyKey, (byte)0); }
            set { Settings.Set(TransparencyKey, value); }
        }

        /// <summary>The NHC profile service is set up (Windows installs a service; here the choice is kept).</summary>
        public static bool ProfileService
        {
            get { return Settings.Get(ProfileServiceKey, false); }
            set { Settings.Set(ProfileServiceKey, value); }
        }

        public static bool Fahrenheit
        {
            get { return Settings.Get(FahrenheitKey, false); }
            set { Settings.Set(FahrenheitKey, value); }
        }

        private static string AutostartFolder(bool allUsers)
        {
            if (allUsers)
                return "/etc/xdg/autostart";
            string config = Environment.GetEnvironmentVariable("XDG_CONFIG_HOME");
            if (string.IsNullOrEmpty(config))
                config = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), ".config");
            return Path.Combine(config, "autostart");
        }

        private static void WriteAutostartEntry()
        {
            string path = Path.Combine(AutostartFolder(AllUsers), EntryName);
            try
            {
                if (!RunAtStart)
                {
                    File.Delete(path);
                    return;
                }
                Directory.CreateDirectory(Path.GetDirectoryName(path));
                File.WriteAllText(path, "[Desktop Entry]\nType=Application\nName=Notebook Hardware Control\nExec=mono \""
                    + Path.Combine(Host.Directory, "nhc.exe") + "\"\nPath=" + Host.Directory + "\n");
            }
            catch (IOException)
            {
            }
            catch (UnauthorizedAccessException)
            {
            }
        }

        internal static void RemoveAutostartEntries()
        {
            foreach (bool allUsers in new[] { false, true })
            {
                try
                {
                    File.Delete(Path.Combine(AutostartFolder(allUsers), EntryName));
                }
                catch (IOException)
                {
                }
                catch (UnauthorizedAccessException)
                {
                }
            }
        }
    }
}
