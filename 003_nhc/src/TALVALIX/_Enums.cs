namespace SOLVAVIA
{
    public enum LogLevel
    {
        Info = 0,
        Warning = 1,
        Error = 2
    }

    public enum ProgressStep
    {
        Cancelled = -1,
        None = 0,
        Started = 1,
        Running = 2,
        Paused = 3,
        Stopping = 4,
        Finished = 5
    }

    public enum Milestone
    {
        Invalid = -1,
        Initial = 0,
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
