using System.Collections.Generic;
using System.IO;

namespace TALVALIX
{
    /// <summary>Reads a text file as lines (the ACPI source view); null when the file cannot be read.</summary>
    public static class FileReader
    {
        public static List<string> ReadAllLines(string path)
        {
            try
            {
                return new List<string>(File.ReadAllLines(path));
            }
            catch (IOException)
            {
                return null;
            }
            catch (System.UnauthorizedAccessException)
            {
                return null;
            }
        }
    }
}
