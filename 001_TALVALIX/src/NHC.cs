namespace TALVALIX
{
    /// <summary>Names of the program's folders.</summary>
    public static class NHC
    {
        /// <summary>The program's folder in the user's application data.</summary>
        public const string Config_Folder_Name = "Notebook Hardware Control";
    }
}
