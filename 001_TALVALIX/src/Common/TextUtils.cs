using System;
using System.Collections.Generic;
using System.Text;

namespace TALVALIX
{
    /// <summary>Ordinal text searches the editors and parsers use.</summary>
    public static class TextUtils
    {
        public static int IndexOf(string text, string value)
        {
            return IndexOf(text, value, 0);
        }

        public static int IndexOf(string text, string value, int start)
        {
            if (text == null || value == null || start < 0 || start > text.Length) return -1;
            return text.IndexOf(value, start, StringComparison.Ordinal);
        }

        /// <summary>Searches only the count characters from start.</summary>
        public static int IndexOf(string text, string value, int start, int count)
        {
            if (text == null || value == null || start < 0 || start > text.Length) return -1;
            if (count > text.Length - start) count = text.Length - start;
            return text.IndexOf(value, start, count, StringComparison.Ordinal);
        }

        public static int LastIndexOf(string text, string value)
        {
            if (text == null || value == null) return -1;
            return text.LastIndexOf(value, StringComparison.Ordinal);
        }

        public static bool Contains(string text, string value)
        {
            return IndexOf(text, value) != -1;
        }

        public static bool TrimmedStartsWith(string text, string value)
        {
            if (text == null || value == null) return false;
            return text.TrimStart().StartsWith(value, StringComparison.Ordinal);
        }

        /// <summary>Trims the text and folds runs of white space (as in CPU brand strings) into one space.</summary>
        public static string TrimSpaces(string text)
        {
            if (text == null) return null;
            var result = new StringBuilder(text.Length);
            foreach (char c in text.Trim())
                if (!char.IsWhiteSpace(c)) result.Append(c);
                else if (result[result.Length - 1] != ' ') result.Append(' ');
            return result.ToString();
        }

        /// <summary>The first paragraph of a text (the lines before the first empty line); defaultText when there is none.</summary>
        public static string GetFirstStringLines(string text, string defaultText)
        {
            if (text == null) return defaultText;
            var lines = new List<string>();
            foreach (string line in LineSplitter.SplitLines(text))
            {
                if (line.Trim().Length == 0 && lines.Count > 0) break;
                if (line.Trim().Length > 0) lines.Add(line);
            }
            return lines.Count == 0 ? defaultText : string.Join(Environment.NewLine, lines);
        }
    }

    public static class LineSplitter
    {
        /// <summary>Splits a text at CR LF, LF or CR into its lines.</summary>
        public static string[] SplitLines(string text)
        {
            if (text == null) return null;
            return text.Replace("\r\n", "\n").Replace('\r', '\n').Split('\n');
        }
    }
}
