using System;
using System.Collections.Generic;
using System.Globalization;
namespace DORBEZO {
    // Processor identification (CPUID) and topology.
    public class NameDefinitionType {
        public NameDefinitionType.ProcessorIdentity Processor = new NameDefinitionType.ProcessorIdentity();
        public NameDefinitionType.ProcessorTopology Topology = new NameDefinitionType.ProcessorTopology();
        public int ProcessorCount;                 // logical processors
        public int MaxClock;                       // highest clock measured, MHz
        public NameDefinitionType.FeatureFlags Features = new NameDefinitionType.FeatureFlags();
        public NameDefinitionType.DisplayOptions Options = new NameDefinitionType.DisplayOptions();
        public enum CpuVendor {
            Unknown = 0,
            Intel,
            AMD
        }
        public class ProcessorIdentity {
            public CpuVendor Vendor;
            public string VendorString;            // CPUID 0: "GenuineIntel", "AuthenticAMD"
            public string BrandString;             // CPUID 0x80000002..4
            public uint Signature;                 // CPUID 1 EAX
            public uint Family;
            public uint Model;
            public uint Stepping;
            public uint BrandId;
            // the vendor's name as the files in the program's cpu folder are named ("Intel.xml", "Intel_features.xml")
            public string GetVendorName(CpuVendor vendor) {
                return vendor.ToString();
            }
        }
        public class ProcessorTopology {
            public int PhysicalProcessors;
            public int Cores;
        }
        public class FeatureFlags {
            public uint Mmx;
            public uint Sse;
            public uint Sse2;
        }
        public class DisplayOptions {
            public DisplayOptions.DisplaySettings Display = new DisplayOptions.DisplaySettings();
            public class DisplaySettings {
                public int ClockRangeMode;         // 1 = show the highest P-state as a clock range (turbo)
            }
        }
    }
    // What the processor definition file (cpu folder) says about this processor and how it is controlled.
    public class FieldDefinitionType {
        public bool IsValid;                       // the processor was found in the definition files
        public FieldDefinitionType.ProcessorRecord Clock = new FieldDefinitionType.ProcessorRecord();
        public FieldDefinitionType.ControlDefinition Cpu = new FieldDefinitionType.ControlDefinition();
        public class ProcessorRecord {
            public string Series;
            public string CodeName;
            public string Stepping;
            public string Architecture;
            public string Cache;
            public double BusClock;                // MHz
            public string MaxClockText;            // MHz, "0" or null = unknown
            public string ThermalDesignPower;      // W
            public string maximum_temperature;     // degrees Celsius
            public string ImageFile;               // image in cpu\images
        }
        public class ControlDefinition {
            public bool ControlAvailable;          // P-states can be changed
            public bool VoltageControlAvailable;
            public ControlDefinition.PStateSet PStates = new ControlDefinition.PStateSet();
            public ControlDefinition.ScaleSet Scales = new ControlDefinition.ScaleSet();
            public ControlDefinition.BoostInfo Boost = new ControlDefinition.BoostInfo();
            public ControlDefinition.CautionInfo Caution = new ControlDefinition.CautionInfo();
            public class PStateSet {
                public PStateSet.PStateTable Table = new PStateSet.PStateTable();
                public class PStateTable {
                    public List<PStateTable.PState> Entries = new List<PStateTable.PState>(0);
                    public class PState {
                        public uint Enabled;       // 0 = off
                        public uint DefaultEnabled;
                        public uint Fid;
                        public uint Vid;
                        public uint DefaultVid;
                        public uint Frequency;     // MHz
                        public uint Power;         // mW
                        public uint DefaultPower;  // mW
                    }
                }
            }
            public class ScaleSet {
                public ScaleSet.MultiplierScale Multiplier = new ScaleSet.MultiplierScale();
                public ScaleSet.VoltageScale Voltage = new ScaleSet.VoltageScale();
                // multiplier = Start + fid * Step
                public class MultiplierScale {
                    public double Start;
                    public double Step = 1d;
                    public double ToValue(uint fid) {
                        return Start + fid * Step;
                    }
                    public string ToText(uint fid) {
                        return ToValue(fid).ToString("0.0", CultureInfo.CurrentCulture) + "x";
                    }
                    public uint ToFid(double multiplier) {
                        return (uint)Math.Round((multiplier - Start) / Step);
                    }
                }
                // the selectable voltages: index 0 = StartVoltage (StartVid) ... EndVoltage, one Step (VidStep) apart
                public class VoltageScale {
                    public double StartVoltage;
                    public double EndVoltage;
                    public double Step;
                    public uint StartVid;
                    public int VidStep = 1;
                    public int Count {
                        get { return Step == 0d ? 0 : (int)Math.Round((EndVoltage - StartVoltage) / Step) + 1; }
                    }
                    public uint VidAt(int index) {
                        return (uint)(StartVid + index * VidStep);
                    }
                    public int IndexOfVid(uint vid) {
                        int index = ((int)vid - (int)StartVid) / VidStep;
                        return index >= 0 && index < Count ? index : -1;
                    }
                    public int IndexOfVolts(double volts) {
                        int index = (int)Math.Round((volts - StartVoltage) / Step);
                        return index < 0 ? 0 : (index >= Count ? Count - 1 : index);
                    }
                    public double ToValue(uint vid) {
                        return StartVoltage + ((int)vid - (int)StartVid) / VidStep * Step;
                    }
                    public string ToText(uint vid) {
                        return ToValue(vid).ToString("0.0000", CultureInfo.CurrentCulture);
                    }
                    public string[] GetItems(string unit) {
                        string[] items = new string[Count];
                        for (int i = 0; i < items.Length; i++) {
                            items[i] = (StartVoltage + i * Step).ToString("0.0000", CultureInfo.CurrentCulture) + unit;
                        }
                        return items;
                    }
                }
            }
            public class BoostInfo {
                public uint TopFid;                // the turbo P-state's fid
            }
            public class CautionInfo {
                public CautionInfo.MultiplierCaution Multiplier = new CautionInfo.MultiplierCaution();
                public class MultiplierCaution {
                    public List<double> Critical = new List<double>(0); // multipliers to warn about before enabling
                }
            }
        }
    }
    // The ACPI performance states (_PSS) of the processor.
    public class PackageDefinitionType {
        public bool IsValid;
        public PackageDefinitionType.PerformanceStates States = new PackageDefinitionType.PerformanceStates();
        public class PerformanceStates {
            public int Count;
            public PerformanceStates.State[] Entries = new PerformanceStates.State[0];
            public class State {
                public uint CoreFrequency;         // MHz
                public uint Power;                 // mW
                public uint Control;
                public uint Status;
            }
        }
    }
}
