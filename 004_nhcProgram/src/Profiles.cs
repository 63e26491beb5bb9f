using System;
using System.Collections.Generic;
using DORBEZO;

namespace NHC_PROGRAM
{
    /// <summary>The user's profiles: catalog, active profile, idle switch, and the settings kept per slot.</summary>
    public static class Profiles
    {
        private const string CatalogKey = "Profiles.Catalog";
        private const string LevelKey = "Profiles.Active";
        private const string SaveOptionKey = "Profiles.SaveOption";
        private const string IdleKey = "Profiles.Idle";
        private const string SlotPrefix = "Profile.";

        /// <summary>Raised after another profile was made active.</summary>
        public static event Action LevelChanged;

        public static ProfileDefinitions.ProfileCatalog Catalog
        {
            get
            {
                var catalog = Settings.Get<ProfileDefinitions.ProfileCatalog>(CatalogKey, null);
                if (catalog != null)
                    return Settings.Copy(catalog);
                catalog = new ProfileDefinitions.ProfileCatalog();
                var entry = new ProfileDefinitions.ProfileCatalog.ProfileEntry();
                entry.Position = 0;
                entry.Name = "Profile 1";
                entry.IconId = 1;
                catalog.Profiles.Add(entry);
                catalog.ProfileCount = 1;
                return catalog;
            }
            set
            {
                Settings.Set(CatalogKey, Settings.Copy(value));
                if (Level >= value.ProfileCount)
                    Level = Math.Max(0, value.ProfileCount - 1);
            }
        }

        /// <summary>The active profile (its position in the catalog).</summary>
        public static int Level
        {
            get { return Settings.Get(LevelKey, 0); }
            set
            {
                if (value == Level)
                    return;
                Settings.Set(LevelKey, value);
                if (LevelChanged != null)
                    LevelChanged();
            }
        }

        public static ProfileDefinitions.ProfileSaveOption SaveOption
        {
            get { return Settings.Get(SaveOptionKey, ProfileDefinitions.ProfileSaveOption.Profile_Save_Current); }
            set { Settings.Set(SaveOptionKey, value); }
        }

        /// <summary>Idle mode switching: enabled (0/1), minutes without input, the profile to switch to.</summary>
        public static int[] IdleMode
        {
            get { return (int[])Settings.Get(IdleKey, new int[] { 0, 10, 0 }).Clone(); }
            set { Settings.Set(IdleKey, (int[])value.Clone()); }
        }

        /// <summary>Moves the settings of profile slot from to slot to (replacing what to had).</summary>
        public static void Move(uint from, uint to)
        {
            Clear(to);
            string source = SlotPrefix + from + ".";
            foreach (string key in Settings.Keys(source))
            {
                Settings.Set(SlotPrefix + to + "." + key.Substring(source.Length), Settings.Get<object>(key, null));
                Settings.Remove(key);
            }
        }

        /// <summary>Deletes the settings of profile slot.</summary>
        public static void Clear(uint slot)
        {
            foreach (string key in Settings.Keys(SlotPrefix + slot + "."))
                Settings.Remove(key);
        }

        public static uint ActiveSlot
        {
            get
            {
                List<ProfileDefinitions.ProfileCatalog.ProfileEntry> entries = Catalog.Profiles;
                for (int i = 0; i < entries.Count; i++)
                {
                    if (entries[i].Position == Level)
                        return (uint)(i + 1);
                }
                return 1;
            }
        }

        /// <summary>A setting of the active profile.</summary>
        public static T Get<T>(string key, T fallback)
        {
            return Settings.Get(SlotPrefix + ActiveSlot + "." + key, fallback);
        }

        public static void Set(string key, object value)
        {
            Settings.Set(SlotPrefix + ActiveSlot + "." + key, value);
        }
    }
}
