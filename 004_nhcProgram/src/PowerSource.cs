using System;
using DORBEZO;
using NHC_PROGRAM.Devices;

namespace NHC_PROGRAM
{
    /// <summary>AC line and battery readings from the device, in the forms the battery and status pages use.</summary>
    public static class PowerSource
    {
        private static int statusVersion;

        private static INotebookDevice Device { get { return NotebookDevice.Current; } }

        /// <summary>A battery is there to show.</summary>
        public static bool IsValid
        {
            get { return Device != null && Device.ReadBattery() != null; }
        }

        public static ValueDefinitions.FirstValueType AcLine
        {
            get
            {
                return Device != null && Device.AcOnline ? ValueDefinitions.FirstValueType.Online : ValueDefinitions.FirstValueType.Offline;
            }
        }

        public static ValueDefinitions.SecondValueType ReadStatus()
        {
            var status = new ValueDefinitions.SecondValueType();
            status.StatusVersion = ++statusVersion;
            status.AcLineStatus = AcLine;
            BatteryReading battery = Device == null ? null : Device.ReadBattery();
            if (battery == null)
                return status;
            status.IsBatteryPresent = true;
            status.RemainingCapacity = battery.RemainingCapacity;
            status.FullChargedCapacity = battery.FullChargeCapacity;
            status.Rate = battery.Rate;
            if (battery.FullChargeCapacity > 0)
                status.BatteryLifePercent = LifePercent(battery);
            status.BatteryFlag = ValueDefinitions.BatteryStatusFlags.Present;
            if (battery.Rate > 0)
                status.BatteryFlag |= ValueDefinitions.BatteryStatusFlags.Charging;
            else if (battery.Rate < 0)
            {
                status.BatteryFlag |= ValueDefinitions.BatteryStatusFlags.Discharging;
                status.BatteryLifeTime = (int)(3600.0 * battery.RemainingCapacity / -battery.Rate);
            }
            if (status.BatteryLifePercent < 5)
                status.BatteryFlag |= ValueDefinitions.BatteryStatusFlags.Critical;
            return status;
        }

        /// <summary>The charge in whole percent of the full charge (FullChargeCapacity above 0).</summary>
        internal static byte LifePercent(BatteryReading battery)
        {
            return (byte)Math.Min(100, Math.Round(100.0 * battery.RemainingCapacity / battery.FullChargeCapacity));
        }

        public static ValueDefinitions.ThirdValueType ReadBatteries()
        {
            var values = new ValueDefinitions.ThirdValueType();
            BatteryReading battery = Device == null ? null : Device.ReadBattery();
            if (battery == null)
                return values;
            var info = new ValueDefinitions.ThirdValueType.NHC_BatteryStaticInfo();
            info.isPresent = true;
            info.currentCapacity = battery.RemainingCapacity;
            info.fullChargedCapacity = battery.FullChargeCapacity;
            info.designedCapacity = battery.DesignCapacity;
            if (battery.DesignCapacity > 0)
                info.wearLevel = Math.Round(100.0 * (battery.DesignCapacity - Math.Min(battery.DesignCapacity, battery.FullChargeCapacity)) / battery.DesignCapacity, 1);
            info.voltageMiliVolt = battery.Voltage;
            info.temperature = battery.Temperature;
            info.batteryTechnology = 1;
            info.chemistry = battery.Chemistry;
            info.batteryManufacturer = battery.Manufacturer;
            info.batteryDateOfManufacture = battery.ManufactureDate;
            info.batterySerialNumber = battery.SerialNumber;
            values.batteries.Add(info);
            return values;
        }
    }
}
