using NHC_PROGRAM;

namespace SOLVAVIA.ProgramInterface
{
    /// <summary>How nhc.exe reaches the backend: the NHC service, or nhcProgram hosted in this process.</summary>
    public enum BackendKind
    {
        Service,
        Hosted
    }

    /// <summary>Values the user interface reads through nhc.exe (TryInvoke).</summary>
    public enum ValueId : uint
    {
    }

    /// <summary>Values the user interface writes through nhc.exe (TryApply).</summary>
    public enum WriteId : uint
    {
    }

    /// <summary>Backend functions the user interface calls through nhc.exe (TryQuery).</summary>
    public enum FunctionId : uint
    {
    }

    /// <summary>Commands into nhc.exe that answer a value (TryDispatch); category 0x04.</summary>
    public enum CommandId : uint
    {
        Category = Ids.CommandCategory,
        UpdateInfo = Ids.UpdateInfo
    }

    /// <summary>Requests into nhc.exe with a value (TryDispatchCall); category 0x05.</summary>
    public enum RequestId : uint
    {
        Category = Ids.RequestCategory,
        StoreArgument = Ids.StoreArgument,
        SetValue = Ids.SetCulture,
        SettingsChange = Ids.SettingsChange,
        MonitoringRefresh = Ids.MonitoringRefresh
    }

    /// <summary>Notifications into nhc.exe (TryDispatchQuery); category 0x06.</summary>
    public enum RenderId : uint
    {
        Category = Ids.RenderCategory,
        CheckForUpdates = Ids.CheckForUpdates,
        ExitImmediate = Ids.ExitImmediate,
        Exit = Ids.Exit,
        IdleReload = Ids.IdleReload
    }
}
