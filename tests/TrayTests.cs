using System;
using System.Diagnostics;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using DORBEZO;
using SOLVAVIA;
using TALVALIX.Backend;
using Xunit;

// The tray as nhc.exe runs it: the hidden program form starts the lifecycle, which puts up the load icon.
[Collection("Backend")]
public class TrayTests : BackendTest
{
    private static readonly Type LoadTray = typeof(Notify_Icon.NHC_Notify_Icon).GetNestedType("LoadTray", BindingFlags.NonPublic);
    private readonly HardwareControlForm program = StartTests.Run();

    public override void Dispose()
    {
        StartTests.Stop(program);
        base.Dispose();
    }

    // the load icon nhc.exe puts up
    internal static NotifyIcon Icon
    {
        get { return (NotifyIcon)LoadTray.GetField("TrayIcon", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null); }
    }

    // the tooltip as the icon shows it when the mouse moves over it
    private static string Tooltip()
    {
        LoadTray.GetMethod("TrayIcon_MouseMove", BindingFlags.Static | BindingFlags.NonPublic).Invoke(null, new object[] { Icon, null });
        return Icon.Text;
    }

    // the load icon's coloured bars, counted up its middle column
    private static int Bars()
    {
        int bars = 0;
        bool inBar = false;
        using (Bitmap bitmap = Icon.Icon.ToBitmap())
        {
            for (int y = 0; y < bitmap.Height; y++)
            {
                Color pixel = bitmap.GetPixel(8, y);
                bool coloured = pixel.A > 0 && pixel.G > 60;
                if (coloured && !inBar)
                    bars++;
                inBar = coloured;
            }
        }
        return bars;
    }

    [Fact]
    public void LoadIconAndTooltipFollowTheClockAndTheLoad()
    {
        var before = Connection.Accessors.Devices.DeviceBuffer.GetBuffer();
        try
        {
            foreach (ProcessorSpeedMode mode in new[] { ProcessorSpeedMode.MaximumPerformance, ProcessorSpeedMode.MaximumBattery })
            {
                Connection.Accessors.Devices.DeviceBuffer.SetBytes((byte)mode, (byte)before.BatteryMode);
                Clock.Tick();
                string[] lines = Tooltip().Split('\n');
                Assert.Equal("Notebook Hardware Control", lines[0]);
                Assert.Equal(mode == ProcessorSpeedMode.MaximumPerformance ? "CPU Clock: 2000MHz" : "CPU Clock: 1000MHz", lines[1]);
                double load = double.Parse(lines[2].Substring("CPU Load: ".Length).TrimEnd('%'));
                Assert.Equal(Math.Min(5, (int)Math.Round(load / 20, MidpointRounding.AwayFromZero) + 1), Bars());
            }
        }
        finally
        {
            Connection.Accessors.Devices.DeviceBuffer.SetBytes((byte)before.AcMode, (byte)before.BatteryMode);
        }
    }

    [Fact]
    public void MenuShowsAndHidesTheWindowAndExitEndsTheProgram()
    {
        ToolStripItemCollection items = Icon.ContextMenuStrip.Items;
        items[0].PerformClick();
        Application.DoEvents();
        Assert.True(program.IsShown);
        Assert.True(TALVALIX.ProgramHostForm.IsOpen);
        items[0].PerformClick();
        Application.DoEvents();
        Assert.False(program.IsShown);

        using (Process standIn = Process.Start(new ProcessStartInfo("sleep", "60") { UseShellExecute = false }))
        {
            SOLVAVIA.Program.CurrentProcess = standIn;   // the program's own process, which Exit ends
            items[items.Count - 1].PerformClick();
            Assert.True(standIn.WaitForExit(5000));
            Assert.Null(Icon);
        }
    }
}
