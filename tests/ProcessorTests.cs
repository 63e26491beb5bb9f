using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using DORBEZO;
using TALVALIX;
using TALVALIX.Backend;
using Xunit;

[Collection("Backend")]
public class ProcessorTests
{
    static ProcessorTests()
    {
        AppLauncher.ProcessLabel = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "..", "..", "out"));
        AppLauncher.MainProcess = Process.GetCurrentProcess();
    }

    private static T Field<T>(object owner, string name)
    {
        return (T)owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(owner);
    }

    private static void Connect()
    {
        Connection.ٹ();
        Connection.ۈ(BackendKind.ᖕ, typeof(NHC_PROGRAM.HostLauncher));
    }

    [Fact]
    public void ProcessorInfoRowsShowTheStandInsIdentification()
    {
        Connect();
        var info = new CpuInfoControl();
        Assert.Equal("Intel(R) Core(TM)2 CPU T7200 @ 2.00GHz", Field<ValueLabelBox>(info, "nameRow").Value);
        Assert.Equal("Core 2 Duo T7200", Field<ValueLabelBox>(info, "seriesRow").Value);
        Assert.Equal("Merom", Field<ValueLabelBox>(info, "codenameRow").Value);
        Assert.Equal("2000", Field<ValueLabelBox>(info, "maximumClockRow").Value);
        Assert.Equal("MHz", Field<ValueLabelBox>(info, "maximumClockRow").Unit);
        Assert.True(info.HasManyRows);
        Connection.ٹ();
    }

    [Fact]
    public void SpeedModeChosenOnThePageIsReadBackByANewPage()
    {
        Connect();
        var before = Connection.Accessors.Devices.DeviceBuffer.GetBuffer();
        try
        {
            var page = new ᄾ();
            Field<ComboBox>(page, "cbxDC").SelectedIndex = 3;
            Assert.Equal(ProcessorSpeedMode.MaximumBattery, Connection.Accessors.Devices.DeviceBuffer.GetBuffer().__nf13206c675faab697b9fcb3c);
            Connect();
            Assert.Equal(3, Field<ComboBox>(new ᄾ(), "cbxDC").SelectedIndex);
        }
        finally
        {
            Connection.Accessors.Devices.DeviceBuffer.SetBytes((byte)before.__n04434f8ee512dd98b83ed8a7, (byte)before.__nf13206c675faab697b9fcb3c);
            Connection.ٹ();
        }
    }
}
