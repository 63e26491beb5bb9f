using System;
using System.Collections.Generic;
namespace DORBEZO {
    // Power source and battery readings the backend hands to the battery and status pages.
    public static class ValueDefinitions {
        // power source: Online = on AC (the default value; cPPStatus reads default() as AC), Offline = on battery
        public enum FirstValueType : byte {
            Online = 0,
            Offline = 1
        }
        // battery state bits; 0 means no battery (BatteryDisplay draws the error image for 0 and for Critical)
        [Flags()]
        public enum BatteryStatusFlags {
            None = 0,
            Present = 1,
            Discharging = 2,
            Charging = 4,
            Critical = 8
        }
        // dynamic battery status
        [Serializable()]
        public class SecondValueType {
            public bool IsBatteryPresent;
            public byte BatteryLifePercent = 255;         // 255 = unknown
            public BatteryStatusFlags BatteryFlag;
            public int StatusVersion;                     // changes whenever the backend re-reads the battery
            public uint RemainingCapacity;                // mWh, or relative units when IsRelativeCapacity
            public uint FullChargedCapacity;
            public bool IsRelativeCapacity;
            public int BatteryLifeTime = -1;              // seconds, -1 = unknown
            public FirstValueType AcLineStatus;
            public int Rate;                              // mW, > 0 charging, < 0 discharging
        }
        // static information of every battery slot
        [Serializable()]
        public class ThirdValueType {
            public List<ThirdValueType.NHC_BatteryStaticInfo> batteries = new List<ThirdValueType.NHC_BatteryStaticInfo>(0);
            [Serializable()]
            public class NHC_BatteryStaticInfo {
                public bool isPresent;
                public uint currentCapacity;              // mWh, or mAh when batteryIsAmpsUnits
                public uint fullChargedCapacity;
                public uint designedCapacity;
                public double wearLevel;                  // percent
                public uint voltageMiliVolt;
                public double temperature = 4294967295.0; // degrees Celsius, 4294967295 = not reported
                public bool batteryIsAmpsUnits;
                public byte batteryTechnology;            // 0 = not rechargeable
                public string chemistry;                  // "LION", "NiMH", ...
                public string batteryManufacturer;
                public string batteryDateOfManufacture;
                public string batterySerialNumber;
            }
        }
    }
}
