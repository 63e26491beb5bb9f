using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Text;
using System.Windows.Forms;

namespace TALVALIX
{
    /// <summary>The class generator: control classes and their value classes as lines of the class file.</summary>
    public static partial class NhcCodeGenerator
    {
        private const string SectionIndent = "        ";
        private const string ValueIndent = "            ";
        private const string WriteParameter = "new_value";

        /// <summary>The lines of a control class (null functions, status or value classes: none).</summary>
        public static List<string> BuildSectionClassLines(List<string> valueClassLines, string identifier, string name, string description, string tooltip, int icon, List<string> initLines, List<string> closeLines, List<string> refreshLines, string status, int refreshInterval, bool defaultEnable)
        {
            string i0 = SectionIndent, i1 = SectionIndent + "    ";
            var lines = new List<string>();
            lines.Add(i0 + "#region " + OneLine(name));
            lines.Add(i0 + "/// <summary>" + OneLine(tooltip) + "</summary>");
            lines.Add(i0 + "public class " + identifier);
            lines.Add(i0 + "{");
            lines.Add(i1 + "public const string description = " + Literal(description) + ";");
            lines.Add(i1 + "public const string tooltip = " + Literal(tooltip) + ";");
            lines.Add(i1 + "public const int icon = " + icon + ";");
            lines.Add(i1 + "public const bool default_enable = " + (defaultEnable ? "true" : "false") + ";");
            if (status != null)
                lines.Add(i1 + "public static string status = " + Literal(status) + ";");
            if (initLines != null)
                AddFunction(lines, i1, "init()", new[] { "NHC will call this optional function on initialisation or if the user enables the class", "Note: nhc_write() functions get initialized first" }, "public static bool init()", initLines);
            if (closeLines != null)
                AddFunction(lines, i1, "close()", new[] { "NHC will call this optional function on NHC exit or if the user disables the class" }, "public static bool close()", closeLines);
            if (refreshLines != null)
                AddFunction(lines, i1, "refresh()", new[] { "NHC will call this optional function with the time interval of refresh_interval" }, "public const int refresh_interval = " + Math.Max(1, refreshInterval) + ";\npublic static bool refresh()", refreshLines);
            if (valueClassLines != null)
            {
                lines.Add("");
                lines.AddRange(valueClassLines);
            }
            lines.Add(i0 + "}");
            lines.Add(i0 + "#endregion");
            return lines;
        }

        /// <summary>The lines of a value class: read only without a range, else written within it; an NHC method's source goes before it.</summary>
        public static List<string> BuildValueClassLines(ClassSettings settings, string identifier, string name, string description, string tooltip, int icon)
        {
            string i0 = ValueIndent, i1 = ValueIndent + "    ";
            ClassSettings.InputRange range = settings == null ? null : settings.Range;
            var lines = new List<string>();
            if (settings != null && settings.Value != null && settings.Value.Length > 0 && settings.Value[0] is string)
                lines.Add(i0 + SourceCodeDeclaration + Compress((string)settings.Value[0]) + "\";");
            lines.Add(i0 + "#region " + OneLine(name));
            lines.Add(i0 + "/// <summary>" + OneLine(tooltip) + "</summary>");
            lines.Add(i0 + "public class " + identifier);
            lines.Add(i0 + "{");
            lines.Add(i1 + "public const string description = " + Literal(description) + ";");
            lines.Add(i1 + "public const string tooltip = " + Literal(tooltip) + ";");
            lines.Add(i1 + "public const int icon = " + icon + ";");
            lines.Add(i1 + "public const string unit = \"\";");
            lines.Add(i1 + "public static int value = " + (range == null ? 0 : range.Value) + ";");
            if (range == null || range.ReadLines.Count > 0)
            {
                var read = range == null ? new List<string> { "bool result = true;", "/* read the value, e.g. result = ACPI.NAME.Read(\"?\", ref value); */", "return result;" } : Replace(range.ReadLines, ValueVariable);
                AddFunction(lines, i1, "nhc_read()", new[] { "NHC will call this function on each refresh of the class to read the value" }, "public static bool nhc_read()", read);
            }
            if (range != null && (range.WriteLines.Count > 0 || range.ReadLines.Count == 0))
            {
                var write = range.WriteLines.Count > 0 ? Replace(range.WriteLines, WriteParameter) : new List<string> { "bool result = true;", "/* write " + WriteParameter + " */", "return result;" };
                string head = "public const int nhc_minimum_value = " + range.Minimum + ";\npublic const int nhc_maximum_value = " + range.Maximum
                    + ";\npublic const int nhc_increment_value = 1;\npublic const int nhc_default_value = " + range.Default + ";\npublic static bool nhc_write(int " + WriteParameter + ")";
                AddFunction(lines, i1, "nhc_write()", new[] { "NHC will call this function with a new value between nhc_minimum_value and nhc_maximum_value" }, head, write);
            }
            lines.Add(i0 + "}");
            lines.Add(i0 + "#endregion");
            return lines;
        }

        private const string ValueVariable = "value";
        private const string SourceCodeDeclaration = "public static string SourceCode = \"";

        /// <summary>The file's lines with the value class added to control class className, or null.</summary>
        public static List<string> AddValueClass(List<string> fileLines, string manufacturer, string manufacturerClass, ClassSettings settings, string className, string classDescription, string classTooltip, int classIcon, string valueName, string valueDescription, string valueTooltip, int valueIcon)
        {
            ParseState state = Parse(fileLines, manufacturer, manufacturerClass);
            if (state == null)
                return null;
            string valueIdentifier = CipherTables.Identifiers.Sanitize(valueName, '_');
            List<string> value = BuildValueClassLines(settings, valueIdentifier, valueName, valueDescription, valueTooltip, valueIcon);
            var lines = new List<string>(fileLines);
            ParseState.Member section = state.Entries[0].Members.Find(m => m.Name == className);
            if (section != null)
            {
                int end = ClosingLine(lines, section.Line);
                int source = lines.FindIndex(section.Line, end - section.Line, l => l.Trim().StartsWith(SourceCodeDeclaration));
                if (source >= 0 && value[0].Trim().StartsWith(SourceCodeDeclaration))
                {
                    // a control class declares SourceCode once: it holds the sources of all its methods, as the decompressor reads them
                    string sources = CommentParser.Decompress(lines[source].Trim().Substring(SourceCodeDeclaration.Length).TrimEnd(';', '"'));
                    lines[source] = ValueIndent + SourceCodeDeclaration + Compress(sources + "\n\n" + (string)settings.Value[0]) + "\";";
                    value.RemoveAt(0);
                }
                value.Insert(0, "");
                lines.InsertRange(end, value);
                return lines;
            }
            string identifier = CipherTables.Identifiers.Sanitize(className, '_');
            List<string> added = BuildSectionClassLines(value, identifier, className, classDescription, classTooltip, classIcon, null, null, null, null, 0, true);
            added.Insert(0, "");
            lines.InsertRange(ClosingLine(lines, state.Entries[0].Line), added);
            return lines;
        }

        /// <summary>The parsed class file lines (through a temporary file), or null.</summary>
        private static ParseState Parse(List<string> lines, string manufacturer, string manufacturerClass)
        {
            string path = Path.GetTempFileName();
            try
            {
                File.WriteAllLines(path, lines.ToArray());
                ParseState state = null;
                return ParseClassDefinitions(path, manufacturer, manufacturerClass, ref state) ? state : null;
            }
            finally
            {
                File.Delete(path);
            }
        }

        /// <summary>The line of the brace that closes the class declared on line start.</summary>
        private static int ClosingLine(List<string> lines, int start)
        {
            int depth = 0;
            bool opened = false;
            for (int i = start; i < lines.Count; i++)
            {
                foreach (char c in StripComment(lines[i]))
                {
                    if (c == '{')
                    {
                        depth++;
                        opened = true;
                    }
                    else if (c == '}' && --depth == 0 && opened)
                        return i;
                }
            }
            return lines.Count;
        }

        private static void AddFunction(List<string> lines, string indent, string title, string[] comments, string head, List<string> body)
        {
            lines.Add("");
            lines.Add(indent + "#region nhcFunction: " + title);
            lines.Add(indent + "//");
            foreach (string comment in comments)
                lines.Add(indent + "// " + comment);
            lines.Add(indent + "//");
            foreach (string line in head.Split('\n'))
                lines.Add(indent + line);
            lines.Add(indent + "{");
            foreach (string line in body)
                lines.Add(indent + "    " + line);
            lines.Add(indent + "}");
            lines.Add(indent + "//");
            lines.Add(indent + "#endregion");
        }

        private static List<string> Replace(List<string> lines, string variable)
        {
            return lines.ConvertAll(l => l.Replace("@", variable));
        }

        private static string Literal(string text)
        {
            return "\"" + (text ?? "").Replace("\\", "\\\\").Replace("\"", "\\\"").Replace("\r", "\\r").Replace("\n", "\\n") + "\"";
        }

        private static string OneLine(string text)
        {
            return (text ?? "").Replace("\r", " ").Replace("\n", " ");
        }

        /// <summary>An NHC method's source as the AML method decompressor reads it back (GZip, Base64).</summary>
        private static string Compress(string source)
        {
            using (var packed = new MemoryStream())
            {
                using (var gzip = new GZipStream(packed, CompressionMode.Compress))
                {
                    byte[] data = Encoding.UTF8.GetBytes(source);
                    gzip.Write(data, 0, data.Length);
                }
                return Convert.ToBase64String(packed.ToArray());
            }
        }
    }
}
