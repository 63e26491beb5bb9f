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
    public static class ฤ {
        // SMBIOS (DMI) tables as the BIOS reader page shows them; texts are ready to display, bit fields as text
        public class ร {
            public ร.SystemInfo __nd3d8a88a8efdb5f8e5d07539 = new ร.SystemInfo();          // type 1
            public ร.BoardInfo __nf3625b8c7a1e2e0c0334d1cd = new ร.BoardInfo();            // type 2
            public ร.BiosInfo __n5e63fd123fa42290b2a5c33d = new ร.BiosInfo();              // type 0
            public ร.ProcessorSet __n55817400214ad4fefe628753 = new ร.ProcessorSet();      // type 4
            public ร.ChassisInfo __n10d1986bfb043add3db6529b = new ร.ChassisInfo();        // type 3
            public class SystemInfo {
                public bool __nafeab0de569432c85f57e8a0;             // available
                public string __n16c348af76660045c87dec67;           // product
                public string __na771d27a9a09cd98663f1b41;           // manufacturer
                public string __n031e5c7d7bf235bc051c3b3f;           // serial number
                public string __n995284c778e2b82a7b33ec96;           // UUID
                public string __n8af0faa47d4efc7d3ca2d5f5;           // version
                public string __n6b0f11a4f8380ab58316fdf8;           // family
                public string __n38297419ad545592f5670800;           // product id (SKU)
                public string __n14978c9da235e3e9e5030064;           // wake-up type
            }
            public class BoardInfo {
                public bool __ne06bfc69152649f2410ec631;             // available
                public string __n0d378c53b0c9bb337e5cc527;           // product
                public string __na771d27a9a09cd98663f1b41;           // manufacturer
                public string __n031e5c7d7bf235bc051c3b3f;           // serial number
                public string __n8af0faa47d4efc7d3ca2d5f5;           // version
                public string __n30181cef15712c63cfb2e790;           // asset tag
                public string __nea965723435432ef39e46bf3;           // board type
                public string __n41893cd623c0aa29def0f3d8;           // location in chassis
                public string __n14ca4d009e2de58d42c38fe3;           // feature flags
                public List<BoardInfo> __nfa232287808587a61fe0aedc = new List<BoardInfo>(0); // sub boards
            }
            public class BiosInfo {
                public bool __na3025ccd356ccc214f4193dc;             // available
                public string __n647e7de19ac15722ae3e74fa;           // vendor
                public string __n8906b58999d243bc7a3bbf9e;           // version
                public string __na7325f0f220a70d86b7818e8;           // release date
                public uint __n8f299a1acee016ee910d8dea;             // ROM size (bytes)
                public uint __neb9b7739e810faab4f55794f;             // starting address segment
                public string __n04b4a1cd81ba3fae438817f2;           // system BIOS release
                public string __n8afda4f07bb48e402de37194;           // embedded controller release
                public string __nc3b23049b8f3ab98cfa47e75;           // characteristics
                public string __ndbaffa0bd63861a97a912558;           // characteristics extension 1
                public string __n7d55b5d69dbb6c80a0750c3b;           // characteristics extension 2
            }
            public class ProcessorSet {
                public bool ຌ;                                       // available
                public List<ProcessorSet.Processor> ຍ = new List<ProcessorSet.Processor>(0);
                public class Processor {
                    public string ດ;                                 // name
                    public string ຒ;                                 // manufacturer
                    public string ຓ;                                 // processor id
                    public string ຐ;                                 // processor type
                    public string ຑ;                                 // family
                    public uint ຘ;                                   // speed at boot (MHz)
                    public uint ທ;                                   // maximum speed (MHz)
                    public uint ຖ;                                   // external clock (MHz)
                    public string ຕ;                                 // voltage
                    public string ບ;                                 // status
                    public string __n031e5c7d7bf235bc051c3b3f;       // serial number
                    public string ຜ;                                 // part number
                    public string __n30181cef15712c63cfb2e790;       // asset tag
                    public string ຝ;                                 // core count
                    public string ພ;                                 // cores enabled
                    public string ຟ;                                 // thread count
                    public string ນ;                                 // socket
                    public string ຏ;                                 // socket designation
                    public string ປ;                                 // processor upgrade
                    public string ຠ;                                 // characteristics
                }
            }
            public class ChassisInfo {
                public bool ຂ;                                       // available
                public string __na771d27a9a09cd98663f1b41;           // manufacturer
                public string ຄ;                                     // chassis type
                public string __nd45dae376f69e1af4b450bc7;           // chassis lock
                public string __n8af0faa47d4efc7d3ca2d5f5;           // version
                public string __n031e5c7d7bf235bc051c3b3f;           // serial number
                public string __nbce8c04b87449476a350c8de;           // boot-up state
                public string ຆ;                                     // power supply state
                public string ງ;                                     // thermal state
                public string ຈ;                                     // security status
                public int ຉ;                                        // height (U)
                public uint ຊ;                                       // number of power cords
            }
        }
    }
}
