using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DORBEZO;
using TALVALIX;
using TALVALIX.Backend;
using Xunit;

[Collection("Backend")]
public class CpuControlTests : BackendTest
{
    [Fact]
    public void SixtyFourMsrsFromAStartAddressShowTheProcessorState()
    {
        uint[] eax = null, edx = null;
        Assert.True(Connection.Accessors.Msr.TryGetPair(0x190, 64, ref eax, ref edx, 1));
        Assert.Equal(64, eax.Length);
        Assert.Equal(64, edx.Length);
        var states = Connection.Accessors.DefinitionStore.GetSecondaryDefinition().Cpu.PStates.Table.Entries;
        uint fid = (eax[0x198 - 0x190] >> 8) & 0xFF;
        Assert.Contains(states, state => state.Fid == fid);
        Assert.Equal(states[0].Fid, (edx[0x198 - 0x190] >> 8) & 0x1F);
        Assert.NotEqual(0u, eax[0x19C - 0x190] & 0x80000000);
        Assert.False(Connection.Accessors.Msr.TryGetPair(0x190, 64, ref eax, ref edx, 2));
    }

    [Fact]
    public void ClockPanelShowsTheClockOfTheChosenCalculationMode()
    {
        var panel = new CpuClockPanel();
        var value = (garvetraLabel)typeof(CpuClockPanel).GetField("nhcLabelCPUClockValue", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(panel);
        var states = Connection.Accessors.DefinitionStore.GetSecondaryDefinition().Cpu.PStates.Table.Entries.Select(state => (int)state.Frequency);
        try
        {
            foreach (Enumerations.CpuClockMode mode in new[] { Enumerations.CpuClockMode.Multiplier, Enumerations.CpuClockMode.PerformanceCounter, Enumerations.CpuClockMode.StallFunction })
            {
                Connection.Accessors.ClockSettings.Transform = mode;
                panel.nhcRefresh();
                int mhz = int.Parse(value.Text.Replace("->", "").Replace("MHz", "").Trim());
                if (mode == Enumerations.CpuClockMode.Multiplier)
                    Assert.Contains(mhz, states);
                else
                    Assert.InRange(mhz, 1950, 2050); // the time stamp counter runs at the highest state's clock
            }
        }
        finally
        {
            Connection.Accessors.ClockSettings.Transform = Enumerations.CpuClockMode.Multiplier;
        }
    }

    /// <summary>A program folder whose tools/cpucheck.exe ends with exitCode at once.</summary>
    private static string CheckToolFolder(int exitCode)
    {
        string dir = Path.Combine(Path.GetTempPath(), "nhc_cpucheck_" + Process.GetCurrentProcess().Id + "_" + exitCode), tool = Path.Combine(dir, "tools", "cpucheck.exe");
        Directory.CreateDirectory(Path.GetDirectoryName(tool));
        File.WriteAllText(tool, "#!/bin/sh\nexit " + exitCode + "\n");
        Process.Start("chmod", "+x " + tool).WaitForExit();
        return dir;
    }


    [Fact]
    public void VoltageChosenInTheTableIsAppliedAfterAPassedCheckAndReadsBack()
    {
        CacheHub.DefinitionCache.Collect();
        var form = new Form();
        var panel = new VoltageControlPanel();
        form.Controls.Add(panel);
        form.Show();
        try
        {
            Find<ControlCheckBox>(panel, box => box.MetaField == "CPU_STABILITY_UNLOCK_VOLTAGE").Checked = true;
            TooltipComboBox voltage = panel.CellControls.OfType<TooltipComboBox>().ElementAt(1);
            int index = voltage.SelectedIndex - 4;
            voltage.SelectedIndex = index;
            string folder = AppLauncher.ProcessLabel;
            AppLauncher.ProcessLabel = CheckToolFolder(1);
            var restore = new Timer { Interval = 1 };
            restore.Tick += (sender, e) => { restore.Stop(); AppLauncher.ProcessLabel = folder; };
            restore.Start();
            Find<TooltipButton>(panel, button => button.TextKey == "TEXT_APPLY").PerformClick();
            uint vid = CacheHub.DefinitionCache.FieldDefinition.Cpu.Scales.Voltage.VidAt(index);
            Assert.Equal(vid, Connection.Accessors.DefinitionStore.GetSecondaryDefinition().Cpu.PStates.Table.Entries[1].Vid);
        }
        finally
        {
            Connection.Accessors.PStateAccess.Deactivate();
            form.Dispose();
        }
    }

    [Fact]
    public void FailedCheckKeepsTheVoltageAndMarksTheTest()
    {
        CacheHub.DefinitionCache.Collect();
        var state = CacheHub.DefinitionCache.FieldDefinition.Cpu.PStates.Table.Entries[1];
        var test = new CpuStabilityForm.VoltageTest { CoreId = 1, Voltage = state.DefaultVid - 4, BaseVoltage = state.Enabled };
        string folder = AppLauncher.ProcessLabel;
        AppLauncher.ProcessLabel = CheckToolFolder(255);
        var form = new CpuStabilityForm(2, new[] { test });
        AppLauncher.ProcessLabel = folder;
        var closer = new Timer { Interval = 100 };
        closer.Tick += (sender, e) => { if (form.Outcome != CpuStabilityForm.TestOutcome.Passed) form.Close(); };
        closer.Start();
        form.ShowDialog();
        closer.Dispose();
        Assert.Equal(CpuStabilityForm.TestOutcome.CheckFailed, form.Outcome);
        Assert.True(test.IsActive);
        Assert.Equal(state.DefaultVid, Connection.Accessors.DefinitionStore.GetSecondaryDefinition().Cpu.PStates.Table.Entries[1].Vid);
    }
}
