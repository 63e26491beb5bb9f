namespace DORBEZO {
    // processor speed (throttle) policy of the power scheme, in the order of the selectors
    public enum ProcessorSpeedMode : byte {
        MaximumPerformance = 0,
        DynamicSwitching = 1,
        BatteryOptimized = 2,
        MaximumBattery = 3
    }
    // speed modes as the CPU sensor group reports them (status page)
    public class __ne4447b5aaba5f6352e2d3c5a {
        public ProcessorSpeedMode __n04434f8ee512dd98b83ed8a7;   // on AC
        public ProcessorSpeedMode __nf13206c675faab697b9fcb3c;   // on battery
    }
    public static class ผ {
        // speed mode settings (processor page, pre-Vista)
        public class __n5015569f0fd7101ab9f65840 {
            public ProcessorSpeedMode __n04434f8ee512dd98b83ed8a7; // on AC
            public ProcessorSpeedMode __nf13206c675faab697b9fcb3c; // on battery
            public bool __n5c84838eda61ed4206d386f6;              // NHC controls the speed mode
            public bool __n1e27af21e3a69c8f782c1401;              // speed mode control available
        }
    }
}
