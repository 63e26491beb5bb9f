using System.Collections.Generic;
namespace DORBEZO {
    public static class HardwareDefinition {
        // the hardware summary of the hardware info page (system, product, processors, boards, BIOS, memory, disks, video)
        public class HardwareSummary {
            public HardwareSummary.ComputerSystem m_ComputerSystem = new HardwareSummary.ComputerSystem();
            public string m_TotalPhysicalMemory;
            public HardwareSummary.SystemProduct m_SystemProduct = new HardwareSummary.SystemProduct();
            public List<HardwareSummary.Processor> m_Processors = new List<HardwareSummary.Processor>(0);
            public List<HardwareSummary.BaseBoard> m_BaseBoards = new List<HardwareSummary.BaseBoard>(0);
            public HardwareSummary.Bios m_Bios = new HardwareSummary.Bios();
            public List<HardwareSummary.PhysicalMemory> m_PhysicalMemories = new List<HardwareSummary.PhysicalMemory>(0);
            public List<HardwareSummary.DiskDrive> m_DiskDrives = new List<HardwareSummary.DiskDrive>(0);
            public List<HardwareSummary.VideoController> m_VideoControllers = new List<HardwareSummary.VideoController>(0);
            public class ComputerSystem {
                public bool m_IsAvailable;
                public string m_Name;
                public string m_UserName;
                public string m_Workgroup;
                public string m_Domain;
                public string m_DomainRole;
                public string m_PartOfDomain;
                public string m_AdminPasswordStatus;
                public string m_PowerOnPasswordStatus;
                public string m_WakeUpType;
                public string m_BootUpState;
                public string m_PowerState;
                public string m_PowerSupplyState;
                public string m_ThermalState;
                public string m_SystemType;
                public string m_Model;
                public string m_Manufacturer;
                public uint m_NumberOfProcessors;
                public string m_PhysicalMemory;
                public string m_InfraredSupported;
            }
            public class SystemProduct {
                public bool m_IsAvailable;
                public string m_Name;
                public string m_Vendor;
                public string m_IdentifyingNumber;
                public string m_uuid;
                public string m_Version;
            }
            public class Processor {
                public string m_Manufacturer;
                public string m_Name;
                public string m_Description;
                public string m_ProcessorId;
                public string m_ProcessorType;
                public uint m_MaxClockSpeed;
                public uint m_ExternalClock;
            }
            public class BaseBoard {
                public string m_Manufacturer;
                public string m_Product;
                public string m_SerialNumber;
                public string m_Version;
                public bool m_HostingBoard;
            }
            public class Bios {
                public bool m_IsAvailable;
                public string m_Manufacturer;
                public string m_Name;
                public string m_SerialNumber;
                public string m_Version;
                public string m_BIOSVersion;
            }
            public class PhysicalMemory {
                public string m_BankLabel;
                public string m_Name;
                public string m_Capacity;
                public string m_FormFactor;
                public string m_MemoryType;
                public string m_TypeDetail;
            }
            public class DiskDrive {
                public string m_Name;
                public string m_Model;
                public string m_Size;
                public uint m_Partitions;
                public string m_InterfaceType;
                public string m_MediaType;
                public ulong m_Cylinders;
                public uint m_TracksPerCylinder;
                public ulong m_TotalTracks;
                public uint m_SectorsPerTrack;
                public ulong m_TotalSectors;
                public uint m_BytesPerSector;
                public uint m_TotalHeads;
            }
            public class VideoController {
                public string m_Name;
                public string m_VideoProcessor;
                public string m_AdapterCompatibility;
                public string m_VideoArchitecture;
                public string m_AdapterRAM;
                public string m_AdapterDACType;
                public string m_VideoMemoryType;
                public string m_Availability;
                public string m_VideoMode;
                public uint m_CRTCHResolution;
                public uint m_CRTCVResolution;
                public ulong m_CurrNumberOfColors;
                public uint m_CurrentBitsPerPixel;
                public uint m_CurrRefreshRate;
                public string m_DisplayDrivers;
                public string m_DriverVersion;
                public string m_InfFilename;
                public string m_InfSection;
            }
        }
    }
    public static class DmiDefinition {
        // SMBIOS (DMI) tables as the BIOS reader page shows them; texts are ready to display, bit fields as text
        public class DmiTable {
            public DmiTable.SystemInfo Computer = new DmiTable.SystemInfo();          // type 1
            public DmiTable.BoardInfo BaseBoard = new DmiTable.BoardInfo();            // type 2
            public DmiTable.BiosInfo Bios = new DmiTable.BiosInfo();              // type 0
            public DmiTable.ProcessorSet Processors = new DmiTable.ProcessorSet();      // type 4
            public DmiTable.ChassisInfo Chassis = new DmiTable.ChassisInfo();        // type 3
            public class SystemInfo {
                public bool IsAvailable;             // available
                public string ProductName;           // product
                public string Manufacturer;           // manufacturer
                public string SerialNumber;           // serial number
                public string Uuid;           // UUID
                public string Version;           // version
                public string Family;           // family
                public string SkuNumber;           // product id (SKU)
                public string WakeUpType;           // wake-up type
            }
            public class BoardInfo {
                public bool IsAvailable;             // available
                public string Product;           // product
                public string Manufacturer;           // manufacturer
                public string SerialNumber;           // serial number
                public string Version;           // version
                public string AssetTag;           // asset tag
                public string BoardType;           // board type
                public string LocationInChassis;           // location in chassis
                public string FeatureFlags;           // feature flags
                public List<BoardInfo> SubBoards = new List<BoardInfo>(0); // sub boards
            }
            public class BiosInfo {
                public bool IsAvailable;             // available
                public string Vendor;           // vendor
                public string BiosVersion;           // version
                public string ReleaseDate;           // release date
                public uint RomSize;             // ROM size (bytes)
                public uint StartingAddressSegment;             // starting address segment
                public string SystemBiosRelease;           // system BIOS release
                public string EmbeddedControllerRelease;           // embedded controller release
                public string Characteristics;           // characteristics
                public string CharacteristicsExtension1;           // characteristics extension 1
                public string CharacteristicsExtension2;           // characteristics extension 2
            }
            public class ProcessorSet {
                public bool IsAvailable;                                       // available
                public List<ProcessorSet.Processor> Items = new List<ProcessorSet.Processor>(0);
                public class Processor {
                    public string Name;                                 // processor version
                    public string Manufacturer;                                 // manufacturer
                    public string ProcessorId;                                 // processor id
                    public string ProcessorType;                                 // processor type
                    public string Family;                                 // family
                    public uint CurrentSpeed;                                   // speed at boot (MHz)
                    public uint MaxSpeed;                                   // maximum speed (MHz)
                    public uint ExternalClock;                                   // external clock (MHz)
                    public string Voltage;                                 // voltage
                    public string CpuStatus;                                 // status
                    public string SerialNumber;       // serial number
                    public string PartNumber;                                 // part number
                    public string AssetTag;       // asset tag
                    public string CoreCount;                                 // core count
                    public string CoreEnabled;                                 // cores enabled
                    public string ThreadCount;                                 // thread count
                    public string SocketStatus;                                 // socket populated or not
                    public string SocketDesignation;                                 // socket designation
                    public string ProcessorUpgrade;                                 // processor upgrade
                    public string Characteristics;                                 // characteristics
                }
            }
            public class ChassisInfo {
                public bool IsAvailable;                                       // available
                public string Manufacturer;           // manufacturer
                public string ChassisType;                                     // chassis type
                public string ChassisLock;           // chassis lock
                public string Version;           // version
                public string SerialNumber;           // serial number
                public string BootUpState;           // boot-up state
                public string PowerSupplyState;                                     // power supply state
                public string ThermalState;                                     // thermal state
                public string SecurityStatus;                                     // security status
                public int Height;                                        // height (U)
                public uint NumberOfPowerCords;                                       // number of power cords
            }
        }
    }
}
