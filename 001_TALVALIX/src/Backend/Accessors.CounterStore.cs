using DORBEZO;
using NHC_PROGRAM;

namespace TALVALIX.Backend
{
    public static partial class Connection
    {
        public static partial class Accessors
        {
            /// <summary>The profiles: catalog, active profile, save option, and the settings kept per profile slot.</summary>
            public static class CounterStore
            {
                public static ProfileDefinitions.ProfileCatalog GetItem()
                {
                    return Profiles.Catalog;
                }

                public static void SetItem(ProfileDefinitions.ProfileCatalog catalog)
                {
                    Profiles.Catalog = catalog;
                }

                /// <summary>The active profile.</summary>
                public static int GetLevel()
                {
                    return Profiles.Level;
                }

                public static void SetLevel(int profile)
                {
                    Profiles.Level = profile;
                }

                public static ProfileDefinitions.ProfileSaveOption GetSaveOption()
                {
                    return Profiles.SaveOption;
                }

                public static void SetSaveOption(ProfileDefinitions.ProfileSaveOption option)
                {
                    Profiles.SaveOption = option;
                }

                /// <summary>Moves the settings of profile slot from (counted from 1) to slot to.</summary>
                public static void MoveProfile(uint from, uint to)
                {
                    Profiles.Move(from, to);
                }

                /// <summary>Resets profile slot to the first (default) settings.</summary>
                public static void SetFirstValue(uint slot)
                {
                    Profiles.Clear(slot);
                }
            }
        }
    }
}
