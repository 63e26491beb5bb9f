using System;
namespace DORBEZO {
    // Monitoring windows: one MonitorItem per value the user can show on the desktop.
    public static class Monitoring {
        [Serializable()]
        public class MonitorItem {
            public Definitions.style_data_ids code;       // which value
            public Monitoring.ItemState State;
            public int ఊ;                                 // flag records: class entry index
            public int ఋ;                                 // flag records: element index in that entry
            public int __nb80ba9ff06412149ee713b9f;       // item key (index on the monitoring options page)
            public int ไ;                                 // update interval in refresh ticks
            public Monitoring.จ భ;                        // appearance
            public Monitoring.ค __n511684f570668052b1cac05f; // window placement
            public Monitoring.ญ __nc260b288e70ce634423059ce; // scale
            public double __n7f399b6d02048dcc7907479e;    // scale minimum
            public double __n31ce0a914517cd75d486517c;    // scale maximum
            public int __ncaa1783b7af92523c143abe3;       // number of values in the chart
            public double __nd63f517edf31739357889ad4;    // chart width
            public double __nb86b7f248ce3cff4ec07dbd5;    // chart height
            public double చ = 1d;                         // zoom (0.1 .. 4)
            public int แ = int.MinValue;                  // window x (int.MinValue = not placed yet)
            public int โ = int.MinValue;                  // window y
            public bool ฯ;                                // transparent window
            public uint ะ;                                // transparent window: key colour (ARGB)
            public bool __n6fc2399911d20d4e82fcd88e;      // window locked in place
            public bool เ;                                // no title
            public bool __n3893a9c7543cf59d610a08ed;      // no background
            public double ห;                              // window opacity (0 .. 1)
            public double ฬ;                              // chart alpha level (0 .. 1)
            public uint อ;                                // chart colour (ARGB)
            public uint ฮ;                                // background colour (ARGB)
        }
        public enum ItemState {
            NotAvailable = 0,
            Enabled = 1,
            Disabled = 2
        }
        public enum จ {
            CHART = 0,
            TEXT = 1
        }
        public enum ค {
            NORMAL = 0,
            ALWAYS_ON_TOP = 1,
            ON_DESKTOP = 2
        }
        public enum ญ {
            SYMMETRIC = 0,
            POSITIVE_ONLY = 1
        }
    }
}
