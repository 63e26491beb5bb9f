using System.Collections.Generic;
namespace DORBEZO {
    public static class Performance {
        public static class Requests {
            // the voltages the stability test found stable, per core, to be applied
            public class VoltageRecord {
                public List<VoltageRecord.Node> Nodes = new List<VoltageRecord.Node>(0);
                public class Node {
                    public int CoreId;
                    public uint Voltage;                      // VID
                    public uint BaseVoltage;                  // VID before the test
                }
            }
        }
    }
}
