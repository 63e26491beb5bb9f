using System;
using System.Collections.Generic;
using System.IO;
using NHC_PROGRAM.Devices;

namespace NHC_PROGRAM.Acpi
{
    /// <summary>The notebook's ACPI tables as ASL source, extracted and disassembled with iasl once.</summary>
    public static class AcpiSources
    {
        private static readonly object sync = new object();
        private static List<string> names;
        private static List<string> sources;

        static AcpiSources()
        {
            Host.Released += () => { lock (sync) { names = null; sources = null; } };
        }

        public static string Folder
        {
            get { return Path.Combine(Path.Combine(Host.Directory, "acpi"), "tables"); }
        }

        /// <summary>The extracted DSDT source file (acpi/tables/DSDT.dsl), null before the tables were extracted.</summary>
        public static string DsdtPath
        {
            get
            {
                string path = Path.Combine(Folder, "DSDT.dsl");
                return File.Exists(path) ? path : null;
            }
        }

        /// <summary>Names and ASL sources of the tables; amlOnly leaves out tables that hold no namespace (none here differ).</summary>
        public static bool TryGetSources(bool amlOnly, out List<string> tableNames, out List<string> tableSources)
        {
            tableNames = null;
            tableSources = null;
            lock (sync)
            {
                if (names == null && !Extract())
                    return false;
                tableNames = new List<string>();
                tableSources = new List<string>();
                for (int i = 0; i < names.Count; i++)
                {
                    if (amlOnly && !names[i].StartsWith("DSDT", StringComparison.Ordinal) && !names[i].StartsWith("SSDT", StringComparison.Ordinal))
                        continue;
                    tableNames.Add(names[i]);
                    tableSources.Add(sources[i]);
                }
                return tableNames.Count > 0;
            }
        }

        private static bool Extract()
        {
            INotebookDevice device = NotebookDevice.Current;
            AcpiTable[] tables = device == null ? null : device.AcpiTables;
            if (tables == null || tables.Length == 0)
                return false;
            Directory.CreateDirectory(Folder);
            var files = new List<string>();
            var counts = new Dictionary<string, int>();
            foreach (AcpiTable table in tables)
            {
                int count;
                counts.TryGetValue(table.Signature, out count);
                counts[table.Signature] = ++count;
                string name = count == 1 ? table.Signature : table.Signature + count;
                File.WriteAllBytes(Path.Combine(Folder, name + ".aml"), table.Data);
                files.Add(name);
            }
            var tableNames = new List<string>();
            var tableSources = new List<string>();
            foreach (string name in files)
            {
                string externals = "";
                foreach (string other in files)
                    if (other != name)
                        externals += (externals.Length == 0 ? "" : ",") + other + ".aml";
                string output;
                string arguments = (externals.Length > 0 ? "-e " + externals + " " : "") + "-d " + name + ".aml";
                string source = Path.Combine(Folder, name + ".dsl");
                File.Delete(source);
                if (Iasl.Run(arguments, Folder, out output) != 0 || !File.Exists(source))
                    continue;
                tableNames.Add(name);
                tableSources.Add(File.ReadAllText(source));
            }
            if (tableNames.Count == 0)
                return false;
            names = tableNames;
            sources = tableSources;
            Options.DsdtExtracted = true;
            return true;
        }
    }
}
