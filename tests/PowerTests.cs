using System.Diagnostics;
using System.Threading;
using DORBEZO;
using TALVALIX;
using TALVALIX.Backend;
using Xunit;
using Device = NHC_PROGRAM.Devices.NotebookDevice;

[Collection("Backend")]
public class PowerTests : BackendTest
{
    [Fact]
    public void UnpluggingAcReachesThePowerStatusHandlerAndResetsTheBatteryCache()
    {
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
        }
    }
}
