namespace SOLVAVIA
{
    public enum LogLevel
    {
        Unknown = 0,
        X86_32 = 1,
        X64 = 2
    }

    public enum ProgressStep
    {
        Cancelled = -1,
        Unknown = 0,
        Windows2000 = 1,
        WindowsXP = 2,
        WindowsServer2003 = 3,
        WindowsVista = 4,
        Windows7 = 5
    }

    public enum Milestone
    {
        Invalid = -1,
        None = 0,
        Loaded = 1,
        Validated = 2,
        Prepared = 3,
        Applied = 4,
        Verified = 5,
        Committed = 6,
        Completed = 7,
        Archived = 8,
        Retired = 9
    }
}
