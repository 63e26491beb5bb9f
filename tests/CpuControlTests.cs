using System.Linq;
using System.Reflection;
using DORBEZO;
using TALVALIX;
using TALVALIX.Backend;
using Xunit;

[Collection("Backend")]
public class CpuControlTests
{
    public CpuControlTests()
    {
        Connection.ٹ();
        Connection.ۈ(BackendKind.ᖕ, typeof(NHC_PROGRAM.HostLauncher));
    }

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
                    Assert.InRange(mhz, 1990, 2400); // the time stamp counter runs at the highest state's clock
            }
        }
        finally
        {
            Connection.Accessors.ClockSettings.Transform = Enumerations.CpuClockMode.Multiplier;
        }
    }
}
