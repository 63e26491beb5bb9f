using System;
using System.Collections.Generic;
namespace DORBEZO {
    public static class ProfileDefinitions {
        // the user's profiles (name and icon of each, in display order)
        [Serializable()]
        public class ProfileCatalog {
            public int ProfileCount;
            public List<ProfileCatalog.ProfileEntry> Profiles = new List<ProfileCatalog.ProfileEntry>(0);
            [Serializable()]
            public class ProfileEntry {
                public int Position;      // the profile's index, as the profile selectors and the backend count it
                public string Name;
                public int IconId;        // Main_UC_Controller.GetImageById
            }
        }
        // what is saved when the program ends (order of the save option selector)
        public enum ProfileSaveOption {
            Profile_Save_Current = 0,
            Profile_Save_All = 1,
            Profile_Save_Not = 2
        }
        // what changed: handed from the main window to nhc.exe (Gate, AppHost.Lifecycle.Process) and back
        public enum ChangeKind {
            Display = 0,
            SettingsChanged = 1,
            Profile = 2
        }
        // what nhc.exe must refresh after an option changed
        public enum RefreshKind {
            Temperature = 0
        }
    }
}
