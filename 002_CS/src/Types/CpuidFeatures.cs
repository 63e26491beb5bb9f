using System.Collections.Generic;
namespace DORBEZO {
    // CPUID functions with their registers and the meaning of each bit (the CPUID window).
    public class CpuidFeatures {
        public List<CpuidFeatures.CpuidFunction> Functions = new List<CpuidFeatures.CpuidFunction>(0);
        public class CpuidFunction {
            public string Id;                      // "0x00000001"
            public string Description;
            public List<CpuidFunction.Register> Registers = new List<CpuidFunction.Register>(0);
            public class Register {
                public string Id;                  // "EAX"
                public string Name;
                public string Value;
                public string HexValue;
                public List<Register.Bit> Bits = new List<Register.Bit>(0);
                public class Bit {
                    public int Index;
                    public string Name;
                    public string Value;
                    public string HexValue;
                    public string Description;
                }
            }
        }
    }
}
