// Stand-in, hardware description area: the firmware's SMBIOS (DMI) table and the disks and display adapters the
// system reports. Section <hardware>: <smbios version="x.y"> with one <structure> per SMBIOS structure (type,
// handle, data = the formatted area after its 4-byte header in hex bytes, strings = its strings separated by |),
// then <disk> and <video> entries.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Xml.Linq;
using NHC_PROGRAM.Devices;

namespace NotebookDevice
{
    public partial class SimulatedNotebook
    {
        public byte[] ReadSmbiosTable(out byte majorVersion, out byte minorVersion)
        {
            majorVersion = minorVersion = 0;
            XElement smbios = Section("hardware").Element("smbios");
            if (smbios == null)
                return null;
            string[] version = Text(smbios, "version", "2.0").Split('.');
            majorVersion = byte.Parse(version[0], CultureInfo.InvariantCulture);
            minorVersion = byte.Parse(version[1], CultureInfo.InvariantCulture);
            var table = new List<byte>();
            foreach (XElement structure in smbios.Elements("structure"))
            {
                byte[] data = Text(structure, "data", "").Split((char[])null, StringSplitOptions.RemoveEmptyEntries)
                    .Select(b => byte.Parse(b, NumberStyles.HexNumber, CultureInfo.InvariantCulture)).ToArray();
                ushort handle = (ushort)Unsigned(structure, "handle", (uint)table.Count);
                table.Add((byte)Unsigned(structure, "type", 0));
                table.Add((byte)(4 + data.Length));
                table.Add((byte)handle);
                table.Add((byte)(handle >> 8));
                table.AddRange(data);
                string strings = Text(structure, "strings", "");
                if (strings.Length == 0)
                    table.Add(0);
                foreach (string text in strings.Split(new[] { '|' }, StringSplitOptions.RemoveEmptyEntries))
                {
                    table.AddRange(Encoding.ASCII.GetBytes(text));
                    table.Add(0);
                }
                table.Add(0);
            }
            table.AddRange(new byte[] { 127, 4, 0xFF, 0xFF, 0, 0 });
            return table.ToArray();
        }

        public DiskReading[] ReadDisks()
        {
            return Section("hardware").Elements("disk").Select(disk => new DiskReading
            {
                Model = Text(disk, "model", null),
                InterfaceType = Text(disk, "interface", null),
                MediaType = Text(disk, "media", null),
                Partitions = Unsigned(disk, "partitions", 0),
                Cylinders = Unsigned(disk, "cylinders", 0),
                Heads = Unsigned(disk, "heads", 0),
                SectorsPerTrack = Unsigned(disk, "sectorsPerTrack", 0),
                BytesPerSector = Unsigned(disk, "bytesPerSector", 512),
            }).ToArray();
        }

        public VideoReading[] ReadDisplayAdapters()
        {
            return Section("hardware").Elements("video").Select(video => new VideoReading
            {
                Name = Text(video, "name", null),
                VideoProcessor = Text(video, "processor", null),
                AdapterCompatibility = Text(video, "compatibility", null),
                VideoArchitecture = Text(video, "architecture", null),
                AdapterRam = (ulong)Number(video, "ram", 0),
                DacType = Text(video, "dac", null),
                MemoryType = Text(video, "memoryType", null),
                Availability = Text(video, "availability", null),
                HorizontalResolution = Unsigned(video, "width", 0),
                VerticalResolution = Unsigned(video, "height", 0),
                BitsPerPixel = Unsigned(video, "bits", 0),
                RefreshRate = Unsigned(video, "refresh", 0),
                DisplayDrivers = Text(video, "drivers", null),
                DriverVersion = Text(video, "driverVersion", null),
                InfFile = Text(video, "inf", null),
                InfSection = Text(video, "infSection", null),
            }).ToArray();
        }
    }
}
