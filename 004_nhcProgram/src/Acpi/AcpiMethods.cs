using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using DORBEZO.ACPI;
using NHC_PROGRAM.Devices;

namespace NHC_PROGRAM.Acpi
{
    /// <summary>The NHC methods: the user's ASL methods compiled with iasl and loaded into the namespace.</summary>
    public static class AcpiMethods
    {
        private const string NamesKey = "Acpi.Methods.Names";
        private const string SourcesKey = "Acpi.Methods.Sources";
        private const string CodeKey = "Acpi.Methods.Code";
        public const string SourceFile = "nhcMethod.asl";

        private static bool loaded;

        static AcpiMethods()
        {
            Host.Released += () => loaded = false;
        }

        /// <summary>The stored methods; false when there are none.</summary>
        public static bool TryGet(out List<string> names, out List<string> sources, out List<byte[]> code)
        {
            names = Settings.Get<List<string>>(NamesKey, null);
            sources = Settings.Get<List<string>>(SourcesKey, null);
            code = Settings.Get<List<byte[]>>(CodeKey, null);
            return names != null && sources != null && code != null && names.Count > 0 && names.Count == code.Count;
        }

        /// <summary>Stores the methods and loads them into the namespace; null or empty lists remove them.</summary>
        public static bool Set(List<string> names, List<string> sources, List<byte[]> code)
        {
            bool remove = names == null || code == null || names.Count == 0;
            INotebookDevice device = NotebookDevice.Current;
            if (device == null || !device.AcpiLoadMethods(remove ? null : code.ToArray()))
                return false;
            loaded = true;
            if (remove)
            {
                Settings.Remove(NamesKey);
                Settings.Remove(SourcesKey);
                Settings.Remove(CodeKey);
                return true;
            }
            Settings.Set(NamesKey, new List<string>(names));
            Settings.Set(SourcesKey, new List<string>(sources));
            Settings.Set(CodeKey, new List<byte[]>(code));
            return true;
        }

        /// <summary>Loads the stored methods into the namespace once per session, before anybody uses it.</summary>
        public static void EnsureLoaded()
        {
            if (loaded)
                return;
            loaded = true;
            List<byte[]> code = Settings.Get<List<byte[]>>(CodeKey, null);
            INotebookDevice device = NotebookDevice.Current;
            if (device != null && code != null && code.Count > 0)
                device.AcpiLoadMethods(code.ToArray());
        }

        /// <summary>Compiles methods (name, source, name, source, ...) with iasl.</summary>
        public static CompilerDefinitions.CompileResult Compile(List<string> methods)
        {
            if (methods == null || methods.Count < 2)
                return null;
            var names = new HashSet<string>();
            for (int i = 0; i < methods.Count; i += 2)
                names.Add(methods[i]);

            var text = new StringBuilder();
            text.Append("/*\r\n * Notebook Hardware Control - nhcMethod source code\r\n */\r\n");
            text.Append("DefinitionBlock (\"\", \"DSDT\", 2, \"NHC \", \"nhcMeth\", 0x00000001)\r\n{\r\n");
            INotebookDevice device = NotebookDevice.Current;
            if (device != null)
            {
                foreach (AcpiObject item in device.AcpiObjects())
                {
                    string external = External(item, names);
                    if (external != null)
                        text.Append("    ").Append(external).Append("\r\n");
                }
            }
            int line = CountLines(text.ToString()) + 1;
            var sources = new List<string>();
            for (int i = 1; i < methods.Count; i += 2)
            {
                string block = methods[i].Replace("\r\n", "\n").Replace("\r", "\n").Replace("\n", "\r\n");
                sources.Add(methods[i]);
                text.Append(block).Append("\r\n\r\n");
                line += CountLines(block) + 2;
            }
            text.Append("}\r\n");

            var result = new CompilerDefinitions.CompileResult { Line = line - 2, MethodSources = sources };
            string folder = Iasl.WorkFolder();
            try
            {
                File.WriteAllText(Path.Combine(folder, SourceFile), text.ToString());
                string output;
                int code = Iasl.Run(SourceFile, folder, out output);
                result.CompilerOutput = output;
                string aml = Path.Combine(folder, Path.ChangeExtension(SourceFile, ".aml"));
                if (code != 0 || !File.Exists(aml))
                    return result;
                result.MethodAml = MethodCode(File.ReadAllBytes(aml));
                result.Succeeded = result.MethodAml != null && result.MethodAml.Count == methods.Count / 2;
                return result;
            }
            finally
            {
                Iasl.Remove(folder);
            }
        }

        private static int CountLines(string text)
        {
            int count = 0;
            foreach (char c in text)
                if (c == '\n')
                    count++;
            return count;
        }

        /// <summary>An External declaration for a namespace object (not for the predefined scopes or the compiled names).</summary>
        private static string External(AcpiObject item, HashSet<string> names)
        {
            if (item.Type == "UnknownObj")
                return null;
            string path = item.Path;
            if (path.LastIndexOf('.') < 0 && names.Contains(path.TrimStart('\\')))
                return null;
            if (item.Type != "MethodObj")
                return "External (" + path + ", " + item.Type + ")";
            if (item.ArgumentCount == 0)
                return "External (" + path + ", MethodObj)";
            var parameters = new StringBuilder();
            for (int i = 0; i < item.ArgumentCount; i++)
                parameters.Append(i == 0 ? "" : ", ").Append("UnknownObj");
            return "External (" + path + ", MethodObj, UnknownObj, {" + parameters + "})";
        }

        /// <summary>The AML of each method (DefMethod) at the root of a compiled table.</summary>
        public static List<byte[]> MethodCode(byte[] table)
        {
            var methods = new List<byte[]>();
            if (table.Length < 36)
                return null;
            int end = Math.Min(BitConverter.ToInt32(table, 4), table.Length);
            int pos = 36;
            while (pos < end)
            {
                byte op = table[pos];
                int start = pos++;
                if (op != 0x14 && op != 0xA0)
                    return null;
                int lead = table[pos];
                int count = lead >> 6;
                int length = count == 0 ? lead & 0x3F : lead & 0x0F;
                for (int i = 1; i <= count; i++)
                    length |= table[pos + i] << (4 + 8 * (i - 1));
                pos += length;
                if (op == 0x14)
                {
                    var method = new byte[pos - start];
                    Array.Copy(table, start, method, 0, method.Length);
                    methods.Add(method);
                }
            }
            return methods;
        }
    }
}
