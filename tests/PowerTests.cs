using System.Diagnostics;
using System.IO;
using System.Threading;
using DORBEZO;
using TALVALIX;
using Xunit;

[Collection("Backend")]
public class PowerTests : BackendTest
{
    [Fact]
    public void UnpluggingAcInTheDataFileReachesThePowerStatusHandlerAndResetsTheBatteryCache()
    {
        using var notebook = new NotebookCopy();
        SOLVAVIA.PowerMonitor.PowerNotifier.Start();
        try
        {
            CacheHub.ValueCache.Reset_Global();
            Assert.Equal(ValueDefinitions.FirstValueType.Online, CacheHub.ValueCache.FirstValue);
            // unplugged as a user does it, in the running notebook's data file:
            File.WriteAllText(notebook.File, File.ReadAllText(notebook.File).Replace("<power ac=\"1\"", "<power ac=\"0\""));
            var clock = Stopwatch.StartNew();
            while (CacheHub.ValueCache.FirstValue == ValueDefinitions.FirstValueType.Online && clock.ElapsedMilliseconds < 5000)
                Thread.Sleep(50);
            Assert.Equal(ValueDefinitions.FirstValueType.Offline, CacheHub.ValueCache.FirstValue);
        }
        finally
        {
            SOLVAVIA.PowerMonitor.PowerNotifier.Stop();
            CacheHub.ValueCache.Reset_Global();
        }
    }
}
