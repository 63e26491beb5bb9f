/*
 * Keeps backend data in static fields so that repeated reads don't go back to the backend: name,
 * field and package definitions, the profile catalog, a lock flag and three image-state values.
 * Each property loads its value on first read and keeps it until its class's Reset_Global clears
 * it. DefinitionCache and ConfigCache treat a null field as "not loaded", so a null from the
 * backend is fetched again on every read. Main_Form and ValueCache keep a separate bool marker, so
 * they also keep a null result. The Fahrenheit option is not cached.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Drawing;
using System.Windows.Forms;

namespace TALVALIX
{
    public partial class CacheHub
    {
        /// <summary>
        /// Clears the definition, profile-catalog and lock-flag caches so their next reads go back
        /// to the backend; ValueCache has its own Reset_Global, which is not called here.
        /// </summary>
        public static void Reset_Global()
        {
            CacheHub.DefinitionCache.Reset_Global();
            CacheHub.ConfigCache.Reset_Global();
            CacheHub.Main_Form.Reset_Global();
        }

        /// <summary>
        /// Does nothing beyond Reset_Global.
        /// </summary>
        public static void ResetAll()
        {
            Reset_Global();
        }

        public class AppDataPaths
        {
            private static string _AppData;
            /// <summary>
            /// Built once on first read and then reused: the per-user application data folder
            /// joined with the folder name from NHC, ending in a directory separator so callers can
            /// append a file name directly.
            /// </summary>
            public static string BasePath
            {
                get
                {
                    if (_AppData == null)
                    {
                        _AppData = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), NHC.Config_Folder_Name) + Path.DirectorySeparatorChar;
                    }

                    return _AppData;
                }
            }
        }

        public static partial class DefinitionCache
        {
            /// <summary>
            /// A null field means not loaded yet, so a backend that returns null is asked again on
            /// every read of the matching property.
            /// </summary>
            private static global::DORBEZO.NameDefinitionType nameDefinition;
            private static global::DORBEZO.FieldDefinitionType fieldDefinition;
            private static global::DORBEZO.PackageDefinitionType packageDefinition;

            public static global::DORBEZO.NameDefinitionType NameDefinition
            {
                get
                {
                    if (nameDefinition == null)
                    {
                        nameDefinition = Backend.Connection.Accessors.DefinitionStore.GetOptionalDefinition();
                    }
                    return nameDefinition;
                }
            }

            public static global::DORBEZO.FieldDefinitionType FieldDefinition
            {
                get
                {
                    if (fieldDefinition == null)
                    {
                        fieldDefinition = Backend.Connection.Accessors.DefinitionStore.GetSecondaryDefinition();
                    }
                    return fieldDefinition;
                }
            }

            public static global::DORBEZO.PackageDefinitionType PackageDefinition
            {
                get
                {
                    if (packageDefinition == null)
                    {
                        packageDefinition = Backend.Connection.Accessors.DefinitionStore.GetTertiaryDefinition();
                    }
                    return packageDefinition;
                }
            }

            /// <summary>
            /// Sets all three fields back to null so that each property reloads from the definition
            /// store on its next read.
            /// </summary>
            public static void Reset_Global()
            {
                nameDefinition = null;
                fieldDefinition = null;
                packageDefinition = null;
            }

            /// <summary>Drops the cached definitions: the next read takes the backend's current ones.</summary>
            public static void Collect()
            {
                Reset_Global();
            }
        }

        public static partial class ConfigCache
        {
            private static DORBEZO.ProfileDefinitions.ProfileCatalog configDefinition;

            /// <summary>
            /// Loaded from the counter store on first read; as in DefinitionCache, a null result is
            /// not kept and is fetched again on every read.
            /// </summary>
            public static DORBEZO.ProfileDefinitions.ProfileCatalog ConfigDefinition
            {
                get
                {
                    if (configDefinition == null)
                    {
                        configDefinition = Backend.Connection.Accessors.CounterStore.GetItem();
                    }
                    return configDefinition;
                }
            }

            public static void Reset_Global()
            {
                configDefinition = null;
            }

            /// <summary>Drops the cached profile catalog: the next read takes the stored one.</summary>
            public static void Reload()
            {
                Reset_Global();
            }
        }

        public static class Main_Form
        {
            /// <summary>
            /// _isStart records that the backend lock flag has been read since the last reset;
            /// _isDSDTextracte holds that value or the last one set.
            /// </summary>
            private static bool _isStart;
            private static bool _isDSDTextracte;

            /// <summary>
            /// The getter reads the backend's IsLocked only once per reset and returns the local
            /// copy afterwards.
            /// </summary>
            public static bool isStart
            {
                get
                {
                    if (!_isStart)
                    {
                        _isStart = true;
                        _isDSDTextracte = Backend.Connection.Accessors.FlagProperties.IsLocked;
                    }
                    return _isDSDTextracte;
                }
                // Writes the value to both the local copy and the backend, but leaves _isStart as
                // it is. So if no read has happened since the last reset, the next read replaces
                // the local copy with whatever IsLocked returns.
                set
                {
                    _isDSDTextracte = value;
                    Backend.Connection.Accessors.FlagProperties.IsLocked = value;
                }
            }

            /// <summary>
            /// Clears only the loaded marker; the next read of isStart fetches IsLocked again, and
            /// the old local value is overwritten then.
            /// </summary>
            public static void Reset_Global()
            {
                _isStart = false;
            }
        }

        /// <summary>Temperatures are shown in degrees Fahrenheit (an option kept by the backend).</summary>
        public static class Temperature
        {
            /// <summary>
            /// Not cached: every read and write goes to the backend flag store under the key
            /// "Fahrenheit", and a flag that has never been written reads as false.
            /// </summary>
            public static bool Fahrenheit
            {
                get { return Backend.Connection.Accessors.FlagStore.ReadFlagState("Fahrenheit", false); }
                set { Backend.Connection.Accessors.FlagStore.WriteFlagState("Fahrenheit", value); }
            }
        }

        public static partial class ValueCache
        {
            /// <summary>
            /// Each bool marks whether its matching value has been fetched, so a null from the
            /// image state is kept and not refetched, unlike the null checks in DefinitionCache.
            /// </summary>
            private static bool _FirstValue;
            private static bool _SecondValue;
            private static bool _ThirdValue;
            private static global::DORBEZO.ValueDefinitions.FirstValueType firstValue;
            private static global::DORBEZO.ValueDefinitions.SecondValueType secondValue;
            private static global::DORBEZO.ValueDefinitions.ThirdValueType thirdValue;

            public static global::DORBEZO.ValueDefinitions.FirstValueType FirstValue
            {
                get
                {
                    if (!_FirstValue)
                    {
                        _FirstValue = true;
                        firstValue = Backend.Connection.Accessors.ImageState.Primary;
                    }
                    return firstValue;
                }
            }

            public static global::DORBEZO.ValueDefinitions.SecondValueType SecondValue
            {
                get
                {
                    if (!_SecondValue)
                    {
                        _SecondValue = true;
                        secondValue = Backend.Connection.Accessors.ImageState.Secondary;
                    }
                    return secondValue;
                }
            }

            public static global::DORBEZO.ValueDefinitions.ThirdValueType ThirdValue
            {
                get
                {
                    if (!_ThirdValue)
                    {
                        _ThirdValue = true;
                        thirdValue = Backend.Connection.Accessors.ImageState.Tertiary;
                    }
                    return thirdValue;
                }
            }

            /// <summary>
            /// Clears only the loaded markers; the old values stay in their fields until the next
            /// read replaces them. CacheHub.Reset_Global does not call this method, so it has to be
            /// called on its own.
            /// </summary>
            public static void Reset_Global()
            {
                _FirstValue = false;
                _SecondValue = false;
                _ThirdValue = false;
            }
        }
    }
}
