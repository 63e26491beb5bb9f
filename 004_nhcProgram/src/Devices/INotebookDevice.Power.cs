namespace NHC_PROGRAM.Devices
{
    /// <summary>AC line and battery.</summary>
    public partial interface INotebookDevice
    {
        /// <summary>The AC adapter is plugged in; setting it plugs it in or out.</summary>
        bool AcOnline { get; set; }

        /// <summary>The battery now, null when none is inserted.</summary>
        BatteryReading ReadBattery();
    }

    public class BatteryReading
    {
        public uint DesignCapacity;     // mWh
        public uint FullChargeCapacity; // mWh
        public uint RemainingCapacity;  // mWh
        public int Rate;                // mW, > 0 charging, < 0 discharging
        public uint Voltage;            // mV
        public double Temperature;      // degrees Celsius
        public string Chemistry;
        public string Manufacturer;
        public string ManufactureDate;
        public string SerialNumber;
    }
}
