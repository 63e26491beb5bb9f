using System;
using System.IO;
using System.IO.Compression;
using System.Text;

namespace TALVALIX
{
    /// <summary>Unpacks an NHC method's SourceCode value (Base64 of GZip UTF-8); null for other values.</summary>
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
