using System;
using System.IO;
using System.IO.Compression;
using System.Text;

namespace TALVALIX
{
    /// <summary>
    /// Unpacks the ASL source code that NHC stores with its virtual methods: the value of a
    /// <c>public static string SourceCode = "...";</c> line, Base64 of the GZip-compressed UTF-8 text
    /// (the AML method decompressor finds these lines). Returns null for a value that is not such data.
    /// </summary>
    public static class CommentParser
    {
        public static string Decompress(string value)
        {
            if (string.IsNullOrEmpty(value))
                return null;
            try
            {
                byte[] packed = Convert.FromBase64String(value.Trim());
                using (var input = new MemoryStream(packed))
                using (var gzip = new GZipStream(input, CompressionMode.Decompress))
                using (var reader = new StreamReader(gzip, Encoding.UTF8))
                    return reader.ReadToEnd();
            }
            catch (FormatException)
            {
                return null;
            }
            catch (InvalidDataException)
            {
                return null;
            }
        }
    }
}
