using NHC_PROGRAM;

namespace TALVALIX.Backend
{
    public static partial class Connection
    {
        public static partial class Accessors
        {
            public static class Storage
            {
                public static class ResultStore
                {
                    /// <summary>Saves exported texts to files.</summary>
                    public static class TextStore
                    {
                        public static bool SetNames(string file, string text)
                        {
                            return TextFiles.Write(file, text);
                        }

                        /// <summary>Saves the characters first..last (inclusive) of text.</summary>
                        public static bool SetBlob(string file, int first, int last, string text)
                        {
                            return TextFiles.Write(file, first, last, text);
                        }

                        /// <summary>Saves the bytes first..last (inclusive) of an editor's text (RawText).</summary>
                        public static bool SetBlob(string file, int first, int last, byte[] data)
                        {
                            return TextFiles.Write(file, first, last, data);
                        }

                        public static bool Delete(string file)
                        {
                            return TextFiles.Delete(file);
                        }
                    }
                }
            }
        }
    }
}
