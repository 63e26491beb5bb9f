using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.IO;
using System.Security.Principal;
using System.Xml;
using DORBEZO;
using NHC_PROGRAM.Devices;

namespace NHC_PROGRAM.Acpi
{
    /// <summary>The ACPI control system's setup: on/off, the chosen setup, its class file and values.</summary>
    public static partial class AcpiControlSystem
    {
        private const string EnabledKey = "AcpiControl.Enabled";
        private const string ManufacturerKey = "AcpiControl.Manufacturer";
        private const string ProductKey = "AcpiControl.Product";
        private const string GroupKey = "AcpiControl.Group";
        private const string ClassKey = "AcpiControl.Class";
        private const string FileKey = "AcpiControl.File";
        private const string SetupKey = "AcpiControl.Setup";

        /// <summary>The control classes loaded from the class file (their elements hold the values).</summary>
        public static List<Definitions.ClassTable.ClassEntry> Entries = new List<Definitions.ClassTable.ClassEntry>();

        /// <summary>The command line the program restarts with after a new setup (SetWarnings).</summary>
        public static List<string> RestartArguments;

        public static bool Enabled
        {
            get { return Settings.Get(EnabledKey, false); }
            set { Settings.Set(EnabledKey, value); }
        }

        public static bool IsAdministrator
        {
            get
            {
                try
                {
                    return new WindowsPrincipal(WindowsIdentity.GetCurrent()).IsInRole(WindowsBuiltInRole.Administrator);
                }
                catch (Exception ex) when (ex is System.Security.SecurityException || ex is NotSupportedException)
                {
                    return false;
                }
            }
        }

        /// <summary>The notebook's SMBIOS names: [0] mainboard maker, [1] system maker, [2] product; setup entries
        /// [3] mainboard, [4] product, [5] product family. Without SMBIOS: the DSDT's OEM and model.</summary>
        public static string[] Aliases()
        {
            var aliases = new string[6];
            INotebookDevice device = NotebookDevice.Current;
            if (device == null)
                return aliases;
            byte major, minor;
            byte[] smbios = device.ReadSmbiosTable(out major, out minor);
            if (smbios != null)
            {
                foreach (SmbiosStructure s in SmbiosStructure.Parse(smbios))
                {
                    if (s.Type == 1 && s.Length >= 8)
                    {
                        aliases[1] = s.String(4);
                        aliases[2] = aliases[4] = s.String(5);
                        aliases[5] = s.Length >= 0x1B ? s.String(0x1A) : s.String(6);
                    }
                    else if (s.Type == 2 && aliases[0] == null && s.Length >= 8)
                    {
                        aliases[0] = s.String(4);
                        aliases[3] = s.String(5);
                    }
                }
                return aliases;
            }
            AcpiTable[] tables = device.AcpiTables;
            if (tables == null || tables.Length == 0 || tables[0].Data.Length < 36)
                return aliases;
            aliases[1] = System.Text.Encoding.ASCII.GetString(tables[0].Data, 10, 6).TrimEnd('\0', ' ');
            aliases[2] = aliases[4] = System.Text.Encoding.ASCII.GetString(tables[0].Data, 16, 8).TrimEnd('\0', ' ');
            return aliases;
        }

        /// <summary>[0] manufacturer, [1] product, [2] class file name, [3] class name of the chosen setup, [4] its author (null: none).</summary>
        public static string[] Names()
        {
            return new[]
            {
                Settings.Get<string>(ManufacturerKey, null),
                Settings.Get<string>(ProductKey, null),
                Settings.Get<string>(FileKey, null),
                Settings.Get<string>(ClassKey, null),
                Author
            };
        }

        /// <summary>Stores the chosen setup and writes it to the setup file (acpi/&lt;manufacturer&gt;.xml).</summary>
        public static void SetSetup(string setupFile, string manufacturer, string product, string group, string className, string classFile)
        {
            ReloadClasses();
            Settings.Set(ManufacturerKey, manufacturer);
            Settings.Set(ProductKey, product);
            Settings.Set(GroupKey, group);
            Settings.Set(ClassKey, className);
            Settings.Set(FileKey, classFile);
            Settings.Set(SetupKey, setupFile);
            if (string.IsNullOrEmpty(setupFile))
                return;
            try
            {
                Directory.CreateDirectory(Path.GetDirectoryName(setupFile));
                var settings = new XmlWriterSettings { Indent = true };
                using (XmlWriter writer = XmlWriter.Create(setupFile, settings))
                {
                    writer.WriteStartElement("acpiControlSystem");
                    writer.WriteAttributeString("manufacturer", manufacturer ?? "");
                    writer.WriteStartElement("product");
                    writer.WriteAttributeString("name", product ?? "");
                    writer.WriteAttributeString("group", group ?? "");
                    writer.WriteAttributeString("class", className ?? "");
                    writer.WriteAttributeString("file", classFile ?? "");
                    writer.WriteEndElement();
                    writer.WriteEndElement();
                }
            }
            catch (IOException)
            {
            }
            catch (UnauthorizedAccessException)
            {
            }
        }

        /// <summary>Compiles a class file into a library beside it; false when the compiler could not run.</summary>
        public static bool TryCompile(string source, string library, out List<CompilerError> errors)
        {
            errors = new List<CompilerError>();
            if (!File.Exists(source))
                return false;
            try
            {
                using (CodeDomProvider compiler = CodeDomProvider.CreateProvider("CSharp"))
                {
                    var parameters = new CompilerParameters
                    {
                        OutputAssembly = Path.Combine(Path.GetDirectoryName(source), Path.GetFileName(library)),
                        GenerateInMemory = false,
                        GenerateExecutable = false
                    };
                    parameters.ReferencedAssemblies.Add("System.dll");
                    parameters.ReferencedAssemblies.Add(typeof(AcpiControlSystem).Assembly.Location);
                    parameters.ReferencedAssemblies.Add(typeof(Definitions).Assembly.Location);
                    CompilerResults results = compiler.CompileAssemblyFromFile(parameters, source);
                    foreach (CompilerError error in results.Errors)
                        errors.Add(error);
                    return true;
                }
            }
            catch (Exception ex) when (ex is IOException || ex is InvalidOperationException || ex is System.ComponentModel.Win32Exception)
            {
                return false;
            }
        }

        /// <summary>A value of a loaded control class: element index of class group.</summary>
        public static bool TryGetValue(int index, int group, out double value)
        {
            value = GetValue(group, index);
            return !double.IsNaN(value);
        }
    }
}
