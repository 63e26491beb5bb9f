namespace DORBEZO {
    public static partial class Definitions {
        public static class Titles {
            public const string Error = "Notebook Hardware Control - Error";
            public const string LicenceAgreement = "Notebook Hardware Control - Licence Agreement";
        }
        // monitored values; the top byte is the group: 0x01 processor, 0x02 battery, 0x03 flag records, 0x04 memory
        public enum style_data_ids : uint {
            CPU_CLOCK = 0x01000001,
            CPU_USAGE_PERCENTAGE = 0x01000002,
            CPU_CLOCK_MULTIPLIER = 0x01000003,
            CPU_VOLTAGE = 0x01000004,
            CPU_POWER = 0x01000005,
            CPU_CORE_TEMPERATURE = 0x01000006,
            ACPI_TEMPERATURE = 0x01000007,
            BATTERY_CHARGE_PERCENTAGE = 0x02000001,
            BATTERY_FULL_CAPACITY = 0x02000002,
            BATTERY_DISCHARGE_RATE = 0x02000003,
            BATTERY_DISCHARGE_RUNTIME = 0x02000004,
            FLAG_RECORD = 0x03000001,
            PHYSICAL_MEMORY_CAPACITY = 0x04000001,
            VIRTUAL_MEMORY_CAPACITY = 0x04000002,
            PAGING_FILE_MEMORY_CAPACITY = 0x04000003
        }
    }
}
