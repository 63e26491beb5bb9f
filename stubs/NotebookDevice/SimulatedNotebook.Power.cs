// Stand-in, power area: the AC adapter (plugged in or out by writing AcOnline) and one battery that charges on
// AC and discharges on battery with the notebook's base power plus the processor's power. Section <power>.
using System;
using System.IO;
using System.Xml;
using System.Xml.Linq;
using NHC_PROGRAM.Devices;

namespace NotebookDevice
{
    public partial class SimulatedNotebook
    {
        private XElement battery;
        private bool acOnline, powerLoaded;
        private double remaining, full, design, chargeRate, basePower, nominalVoltage, batteryTemperature;
        private double lastBatteryTime;
        private DateTime dataTime;

        private void EnsurePower()
        {
            if (powerLoaded)
            {
                ReadAc();
                return;
            }
            powerLoaded = true;
            dataTime = File.GetLastWriteTimeUtc(dataFile);
            XElement section = Section("power");
            acOnline = Number(section, "ac", 1) != 0;
            battery = section.Element("battery");
            if (battery == null)
                return;
            design = Number(battery, "design", 0);
            full = Number(battery, "full", design);
            remaining = Math.Min(full, Number(battery, "remaining", full));
            chargeRate = Number(battery, "chargeRate", 20000);
            basePower = Number(battery, "basePower", 8000);
            nominalVoltage = Number(battery, "voltage", 10800);
            batteryTemperature = Number(battery, "temperature", 30);
            lastBatteryTime = Now;
        }

        // plugged in or out while running: ac read again when the data file changes
        private void ReadAc()
        {
            DateTime time = File.GetLastWriteTimeUtc(dataFile);
            if (time == dataTime)
                return;
            try
            {
                bool ac = Number(XDocument.Load(dataFile).Root.Element("power"), "ac", 1) != 0;
                UpdateCharge(ProcessorPower());
                acOnline = ac;
                dataTime = time;
            }
            catch (Exception ex) when (ex is IOException || ex is XmlException)
            {
            }
        }

        public bool AcOnline
        {
            get { lock (sync) { EnsurePower(); return acOnline; } }
            set
            {
                double power = ProcessorPower();
                lock (sync)
                {
                    EnsurePower();
                    UpdateCharge(power);
                    acOnline = value;
                }
            }
        }

        public BatteryReading ReadBattery()
        {
            double power = ProcessorPower();
            lock (sync)
            {
                EnsurePower();
                if (battery == null)
                    return null;
                int rate = UpdateCharge(power);
                var reading = new BatteryReading();
                reading.DesignCapacity = (uint)design;
                reading.FullChargeCapacity = (uint)full;
                reading.RemainingCapacity = (uint)Math.Round(remaining);
                reading.Rate = rate;
                double fraction = full > 0 ? remaining / full : 0;
                reading.Voltage = (uint)Math.Round(nominalVoltage * (0.92 + 0.12 * fraction));
                reading.Temperature = Math.Round(batteryTemperature + (rate > 0 ? 4.0 : rate < 0 ? 1.5 : 0.0), 1);
                reading.Chemistry = Text(battery, "chemistry", "LION");
                reading.Manufacturer = Text(battery, "manufacturer", "");
                reading.ManufactureDate = Text(battery, "date", "");
                reading.SerialNumber = Text(battery, "serial", "");
                return reading;
            }
        }

        private double ProcessorPower()
        {
            return ReadProcessor().Power;
        }

        /// <summary>Moves the charge on to now and returns the rate (mW) it moves with.</summary>
        private int UpdateCharge(double processorPower)
        {
            if (battery == null)
                return 0;
            double now = Now;
            double hours = (now - lastBatteryTime) / 3600.0;
            lastBatteryTime = now;
            double rate;
            if (acOnline)
            {
                rate = remaining >= full ? 0 : chargeRate;
                if (rate > 0 && remaining > 0.9 * full)
                    rate = Math.Max(500, chargeRate * (full - remaining) / (0.1 * full));
            }
            else
            {
                rate = remaining <= 0 ? 0 : -(basePower + processorPower * 1000.0);
            }
            remaining = Math.Max(0, Math.Min(full, remaining + rate * hours));
            return (int)Math.Round(rate);
        }
    }
}
