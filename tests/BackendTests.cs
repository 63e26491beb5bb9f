using TALVALIX.Backend;
using Xunit;

[CollectionDefinition("Backend", DisableParallelization = true)]
public class BackendCollection { }

[Collection("Backend")]
public class BackendTests
{
    private static void Reconnect()
    {
        Connection.ٹ();
        Connection.ۈ(BackendKind.ᖕ, typeof(NHC_PROGRAM.HostLauncher));
    }

    [Fact]
    public void FlagWrittenIsReadBackAfterANewConnection()
    {
        Reconnect();
        bool locked = !Connection.Accessors.FlagStore.ReadFlagState("CPU_Speed_Lock", false);
        Connection.Accessors.FlagStore.WriteFlagState("CPU_Speed_Lock", locked);
        Reconnect();
        Assert.Equal(locked, Connection.Accessors.FlagStore.ReadFlagState("CPU_Speed_Lock", !locked));
        Connection.ٹ();
    }
}
