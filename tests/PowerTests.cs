using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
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
    public void UnpluggingAcInTheDataFileReachesThePowerStatusHandlerAndResetsTheBatteryCache()
    {
        FieldInfo current = typeof(Device).GetField("current", BindingFlags.NonPublic | BindingFlags.Static);
        object device = Device.Current;
        string file = Path.Combine(Path.GetTempPath(), "notebook_" + Guid.NewGuid().ToString("N") + ".xml");
        File.Copy(Path.Combine(NHC_PROGRAM.Host.Directory, Device.DataFile), file);
        current.SetValue(null, Activator.CreateInstance(device.GetType(), file));
        SOLVAVIA.PowerMonitor.PowerNotifier.Start();
        try
        {
            CacheHub.ValueCache.Reset_Global();
            Assert.Equal(ValueDefinitions.FirstValueType.Online, CacheHub.ValueCache.FirstValue);
            // unplugged as a user does it, in the running notebook's data file:
            File.WriteAllText(file, File.ReadAllText(file).Replace("<power ac=\"1\"", "<power ac=\"0\""));
            var clock = Stopwatch.StartNew();
            while (CacheHub.ValueCache.FirstValue == ValueDefinitions.FirstValueType.Online && clock.ElapsedMilliseconds < 5000)
                Thread.Sleep(50);
            Assert.Equal(ValueDefinitions.FirstValueType.Offline, CacheHub.ValueCache.FirstValue);
        }
        finally
        {
            SOLVAVIA.PowerMonitor.PowerNotifier.Stop();
            current.SetValue(null, device);
            File.Delete(file);
            CacheHub.ValueCache.Reset_Global();
        }
    }
}
