namespace DORBEZO {
    // processor speed (throttle) policy of the power scheme, in the order of the selectors
    public enum ProcessorSpeedMode : byte {
        MaximumPerformance = 0,
        DynamicSwitching = 1,
        BatteryOptimized = 2,
        MaximumBattery = 3
    }
    // speed modes as the CPU sensor group reports them (status page)
    public class SpeedModes {
        public ProcessorSpeedMode AcMode;   // on AC
        public ProcessorSpeedMode BatteryMode;   // on battery
    }
    public static class SpeedDefinitions {
        // speed mode settings (processor page, pre-Vista)
        public class SpeedModeSettings {
            public ProcessorSpeedMode AcMode; // on AC
            public ProcessorSpeedMode BatteryMode; // on battery
            public bool Controlled;              // NHC controls the speed mode
            public bool Available;              // speed mode control available
        }
    }
}
