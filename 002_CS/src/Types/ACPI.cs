using System;
using System.Collections.Generic;
namespace DORBEZO.ACPI.AcpiDebuggerCommunication {
    // state of the ACPI debugger (DebugWindow, ACPI control system)
    [Flags()]
    public enum AcpiStatusFlags {
        None = 0,
        ACPI_DEBUGGER_VALID_STATUS = 1,             // control system available (ACPI and a setup)
        ACPI_DEBUGGER_HAS_DBG_FLAGS = 2,            // control system enabled
        ACPI_DEBUGGER_AVAILABLE = 4,                // debugger on (output to show)
        ACPI_DEBUGGER_ERROR = 8                     // a control class failed
    }
    // the ACPI requests the debugger recorded since a given index
    public class AcpiDebuggerState {
        public AcpiDebuggerState.AcpiDebugRequest[] Requests;              // the requests
        public int LastIndex;                               // index of the last request (ask again from here)
        public class AcpiDebugRequest {
            public AcpiDebugOperation Operation; // operation
            public string Path;                        // object path
            public int Value;                           // value / first argument
            public int Argument;                           // second argument (index, length, element kind)
            public string Text; // element name, package path or data text
            public int ErrorCode;                           // error code (< 0) or 0
            public bool Result;                          // result
        }
        public enum AcpiDebugOperation {
            DNRR_NAME_READ,
            DNRR_NAME_WRITE,
            DNRR_PACKAGE_READ,
            DNRR_PACKAGE_WRITE,
            DNRR_BUFFER_READ,
            DNRR_BUFFER_WRITE,
            DNRR_METHOD_CALL,
            DNRR_METHOD_GET,
            DNRR_METHOD_SET,
            DNRR_METHOD_SETWITHRETURN,
            DNRR_METHOD_COMPLEXARGUMENT,
            DNRR_METHOD_READDATA,
            DNRR_METHOD_WRITEDATA,
            DNRR_FIELD_READ,
            DNRR_FIELD_WRITE,
            DNRR_FIELD_READ_BY_OFFSET,
            DNRR_FIELD_WRITE_BY_OFFSET,
            DNRR_ELEMENT_READ,
            DNRR_ELEMENT_WRITE,
            DNRR_INIT,
            DNRR_CLOSE,
            DNRR_ON_WRITE,
            DNRR_REFRESH,
            DNRR_HIGHSPEEDREFRESH,
            DNRR_SET_BRIGHTNESS,
            DNRR_GET_BRIGHTNESS
        }
    }
}
namespace DORBEZO.ACPI {
    public static class ACPIBios {
        // a thermal zone of the ACPI namespace with its temperatures (thermal zone view)
        [Serializable()]
        public class ThermalZone {
            public string name;
            public string tooltip;
            public string ACPINameSeg;                  // "TZ00"
            public string object_path;                  // "\_TZ.TZ00"
            public List<ThermalZone.Child> childs = new List<ThermalZone.Child>(0);
            [Serializable()]
            public class Child {
                public TzType degree_type;
                public string found_value;              // the zone's method that gives the value ("_TMP", "_CRT", ...)
                public int value_index;                 // _NONE: value of an ACPI class element
                public int value_group;
                public double temperature;
                public string type;
                public string name;                     // text key (for _NONE: plain text)
                public string tooltip;
            }
            public enum TzType {
                _KELVIN = 0,                            // tenths of Kelvin, as ACPI reports them
                _CELSIUS,
                _CELSIUS_BIOS,
                _FAHRENHEIT,
                _FAHRENHEIT_BIOS,
                _VALUE,
                _NONE
            }
        }
    }
    // result of compiling methods to AML (iasl)
    public static class CompilerDefinitions {
        public class CompileResult {
            public bool Succeeded;    // compiled without errors
            public int Line;                               // line the compiler reported
            public string CompilerOutput;                            // compiler output
            public List<byte[]> MethodAml;                      // AML of each method
            public List<string> MethodSources;                      // source of each method
        }
    }
}
