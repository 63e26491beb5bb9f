using NHC_PROGRAM;

namespace TALVALIX.Backend
{
    public static partial class Connection
    {
        public static partial class Accessors
        {
            /// <summary>On/off settings by key: check boxes, expanded panels, lock states.</summary>
            public static class FlagStore
            {
                /// <summary>A check box's stored value, fallback when none is stored.</summary>
                public static bool HasFlag(string key, bool fallback)
                {
                    return Flags.Read(Flags.CheckPrefix, key, fallback);
                }

                public static void SetFlagValue(string key, bool value)
                {
                    Flags.Write(Flags.CheckPrefix, key, value);
                }

                /// <summary>A panel's expanded state: this user's, or anybody's last one when global.</summary>
                public static bool ReadFlag(string key, bool global)
                {
                    return Flags.ReadPanel(key, global);
                }

                public static void WriteFlag(string key, bool value)
                {
                    Flags.WritePanel(key, value);
                }

                /// <summary>A stored state (lock of the processor settings…), fallback when none is stored.</summary>
                public static bool ReadFlagState(string key, bool fallback)
                {
                    return Flags.Read(Flags.StatePrefix, key, fallback);
                }

                public static void WriteFlagState(string key, bool value)
                {
                    Flags.Write(Flags.StatePrefix, key, value);
                }
            }
        }
    }
}
