using System;
namespace DORBEZO {
    public static partial class Definitions {
        // ACPI control classes (the class files the ACPI control system loads)
        public static class ClassTable {
            [Serializable()]
            public class ClassEntry {
                public int Group;                                // group the class belongs to (monitoring lists group by it)
                public ClassEntry.ClassDefinition Definition = new ClassEntry.ClassDefinition();
                [Serializable()]
                public class ClassDefinition {
                    public string Name;
                    public string Description;
                    public string ToolTip;
                    public int Icon;                          // index into the ACPI class icons
                    public bool Enabled;
                    public bool DefaultEnable;
                    public bool UseInitialisation;
                    public bool HasInit;
                    public bool HasClose;
                    public bool HasRefresh;
                    public int RefreshInterval;               // seconds
                    public bool HasHighspeedRefresh;
                    public int HighspeedRefreshInterval;      // milliseconds
                    public bool HasStatus;
                    public bool HasMembers;
                    public bool ConfirmEnable;
                    public string ConfirmMessage;
                    public ClassDefinition.Element[] Elements = new ClassDefinition.Element[0];
                    [Serializable()]
                    public class Element {
                        public string Name;
                        public string VariableName;
                        public string Description;
                        public string ToolTip;
                        public int Icon;
                        public string Unit;                   // "unit", or "text0|text1|..." for option values
                        public double Value;
                        public bool Writable;
                        public Element.ElementLimits Limits = new Element.ElementLimits();
                        [Serializable()]
                        public class ElementLimits {
                            public double Minimum;
                            public double Maximum;
                            public double Increment;
                            public double DefaultValue;
                            public bool HasOnWrite;
                        }
                    }
                }
            }
        }
    }
}
