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
    public void MsrWindowShowsSixtyFourRegistersFromTheStartAddress()
    {
        using (var form = new CpuMsrBlockReadForm(new Box()))
        {
            form.Show();
            form.StartAddress = 0x190;
            Field<TooltipButton>(form, "TEXTBOX_START_BUTTON").PerformClick();
            ListView list = Field<FlickerFreeListView>(form, "CONTAINER_LIST_VIEW_CONTENTS");
            // a row: address, EDX, EAX, 64 bits, then the same for the address 32 further on
            ListViewItem.ListViewSubItemCollection status = list.Items[0x198 - 0x190].SubItems;
            uint eax = Convert.ToUInt32(status[2].Text, 16), edx = Convert.ToUInt32(status[1].Text, 16);
            var states = Connection.Accessors.DefinitionStore.GetSecondaryDefinition().Cpu.PStates.Table.Entries;
            Assert.Equal("0x00000198", status[0].Text);
            Assert.Contains(states, state => state.Fid == ((eax >> 8) & 0xFF));
            Assert.Equal(states[0].Fid, (edx >> 8) & 0x1F);
            Assert.NotEqual(0u, Convert.ToUInt32(list.Items[0x19C - 0x190].SubItems[2].Text, 16) & 0x80000000);
            Assert.Equal("0x000001CF", list.Items[31].SubItems[5].Text);
        }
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
