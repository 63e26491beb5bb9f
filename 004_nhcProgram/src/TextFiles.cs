using System;
using System.IO;

namespace NHC_PROGRAM
{
    /// <summary>Saves the texts the pages export (RTF, HTML, plain text, sources) and deletes files.</summary>
    public static class TextFiles
    {
        public static bool Write(string path, string text)
        {
            try
            {
                File.WriteAllText(path, text);
                return true;
            }
            catch (Exception ex) when (ex is IOException || ex is UnauthorizedAccessException || ex is ArgumentException || ex is NotSupportedException)
            {
                return false;
            }
        }

        /// <summary>Writes the characters first..last (inclusive) of text.</summary>
        public static bool Write(string path, int first, int last, string text)
        {
            if (text == null || first < 0 || last < first - 1 || last >= text.Length)
                return false;
            return Write(path, text.Substring(first, last - first + 1));
        }

        /// <summary>Writes the bytes first..last (inclusive) of data (an editor's UTF-8 text).</summary>
        public static bool Write(string path, int first, int last, byte[] data)
        {
            if (data == null || first < 0 || last < first - 1 || last >= data.Length)
                return false;
            try
            {
                using (var file = new FileStream(path, FileMode.Create, FileAccess.Write))
                    file.Write(data, first, last - first + 1);
                return true;
            }
            catch (Exception ex) when (ex is IOException || ex is UnauthorizedAccessException || ex is ArgumentException || ex is NotSupportedException)
            {
                return false;
            }
        }

        public static bool Delete(string path)
        {
            try
            {
                File.Delete(path);
                return true;
            }
            catch (Exception ex) when (ex is IOException || ex is UnauthorizedAccessException || ex is ArgumentException || ex is NotSupportedException)
            {
                return false;
            }
        }

        /// <summary>Reads the texts the editors show (the licence agreement); null when the file cannot be read.</summary>
        public static class Reader
        {
            public static string ReadAllText(string path)
            {
                try
                {
                    return File.ReadAllText(path);
                }
                catch (Exception ex) when (ex is IOException || ex is UnauthorizedAccessException || ex is ArgumentException || ex is NotSupportedException)
                {
                    return null;
                }
            }
        }
    }
}
