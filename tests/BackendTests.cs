using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using TALVALIX;
using DORBEZO;
using TALVALIX.Backend;
using Xunit;

// Windows Forms under Mono is not safe to drive from several threads at once: the test classes run one after another
[assembly: CollectionBehavior(DisableTestParallelization = true)]

[CollectionDefinition("Backend", DisableParallelization = true)]
public class BackendCollection { }

/// <summary>The program folder out/ as nhc.exe sets it (with its trailing separator), and this process as the program's.</summary>
public static class TestProgram
{
    public static void Use()
    {
        AppLauncher.ProcessLabel = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "..", "..", "out")) + Path.DirectorySeparatorChar;
        AppLauncher.MainProcess = Process.GetCurrentProcess();
    }
}

/// <summary>Tests through the hosted backend: the program folder out/, this process as the program's, a new connection each test.</summary>
public abstract class BackendTest : IDisposable
{
    protected BackendTest()
    {
        TestProgram.Use();
        Reconnect();
    }

    public virtual void Dispose()
    {
        Connection.ٹ();
    }

    protected static void Reconnect()
    {
        Connection.ٹ();
        Connection.ۈ(BackendKind.ᖕ, typeof(NHC_PROGRAM.HostLauncher));
    }

    protected static T Find<T>(Control parent, Func<T, bool> match) where T : Control
    {
        foreach (Control child in parent.Controls)
        {
            T found = child as T != null && match((T)child) ? (T)child : Find(child, match);
            if (found != null)
                return found;
        }
        return null;
    }

    protected static T Field<T>(object owner, string name)
    {
        return (T)owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(owner);
    }
}

[Collection("Backend")]
public class BackendTests : BackendTest
{
    [Fact]
    public void FlagWrittenIsReadBackAfterANewConnection()
    {
        bool locked = !Connection.Accessors.FlagStore.ReadFlagState("CPU_Speed_Lock", false);
        Connection.Accessors.FlagStore.WriteFlagState("CPU_Speed_Lock", locked);
        Reconnect();
        Assert.Equal(locked, Connection.Accessors.FlagStore.ReadFlagState("CPU_Speed_Lock", !locked));
    }

    [Fact]
    public void ProfileAddedThroughCounterStoreIsReadBack()
    {
        ProfileDefinitions.ProfileCatalog original = Connection.Accessors.CounterStore.GetItem();
        ProfileDefinitions.ProfileCatalog catalog = Connection.Accessors.CounterStore.GetItem();
        var entry = new ProfileDefinitions.ProfileCatalog.ProfileEntry { Position = catalog.ProfileCount, Name = "Quiet", IconId = 2 };
        catalog.Profiles.Add(entry);
        catalog.ProfileCount++;
        Connection.Accessors.CounterStore.SetItem(catalog);
        Reconnect();
        ProfileDefinitions.ProfileCatalog read = Connection.Accessors.CounterStore.GetItem();
        Connection.Accessors.CounterStore.SetItem(original);
        Assert.Equal(original.ProfileCount + 1, read.ProfileCount);
        Assert.Equal("Quiet", read.Profiles[read.ProfileCount - 1].Name);
    }

    [Fact]
    public void SensorGroupGivesAValueForEveryCore()
    {
        int cores = Connection.Accessors.DefinitionStore.GetOptionalDefinition().Topology.Cores;
        double load = 0, acpi = 0;
        double[] loads = null, temperatures = null;
        bool hasAcpi = false, hasCores = false;
        Assert.True(Connection.Accessors.ݿ.TryGetSample(ref load, ref loads));
        Connection.Accessors.ݿ.GetState(ref hasAcpi, ref acpi, ref hasCores, ref temperatures);
        Assert.Equal(2, cores);
        Assert.Equal(cores, loads.Length);
        Assert.True(hasCores);
        Assert.Equal(cores, temperatures.Length);
        Assert.All(temperatures, t => Assert.InRange(t, 30.0, 100.0));
        Assert.Equal(cores + 1, ((System.Collections.Generic.List<double[]>)Connection.Accessors.ݿ.GetSamples()).Count);
    }

    [Fact]
    public void BatteryOnAcLineIsPresentAndCharging()
    {
        Assert.True(Connection.Accessors.ImageState.IsValid);
        Assert.Equal(ValueDefinitions.FirstValueType.Online, Connection.Accessors.ImageState.Primary);
        ValueDefinitions.SecondValueType status = Connection.Accessors.ImageState.Secondary;
        Assert.True(status.IsBatteryPresent);
        Assert.True(status.Rate > 0);
        Assert.True(status.BatteryFlag.HasFlag(ValueDefinitions.BatteryStatusFlags.Charging));
        Assert.InRange(status.BatteryLifePercent, 1, 99);
        ValueDefinitions.ThirdValueType.NHC_BatteryStaticInfo battery = Connection.Accessors.ImageState.Tertiary.batteries[0];
        Assert.True(battery.wearLevel > 0);
    }

    [Fact]
    public void RegistrationRefusesAKey()
    {
        Assert.False(Connection.Accessors.DocumentState.SetDocument("Manfred", "Notebook GmbH", "NHCPRO-1234-5678-9ABC"));
        Assert.Null(Connection.Accessors.DocumentState.GetTitle());
    }
}
