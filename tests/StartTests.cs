using System;
using TALVALIX;
using Xunit;

[Collection("Backend")]
public class StartTests
{
    // the page class each tree entry shows; an entry whose page has not landed yet shows a blank Box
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
            case MainView.ViewKind.Kiosk: name = "OptionsWindow"; break;
            case MainView.ViewKind.Billing: name = "BetaNotAvailablePage"; break;
            case MainView.ViewKind.Profile: name = "ProfileGeneralTabPage"; break;
            case MainView.ViewKind.Search: name = "DetectionProfilesPage"; break;
            case MainView.ViewKind.Export: name = "SystemInfoPage"; break;
            case MainView.ViewKind.Printers: name = "ContentView"; break;
            case MainView.ViewKind.Schedules: name = "ScrollHostPanel"; break;
            default: return null;
        }
        return typeof(MainView).Assembly.GetType("TALVALIX." + name) ?? typeof(Box);
    }

    // the main window's view as ProgramHostForm opens it: backend connected, the -open key set
    private static MainView OpenMainView(string openKey)
    {
        TALVALIX.Backend.Connection.ۈ(TALVALIX.Backend.BackendKind.ᖕ, typeof(NHC_PROGRAM.HostLauncher));
        PageKeys.SetCurrentKey(openKey);
        MainView view = new MainView();
        view.CreateControl();
        return view;
    }

    private static void Close(MainView view)
    {
        view.Dispose();
        TALVALIX.Backend.Connection.ٹ();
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
                if (page == null || page == typeof(Box))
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
            if (PageOf(MainView.ViewKind.Kiosk) == typeof(Box))
                Assert.Equal("AutoStart", PageKeys.CurrentKey);
            else
            {
                // the options page takes the sub-key when its start timer runs, and turns "run at start-up" over
                for (int i = 0; i < 200 && PageKeys.CurrentKey != null; i++)
                {
                    System.Windows.Forms.Application.DoEvents();
                    System.Threading.Thread.Sleep(10);
                }
                Assert.Null(PageKeys.CurrentKey);
                Assert.Equal(!runAtStart, NHC_PROGRAM.Options.RunAtStart);
            }
        }
        finally
        {
            Close(view);
            NHC_PROGRAM.Options.RunAtStart = runAtStart;
        }
    }
}
