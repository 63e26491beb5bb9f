namespace DORBEZO {
    // operating system facts (TALVALIX.OperatingSystemInfo); the order matters: below WindowsVista means pre-Vista
    public enum WindowsVersion {
        NotDetected = -1,
        Unknown = 0,
        Windows2000 = 1,
        WindowsXP = 2,
        WindowsServer2003 = 3,
        WindowsVista = 4,
        Windows7 = 5
    }
    // service pack number (1 .. 9 are the numbers themselves)
    public enum ServicePackLevel {
        NotDetected = -1,
        None = 0
    }
    public enum ProcessorArchitecture {
        NotDetected = -1,
        X86 = 0,
        X64 = 1
    }
}
