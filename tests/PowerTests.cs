using System.Diagnostics;
using System.Threading;
using DORBEZO;
using TALVALIX;
using TALVALIX.Backend;
using Xunit;
using Device = NHC_PROGRAM.Devices.NotebookDevice;

[Collection("Backend")]
public class PowerTests
{
    [Fact]
    public void UnpluggingAcReachesThePowerStatusHandlerAndResetsTheBatteryCache()
    {
        AppLauncher.MainProcess = Process.GetCurrentProcess();
        Connection.ۈ(BackendKind.ᖕ, typeof(NHC_PROGRAM.HostLauncher));
        SOLVAVIA.PowerMonitor.PowerNotifier.Start();
        try
        {
            Device.Current.AcOnline = true;
            CacheHub.ValueCache.Reset_Global();
            Assert.Equal(ValueDefinitions.FirstValueType.Online, CacheHub.ValueCache.FirstValue);
            Device.Current.AcOnline = false;
            var clock = Stopwatch.StartNew();
            while (CacheHub.ValueCache.FirstValue == ValueDefinitions.FirstValueType.Online && clock.ElapsedMilliseconds < 5000)
                Thread.Sleep(50);
            Assert.Equal(ValueDefinitions.FirstValueType.Offline, CacheHub.ValueCache.FirstValue);
        }
        finally
        {
            SOLVAVIA.PowerMonitor.PowerNotifier.Stop();
            Device.Current.AcOnline = true;
            CacheHub.ValueCache.Reset_Global();
            Connection.ٹ();
        }
    }
}
