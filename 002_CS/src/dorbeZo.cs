/*
 * Defines serializable data shapes for settings, entry tables, bundles, presets and ACPI thermal
 * zones, plus helpers that convert between four-character ACPI object names and the 32-bit codes
 * used for them. The top-level classes SettingFile, EntryTable, SettingsBundle, Preset and
 * ThermalZone implement ISerializable: each writes its fields under numbered string keys in
 * GetObjectData and reads them back in a matching special constructor. Their nested types rely on
 * default [Serializable] field-by-field serialization. AcpiMethod's constructor fills in the name,
 * code, description and tooltip from its AcpiMethodType, using the same code values that
 * MethodDefaults and MethodCodes hold as fields and constants, while NameToCode and CodeToName
 * pack and unpack those codes with the first character in the lowest byte.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
namespace DORBEZO {
    public static partial class Definitions {
        /// <summary>
        /// Groups the setting-file and entry-table shapes with a flags enum; being static, it only
        /// serves as an enclosing scope for the nested types.
        /// </summary>
        public static class Configuration {
            /// <summary>
            /// Top-level setting container whose custom serialization covers just Revision and
            /// Info, so a new field added here is not persisted until it gets its own key in both
            /// GetObjectData and the deserialization constructor.
            /// </summary>
            [Serializable()]
            public class SettingFile : ISerializable {
                /// <summary>
                /// Stored under key "1"; the stream records the key, not the field name, so
                /// renaming the field keeps old data readable but changing the key does not.
                /// </summary>
                public int Revision;
                /// <summary>
                /// Stored under key "2"; the SettingInfo graph beneath it, including its Items
                /// array, uses default field serialization, so renaming any of its fields changes
                /// the stored shape.
                /// </summary>
                public Configuration.SettingFile.SettingInfo Info;
                /// <summary>
                /// Used when building an instance in code; leaves Revision at 0 and Info null.
                /// </summary>
                public SettingFile() {
                }

                /// <summary>
                /// Deserialization constructor called by the formatter; SerializationInfo.GetValue
                /// throws a SerializationException when a key is absent, so a stream lacking key
                /// "1" or "2" cannot be loaded.
                /// </summary>
                public SettingFile(SerializationInfo info, StreamingContext ctxt) {
                    // The cast unboxes the stored value, so it must have been written as an int;
                    // these keys must match the ones used in GetObjectData.
                    this.Revision = (int)info.GetValue("1", typeof(int));
                    this.Info = (Configuration.SettingFile.SettingInfo)info.GetValue("2", typeof(Configuration.SettingFile.SettingInfo));
                }
                /// <summary>
                /// GetValue looks values up by key, so the order of the AddValue calls does not
                /// matter, but each key here must be read under the same name in the constructor
                /// above.
                /// </summary>
                public void GetObjectData(SerializationInfo info, StreamingContext ctxt) {
                    info.AddValue("1", this.Revision);
                    info.AddValue("2", this.Info);
                }
                /// <summary>
                /// Describes one setting with text metadata, flags, integer limits and child items;
                /// it has no custom serialization, so every public field is stored under its own
                /// name.
                /// </summary>
                [Serializable()]
                public class SettingInfo {
                    /// <summary>
                    /// Name, Description, Category and Unit are free text stored as given, with no
                    /// validation; any of them may be null.
                    /// </summary>
                    public string Name;
                    public string Description;
                    public string Category;
                    public string Unit;
                    /// <summary>
                    /// A plain int; nothing in this class sorts or compares settings by it.
                    /// </summary>
                    public int Priority;
                    public bool IsEnabled;
                    public bool IsReadOnly;
                    public bool IsInternal;
                    public bool IsDeprecated;
                    public bool IsVisible;
                    public bool AllowsNull;
                    public bool IsRequired;
                    public bool IsAdvanced;
                    public bool IsLocked;
                    public bool IsTemporary;
                    /// <summary>
                    /// MinValue and MaxValue are stored as given; this class never compares them
                    /// with each other or reads HasLimits, so any use of the bounds happens
                    /// elsewhere.
                    /// </summary>
                    public int MinValue;
                    public int MaxValue;
                    public bool HasLimits;
                    public int StepCount;
                    public bool IsSigned;
                    /// <summary>
                    /// Null until assigned, since no initializer creates the array.
                    /// </summary>
                    public SettingFile.SettingInfo.SettingItem[] Items;
                    /// <summary>
                    /// One item of a setting; its Value is a double, unlike the parent's int
                    /// MinValue and MaxValue, and its own bounds live in a separate ItemRange.
                    /// </summary>
                    [Serializable()]
                    public class SettingItem {
                        public string Name;
                        public string Description;
                        public string Key;
                        /// <summary>
                        /// Stored as given; items keep their array position, and nothing here
                        /// reorders them by Order.
                        /// </summary>
                        public int Order;
                        public string Format;
                        public double Value;
                        public string Tooltip;
                        public bool IsChecked;
                        /// <summary>
                        /// Null unless assigned.
                        /// </summary>
                        public SettingFile.SettingInfo.ItemRange Range;
                    }
                    /// <summary>
                    /// Numeric bounds for a SettingItem kept as doubles; IsActive is a plain flag,
                    /// and nothing in this class ties it to Minimum, Maximum, Step or Scale.
                    /// </summary>
                    [Serializable()]
                    public class ItemRange {
                        public bool IsActive;
                        public double Minimum;
                        public double Maximum;
                        public double Step;
                        public double Scale;
                    }
                }
            }
            /// <summary>
            /// Versioned table of entries persisted like SettingFile, here under keys "1" to "3".
            /// </summary>
            [Serializable()]
            public class EntryTable : ISerializable {
                /// <summary>
                /// Version and Flags are plain ints; this class does not interpret Flags.
                /// </summary>
                public int Version;
                public int Flags;
                /// <summary>
                /// Stored as one array under key "3", each TableEntry inside serialized field by
                /// field; null on a newly constructed table.
                /// </summary>
                public Configuration.EntryTable.TableEntry[] Entries;
                public EntryTable() {
                }

                /// <summary>
                /// A stream missing any of keys "1" to "3" fails here with a
                /// SerializationException, and each stored value must have exactly the type named
                /// in its cast.
                /// </summary>
                public EntryTable(SerializationInfo info, StreamingContext ctxt) {
                    this.Version = (int)info.GetValue("1", typeof(int));
                    this.Flags = (int)info.GetValue("2", typeof(int));
                    this.Entries = (Configuration.EntryTable.TableEntry[])info.GetValue("3", typeof(Configuration.EntryTable.TableEntry[]));
                }

                /// <summary>
                /// Writes the three fields under the keys the constructor reads; adding a field
                /// means adding a key in both places.
                /// </summary>
                public void GetObjectData(SerializationInfo info, StreamingContext ctxt) {
                    info.AddValue("1", this.Version);
                    info.AddValue("2", this.Flags);
                    info.AddValue("3", this.Entries);
                }
                /// <summary>
                /// One row of the table; Index, Offset and Size are plain ints stored as given,
                /// with no range or overlap checks in this class.
                /// </summary>
                [Serializable()]
                public class TableEntry {
                    /// <summary>
                    /// Defaults to EntryKind.None on a new entry because None is the zero value.
                    /// </summary>
                    public Configuration.EntryTable.EntryKind Kind;
                    public bool IsPresent;
                    public string Label;
                    public string Source;
                    public int Index;
                    public int Offset;
                    public int Size;
                }
                /// <summary>
                /// Members after None are numbered implicitly, Kind1 as 1 through Kind26 as 26;
                /// inserting a member in the middle shifts every later value and changes what
                /// stored numbers mean.
                /// </summary>
                [Serializable()]
                public enum EntryKind {
                    None = 0,
                    Kind1,
                    Kind2,
                    Kind3,
                    Kind4,
                    Kind5,
                    Kind6,
                    Kind7,
                    Kind8,
                    Kind9,
                    Kind10,
                    Kind11,
                    Kind12,
                    Kind13,
                    Kind14,
                    Kind15,
                    Kind16,
                    Kind17,
                    Kind18,
                    Kind19,
                    Kind20,
                    Kind21,
                    Kind22,
                    Kind23,
                    Kind24,
                    Kind25,
                    Kind26
                }
            }
            /// <summary>
            /// Bit-flag set: every member is zero or a single power of two, so values combine with
            /// bitwise OR, for example Flag2 | Flag8 gives 10.
            /// </summary>
            [Flags()]
            public enum ConfigurationFlags {
                None = 0,
                /// <summary>
                /// Takes the value 1 implicitly from following None = 0, which keeps it a single
                /// bit alongside the explicit 2, 4, 8 and 16.
                /// </summary>
                Flag1,
                Flag2 = 2,
                Flag4 = 4,
                Flag8 = 8,
                Flag16 = 0x10
            }
        }
        /// <summary>
        /// Static holder for the bundle and preset shapes, both persisted through ISerializable
        /// with numbered keys.
        /// </summary>
        public static class Bundles {
            [Serializable()]
            public class SettingsBundle : ISerializable {
                /// <summary>
                /// All four lists start empty with capacity 0, so a new bundle can be filled at
                /// once; the deserialization constructor replaces each list with the one stored
                /// under its key.
                /// </summary>
                public List<string> Names = new List<string>(0);
                public List<string> Aliases = new List<string>(0);
                public List<byte[]> Payloads = new List<byte[]>(0);
                public List<string> Labels = new List<string>(0);
                public SettingsBundle() {
                }

                /// <summary>
                /// Keys "1" to "4" map to Names, Aliases, Payloads and Labels in that order, and
                /// GetObjectData must keep the same mapping.
                /// </summary>
                public SettingsBundle(SerializationInfo info, StreamingContext ctxt) {
                    this.Names = (List<string>)info.GetValue("1", typeof(List<string>));
                    this.Aliases = (List<string>)info.GetValue("2", typeof(List<string>));
                    // Each byte array is its own object inside the list; no length or content
                    // checks happen here.
                    this.Payloads = (List<byte[]>)info.GetValue("3", typeof(List<byte[]>));
                    this.Labels = (List<string>)info.GetValue("4", typeof(List<string>));
                }

                /// <summary>
                /// Each list is added as one object, so its elements are written as part of the
                /// serialized graph.
                /// </summary>
                public void GetObjectData(SerializationInfo info, StreamingContext ctxt) {
                    info.AddValue("1", this.Names);
                    info.AddValue("2", this.Aliases);
                    info.AddValue("3", this.Payloads);
                    info.AddValue("4", this.Labels);
                }
            }
            /// <summary>
            /// Named preset with an enabled flag, an interval and lists of byte blobs and tags,
            /// persisted under keys "1" to "5".
            /// </summary>
            [Serializable()]
            public class Preset : ISerializable {
                public bool IsEnabled;
                public string Title;
                /// <summary>
                /// A plain int; no unit or range is applied in this class.
                /// </summary>
                public int Interval;
                /// <summary>
                /// Blobs and Tags have no initializer, unlike the lists in SettingsBundle, so a
                /// Preset made with the parameterless constructor holds null in both until they are
                /// assigned.
                /// </summary>
                public List<byte[]> Blobs;
                public List<string> Tags;
                public Preset() {
                }

                public Preset(SerializationInfo info, StreamingContext ctxt) {
                    // The bool and int casts unbox the stored values, so the stored types must
                    // match exactly or the cast throws an InvalidCastException.
                    this.IsEnabled = (bool)info.GetValue("1", typeof(bool));
                    this.Title = (string)info.GetValue("2", typeof(string));
                    this.Interval = (int)info.GetValue("3", typeof(int));
                    this.Blobs = (List<byte[]>)info.GetValue("4", typeof(List<byte[]>));
                    this.Tags = (List<string>)info.GetValue("5", typeof(List<string>));
                }

                /// <summary>
                /// Writes the five fields in key order, matching the constructor's reads key for
                /// key.
                /// </summary>
                public void GetObjectData(SerializationInfo info, StreamingContext ctxt) {
                    info.AddValue("1", this.IsEnabled);
                    info.AddValue("2", this.Title);
                    info.AddValue("3", this.Interval);
                    info.AddValue("4", this.Blobs);
                    info.AddValue("5", this.Tags);
                }
            }
        }
        /// <summary>
        /// Static holder for the ACPI thermal-zone model: the ThermalZone container, its AcpiMethod
        /// entries, per-method default classes and the name-code helpers.
        /// </summary>
        public static class Acpi {
            /// <summary>
            /// One thermal zone with text fields, a 32-bit Address and its list of methods; five
            /// fields are persisted under keys "1" to "5", but CurrentIndex is not among them.
            /// </summary>
            [Serializable()]
            public class ThermalZone : ISerializable {
                public string Name;
                public string Description;
                public string Hint;
                /// <summary>
                /// Stored under key "4" and cast back as uint, so the stored value must have that
                /// exact type.
                /// </summary>
                public uint Address;
                /// <summary>
                /// Starts empty; the deserialization constructor replaces it with the stored list,
                /// whose AcpiMethod items use default field serialization.
                /// </summary>
                public List<Acpi.ThermalZone.AcpiMethod> Methods = new List<Acpi.ThermalZone.AcpiMethod>(0);
                /// <summary>
                /// -1 is the starting value; because GetObjectData does not write it and field
                /// initializers also run in the deserialization constructor, a deserialized zone
                /// starts at -1 again.
                /// </summary>
                public int CurrentIndex = -1;

                /// <summary>
                /// Shared Description and Tooltip text for all ten active cooling types _AC0 to
                /// _AC9; as private members of ThermalZone they are still reachable from the nested
                /// AcpiMethod class.
                /// </summary>
                private const string ActiveCoolingDescription = "ACPI_TZ_ACTIVE_COOLING_TEMP";
                private const string ActiveCoolingTooltip = "ACPI_TZ_ACTIVE_COOLING_TEMP_TOOLTIP";

                /// <summary>
                /// Creates an empty zone: null strings, Address 0, an empty Methods list and
                /// CurrentIndex -1.
                /// </summary>
                public ThermalZone() {
                }

                /// <summary>
                /// The field initializers have already set Methods and CurrentIndex before this
                /// body runs; Methods is then overwritten from key "5".
                /// </summary>
                public ThermalZone(SerializationInfo info, StreamingContext ctxt) {
                    this.Name = (string)info.GetValue("1", typeof(string));
                    this.Description = (string)info.GetValue("2", typeof(string));
                    this.Hint = (string)info.GetValue("3", typeof(string));
                    this.Address = (uint)info.GetValue("4", typeof(uint));
                    this.Methods = (List<Acpi.ThermalZone.AcpiMethod>)info.GetValue("5", typeof(List<Acpi.ThermalZone.AcpiMethod>));
                }

                /// <summary>
                /// Writes the same five keys the constructor reads.
                /// </summary>
                public void GetObjectData(SerializationInfo info, StreamingContext ctxt) {
                    info.AddValue("1", this.Name);
                    info.AddValue("2", this.Description);
                    info.AddValue("3", this.Hint);
                    info.AddValue("4", this.Address);
                    info.AddValue("5", this.Methods);
                }
                /// <summary>
                /// One ACPI method entry of a zone with its value, address and packed name code;
                /// for predefined types the constructor fills name, code and text, and for
                /// Undefined it takes caller-supplied custom data instead.
                /// </summary>
                [Serializable()]
                public class AcpiMethod {
                    /// <summary>
                    /// A double, whereas the MethodDefaults classes store Value as an int.
                    /// </summary>
                    public double Value;
                    public uint Address;
                    public Acpi.ThermalZone.AcpiMethodType MethodType;
                    /// <summary>
                    /// The four name characters packed the way MethodCodes.NameToCode does, first
                    /// character in the lowest byte; it stays 0 for None and Undefined.
                    /// </summary>
                    public uint Signature;
                    public string MethodName;
                    public string Description;
                    public string Tooltip;
                    public bool IsCustom;
                    /// <summary>
                    /// ClassIndex and ValueIndex are set only in the Undefined branch, so they stay
                    /// 0 for every other type.
                    /// </summary>
                    public int ClassIndex;
                    public int ValueIndex;
                    /// <summary>
                    /// Shortcut that passes 0 for both indexes and null for the custom name,
                    /// description and tooltip; with Undefined it therefore yields an entry whose
                    /// MethodName, Description and Tooltip are all null.
                    /// </summary>
                    public AcpiMethod(Acpi.ThermalZone.AcpiMethodType method_type, uint address, double value) : this(method_type, address, value, 0, 0, null, null, null) { }
                    /// <summary>
                    /// Type, address and value are assigned first, and the rest is derived from the
                    /// type; the parameters after value take effect only when method_type is
                    /// Undefined and are ignored otherwise.
                    /// </summary>
                    public AcpiMethod(Acpi.ThermalZone.AcpiMethodType method_type, uint address, double value, int acpics_method_class_list_index, int acpics_method_value_index, string custom_name, string custom_description, string custom_tooltip) {
                        this.MethodType = method_type;
                        this.Address = address;
                        this.Value = value;
                        // Undefined goes to the custom branch and every other type to the switch,
                        // where None has no case and so leaves Signature 0 and the strings null.
                        if (method_type != Acpi.ThermalZone.AcpiMethodType.Undefined) {
                            method_type = this.MethodType;
                            switch (method_type) {
                                // Each case pairs a method name with its packed code; for _AC0 the
                                // bytes '_' 0x5F, 'A' 0x41, 'C' 0x43 and '0' 0x30, low byte first,
                                // give 0x3043415F. These codes must stay equal to the MethodCodes
                                // constants and the MethodDefaults initializers.
                                case Acpi.ThermalZone.AcpiMethodType.ActiveCooling0:
                                    this.Signature = 0x3043415FU;
                                    this.MethodName = "_AC0";
                                    this.Description = Acpi.ThermalZone.ActiveCoolingDescription;
                                    this.Tooltip = Acpi.ThermalZone.ActiveCoolingTooltip;
                                    break;
                                case Acpi.ThermalZone.AcpiMethodType.ActiveCooling1:
                                    this.Signature = 0x3143415FU;
                                    this.MethodName = "_AC1";
                                    this.Description = Acpi.ThermalZone.ActiveCoolingDescription;
                                    this.Tooltip = Acpi.ThermalZone.ActiveCoolingTooltip;
                                    break;
                                case Acpi.ThermalZone.AcpiMethodType.ActiveCooling2:
                                    this.Signature = 0x3243415FU;
                                    this.MethodName = "_AC2";
                                    this.Description = Acpi.ThermalZone.ActiveCoolingDescription;
                                    this.Tooltip = Acpi.ThermalZone.ActiveCoolingTooltip;
                                    break;
                                case Acpi.ThermalZone.AcpiMethodType.ActiveCooling3:
                                    this.Signature = 0x3343415FU;
                                    this.MethodName = "_AC3";
                                    this.Description = Acpi.ThermalZone.ActiveCoolingDescription;
                                    this.Tooltip = Acpi.ThermalZone.ActiveCoolingTooltip;
                                    break;
                                case Acpi.ThermalZone.AcpiMethodType.ActiveCooling4:
                                    this.Signature = 0x3443415FU;
                                    this.MethodName = "_AC4";
                                    this.Description = Acpi.ThermalZone.ActiveCoolingDescription;
                                    this.Tooltip = Acpi.ThermalZone.ActiveCoolingTooltip;
                                    break;
                                case Acpi.ThermalZone.AcpiMethodType.ActiveCooling5:
                                    this.Signature = 0x3543415FU;
                                    this.MethodName = "_AC5";
                                    this.Description = Acpi.ThermalZone.ActiveCoolingDescription;
                                    this.Tooltip = Acpi.ThermalZone.ActiveCoolingTooltip;
                                    break;
                                case Acpi.ThermalZone.AcpiMethodType.ActiveCooling6:
                                    this.Signature = 0x3643415FU;
                                    this.MethodName = "_AC6";
                                    this.Description = Acpi.ThermalZone.ActiveCoolingDescription;
                                    this.Tooltip = Acpi.ThermalZone.ActiveCoolingTooltip;
                                    break;
                                case Acpi.ThermalZone.AcpiMethodType.ActiveCooling7:
                                    this.Signature = 0x3743415FU;
                                    this.MethodName = "_AC7";
                                    this.Description = Acpi.ThermalZone.ActiveCoolingDescription;
                                    this.Tooltip = Acpi.ThermalZone.ActiveCoolingTooltip;
                                    break;
                                case Acpi.ThermalZone.AcpiMethodType.ActiveCooling8:
                                    this.Signature = 0x3843415FU;
                                    this.MethodName = "_AC8";
                                    this.Description = Acpi.ThermalZone.ActiveCoolingDescription;
                                    this.Tooltip = Acpi.ThermalZone.ActiveCoolingTooltip;
                                    break;
                                case Acpi.ThermalZone.AcpiMethodType.ActiveCooling9:
                                    this.Signature = 0x3943415FU;
                                    this.MethodName = "_AC9";
                                    this.Description = Acpi.ThermalZone.ActiveCoolingDescription;
                                    this.Tooltip = Acpi.ThermalZone.ActiveCoolingTooltip;
                                    break;
                                // The remaining types each set their own description and tooltip
                                // strings instead of the shared active cooling pair.
                                case Acpi.ThermalZone.AcpiMethodType.CriticalTemp:
                                    this.Signature = 0x5452435FU;
                                    this.MethodName = "_CRT";
                                    this.Description = "ACPI_TZ_CRITICAL_TEMP";
                                    this.Tooltip = "ACPI_TZ_CRITICAL_TEMP_TOOLTIP";
                                    break;
                                case Acpi.ThermalZone.AcpiMethodType.HotTemp:
                                    this.Signature = 0x544F485FU;
                                    this.MethodName = "_HOT";
                                    this.Description = "ACPI_TZ_HOT_TEMP";
                                    this.Tooltip = "ACPI_TZ_HOT_TEMP_TOOLTIP";
                                    break;
                                case Acpi.ThermalZone.AcpiMethodType.PassiveTemp:
                                    this.Signature = 0x5653505FU;
                                    this.MethodName = "_PSV";
                                    this.Description = "ACPI_TZ_PASSIVE_TEMP";
                                    this.Tooltip = "ACPI_TZ_PASSIVE_TEMP_TOOLTIP";
                                    break;
                                case Acpi.ThermalZone.AcpiMethodType.RelativeTemp:
                                    this.Signature = 0x5654525FU;
                                    this.MethodName = "_RTV";
                                    this.Description = "ACPI_TZ_RELATIVE_TEMP";
                                    this.Tooltip = "ACPI_TZ_RELATIVE_TEMP_TOOLTIP";
                                    break;
                                // _TC1 and _TC2 share one Description and differ only in their
                                // Tooltip.
                                case Acpi.ThermalZone.AcpiMethodType.ThermalConstant1:
                                    this.Signature = 0x3143545FU;
                                    this.MethodName = "_TC1";
                                    this.Description = "ACPI_TZ_THERMAL_CONSTANT";
                                    this.Tooltip = "ACPI_TZ_THERMAL_CONSTANT_TC1_TOOLTIP";
                                    break;
                                case Acpi.ThermalZone.AcpiMethodType.ThermalConstant2:
                                    this.Signature = 0x3243545FU;
                                    this.MethodName = "_TC2";
                                    this.Description = "ACPI_TZ_THERMAL_CONSTANT";
                                    this.Tooltip = "ACPI_TZ_THERMAL_CONSTANT_TC2_TOOLTIP";
                                    break;
                                // The MethodDefaults counterpart of this type, ActualTempMethod,
                                // is the only default class that also carries IsCustom, ClassIndex
                                // and ValueIndex.
                                case Acpi.ThermalZone.AcpiMethodType.ActualTemp:
                                    this.Signature = 0x504D545FU;
                                    this.MethodName = "_TMP";
                                    this.Description = "ACPI_TZ_ACTUAL_TEMP";
                                    this.Tooltip = "ACPI_TZ_ACTUAL_TEMP_TOOLTIP";
                                    break;
                                case Acpi.ThermalZone.AcpiMethodType.SamplingPeriod:
                                    this.Signature = 0x5053545FU;
                                    this.MethodName = "_TSP";
                                    this.Description = "ACPI_TZ_SAMPELING_PERIOD";
                                    this.Tooltip = "ACPI_TZ_SAMPELING_PERIOD_TOOLTIP";
                                    break;
                                case Acpi.ThermalZone.AcpiMethodType.SensorThreshold:
                                    this.Signature = 0x5453545FU;
                                    this.MethodName = "_TST";
                                    this.Description = "ACPI_TZ_SENSOR_THRESHOLD";
                                    this.Tooltip = "ACPI_TZ_SENSOR_THRESHOLD_TOOLTIP";
                                    break;
                                case Acpi.ThermalZone.AcpiMethodType.ThermalZonePolling:
                                    this.Signature = 0x505A545FU;
                                    this.MethodName = "_TZP";
                                    this.Description = "ACPI_TZ_THERMAL_ZONE_POLLING";
                                    this.Tooltip = "ACPI_TZ_THERMAL_ZONE_POLLING_TOOLTIP";
                                    break;
                            }
                        } else {
                            // Custom entries keep the caller's two indexes and text; Signature
                            // stays 0, and Address and Value keep what was assigned above.
                            this.ClassIndex = acpics_method_class_list_index;
                            this.ValueIndex = acpics_method_value_index;
                            this.MethodName = custom_name;
                            this.Description = custom_description;
                            this.Tooltip = custom_tooltip;
                        }
                    }
                }
                /// <summary>
                /// Values run in declaration order: None is 0, ActiveCooling0 to ActiveCooling9 are
                /// 1 to 10, CriticalTemp is 11 and so on up to Undefined at 21; the AcpiMethod
                /// constructor handles None and Undefined differently from the rest.
                /// </summary>
                public enum AcpiMethodType {
                    None = 0,
                    ActiveCooling0,
                    ActiveCooling1,
                    ActiveCooling2,
                    ActiveCooling3,
                    ActiveCooling4,
                    ActiveCooling5,
                    ActiveCooling6,
                    ActiveCooling7,
                    ActiveCooling8,
                    ActiveCooling9,
                    CriticalTemp,
                    HotTemp,
                    PassiveTemp,
                    RelativeTemp,
                    ThermalConstant1,
                    ThermalConstant2,
                    ActualTemp,
                    SamplingPeriod,
                    SensorThreshold,
                    ThermalZonePolling,
                    /// <summary>
                    /// Adding a member before Undefined renumbers it, which changes how stored
                    /// numeric values of this type read back.
                    /// </summary>
                    Undefined
                }
            }
            /// <summary>
            /// Holds one object per predefined ACPI method, twenty fields in all, each null until
            /// assigned; each class's initializers preset the name, code, description and tooltip
            /// that the AcpiMethod constructor uses for the same type.
            /// </summary>
            [Serializable()]
            public class MethodDefaults {
                public ActiveCooling0Method ActiveCooling0;
                public ActiveCooling1Method ActiveCooling1;
                public ActiveCooling2Method ActiveCooling2;
                public ActiveCooling3Method ActiveCooling3;
                public ActiveCooling4Method ActiveCooling4;
                public ActiveCooling5Method ActiveCooling5;
                public ActiveCooling6Method ActiveCooling6;
                public ActiveCooling7Method ActiveCooling7;
                public ActiveCooling8Method ActiveCooling8;
                public ActiveCooling9Method ActiveCooling9;
                public CriticalTempMethod CriticalTemp;
                public HotTempMethod HotTemp;
                public PassiveTempMethod PassiveTemp;
                public RelativeTempMethod RelativeTemp;
                public ThermalConstant1Method ThermalConstant1;
                public ThermalConstant2Method ThermalConstant2;
                public ActualTempMethod ActualTemp;
                public SamplingPeriodMethod SamplingPeriod;
                public SensorThresholdMethod SensorThreshold;
                public ThermalZonePollingMethod ThermalZonePolling;
                /// <summary>
                /// Each class below has at least this layout: int Value and uint Address starting
                /// at 0, plus preset Signature, Name, Description and Tooltip that are ordinary
                /// fields and can be overwritten.
                /// </summary>
                [Serializable()]
                public class ActiveCooling0Method {
                    public int Value;
                    public uint Address;
                    /// <summary>
                    /// Equal to MethodCodes.ActiveCooling0Code, but the two are separate values, so
                    /// changing one does not update the other.
                    /// </summary>
                    public uint Signature = 0x3043415FU;
                    public string Name = "_AC0";
                    public string Description = "ACPI_TZ_ACTIVE_COOLING_TEMP";
                    public string Tooltip = "ACPI_TZ_ACTIVE_COOLING_TEMP_TOOLTIP";
                }
                [Serializable()]
                public class ActiveCooling1Method {
                    public int Value;
                    public uint Address;
                    public uint Signature = 0x3143415FU;
                    public string Name = "_AC1";
                    public string Description = "ACPI_TZ_ACTIVE_COOLING_TEMP";
                    public string Tooltip = "ACPI_TZ_ACTIVE_COOLING_TEMP_TOOLTIP";
                }
                [Serializable()]
                public class ActiveCooling2Method {
                    public int Value;
                    public uint Address;
                    public uint Signature = 0x3243415FU;
                    public string Name = "_AC2";
                    public string Description = "ACPI_TZ_ACTIVE_COOLING_TEMP";
                    public string Tooltip = "ACPI_TZ_ACTIVE_COOLING_TEMP_TOOLTIP";
                }
                [Serializable()]
                public class ActiveCooling3Method {
                    public int Value;
                    public uint Address;
                    public uint Signature = 0x3343415FU;
                    public string Name = "_AC3";
                    public string Description = "ACPI_TZ_ACTIVE_COOLING_TEMP";
                    public string Tooltip = "ACPI_TZ_ACTIVE_COOLING_TEMP_TOOLTIP";
                }
                [Serializable()]
                public class ActiveCooling4Method {
                    public int Value;
                    public uint Address;
                    public uint Signature = 0x3443415FU;
                    public string Name = "_AC4";
                    public string Description = "ACPI_TZ_ACTIVE_COOLING_TEMP";
                    public string Tooltip = "ACPI_TZ_ACTIVE_COOLING_TEMP_TOOLTIP";
                }
                [Serializable()]
                public class ActiveCooling5Method {
                    public int Value;
                    public uint Address;
                    public uint Signature = 0x3543415FU;
                    public string Name = "_AC5";
                    public string Description = "ACPI_TZ_ACTIVE_COOLING_TEMP";
                    public string Tooltip = "ACPI_TZ_ACTIVE_COOLING_TEMP_TOOLTIP";
                }
                [Serializable()]
                public class ActiveCooling6Method {
                    public int Value;
                    public uint Address;
                    public uint Signature = 0x3643415FU;
                    public string Name = "_AC6";
                    public string Description = "ACPI_TZ_ACTIVE_COOLING_TEMP";
                    public string Tooltip = "ACPI_TZ_ACTIVE_COOLING_TEMP_TOOLTIP";
                }
                [Serializable()]
                public class ActiveCooling7Method {
                    public int Value;
                    public uint Address;
                    public uint Signature = 0x3743415FU;
                    public string Name = "_AC7";
                    public string Description = "ACPI_TZ_ACTIVE_COOLING_TEMP";
                    public string Tooltip = "ACPI_TZ_ACTIVE_COOLING_TEMP_TOOLTIP";
                }
                [Serializable()]
                public class ActiveCooling8Method {
                    public int Value;
                    public uint Address;
                    public uint Signature = 0x3843415FU;
                    public string Name = "_AC8";
                    public string Description = "ACPI_TZ_ACTIVE_COOLING_TEMP";
                    public string Tooltip = "ACPI_TZ_ACTIVE_COOLING_TEMP_TOOLTIP";
                }
                [Serializable()]
                public class ActiveCooling9Method {
                    public int Value;
                    public uint Address;
                    public uint Signature = 0x3943415FU;
                    public string Name = "_AC9";
                    public string Description = "ACPI_TZ_ACTIVE_COOLING_TEMP";
                    public string Tooltip = "ACPI_TZ_ACTIVE_COOLING_TEMP_TOOLTIP";
                }
                [Serializable()]
                public class CriticalTempMethod {
                    public int Value;
                    public uint Address;
                    public uint Signature = 0x5452435FU;
                    public string Name = "_CRT";
                    public string Description = "ACPI_TZ_CRITICAL_TEMP";
                    public string Tooltip = "ACPI_TZ_CRITICAL_TEMP_TOOLTIP";
                }
                [Serializable()]
                public class HotTempMethod {
                    public int Value;
                    public uint Address;
                    public uint Signature = 0x544F485FU;
                    public string Name = "_HOT";
                    public string Description = "ACPI_TZ_HOT_TEMP";
                    public string Tooltip = "ACPI_TZ_HOT_TEMP_TOOLTIP";
                }
                [Serializable()]
                public class PassiveTempMethod {
                    public int Value;
                    public uint Address;
                    public uint Signature = 0x5653505FU;
                    public string Name = "_PSV";
                    public string Description = "ACPI_TZ_PASSIVE_TEMP";
                    public string Tooltip = "ACPI_TZ_PASSIVE_TEMP_TOOLTIP";
                }
                [Serializable()]
                public class RelativeTempMethod {
                    public int Value;
                    public uint Address;
                    public uint Signature = 0x5654525FU;
                    public string Name = "_RTV";
                    public string Description = "ACPI_TZ_RELATIVE_TEMP";
                    public string Tooltip = "ACPI_TZ_RELATIVE_TEMP_TOOLTIP";
                }
                [Serializable()]
                public class ThermalConstant1Method {
                    public int Value;
                    public uint Address;
                    public uint Signature = 0x3143545FU;
                    public string Name = "_TC1";
                    public string Description = "ACPI_TZ_THERMAL_CONSTANT";
                    public string Tooltip = "ACPI_TZ_THERMAL_CONSTANT_TC1_TOOLTIP";
                }
                [Serializable()]
                public class ThermalConstant2Method {
                    public int Value;
                    public uint Address;
                    public uint Signature = 0x3243545FU;
                    public string Name = "_TC2";
                    public string Description = "ACPI_TZ_THERMAL_CONSTANT";
                    public string Tooltip = "ACPI_TZ_THERMAL_CONSTANT_TC2_TOOLTIP";
                }
                /// <summary>
                /// Its IsCustom, ClassIndex and ValueIndex mirror the custom fields of AcpiMethod;
                /// no other default class has them.
                /// </summary>
                [Serializable()]
                public class ActualTempMethod {
                    public int Value;
                    public uint Address;
                    public uint Signature = 0x504D545FU;
                    public string Name = "_TMP";
                    public string Description = "ACPI_TZ_ACTUAL_TEMP";
                    public string Tooltip = "ACPI_TZ_ACTUAL_TEMP_TOOLTIP";
                    public bool IsCustom;
                    public int ClassIndex;
                    public int ValueIndex;
                }
                [Serializable()]
                public class SamplingPeriodMethod {
                    public int Value;
                    public uint Address;
                    public uint Signature = 0x5053545FU;
                    public string Name = "_TSP";
                    public string Description = "ACPI_TZ_SAMPELING_PERIOD";
                    public string Tooltip = "ACPI_TZ_SAMPELING_PERIOD_TOOLTIP";
                }
                [Serializable()]
                public class SensorThresholdMethod {
                    public int Value;
                    public uint Address;
                    public uint Signature = 0x5453545FU;
                    public string Name = "_TST";
                    public string Description = "ACPI_TZ_SENSOR_THRESHOLD";
                    public string Tooltip = "ACPI_TZ_SENSOR_THRESHOLD_TOOLTIP";
                }
                [Serializable()]
                public class ThermalZonePollingMethod {
                    public int Value;
                    public uint Address;
                    public uint Signature = 0x505A545FU;
                    public string Name = "_TZP";
                    public string Description = "ACPI_TZ_THERMAL_ZONE_POLLING";
                    public string Tooltip = "ACPI_TZ_THERMAL_ZONE_POLLING_TOOLTIP";
                }
            }
            /// <summary>
            /// Packed 32-bit codes for ACPI names and conversions in both directions; each code
            /// holds four characters, the first in the lowest byte.
            /// </summary>
            public static class MethodCodes {
                /// <summary>
                /// These two scope codes have no AcpiMethodType counterpart, so the AcpiMethod
                /// constructor never produces them.
                /// </summary>
                public const uint ThermalZoneScopeCode = 0x5F5A545FU;
                public const uint SystemBusScopeCode = 0x5F42535FU;
                /// <summary>
                /// The method codes from here on repeat the values in the AcpiMethod switch and the
                /// MethodDefaults initializers and must be kept in step with them.
                /// </summary>
                public const uint CriticalTempCode = 0x5452435FU;
                public const uint HotTempCode = 0x544F485FU;
                public const uint PassiveTempCode = 0x5653505FU;
                public const uint RelativeTempCode = 0x5654525FU;
                public const uint ThermalConstant1Code = 0x3143545FU;
                public const uint ThermalConstant2Code = 0x3243545FU;
                public const uint ActualTempCode = 0x504D545FU;
                public const uint SamplingPeriodCode = 0x5053545FU;
                public const uint SensorThresholdCode = 0x5453545FU;
                public const uint ThermalZonePollingCode = 0x505A545FU;
                public const uint ActiveCooling0Code = 0x3043415FU;
                public const uint ActiveCooling1Code = 0x3143415FU;
                public const uint ActiveCooling2Code = 0x3243415FU;
                public const uint ActiveCooling3Code = 0x3343415FU;
                public const uint ActiveCooling4Code = 0x3443415FU;
                public const uint ActiveCooling5Code = 0x3543415FU;
                public const uint ActiveCooling6Code = 0x3643415FU;
                public const uint ActiveCooling7Code = 0x3743415FU;
                public const uint ActiveCooling8Code = 0x3843415FU;
                public const uint ActiveCooling9Code = 0x3943415FU;
                /// <summary>
                /// Reads exactly the first four characters: a shorter name throws
                /// IndexOutOfRangeException, a null name throws NullReferenceException, and
                /// characters after the fourth are ignored. For example, "_CRT" gives 0x5F | 0x43
                /// &lt;&lt; 8 | 0x52 &lt;&lt; 16 | 0x54 &lt;&lt; 24 = 0x5452435F, the
                /// CriticalTempCode value.
                /// </summary>
                public static uint NameToCode(string name) {
                    // Each char is cut to its low byte by the byte cast, and shifts bind tighter
                    // than OR, so every byte is moved into place before the four are combined and
                    // the int is converted to uint.
                    return (uint)((byte)name[0] | (byte)name[1] << 8 | (byte)name[2] << 16 | (byte)name[3] << 24);
                }
                /// <summary>
                /// Inverse of NameToCode for names whose characters fit in one byte; it always
                /// returns four characters, so a zero byte becomes a NUL character rather than
                /// being dropped.
                /// </summary>
                public static string CodeToName(uint code) {
                    object[] name = new object[4];
                    // Each byte cast keeps the lowest eight bits after the shift; for 0x5452435F
                    // the four steps give 0x5F, 0x43, 0x52 and 0x54, that is '_', 'C', 'R' and
                    // 'T'.
                    name[0] = (char)((byte)code);
                    name[1] = (char)((byte)(code >> 8));
                    name[2] = (char)((byte)(code >> 16));
                    name[3] = (char)((byte)(code >> 24));
                    // string.Concat over the object array converts each boxed char to text and
                    // joins them in index order, lowest byte first.
                    return string.Concat(name);
                }
            }
        }
    }
}
