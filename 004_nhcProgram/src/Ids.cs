namespace NHC_PROGRAM
{
    /// <summary>Ids of the requests into nhc.exe; top byte: 0x04 command, 0x05 request, 0x06 render.</summary>
    public static class Ids
    {
        public const uint CommandCategory = 0x04000000;
        public const uint UpdateInfo = 0x04010001;          // ServiceDispatcher: the update checker's state

        public const uint RequestCategory = 0x05000000;
        public const uint StoreArgument = 0x05000001;       // keeps the argument of the next command
        public const uint SetCulture = 0x05010001;          // ServiceDispatcher: the language changed (value: culture tag)
        public const uint SettingsChange = 0x05020001;      // Gate: something changed (value: ProfileDefinitions.ChangeKind)
        public const uint MonitoringRefresh = 0x05030001;   // MonitoringManager: reload the monitoring windows (value: bool reset)

        public const uint RenderCategory = 0x06000000;
        public const uint CheckForUpdates = 0x06010001;     // ServiceDispatcher
        public const uint ExitImmediate = 0x06010002;
        public const uint Exit = 0x06010003;
        public const uint IdleReload = 0x06020001;          // Gate: read the idle mode settings again
    }
}
