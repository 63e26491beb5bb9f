using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using DORBEZO;
using NHC_PROGRAM.Devices;
using Summary = DORBEZO.HardwareDefinition.HardwareSummary;

namespace NHC_PROGRAM
{
    /// <summary>The hardware information page's data: the decoded SMBIOS structures and the hardware summary.</summary>
    public static class HardwareInformation
    {
        private static readonly string[] WakeUpTypes = { "Reserved", "Other", "Unknown", "APM Timer", "Modem Ring", "LAN Remote", "Power Switch", "PCI PME#", "AC Power Restored" };
        private static readonly string[] BoardTypes = { "Unknown", "Other", "Server Blade", "Connectivity Switch", "System Management Module", "Processor Module", "I/O Module", "Memory Module", "Daughter board", "Motherboard", "Processor/Memory Module", "Processor/IO Module", "Interconnect board" };
        private static readonly string[] BoardFeatures = { "Hosting board", "Requires at least one daughter board", "Removable", "Replaceable", "Hot swappable" };
        private static readonly string[] BiosFeatures = { "BIOS characteristics not supported", "ISA", "MCA", "EISA", "PCI", "PC Card (PCMCIA)", "Plug and Play", "APM", "BIOS is upgradeable (flash)", "BIOS shadowing", "VL-VESA", "ESCD", "Boot from CD", "Selectable boot", "BIOS ROM is socketed", "Boot from PC Card (PCMCIA)", "Enhanced Disk Drive (EDD)", "Japanese floppy for NEC 9800 1.2 MB (int 13h)", "Japanese floppy for Toshiba 1.2 MB (int 13h)", "5.25\" / 360 KB floppy (int 13h)", "5.25\" / 1.2 MB floppy (int 13h)", "3.5\" / 720 KB floppy (int 13h)", "3.5\" / 2.88 MB floppy (int 13h)", "Print screen (int 5h)", "8042 keyboard (int 9h)", "Serial services (int 14h)", "Printer services (int 17h)", "CGA/Mono video (int 10h)", "NEC PC-98" };
        private static readonly string[] BiosFeaturesExt1 = { "ACPI", "USB legacy", "AGP", "I2O boot", "LS-120 boot", "ATAPI ZIP drive boot", "1394 boot", "Smart battery" };
        private static readonly string[] BiosFeaturesExt2 = { "BIOS Boot Specification", "Function key-initiated network boot", "Targeted content distribution", "UEFI", "Virtual machine" };
        private static readonly string[] ProcessorTypes = { "Other", "Unknown", "Central Processor", "Math Processor", "DSP Processor", "Video Processor" };
        private static readonly string[] ProcessorStates = { "Unknown", "Enabled", "Disabled by user", "Disabled by BIOS (POST error)", "Idle", null, null, "Other" };
        private static readonly string[] ProcessorUpgrades = { "Other", "Unknown", "Daughter Board", "ZIF Socket", "Replaceable Piggy Back", "None", "LIF Socket", "Slot 1", "Slot 2", "370-pin socket", "Slot A", "Slot M", "Socket 423", "Socket A (Socket 462)", "Socket 478", "Socket 754", "Socket 940", "Socket 939", "Socket mPGA604", "Socket LGA771", "Socket LGA775", "Socket S1", "Socket AM2", "Socket F (1207)" };
        private static readonly string[] ProcessorFeatures = { "Unknown", "64-bit capable", "Multi-core", "Hardware thread", "Execute protection", "Enhanced virtualization", "Power/performance control" };
        private static readonly Dictionary<int, string> ProcessorFamilies = new Dictionary<int, string>
        {
            { 0x01, "Other" }, { 0x02, "Unknown" }, { 0x0B, "Pentium" }, { 0x0C, "Pentium Pro" }, { 0x0D, "Pentium II" },
            { 0x0E, "Pentium with MMX technology" }, { 0x0F, "Celeron" }, { 0x10, "Pentium II Xeon" }, { 0x11, "Pentium III" },
            { 0x14, "Celeron M" }, { 0x15, "Pentium 4 HT" }, { 0x1D, "AMD Athlon" }, { 0x28, "Core Duo" }, { 0x29, "Core Duo mobile" },
            { 0x2A, "Core Solo mobile" }, { 0x83, "AMD Athlon 64" }, { 0x84, "AMD Opteron" }, { 0x85, "AMD Sempron" },
            { 0x86, "AMD Turion 64 Mobile" }, { 0xB2, "Pentium 4" }, { 0xB3, "Xeon" }, { 0xB9, "Pentium M" }, { 0xBA, "Celeron D" },
            { 0xBB, "Pentium D" }, { 0xBD, "Core Solo" }, { 0xBF, "Core 2 Duo" }, { 0xC0, "Core 2 Solo" }, { 0xC1, "Core 2 Extreme" },
            { 0xC2, "Core 2 Quad" }, { 0xC3, "Core 2 Extreme mobile" }, { 0xC4, "Core 2 Duo mobile" }, { 0xC5, "Core 2 Solo mobile" },
        };
        private static readonly string[] ChassisTypes = { "Other", "Unknown", "Desktop", "Low Profile Desktop", "Pizza Box", "Mini Tower", "Tower", "Portable", "LapTop", "Notebook", "Hand Held", "Docking Station", "All in One", "Sub Notebook", "Space-saving", "Lunch Box", "Main Server Chassis", "Expansion Chassis", "SubChassis", "Bus Expansion Chassis", "Peripheral Chassis", "RAID Chassis", "Rack Mount Chassis", "Sealed-case PC", "Multi-system chassis" };
        private static readonly string[] ChassisStates = { "Other", "Unknown", "Safe", "Warning", "Critical", "Non-recoverable" };
        private static readonly string[] SecurityStates = { "Other", "Unknown", "None", "External interface locked out", "External interface enabled" };
        private static readonly string[] PasswordStates = { "Disabled", "Enabled", "Not Implemented", "Unknown" };
        private static readonly string[] FormFactors = { "Other", "Unknown", "SIMM", "SIP", "Chip", "DIP", "ZIP", "Proprietary Card", "DIMM", "TSOP", "Row of chips", "RIMM", "SODIMM", "SRIMM", "FB-DIMM" };
        private static readonly string[] MemoryTypes = { "Other", "Unknown", "DRAM", "EDRAM", "VRAM", "SRAM", "RAM", "ROM", "Flash", "EEPROM", "FEPROM", "EPROM", "CDRAM", "3DRAM", "SDRAM", "SGRAM", "RDRAM", "DDR", "DDR2", "DDR2 FB-DIMM", null, null, null, "DDR3" };
        private static readonly string[] MemoryDetails = { "Other", "Unknown", "Fast-paged", "Static column", "Pseudo-static", "RAMBUS", "Synchronous", "CMOS", "EDO", "Window DRAM", "Cache DRAM", "Non-volatile" };

        private static List<SmbiosStructure> ReadTable(out byte major, out byte minor)
        {
            major = minor = 0;
            INotebookDevice device = NotebookDevice.Current;
            byte[] table = device == null ? null : device.ReadSmbiosTable(out major, out minor);
            return table == null ? null : SmbiosStructure.Parse(table);
        }

        /// <summary>The SMBIOS tables as the DMI view shows them; null when the firmware has none.</summary>
        public static DmiDefinition.DmiTable ReadDmi()
        {
            byte major, minor;
            List<SmbiosStructure> table = ReadTable(out major, out minor);
            return table == null ? null : Decode(table);
        }

        private static DmiDefinition.DmiTable Decode(List<SmbiosStructure> table)
        {
            var dmi = new DmiDefinition.DmiTable();
            foreach (SmbiosStructure s in table)
            {
                switch (s.Type)
                {
                    case 0:
                        ReadBios(s, dmi.Bios);
                        break;
                    case 1:
                        ReadSystem(s, dmi.Computer);
                        break;
                    case 2:
                        if (dmi.BaseBoard.IsAvailable)
                        {
                            var sub = new DmiDefinition.DmiTable.BoardInfo();
                            ReadBoard(s, sub);
                            dmi.BaseBoard.SubBoards.Add(sub);
                        }
                        else
                            ReadBoard(s, dmi.BaseBoard);
                        break;
                    case 3:
                        ReadChassis(s, dmi.Chassis);
                        break;
                    case 4:
                        dmi.Processors.IsAvailable = true;
                        dmi.Processors.Items.Add(ReadProcessor(s));
                        break;
                }
            }
            return dmi;
        }

        private static void ReadBios(SmbiosStructure s, DmiDefinition.DmiTable.BiosInfo bios)
        {
            bios.IsAvailable = true;
            bios.Vendor = s.String(0x04);
            bios.BiosVersion = s.String(0x05);
            bios.StartingAddressSegment = s.Word(0x06);
            bios.ReleaseDate = s.String(0x08);
            bios.RomSize = (uint)(s.Byte(0x09) + 1) * 65536;
            bios.Characteristics = SmbiosStructure.Bits(s.QWord(0x0A), 3, BiosFeatures);
            if (s.Length > 0x12)
                bios.CharacteristicsExtension1 = SmbiosStructure.Bits(s.Byte(0x12), 0, BiosFeaturesExt1);
            if (s.Length > 0x13)
                bios.CharacteristicsExtension2 = SmbiosStructure.Bits(s.Byte(0x13), 0, BiosFeaturesExt2);
            if (s.Length > 0x15 && s.Byte(0x14) != 0xFF)
                bios.SystemBiosRelease = s.Byte(0x14) + "." + s.Byte(0x15).ToString("00");
            if (s.Length > 0x17 && s.Byte(0x16) != 0xFF)
                bios.EmbeddedControllerRelease = s.Byte(0x16) + "." + s.Byte(0x17).ToString("00");
        }

        private static void ReadSystem(SmbiosStructure s, DmiDefinition.DmiTable.SystemInfo system)
        {
            system.IsAvailable = true;
            system.Manufacturer = s.String(0x04);
            system.ProductName = s.String(0x05);
            system.Version = s.String(0x06);
            system.SerialNumber = s.String(0x07);
            if (s.Length >= 0x19)
            {
                system.Uuid = Uuid(s);
                system.WakeUpType = SmbiosStructure.Name(s.Byte(0x18), 0, WakeUpTypes);
            }
            if (s.Length >= 0x1B)
            {
                system.SkuNumber = s.String(0x19);
                system.Family = s.String(0x1A);
            }
        }

        /// <summary>The system UUID (first three fields little endian, as SMBIOS 2.6 and Windows read it).</summary>
        private static string Uuid(SmbiosStructure s)
        {
            byte[] bytes = new byte[16];
            Array.Copy(s.Data, 0x08, bytes, 0, 16);
            if (bytes.All(b => b == 0xFF))
                return "Not settable";
            if (bytes.All(b => b == 0))
                return "Not present";
            return new Guid(bytes).ToString("D").ToUpperInvariant();
        }

        private static void ReadBoard(SmbiosStructure s, DmiDefinition.DmiTable.BoardInfo board)
        {
            board.IsAvailable = true;
            board.Manufacturer = s.String(0x04);
            board.Product = s.String(0x05);
            board.Version = s.String(0x06);
            board.SerialNumber = s.String(0x07);
            if (s.Length > 0x0D)
            {
                board.AssetTag = s.String(0x08);
                board.FeatureFlags = SmbiosStructure.Bits(s.Byte(0x09), 0, BoardFeatures);
                board.LocationInChassis = s.String(0x0A);
                board.BoardType = SmbiosStructure.Name(s.Byte(0x0D), 1, BoardTypes);
            }
        }

        private static void ReadChassis(SmbiosStructure s, DmiDefinition.DmiTable.ChassisInfo chassis)
        {
            chassis.IsAvailable = true;
            chassis.Manufacturer = s.String(0x04);
            chassis.ChassisType = SmbiosStructure.Name(s.Byte(0x05) & 0x7F, 1, ChassisTypes);
            chassis.ChassisLock = (s.Byte(0x05) & 0x80) != 0 ? "Present" : "Not present";
            chassis.Version = s.String(0x06);
            chassis.SerialNumber = s.String(0x07);
            if (s.Length > 0x0C)
            {
                chassis.BootUpState = SmbiosStructure.Name(s.Byte(0x09), 1, ChassisStates);
                chassis.PowerSupplyState = SmbiosStructure.Name(s.Byte(0x0A), 1, ChassisStates);
                chassis.ThermalState = SmbiosStructure.Name(s.Byte(0x0B), 1, ChassisStates);
                chassis.SecurityStatus = SmbiosStructure.Name(s.Byte(0x0C), 1, SecurityStates);
            }
            if (s.Length > 0x12)
            {
                chassis.Height = s.Byte(0x11);
                chassis.NumberOfPowerCords = s.Byte(0x12);
            }
        }

        private static DmiDefinition.DmiTable.ProcessorSet.Processor ReadProcessor(SmbiosStructure s)
        {
            var cpu = new DmiDefinition.DmiTable.ProcessorSet.Processor();
            cpu.SocketDesignation = s.String(0x04);
            cpu.ProcessorType = SmbiosStructure.Name(s.Byte(0x05), 1, ProcessorTypes);
            string family;
            cpu.Family = ProcessorFamilies.TryGetValue(s.Byte(0x06), out family) ? family : "0x" + s.Byte(0x06).ToString("X2");
            cpu.Manufacturer = s.String(0x07);
            cpu.ProcessorId = s.QWord(0x08).ToString("X16");
            cpu.Name = s.String(0x10);
            byte voltage = s.Byte(0x11);
            if ((voltage & 0x80) != 0)
                cpu.Voltage = ((voltage & 0x7F) / 10.0).ToString("0.0", CultureInfo.InvariantCulture) + " V";
            else
                cpu.Voltage = SmbiosStructure.Bits(voltage, 0, new[] { "5 V", "3.3 V", "2.9 V" });
            cpu.ExternalClock = s.Word(0x12);
            cpu.MaxSpeed = s.Word(0x14);
            cpu.CurrentSpeed = s.Word(0x16);
            cpu.SocketStatus = (s.Byte(0x18) & 0x40) != 0 ? "Populated" : "Unpopulated";
            cpu.CpuStatus = SmbiosStructure.Name(s.Byte(0x18) & 0x07, 0, ProcessorStates);
            cpu.ProcessorUpgrade = SmbiosStructure.Name(s.Byte(0x19), 1, ProcessorUpgrades);
            if (s.Length > 0x22)
            {
                cpu.SerialNumber = s.String(0x20);
                cpu.AssetTag = s.String(0x21);
                cpu.PartNumber = s.String(0x22);
            }
            if (s.Length > 0x27)
            {
                cpu.CoreCount = Count(s.Byte(0x23));
                cpu.CoreEnabled = Count(s.Byte(0x24));
                cpu.ThreadCount = Count(s.Byte(0x25));
                cpu.Characteristics = SmbiosStructure.Bits(s.Word(0x26), 1, ProcessorFeatures);
            }
            return cpu;
        }

        private static string Count(byte count)
        {
            return count == 0 ? null : count.ToString(CultureInfo.InvariantCulture);
        }

        /// <summary>What the system reports of its hardware; null when the device is not there.</summary>
        public static Summary ReadSummary()
        {
            INotebookDevice device = NotebookDevice.Current;
            if (device == null)
                return null;
            byte major, minor;
            List<SmbiosStructure> table = ReadTable(out major, out minor) ?? new List<SmbiosStructure>();
            DmiDefinition.DmiTable dmi = Decode(table);
            var summary = new Summary();

            DmiDefinition.DmiTable.SystemInfo system = dmi.Computer;
            Summary.ComputerSystem computer = summary.m_ComputerSystem;
            computer.m_IsAvailable = true;
            computer.m_Name = Environment.MachineName;
            computer.m_UserName = Environment.UserDomainName + "\\" + Environment.UserName;
            bool inDomain = !string.Equals(Environment.UserDomainName, Environment.MachineName, StringComparison.OrdinalIgnoreCase);
            computer.m_Domain = Environment.UserDomainName;
            computer.m_Workgroup = inDomain ? null : Environment.UserDomainName;
            computer.m_PartOfDomain = inDomain.ToString();
            computer.m_DomainRole = inDomain ? "Member Workstation" : "Standalone Workstation";
            SmbiosStructure security = table.FirstOrDefault(s => s.Type == 24);
            if (security != null)
            {
                computer.m_PowerOnPasswordStatus = PasswordStates[security.Byte(0x04) >> 6 & 3];
                computer.m_AdminPasswordStatus = PasswordStates[security.Byte(0x04) >> 2 & 3];
            }
            computer.m_WakeUpType = system.WakeUpType;
            computer.m_PowerSupplyState = dmi.Chassis.PowerSupplyState;
            computer.m_ThermalState = dmi.Chassis.ThermalState;
            computer.m_SystemType = Environment.Is64BitOperatingSystem ? "x64-based PC" : "X86-based PC";
            computer.m_Model = system.ProductName;
            computer.m_Manufacturer = system.Manufacturer;
            computer.m_NumberOfProcessors = (uint)dmi.Processors.Items.Count(cpu => cpu.SocketStatus == "Populated");
            ulong installed = 0;
            foreach (SmbiosStructure module in table.Where(s => s.Type == 17))
            {
                ulong size = ModuleSize(module);
                if (size == 0)
                    continue;
                installed += size;
                var memory = new Summary.PhysicalMemory();
                memory.m_Name = module.String(0x10);
                memory.m_BankLabel = module.String(0x11);
                memory.m_Capacity = Megabytes(size);
                memory.m_FormFactor = SmbiosStructure.Name(module.Byte(0x0E), 1, FormFactors);
                memory.m_MemoryType = SmbiosStructure.Name(module.Byte(0x12), 1, MemoryTypes);
                string detail = SmbiosStructure.Bits(module.Word(0x13), 1, MemoryDetails);
                memory.m_TypeDetail = detail == null ? null : detail.Replace("\r\n", ", ");
                summary.m_PhysicalMemories.Add(memory);
            }
            if (installed > 0)
                computer.m_PhysicalMemory = Megabytes(installed);
            summary.m_TotalPhysicalMemory = Megabytes(device.ReadMemory().TotalPhysical);

            if (system.IsAvailable)
            {
                summary.m_SystemProduct.m_IsAvailable = true;
                summary.m_SystemProduct.m_Name = system.ProductName;
                summary.m_SystemProduct.m_Vendor = system.Manufacturer;
                summary.m_SystemProduct.m_IdentifyingNumber = system.SerialNumber;
                summary.m_SystemProduct.m_uuid = system.Uuid;
                summary.m_SystemProduct.m_Version = system.Version;
            }

            NameDefinitionType name = Identification.ReadName();
            foreach (DmiDefinition.DmiTable.ProcessorSet.Processor socket in dmi.Processors.Items.Where(cpu => cpu.SocketStatus == "Populated"))
            {
                var cpu = new Summary.Processor();
                cpu.m_Manufacturer = socket.Manufacturer;
                cpu.m_Name = string.IsNullOrEmpty(name.Processor.BrandString) ? socket.Name : name.Processor.BrandString;
                cpu.m_Description = string.Format(CultureInfo.InvariantCulture, "x86 Family {0} Model {1} Stepping {2}", name.Processor.Family, name.Processor.Model, name.Processor.Stepping);
                cpu.m_ProcessorId = socket.ProcessorId;
                cpu.m_ProcessorType = socket.ProcessorType;
                cpu.m_MaxClockSpeed = socket.MaxSpeed;
                cpu.m_ExternalClock = socket.ExternalClock;
                summary.m_Processors.Add(cpu);
            }

            var boards = new List<DmiDefinition.DmiTable.BoardInfo>();
            if (dmi.BaseBoard.IsAvailable)
                boards.Add(dmi.BaseBoard);
            boards.AddRange(dmi.BaseBoard.SubBoards);
            foreach (DmiDefinition.DmiTable.BoardInfo source in boards)
            {
                var board = new Summary.BaseBoard();
                board.m_Manufacturer = source.Manufacturer;
                board.m_Product = source.Product;
                board.m_SerialNumber = source.SerialNumber;
                board.m_Version = source.Version;
                board.m_HostingBoard = source.FeatureFlags != null && source.FeatureFlags.Contains(BoardFeatures[0]);
                summary.m_BaseBoards.Add(board);
            }

            DmiDefinition.DmiTable.BiosInfo bios = dmi.Bios;
            if (bios.IsAvailable)
            {
                summary.m_Bios.m_IsAvailable = true;
                summary.m_Bios.m_Manufacturer = bios.Vendor;
                summary.m_Bios.m_Name = bios.BiosVersion;
                summary.m_Bios.m_SerialNumber = system.SerialNumber;
                summary.m_Bios.m_Version = bios.SystemBiosRelease;
                summary.m_Bios.m_BIOSVersion = bios.BiosVersion + ", SMBIOS " + major + "." + minor;
            }

            DiskReading[] disks = device.ReadDisks() ?? new DiskReading[0];
            for (int i = 0; i < disks.Length; i++)
            {
                DiskReading reading = disks[i];
                var disk = new Summary.DiskDrive();
                disk.m_Name = "\\\\.\\PHYSICALDRIVE" + i;
                disk.m_Model = reading.Model;
                disk.m_InterfaceType = reading.InterfaceType;
                disk.m_MediaType = reading.MediaType;
                disk.m_Partitions = reading.Partitions;
                disk.m_Cylinders = reading.Cylinders;
                disk.m_TotalHeads = reading.Heads;
                disk.m_TracksPerCylinder = reading.Heads;
                disk.m_TotalTracks = reading.Cylinders * reading.Heads;
                disk.m_SectorsPerTrack = reading.SectorsPerTrack;
                disk.m_TotalSectors = disk.m_TotalTracks * reading.SectorsPerTrack;
                disk.m_BytesPerSector = reading.BytesPerSector;
                disk.m_Size = (disk.m_TotalSectors * reading.BytesPerSector / 1073741824.0).ToString("0.0", CultureInfo.InvariantCulture) + " GB";
                summary.m_DiskDrives.Add(disk);
            }

            foreach (VideoReading reading in device.ReadDisplayAdapters() ?? new VideoReading[0])
            {
                var video = new Summary.VideoController();
                ulong colors = reading.BitsPerPixel >= 64 ? ulong.MaxValue : 1UL << (int)reading.BitsPerPixel;
                video.m_Name = reading.Name;
                video.m_VideoProcessor = reading.VideoProcessor;
                video.m_AdapterCompatibility = reading.AdapterCompatibility;
                video.m_VideoArchitecture = reading.VideoArchitecture;
                video.m_AdapterRAM = Megabytes(reading.AdapterRam);
                video.m_AdapterDACType = reading.DacType;
                video.m_VideoMemoryType = reading.MemoryType;
                video.m_Availability = reading.Availability;
                video.m_CRTCHResolution = reading.HorizontalResolution;
                video.m_CRTCVResolution = reading.VerticalResolution;
                video.m_CurrentBitsPerPixel = reading.BitsPerPixel;
                video.m_CurrNumberOfColors = colors;
                video.m_CurrRefreshRate = reading.RefreshRate;
                video.m_VideoMode = reading.HorizontalResolution + " x " + reading.VerticalResolution + " x " + colors + " colors";
                video.m_DisplayDrivers = reading.DisplayDrivers;
                video.m_DriverVersion = reading.DriverVersion;
                video.m_InfFilename = reading.InfFile;
                video.m_InfSection = reading.InfSection;
                summary.m_VideoControllers.Add(video);
            }
            return summary;
        }

        /// <summary>Size of a memory module (type 17) in bytes; 0 when the slot is empty or the size unknown.</summary>
        private static ulong ModuleSize(SmbiosStructure module)
        {
            ushort size = module.Word(0x0C);
            if (size == 0 || size == 0xFFFF)
                return 0;
            return (size & 0x8000) != 0 ? (ulong)(size & 0x7FFF) * 1024 : (ulong)size * 1048576;
        }

        private static string Megabytes(ulong bytes)
        {
            return (bytes / 1048576).ToString(CultureInfo.InvariantCulture) + " MB";
        }
    }
}
