using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using DORBEZO;
using TALVALIX;
using TALVALIX.Backend;
using Xunit;
using Device = NHC_PROGRAM.Devices.NotebookDevice;

[Collection("Backend")]
public class HardwareInfoTests : BackendTest
{
    public HardwareInfoTests()
    {
        CacheHub.ValueCache.Reset_Global();
    }

    public override void Dispose()
    {
        Device.Current.AcOnline = true;
        CacheHub.ValueCache.Reset_Global();
        base.Dispose();
    }

    private static string Row(ListView list, string key)
    {
        ListViewItem row = list.Items.Cast<ListViewItem>().First(item => item.Text == Translation.Translate(key));
        return row.SubItems[1].Text;
    }


    [Fact]
    public void DmiRowsComeFromTheSmbiosTableAndAreSavedAsText()
    {
        using var view = new HardwareInfoView();
        Assert.Equal("NB-7200", Row(view.HardwareList, "TEXT_PRODUCT"));
        Assert.Equal("528C1F3A-407D-DC11-8E21-001B386A4E77", Row(view.HardwareList, "HARDWARE_INFO_UUID"));
        Assert.Equal("1048576 Bytes", Row(view.HardwareList, "HARDWARE_INFO_ROM_SIZE"));
        Assert.Equal("0x0000E800", Row(view.HardwareList, "HARDWARE_INFO_STARTING_ADDRESS_SEGMENT"));
        Assert.Equal("1.2 V", Row(view.HardwareList, "TEXT_VOLTAGE"));
        Assert.Equal("Notebook", Row(view.HardwareList, "HARDWARE_INFO_CHASSIS_TYPE"));
        Assert.Contains(view.HardwareList.Items.Cast<ListViewItem>(), item => item.Text == "    " + Translation.Translate("TEXT_SUBBOARD_UPPER") + ":");

        string file = Path.Combine(Path.GetTempPath(), "InfoDMI_" + Guid.NewGuid().ToString("N") + ".txt");
        try
        {
            Connection.Accessors.Storage.ResultStore.TextStore.SetNames(file, view.m_GetText());
            string saved = File.ReadAllText(file);
            Assert.Matches(Translation.Translate("HARDWARE_INFO_CHASSIS_TYPE") + " +Notebook", saved);
            Assert.Contains("Boot from CD", saved);
        }
        finally
        {
            File.Delete(file);
        }
    }

    [Fact]
    public void HardwareSummaryComputesDiskAndMemoryFromTheDevice()
    {
        using var info = new HardwareInfo();
        // 14593 cylinders x 255 heads x 63 sectors x 512 bytes; two 1024 MB modules
        Assert.Equal("111.8 GB", Row(info.m_PropertyListView, "TEXT_SIZE"));
        Assert.Equal("3721215", Row(info.m_PropertyListView, "HARDWARE_INFO_TOTAL_TRACKS"));
        Assert.Equal("2048 MB", Row(info.m_PropertyListView, "HARDWARE_INFO_PHYSICAL_MEMORY"));
        Assert.Equal("x86 Family 6 Model 15 Stepping 6", Row(info.m_PropertyListView, "TEXT_DESCRIPTION"));
    }

    [Fact]
    public void BatteryPageShowsChargeRemainingTimeAndWear()
    {
        Device.Current.AcOnline = false;
        using var page = new BatteryPanel();
        page.nhcRefresh();
        Func<string, string> value = key => Find<ValueLabelBox>(page, box => box.TextFormat == key).Value;

        Match charge = Regex.Match(value("BATTERY_CHARGE"), @"^(\d+)%  (-[\d.]+)W$");
        Assert.True(charge.Success, value("BATTERY_CHARGE"));
        string capacityText = Find<garvetraLabel>(page, label => label.TextKey == "TEXT_3_POINTS").Text;
        double capacity = double.Parse(capacityText.Replace(" Wh", ""), CultureInfo.CurrentCulture);
        Assert.InRange(int.Parse(charge.Groups[1].Value), Math.Floor(capacity * 100 / 43.9), Math.Ceiling(capacity * 100 / 43.9));

        Match runtime = Regex.Match(value("BATTERY_RUNTIME"), @"^(\d+) \w+, (\d+) \w+$");
        Assert.True(runtime.Success, value("BATTERY_RUNTIME"));
        double minutes = 60 * capacity / -double.Parse(charge.Groups[2].Value, CultureInfo.CurrentCulture);
        Assert.InRange(int.Parse(runtime.Groups[1].Value) * 60 + int.Parse(runtime.Groups[2].Value), minutes - 1.5, minutes + 0.5);
        Assert.Equal(Translation.Translate("BATTERY_OFFLINE"), value("BATTERY_AC_LINE_STATUS"));

        // design 47520 mWh, full charge 43900 mWh
        Assert.Equal("7.6%", value("BATTERY_WEAR_LEVEL"));
    }

    [Fact]
    public void GaugeDrawsANewImageWhenTheStatusOrTheShownValueChanges()
    {
        var gauge = new BatteryDisplay();
        var present = ValueDefinitions.BatteryStatusFlags.Present;
        Assert.True(gauge.Draw(57, present | ValueDefinitions.BatteryStatusFlags.Charging));
        Assert.False(gauge.Draw(57, present | ValueDefinitions.BatteryStatusFlags.Charging));
        Assert.True(gauge.Draw(57, present | ValueDefinitions.BatteryStatusFlags.Discharging));
        Assert.True(gauge.Draw(100, present, true, 5400));
        Assert.True(gauge.Draw(100, present));
        Assert.NotNull(gauge.OutputImage);
    }

    [Fact]
    public void NotebookWithoutBatteryShowsItUnavailable()
    {
        using (new NotebookCopy(data => data.Root.Element("power").Element("battery").Remove()))
        using (var page = new BatteryPanel())
        {
            page.nhcRefresh();
            Assert.Equal(Translation.Translate("BATTERY_NOT_AVAILABLE"), Find<ValueLabelBox>(page, box => box.TextFormat == "TEXT_STATUS").Value);
            ComboBox batteries = Find<ComboBox>(page, box => true);
            Assert.False(batteries.Enabled);
            Assert.Equal(Translation.Translate("TEXT_UNAVAILABLE"), batteries.Text);
        }
    }
}
