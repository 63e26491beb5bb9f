// Stand-in for the notebook's hardware driver (no device or driver is rebuilt): a small simulated notebook held
// in memory. Its state comes from notebook.xml (one section per area); readings are computed from that state,
// the time and this program's own processor use, and writes change the state. One file per area.
using System;
using System.Diagnostics;
using System.Globalization;
using System.Xml.Linq;
using NHC_PROGRAM.Devices;

namespace NotebookDevice
{
    public partial class SimulatedNotebook : INotebookDevice
    {
        private readonly object sync = new object();
        private readonly XElement data;
        private readonly string dataFile;
        private readonly Stopwatch clock = Stopwatch.StartNew();

        public SimulatedNotebook(string dataFile)
        {
            data = XDocument.Load(dataFile).Root;
            this.dataFile = dataFile;
            WritePowerScheme();
        }

        /// <summary>Seconds since the notebook was loaded.</summary>
        private double Now { get { return clock.Elapsed.TotalSeconds; } }

        /// <summary>An area's section of the data file.</summary>
        private XElement Section(string name)
        {
            return data.Element(name) ?? new XElement(name);
        }

        private static double Number(XElement element, string attribute, double fallback)
        {
            XAttribute value = element.Attribute(attribute);
            return value == null ? fallback : double.Parse(value.Value, CultureInfo.InvariantCulture);
        }

        private static uint Unsigned(XElement element, string attribute, uint fallback)
        {
            XAttribute value = element.Attribute(attribute);
            if (value == null)
                return fallback;
            string text = value.Value;
            if (text.StartsWith("0x", StringComparison.OrdinalIgnoreCase))
                return uint.Parse(text.Substring(2), NumberStyles.HexNumber, CultureInfo.InvariantCulture);
            return uint.Parse(text, CultureInfo.InvariantCulture);
        }

        private static string Text(XElement element, string attribute, string fallback)
        {
            XAttribute value = element.Attribute(attribute);
            return value == null ? fallback : value.Value;
        }
    }
}
