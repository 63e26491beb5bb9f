using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using SOLVAVIA;
using TALVALIX;
using Xunit;
using LogCode = SOLVAVIA.NotebookControl.Support.LogCode;
using LogFile = SOLVAVIA.NotebookControl.Support.LogFile;
using Program = SOLVAVIA.Program;

[Collection("Backend")]
public class StartTests
{
    private static string startDirectory;

    // Program.Main's first steps, as it calls them: InitializeProcess and ParseArguments (private). The test keeps
    // the folder they chose, then reads texts from the tests' copy of out/ again and leaves no process set (a message box would wait).
    internal static void Start(params string[] args)
    {
        foreach (FieldInfo field in typeof(Program.LaunchOptions).GetFields())
            field.SetValue(null, field.FieldType == typeof(bool) ? (object)false : null);
        typeof(Program).GetMethod("InitializeProcess", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, null);
        typeof(Program).GetMethod("ParseArguments", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, new object[] { args });
        startDirectory = AppLauncher.ProcessLabel;
        AppLauncher.MainProcess = null;
        ProgramFolder.Set();
    }

    // nhc.exe in this process as Program.Main runs it: its first steps, then the hidden form that starts the program
    internal static HardwareControlForm Run()
    {
        Start();
        var program = new HardwareControlForm();
        program.Show();
        Application.DoEvents();
        return program;
    }

    internal static void Stop(HardwareControlForm program)
    {
        program.ShowMainWindow(false);
        Application.DoEvents();
        AppHost.Lifecycle.Exit(AppHost.Lifecycle.ShutdownMode.Immediate);
        program.Dispose();
        Program.CurrentProcess = null;
    }

    // nhc.exe started as a user starts it, beside this process or (with its own temp folder) alone
    private static Process StartAgain(string arguments, string tempFolder = null)
    {
        var start = new ProcessStartInfo("mono", "\"" + Program.ProgramDirectory + "nhc.exe\" " + arguments) { UseShellExecute = false };
        if (tempFolder != null)
            start.EnvironmentVariables["TMPDIR"] = Directory.CreateDirectory(tempFolder).FullName;
        return Process.Start(start);
    }

    [Fact]
    public void SecondStartShowsTheWindowOfTheRunningInstance()
    {
        HardwareControlForm program = Run();
        try
        {
            using (Process second = StartAgain(""))
            {
                for (int i = 0; i < 600 && !program.IsShown; i++)
                {
                    Application.DoEvents();
                    Thread.Sleep(100);
                }
                Assert.True(program.IsShown);
                Assert.True(second.WaitForExit(30000));
            }
        }
        finally
        {
            Stop(program);
        }
    }

    [Fact]
    public void UninstallRemovesTheSettingsFile()
    {
        Start();
        Program.CurrentProcess = null;
        string settings = Program.ProgramDirectory + NHC_PROGRAM.Settings.FileName;
        File.AppendAllText(settings, "");
        using (Process uninstall = StartAgain("-uninstall", Path.Combine(Path.GetTempPath(), "nhc_uninstall_" + Process.GetCurrentProcess().Id)))
            Assert.True(uninstall.WaitForExit(60000));
        Assert.False(File.Exists(settings));
    }

    [Fact]
    public void OpenTakesTheNextArgumentAsPageKeyAndUnknownArgumentsAreDropped()
    {
        Start("-open", "Options_AutoStart", "-whatever", "-log");
        string arguments = Program.CurrentProcess.StartInfo.Arguments;
        Program.CurrentProcess = null;
        Assert.True(Program.LaunchOptions.Show);
        Assert.True(Program.LaunchOptions.Log);
        Assert.False(Program.LaunchOptions.Uninstall);
        Assert.Equal("Options_AutoStart", Program.LaunchOptions.Arguments);
        Assert.Equal("-open Options_AutoStart -log", arguments);
        Assert.Equal(Path.GetDirectoryName(typeof(Program).Assembly.Location) + Path.DirectorySeparatorChar, startDirectory);
    }

    [Fact]
    public void LogFileHoldsAGuidAndTheCodesWritten()
    {
        Start("-log");
        Program.CurrentProcess = null;
        Assert.True(Program.LaunchOptions.Log);
        Assert.True(LogFile.TryOpenLogFile());
        string path = LogFile.LogStream.Name;
        LogFile.WriteCode(LogCode.Started);
        LogFile.CloseLogFile();
        byte[] data = File.ReadAllBytes(path);
        File.Delete(path);
        Assert.Equal(Program.ProgramDirectory, Path.GetDirectoryName(path) + Path.DirectorySeparatorChar);
        Assert.StartsWith("nhcStartup_", Path.GetFileName(path));
        Assert.EndsWith(".log.dat", path);
        Assert.Equal(16 + 4 + 4, data.Length);
        Assert.Equal((uint)LogCode.Started, BitConverter.ToUInt32(data, 16));
        Assert.Equal((uint)LogCode.Code112, BitConverter.ToUInt32(data, 20));
    }
    // the page class each tree entry shows
    private static Type PageOf(MainView.ViewKind kind)
    {
        string name;
        switch (kind)
        {
            case MainView.ViewKind.Empty: name = "StatusPage"; break;
            case MainView.ViewKind.Overview: name = "MONITORING"; break;
            case MainView.ViewKind.Processor: name = "ProcessorPowerPanel"; break;
            case MainView.ViewKind.Settings: name = "CpuControl"; break;
            case MainView.ViewKind.Monitors: name = "CpuAdvancedPanel"; break;
            case MainView.ViewKind.Devices: name = "AcpiControlSystemPanel"; break;
            case MainView.ViewKind.Users: name = "Q_ACPI_System"; break;
            case MainView.ViewKind.Home: name = "HardwareInfoPage"; break;
            case MainView.ViewKind.Network: name = "BatteryPanel"; break;
            case MainView.ViewKind.Storage: name = "HardDiskPanel"; break;
            case MainView.ViewKind.Help: name = "SmartHardDiskPanel"; break;
            case MainView.ViewKind.About: name = "CosplayWindow"; break;
            case MainView.ViewKind.Kiosk: name = "OptionsWindow"; break;
            case MainView.ViewKind.Billing: name = "BetaNotAvailablePage"; break;
            case MainView.ViewKind.Profile: name = "ProfileGeneralTabPage"; break;
            case MainView.ViewKind.Search: name = "DetectionProfilesPage"; break;
            case MainView.ViewKind.Export: name = "SystemInfoPage"; break;
            case MainView.ViewKind.Printers: name = "ContentView"; break;
            case MainView.ViewKind.Schedules: return null; // the registered NHC Pro page (ScrollHostPanel): in the tree only once registered
            default: return null;
        }
        return typeof(MainView).Assembly.GetType("TALVALIX." + name, true);
    }

    // the main window's view as ProgramHostForm opens it: backend connected, the -open key set
    private static MainView OpenMainView(string openKey)
    {
        TALVALIX.Backend.Connection.Connect(TALVALIX.Backend.BackendKind.Hosted, typeof(NHC_PROGRAM.HostLauncher));
        PageKeys.SetCurrentKey(openKey);
        MainView view = new MainView();
        view.CreateControl();
        return view;
    }

    private static void Close(MainView view)
    {
        view.Dispose();
        TALVALIX.Backend.Connection.Disconnect();
    }

    [Fact]
    public void EachTreeEntryShowsItsPage()
    {
        MainView view = OpenMainView(null);
        try
        {
            foreach (MainView.ViewKind kind in Enum.GetValues(typeof(MainView.ViewKind)))
            {
                Type page = PageOf(kind);
                if (page == null)
                    continue;
                view.SelectView(kind);
                Assert.Equal(page, view.ActiveView.GetType());
                Assert.Equal(kind, (MainView.ViewKind)view.ActiveView.Tag);
            }
        }
        finally
        {
            Close(view);
        }
    }

    [Fact]
    public void OpenKeyPicksTheStartPageAndHandsTheSubKeyOn()
    {
        bool runAtStart = NHC_PROGRAM.Options.RunAtStart;
        MainView view = OpenMainView("Options_AutoStart");
        try
        {
            Assert.Equal(MainView.ViewKind.Kiosk, MainView.CurrentKind);
            Assert.Equal(PageOf(MainView.ViewKind.Kiosk), view.ActiveView.GetType());
            // the options page takes the sub-key when its start timer runs, and turns "run at start-up" over
            for (int i = 0; i < 200 && PageKeys.CurrentKey != null; i++)
            {
                System.Windows.Forms.Application.DoEvents();
                System.Threading.Thread.Sleep(10);
            }
            Assert.Null(PageKeys.CurrentKey);
            Assert.Equal(!runAtStart, NHC_PROGRAM.Options.RunAtStart);
        }
        finally
        {
            Close(view);
            NHC_PROGRAM.Options.RunAtStart = runAtStart;
        }
    }
}
