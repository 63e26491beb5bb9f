using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace TALVALIX
{
    /// <summary>The ACPI control system's class file: class settings, writing and parsing.</summary>
    public static partial class NhcCodeGenerator
    {
        public const string ClassNamespace = "AcpiControlSystem";

        public enum AcpiObjectType
        {
            Package,
            Method,
            Name,
            Buffer,
            Field,
            Integer
        }

        /// <summary>What a value class does with its ACPI object: its range and the code that writes ("@" = value) and reads it.</summary>
        public class ClassSettings
        {
            public string Name;
            public AcpiObjectType Type;
            public InputRange Range;
            public object[] Value;

            public ClassSettings(string name, AcpiObjectType type)
            {
                Name = name;
                Type = type;
            }

            public class InputRange
            {
                public int Minimum;
                public int Maximum;
                public int Value;
                public int Default;
                public List<string> WriteLines = new List<string>();
                public List<string> ReadLines = new List<string>();
            }
        }

        /// <summary>A parsed class file: its lines and its classes with the line each starts on.</summary>
        public class ParseState
        {
            public List<string> Lines = new List<string>();
            public List<Entry> Entries = new List<Entry>();

            public class Entry
            {
                public string Name;
                public int Line;
                public List<Member> Members = new List<Member>();
            }

            public class Member
            {
                public string Name;
                public int Line;
                public List<Item> Items = new List<Item>();
            }

            public class Item
            {
                public string Name;
                public int Line;
            }
        }

        /// <summary>Reads a class file; true when it holds the manufacturer class with balanced braces.</summary>
        public static bool ParseClassDefinitions(string path, string manufacturer, string className, ref ParseState state)
        {
            state = null;
            string[] lines;
            try
            {
                lines = File.ReadAllLines(path);
            }
            catch (IOException)
            {
                return false;
            }
            catch (UnauthorizedAccessException)
            {
                return false;
            }
            var parsed = new ParseState();
            parsed.Lines.AddRange(lines);
            int depth = 0;
            bool inNamespace = false;
            for (int i = 0; i < lines.Length; i++)
            {
                string code = StripComment(lines[i]);
                string name = DeclaredName(code, "class ");
                if (name != null)
                {
                    if (depth == 1 && inNamespace)
                        parsed.Entries.Add(new ParseState.Entry { Name = name, Line = i });
                    else if (depth == 2 && parsed.Entries.Count > 0)
                        parsed.Entries[parsed.Entries.Count - 1].Members.Add(new ParseState.Member { Name = name, Line = i });
                    else if (depth == 3 && parsed.Entries.Count > 0 && parsed.Entries[parsed.Entries.Count - 1].Members.Count > 0)
                    {
                        List<ParseState.Member> members = parsed.Entries[parsed.Entries.Count - 1].Members;
                        members[members.Count - 1].Items.Add(new ParseState.Item { Name = name, Line = i });
                    }
                }
                if (depth == 0 && DeclaredName(code, "namespace ") == ClassNamespace)
                    inNamespace = true;
                foreach (char c in code)
                {
                    if (c == '{')
                        depth++;
                    else if (c == '}' && --depth < 0)
                        return false;
                }
            }
            string wanted = className ?? ClassName(manufacturer);
            if (depth != 0 || !inNamespace || parsed.Entries.FindIndex(e => e.Name == wanted) < 0)
                return false;
            parsed.Entries.Sort((a, b) => (a.Name == wanted ? 0 : 1) - (b.Name == wanted ? 0 : 1));
            state = parsed;
            return true;
        }

        /// <summary>Writes a new class file with the manufacturer class (and an example section when asked).</summary>
        public static void WriteClassFile(bool addExample, string path, string manufacturer, string product, ref string className)
        {
            className = ClassName(manufacturer);
            var lines = new List<string>();
            lines.Add("// ACPI control system classes, created by Notebook Hardware Control.");
            lines.Add("// Each section class is one group of the ACPI control system page, each value class one of its values.");
            lines.Add("using System;");
            lines.Add("using NHC_PROGRAM.Acpi;");
            lines.Add("");
            lines.Add("namespace " + ClassNamespace);
            lines.Add("{");
            lines.AddRange(ManufacturerClassLines(addExample, manufacturer, product, className));
            lines.Add("}");
            WriteLines(path, lines);
        }

        /// <summary>Adds the manufacturer class to a class file that lacks it (a new file when it has no class namespace).</summary>
        public static void UpdateClassFile(bool addExample, string path, string manufacturer, string product, ref string className)
        {
            List<string> lines;
            try
            {
                lines = new List<string>(File.ReadAllLines(path));
            }
            catch (IOException)
            {
                lines = null;
            }
            int close = lines == null ? -1 : lines.FindLastIndex(l => StripComment(l).Trim() == "}");
            if (close < 0 || lines.FindIndex(l => DeclaredName(StripComment(l), "namespace ") == ClassNamespace) < 0)
            {
                WriteClassFile(addExample, path, manufacturer, product, ref className);
                return;
            }
            className = ClassName(manufacturer);
            string text = string.Join("\n", lines.ToArray());
            string unique = className;
            for (int n = 2; text.Contains("class " + unique + "\n") || text.Contains("class " + unique + " "); n++)
                unique = className + "_" + n;
            className = unique;
            lines.InsertRange(close, ManufacturerClassLines(addExample, manufacturer, product, className));
            WriteLines(path, lines);
        }

        /// <summary>Writes the (edited) lines of a parsed class file back to it.</summary>
        public static void WriteNodeTextToFile(ref ParseState state, string path)
        {
            if (state != null && state.Lines != null)
                WriteLines(path, state.Lines);
        }

        private static List<string> ManufacturerClassLines(bool addExample, string manufacturer, string product, string className)
        {
            var lines = new List<string>();
            lines.Add("    #region " + manufacturer + ", " + product);
            lines.Add("    public class " + className);
            lines.Add("    {");
            lines.Add("        public const string Manufacturer = \"" + Escape(manufacturer) + "\";");
            lines.Add("        public const string Product = \"" + Escape(product) + "\";");
            if (addExample)
            {
                // example: the thermal zone temperature, read on each refresh
                var range = new ClassSettings.InputRange();
                range.ReadLines.AddRange(new[] { "int tenthsKelvin = 0;", "bool result = ACPI.METHOD.GetValue(\"_TZ.TZ00._TMP\", ref tenthsKelvin);", "value = (tenthsKelvin - 2732) / 10;", "return result;" });
                List<string> value = BuildValueClassLines(new ClassSettings(null, AcpiObjectType.Method) { Range = range }, "Temperature", "Temperature", "Thermal zone temperature", "Temperature of the thermal zone TZ00", 0);
                value = value.ConvertAll(l => l.Replace("unit = \"\";", "unit = \"°C\";"));
                lines.Add("");
                lines.AddRange(BuildSectionClassLines(value, "Example", "Example", "Example", "Example class: the ACPI thermal zone temperature", 0, null, null, null, null, 0, true));
            }
            lines.Add("    }");
            lines.Add("    #endregion");
            return lines;
        }

        private static string ClassName(string manufacturer)
        {
            string name = CipherTables.Identifiers.Sanitize(manufacturer ?? "Notebook", '_');
            return name.Length == 0 || char.IsDigit(name[0]) ? "_" + name : name;
        }

        private static string Escape(string text)
        {
            return (text ?? "").Replace("\\", "\\\\").Replace("\"", "\\\"");
        }

        private static string StripComment(string line)
        {
            int comment = line.IndexOf("//", StringComparison.Ordinal);
            return comment < 0 ? line : line.Substring(0, comment);
        }

        /// <summary>The name after a keyword ("class X : Y" gives X), or null.</summary>
        private static string DeclaredName(string code, string keyword)
        {
            int at = code.IndexOf(keyword, StringComparison.Ordinal);
            if (at < 0 || (at > 0 && !char.IsWhiteSpace(code[at - 1])))
                return null;
            string rest = code.Substring(at + keyword.Length).Trim();
            int end = 0;
            while (end < rest.Length && (char.IsLetterOrDigit(rest[end]) || rest[end] == '_' || rest[end] == '.'))
                end++;
            return end == 0 ? null : rest.Substring(0, end);
        }

        private static void WriteLines(string path, List<string> lines)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllText(path, string.Join("\r\n", lines.ToArray()) + "\r\n", Encoding.UTF8);
        }
    }
}
