using System;
using System.Globalization;
using System.Text;

namespace TALVALIX.CipherTables
{
    /// <summary>Numbers to and from display text.</summary>
    public static class Conversions
    {
        public static string ToText(double value)
        {
            return value.ToString(CultureInfo.CurrentCulture);
        }

        /// <summary>The leading number of a text such as "2.00GHz" or "95 °C".</summary>
        public static string Clean(string text)
        {
            string unit = null;
            return Clean(text, ref unit);
        }

        /// <summary>The leading number of a text; unit receives the rest.</summary>
        public static string Clean(string text, ref string unit)
        {
            if (text == null) return null;
            string trimmed = text.TrimStart();
            int end = 0;
            while (end < trimmed.Length && (char.IsDigit(trimmed[end]) || trimmed[end] == '.' || trimmed[end] == ','
                   || (end == 0 && (trimmed[end] == '-' || trimmed[end] == '+'))))
                end++;
            unit = trimmed.Substring(end);
            return trimmed.Substring(0, end);
        }

        /// <summary>Reads a number written with '.' or ','; 0 when the text is none.</summary>
        public static double ToDouble(string text)
        {
            double value;
            if (text != null && double.TryParse(text.Trim().Replace(',', '.'), NumberStyles.Float, CultureInfo.InvariantCulture, out value))
                return value;
            return 0d;
        }
    }

    public static class NumberParser
    {
        public static bool TryParseHex(string text, ref int value)
        {
            int result;
            if (text == null || !int.TryParse(text.Trim(), NumberStyles.AllowHexSpecifier, CultureInfo.InvariantCulture, out result)) return false;
            value = result;
            return true;
        }

        public static bool TryParseHex(string text, ref byte value)
        {
            byte result;
            if (text == null || !byte.TryParse(text.Trim(), NumberStyles.AllowHexSpecifier, CultureInfo.InvariantCulture, out result)) return false;
            value = result;
            return true;
        }

        public static bool TryParseDecimal(string text, ref int value)
        {
            int result;
            if (text == null || !int.TryParse(text.Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture, out result)) return false;
            value = result;
            return true;
        }
    }

    public static class Units
    {
        public static double CelsiusToFahrenheit(double celsius)
        {
            return celsius * 9d / 5d + 32d;
        }
    }

    public static class Identifiers
    {
        /// <summary>A C# identifier made of the name: other characters become the replacement, a leading digit gets one before it.</summary>
        public static string Sanitize(string name, char replacement)
        {
            if (string.IsNullOrEmpty(name)) return name;
            var result = new StringBuilder(name.Length + 1);
            if (char.IsDigit(name[0])) result.Append(replacement);
            foreach (char c in name)
                result.Append(char.IsLetterOrDigit(c) || c == '_' ? c : replacement);
            return result.ToString();
        }
    }
}
