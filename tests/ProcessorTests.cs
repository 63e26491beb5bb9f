using System.Linq;
using System.Windows.Forms;
using DORBEZO;
using TALVALIX;
using TALVALIX.Backend;
using Xunit;

[Collection("Backend")]
public class ProcessorTests : BackendTest
{
    [Fact]
    public void ProcessorInfoRowsShowTheStandInsIdentification()
    {
        var info = new CpuInfoControl();
        Assert.Equal("Intel(R) Core(TM)2 CPU T7200 @ 2.00GHz", Field<ValueLabelBox>(info, "nameRow").Value);
        Assert.Equal("Core 2 Duo T7200", Field<ValueLabelBox>(info, "seriesRow").Value);
        Assert.Equal("Merom", Field<ValueLabelBox>(info, "codenameRow").Value);
        Assert.Equal("2000", Field<ValueLabelBox>(info, "maximumClockRow").Value);
        Assert.Equal("MHz", Field<ValueLabelBox>(info, "maximumClockRow").Unit);
        Assert.True(info.HasManyRows);
    }

    [Fact]
    public void SpeedModeChosenOnThePageIsReadBackByANewPage()
    {
        var before = Connection.Accessors.Devices.DeviceBuffer.GetBuffer();
        try
        {
            var page = new ProcessorSpeedPanel();
            Field<ComboBox>(page, "cbxDC").SelectedIndex = 3;
            Assert.Equal(ProcessorSpeedMode.MaximumBattery, Connection.Accessors.Devices.DeviceBuffer.GetBuffer().BatteryMode);
            Reconnect();
            Assert.Equal(3, Field<ComboBox>(new ProcessorSpeedPanel(), "cbxDC").SelectedIndex);
        }
        finally
        {
            Connection.Accessors.Devices.DeviceBuffer.SetBytes((byte)before.AcMode, (byte)before.BatteryMode);
        }
    }

    [Fact]
    public void CpuidWindowShowsTheStandInsLeafOneWithRegistersAndBits()
    {
        using (var form = new CpuidForm(new Box()))
        {
            Field<ControlCheckBox>(form, "detailsCheckBox").Checked = true;
            var list = Field<DetailListView>(form, "listView");
            var name = Field<ListColumn>(form, "nameColumn");
            var value = Field<ListColumn>(form, "valueColumn");
            var hex = Field<ListColumn>(form, "hexColumn");
            ListEntry function = list.Entries.Single(e => e.Cells[name].Text == "0x00000001 CPUID function");
            ListEntry edx = function.Children.Single(e => e.Cells[name].Text == "Feature flags (EDX)");
            Assert.Equal("0xBFEBFBFF", edx.Cells[hex].Text);
            ListEntry sse2 = edx.Children.Single(e => e.Cells[name].Text == "SSE2");
            Assert.Equal("1", sse2.Cells[value].Text);
            Assert.Equal("Bit[26] - 0x1", sse2.Cells[hex].Text);
            ListEntry signature = function.Children.Single(e => e.Cells[name].Text == "Processor signature");
            Assert.Equal("15", signature.Children.Single(e => e.Cells[name].Text == "Model").Cells[value].Text);
        }
    }
}
