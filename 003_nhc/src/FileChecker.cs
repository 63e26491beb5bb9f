/*
 * Checks at startup that the program's required DLLs, language resource and tool executables exist
 * under the program directory, and stops the process at the first one that is missing.
 * CheckAllFiles calls apriori_files_exists, which passes each relative file name to file_exists in
 * a fixed order. file_exists builds the full path from Program.ProgramDirectory, so
 * Program.InitializeProcess must have run first to set that directory and Program.CurrentProcess.
 * If a file is absent, an error dialog is shown and the current process is killed.
 */
using System.Security.Principal;
using System.IO;
using System.Windows.Forms;

using TALVALIX;

namespace SOLVAVIA
{
	/// <summary>
	/// Holds no state; all checks run against Program.ProgramDirectory and only the constant names
	/// below.
	/// </summary>
	public static class FileChecker   //   files
	{

		// ==========================================================================================================================
		#region file_constants // 
		// ==========================================================================================================================
		// ==========================================================
		private const string ProgramFile = "nhcProgram.dll"  ;	// core program
		private const string MainFile = "talvaLix.dll"     ;	// main definitions (class, structures, objects ...)
		private const string DefinitionFile = "dorbeZo.dll";	// DLL for DEFINITION
		      

		/// <summary>
		/// Relative names may use a backslash for a subfolder; file_exists converts it to the
		/// platform's separator before checking.
		/// </summary>
		private const string LanguageFile = @"lang\lang.resources";	// default language file
		      
		/// <summary>
		/// Both the 32-bit and the 64-bit lexer are required, whichever bitness the process runs
		/// as.
		/// </summary>
		private const string SciLexer32File = "SciLexer32.dll"  ;	// editor
		private const string SciLexer64File = "SciLexer64.dll"  ;

		private const string ScintillaFile = "ScintillaNet.dll";	// editor

		/// <summary>
		/// Tool paths lie in subfolders of the program directory, like the language file.
		/// </summary>
		private const string CpuCheckFile = @"tools\cpucheck.exe";
		private const string IaslFile = @"acpi\iASL\iasl.exe";
		// ==========================================================

		#endregion file_constants
		// ==========================================================================================================================

		// ==========================================================================================================================
		#region functions  // 
		// ==========================================================================================================================
    
		public static void CheckAllFiles()
		{
			// Returns only if every listed file exists; otherwise the process is killed inside the
			// check.
			apriori_files_exists();
		} // public static void CheckAllFiles()

		// ==========================================================================================================================
		// only here are fixed defined files
		// ==========================================================================================================================
    private static void apriori_files_exists()
		{
			// Checked in this order, so the dialog reports only the first missing file and the
			// later ones are never tested.
			file_exists(ProgramFile); // `nhcProgram.dll`
			file_exists(MainFile); // `talvaLix.dll`
			file_exists(DefinitionFile); // `dorbeZo.dll`
			file_exists(SciLexer32File); // `SciLexer32.dll`
      file_exists(SciLexer64File); // `SciLexer64.dll`
			file_exists(ScintillaFile); // `ScintillaNet.dll`
			file_exists(LanguageFile); // `lang.default`
			file_exists(CpuCheckFile); // `tools.cpucheck`
			file_exists(IaslFile); // `iasl.acpi`
		} // private static void apriori_files_exists() {


		// ==========================================================================================================================
		// check for file existence
		// ==========================================================================================================================
		private static void file_exists(string fileName)
		{
			// ProgramDirectory already ends with a separator, so plain concatenation works; for
			// example "lang\lang.resources" becomes "lang/lang.resources" where the separator is
			// '/', and stays unchanged on Windows.
			string path = Program.ProgramDirectory + fileName.Replace('\\', Path.DirectorySeparatorChar);

	    // ------------------------------------------------------------------------------------------------
	    // file not exist
	    // ------------------------------------------------------------------------------------------------
	    if (!File.Exists(path))
	    {
	      // The message blocks until the user presses OK, so the process ends only after the error
	      // has been seen.
	      MessageBox.Show("ERROR -> File not found: " + path, DORBEZO.Definitions.Titles.Error,
	                     MessageBoxButtons.OK, MessageBoxIcon.Error);

	      // Kill ends the current process at once, so nothing after this point in startup runs and
	      // Main never reaches Application.Run.
	      Program.CurrentProcess.Kill();
			} // if (!File.Exists(path)) {
		} // private static void file_exists(string fileName) {

		#endregion functions
		// ==========================================================================================================================
	} // public static class FileChecker
} // namespace SOLVAVIA
