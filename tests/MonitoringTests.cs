using System;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Windows.Forms;
using DORBEZO;
using TALVALIX;
using TALVALIX.Backend;
using Xunit;

[Collection("Backend")]
public class MonitoringTests : BackendTest
{
    [Fact]
    public void StatusPageShowsTheStandInMemoryAndPowerOnTime()
    {
        // notebook.xml: 2 GiB installed, 8 MiB reserved, 700 MiB used (plus a little), on for 5400 s
        using var section = new StatusPage();
        section.nhcRefresh();
        Func<string, string> value = key => Find<ValueLabelBox>(section, box => box.TextFormat == key).Value;
        Assert.Equal("2 GB", value("SYSTEM_STATUS_INSTALLED_PHYSICAL_MEMORY"));
        Assert.Equal(1.99.ToString() + " GB", value("SYSTEM_STATUS_USABLE_PHYSICAL_MEMORY"));
        Assert.Matches(@"^[0-9.,]+ (MB|GB)  \(([56][0-9])%\)$", value("SYSTEM_STATUS_FREE_PHYSICAL_MEMORY"));
        Assert.Matches(@"^01h  3[0-9]min  [0-5][0-9]sec$", value("SYSTEM_STATUS_POWER_ON_TIME"));
    }

    private static Monitoring.MonitorItem Stored(Definitions.style_data_ids code)
    {
        return Connection.Accessors.LayoutState.Layouts.Find(item => item.code == code);
    }

    // nhc.exe's hidden form as the backend calls it (its start-up, tray and main window are not needed here); the item
    // switched on in the page is stored and its monitoring window shown: the window's text
    private static string MonitoringWindowText(string item, Definitions.style_data_ids code)
    {
        var host = (SOLVAVIA.HardwareControlForm)FormatterServices.GetUninitializedObject(typeof(SOLVAVIA.HardwareControlForm));
        typeof(SOLVAVIA.FormBase).GetConstructor(Type.EmptyTypes).Invoke(host, null);
        SOLVAVIA.HardwareControlForm.Instance = host;
        NHC_PROGRAM.Host.FormType = typeof(SOLVAVIA.HardwareControlForm);
        using var page = new MONITORING();
        ControlCheckBox box = Find<ControlCheckBox>(page, b => b.MetaField == item);
        try
        {
            box.Checked = true;
            Assert.Equal(Monitoring.ItemState.Enabled, Stored(code).State);
            Connection.Accessors.LayoutState.Active = true;
            return Assert.Single(Application.OpenForms.OfType<SOLVAVIA.MonitoringWindow>()).Text;
        }
        finally
        {
            Connection.Accessors.LayoutState.Active = false;
            box.Checked = false;
            NHC_PROGRAM.Host.FormType = null;
            SOLVAVIA.HardwareControlForm.Instance = null;
            host.Dispose();
        }
    }

    [Fact]
    public void ItemSwitchedOnInThePageIsStoredAndGetsAMonitoringWindow()
    {
        Assert.StartsWith("CPU clock: ", MonitoringWindowText("TEXT_CLOCK", Definitions.style_data_ids.CPU_CLOCK));
        Assert.Empty(Application.OpenForms.OfType<SOLVAVIA.MonitoringWindow>());
    }

    [Fact]
    public void MonitoredItemStaysOnThroughTheRestartAfterAnAcpiSetup()
    {
        // the restart from the main window finds no nhc.exe to start in an empty folder
        SOLVAVIA.HardwareControlForm program = StartTests.Run();
        program.ShowMainWindow(true);
        string folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())).FullName;
        using var page = new MONITORING();
        ControlCheckBox clock = Find<ControlCheckBox>(page, box => box.MetaField == "TEXT_CLOCK");
        try
        {
            clock.Checked = true;
            Connection.Accessors.LayoutState.Active = true;
            AppLauncher.ProcessLabel = folder;
            ProgramHostForm.Instance.Restart();
            Application.DoEvents(); // takes the quit message the restart posts, as the program's message loop does
            Assert.Equal(Monitoring.ItemState.Enabled, Stored(Definitions.style_data_ids.CPU_CLOCK).State);
        }
        finally
        {
            Connection.Accessors.LayoutState.Active = false;
            clock.Checked = false;
            StartTests.Stop(program);
            Directory.Delete(folder);
        }
    }

    [Fact]
    public void FreeVersionKeepsOneMonitoringWindow()
    {
        using var page = new MONITORING();
        ControlCheckBox clock = Find<ControlCheckBox>(page, box => box.MetaField == "TEXT_CLOCK");
        ControlCheckBox load = Find<ControlCheckBox>(page, box => box.MetaField == "TEXT_LOAD");
        clock.Checked = true;
        load.Checked = true;
        Monitoring.MonitorItem stored = Stored(Definitions.style_data_ids.CPU_CLOCK);
        load.Checked = false;
        Assert.Equal(Monitoring.ItemState.Disabled, stored.State);
    }

    [Fact]
    public void AcpiTemperatureWindowShowsTheChosenThermalZone()
    {
        // TZ01's _TMP is the EC's STMP in tenths of Kelvin
        int zone = Connection.Accessors.ConfigStore.ListState.Count;
        Connection.Accessors.ConfigStore.ListState.Count = 1;
        try
        {
            int before = 0, after = 0;
            Connection.Accessors.ConfigStore.NativeConfig.IntSlotStore.TryRead("_SB.PCI0.LPCB.EC0.STMP", ref before);
            string shown = MonitoringWindowText("MONITORING_ACPI_TEMPERATURE", Definitions.style_data_ids.ACPI_TEMPERATURE);
            Connection.Accessors.ConfigStore.NativeConfig.IntSlotStore.TryRead("_SB.PCI0.LPCB.EC0.STMP", ref after);
            Assert.Matches(": (" + before + "|" + after + ") ", shown);
        }
        finally
        {
            Connection.Accessors.ConfigStore.ListState.Count = zone;
        }
    }

    [Fact]
    public void ItemThatIsNotAvailableStaysOff()
    {
        // a notebook whose firmware gives no ACPI temperature
        Func<double?> zone = NHC_PROGRAM.Sensors.AcpiTemperature;
        NHC_PROGRAM.Sensors.AcpiTemperature = () => null;
        try
        {
            using var page = new MONITORING();
            Assert.False(Find<ControlCheckBox>(page, box => box.MetaField == "MONITORING_ACPI_TEMPERATURE").Enabled);
            Monitoring.MonitorItem acpi = Stored(Definitions.style_data_ids.ACPI_TEMPERATURE);
            Assert.Equal(Monitoring.ItemState.NotAvailable, acpi.State);
            acpi.State = Monitoring.ItemState.Enabled;
            Connection.Accessors.LayoutState.SetLayout(acpi, false, false);
            Assert.Equal(Monitoring.ItemState.NotAvailable, Stored(Definitions.style_data_ids.ACPI_TEMPERATURE).State);
            acpi.State = Monitoring.ItemState.Disabled;
            Connection.Accessors.LayoutState.SetLayout(acpi, false, false);
        }
        finally
        {
            NHC_PROGRAM.Sensors.AcpiTemperature = zone;
        }
    }
}
