using System;
using System.Threading;
using Microsoft.Win32;
using NHC_PROGRAM.Devices;

namespace NHC_PROGRAM
{
    /// <summary>Raises the power status change (AC line, battery percent, charging); Mono on Linux raises none,
    /// so the device is watched once a second.</summary>
    public static class PowerStatusWatcher
    {
        private static readonly object sync = new object();
        private static PowerModeChangedEventHandler handlers;
        private static SynchronizationContext context;
        private static Timer timer;
        private static long state;

        public static event PowerModeChangedEventHandler PowerModeChanged
        {
            add
            {
                lock (sync)
                {
                    if (handlers == null)
                    {
                        context = SynchronizationContext.Current;
                        state = ReadState();
                        timer = new Timer(Check, null, 1000, 1000);
                    }
                    handlers += value;
                }
            }
            remove
            {
                lock (sync)
                {
                    handlers -= value;
                    if (handlers == null && timer != null)
                    {
                        timer.Dispose();
                        timer = null;
                    }
                }
            }
        }

        /// <summary>AC line, battery percent and charge direction in one number.</summary>
        private static long ReadState()
        {
            INotebookDevice device = NotebookDevice.Current;
            if (device == null)
                return 0;
            BatteryReading battery = device.ReadBattery();
            long percent = battery == null || battery.FullChargeCapacity == 0 ? 1000 : PowerSource.LifePercent(battery);
            return (device.AcOnline ? 1 : 2) + 10 * (battery == null ? 0 : Math.Sign(battery.Rate) + 2) + 100 * percent;
        }

        private static void Check(object unused)
        {
            PowerModeChangedEventHandler raise;
            lock (sync)
            {
                long now = ReadState();
                if (now == state || handlers == null)
                    return;
                state = now;
                raise = handlers;
            }
            var args = new PowerModeChangedEventArgs(PowerModes.StatusChange);
            if (context != null)
                context.Post(_ => raise(null, args), null);
            else
                raise(null, args);
        }
    }
}
