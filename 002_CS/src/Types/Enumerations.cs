namespace DORBEZO {
    public static class Enumerations {
        // how the processor clock is calculated; the NoMultiplier modes are the ones left when the multiplier cannot be read
        public enum CpuClockMode {
            Multiplier = 0,
            PerformanceCounter = 1,
            StallFunction = 2,
            PerformanceCounterNoMultiplier = 3,
            StallFunctionNoMultiplier = 4
        }
    }
}
