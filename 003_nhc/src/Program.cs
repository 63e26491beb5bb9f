/*
 * Starts the Windows Forms application: it sets up rendering, records the current process and
 * program directory, and reads command-line switches into LaunchOptions. It then verifies the
 * required files and runs HardwareControlForm until that form closes. The order in Main matters,
 * because ParseArguments writes to CurrentProcess and FileChecker reads ProgramDirectory, and both
 * are set only by InitializeProcess. Each recognized switch is handed to
 * DORBEZO.StringTools.AddArgument together with one shared arguments string, which ends up in the
 * current process's StartInfo.Arguments. Callbacks exposes a static entry point that forwards to
 * the running form.
 */
using System;
using System.Linq;
using System.Diagnostics;
using System.Security.Principal;
using System.IO;
using System.Windows.Forms;

using TALVALIX;

namespace SOLVAVIA
{
  public static partial class Program
  {
    /// <summary>
    /// 1024 * 1024 * 15 = 15,728,640 bytes.
    /// </summary>
    public const ulong MemoryLimit = 1024 * 1024 * 15;  // 15 MB

    /// <summary>
    /// Static flags set only by ParseArguments; each stays false unless its exact, case-sensitive
    /// switch appears on the command line.
    /// </summary>
    public static class LaunchOptions  // parameter, which was set at start time
    {
      public  static bool Show;  // -show, -s or -open
      public static bool Uninstall;  // -uninstall or -u
      public static bool RemoveService;  // -RemoveService
      public static bool Restart;  // -nhcRestart
      public static bool StartupTime;  // -StartupTime
      public static bool AdminRights;  // -AdminRights 
      public static bool Log;  // -log

      /// <summary>
      /// Set only when -open is followed by another argument, which is stored here unchanged.
      /// </summary>
      public static string Arguments;  // name to file to open
    }


    // ==========================================================================================================================
    // global variables for program
    // ==========================================================================================================================
    // =====================================================

    public static int ExitCode;
    // =====================================================

    [STAThread]
    private static void Main(string[] args)
    {
      // Both rendering calls must come before any form or control is created, which is why they
      // precede everything else in Main.
      Application.EnableVisualStyles();
      Application.SetCompatibleTextRenderingDefault(false);

      // ==========================================================================================================================
      // set objects
      // ==========================================================================================================================
      // ************************************************************************************************
      InitializeProcess();
      // ************************************************************************************************
      // ==========================================================================================================================

			// ==========================================================================================================================
			// check parameter
			// ==========================================================================================================================
			// ************************************************************************************************
			ParseArguments(args);
			// ************************************************************************************************
			// ==========================================================================================================================



      // check files

			FileChecker.CheckAllFiles();

      // Blocks until the main form closes; it is reached only if every file check passed.
      Application.Run(new HardwareControlForm());

    } // private static void Main(string[] args)



    /// <summary>
    /// Must run before ParseArguments and FileChecker, which use CurrentProcess and
    /// ProgramDirectory.
    /// </summary>
    private static void InitializeProcess()
    {
      CurrentProcess = Process.GetCurrentProcess();
      // The directory of the assembly plus a trailing separator, for example "C:\app\prog.exe"
      // gives "C:\app\", so file names can be appended directly.
      ProgramDirectory = Path.GetDirectoryName(typeof(Program).Assembly.Location) + Path.DirectorySeparatorChar;
      // Shares the same directory and process object with the TALVALIX launcher.
      TALVALIX.AppLauncher.ProcessLabel = ProgramDirectory;
      TALVALIX.AppLauncher.MainProcess = CurrentProcess;

     
    } // private static void InitializeProcess()  
    

    /// <summary>
    /// Fills LaunchOptions from args and collects every recognized switch into one string; an
    /// unknown argument matches no case and is skipped without being recorded.
    /// </summary>
    private static void ParseArguments(string[] args)
    {
      // return, if no parameters given
      if (args == null)
        return;

      // With no arguments the method returns before StartInfo.Arguments is touched.
      if (args.Length == 0)
        return;
       

      // Starts as null and is passed by ref to AddArgument for every recognized switch; if no
      // switch matches, null is what gets stored at the end.
      string arguments = null;
      int index = 0;
      for (; index < args.Length; index++)
      {
   

       
				// Matching is exact and case-sensitive, so "-Log" or "-U" fall through without
				// effect.
				switch (args[index])
				{
					// ------------------------------------------------------------------------------------------------
					// for uninstall
					// ------------------------------------------------------------------------------------------------
					case "-uninstall":
        	case "-u"  :
						DORBEZO.StringTools.AddArgument(args[index], ref arguments);
						LaunchOptions.Uninstall = true;

						continue;

					// ------------------------------------------------------------------------------------------------
					// for service removal
					// ------------------------------------------------------------------------------------------------
					case "-RemoveService":
						DORBEZO.StringTools.AddArgument(args[index], ref arguments);
						LaunchOptions.RemoveService = true;

						continue;

					// Recorded in the argument string only; no LaunchOptions flag is set.
					case "-RemoveProcessorDll":
						DORBEZO.StringTools.AddArgument(args[index], ref arguments);

						continue;
         
					// ------------------------------------------------------------------------------------------------
					// for restart
					// ------------------------------------------------------------------------------------------------
					case "-nhcRestart":
						DORBEZO.StringTools.AddArgument(args[index], ref arguments);
						LaunchOptions.Restart = true;

						continue;

					// Like -RemoveProcessorDll, this switch is only recorded and sets no flag.
					case "-nhcRestart2":
						DORBEZO.StringTools.AddArgument(args[index], ref arguments);

						continue;

					// ------------------------------------------------------------------------------------------------
					// for startup time
					// ------------------------------------------------------------------------------------------------
					case "-StartupTime":
						DORBEZO.StringTools.AddArgument(args[index], ref arguments);
						LaunchOptions.StartupTime = true;

						continue;

					// ------------------------------------------------------------------------------------------------
					// set true, if program starts with admin rights
					// important: this is only to identify, because we use start args to get admin rights
					// ------------------------------------------------------------------------------------------------
					case "-AdminRights":
						DORBEZO.StringTools.AddArgument(args[index], ref arguments);
						LaunchOptions.AdminRights = true;

						continue;

					// ------------------------------------------------------------------------------------------------
					// if -log, log all actions
					// ------------------------------------------------------------------------------------------------
					case "-log":
						DORBEZO.StringTools.AddArgument(args[index], ref arguments);
						LaunchOptions.Log = true;

						continue;

					// ------------------------------------------------------------------------------------------------
					// if -show, show editor
					// ------------------------------------------------------------------------------------------------
					case "-show":
					case "-s":
						DORBEZO.StringTools.AddArgument(args[index], ref arguments);
						LaunchOptions.Show = true;

						continue;

					// ------------------------------------------------------------------------------------------------
					// for args -open
					// ------------------------------------------------------------------------------------------------
					case "-open":
						// The switch itself is always recorded, even when no file name follows it.
						DORBEZO.StringTools.AddArgument(args[index], ref arguments);

						// ------------------------------------------------------------------------------------------------
						// filpath is in next parameter
						// ------------------------------------------------------------------------------------------------
						if (index + 1 < args.Length)
						{
							// The loop index is not advanced here, so the file name is tested
							// against the cases again on the next pass; an ordinary path matches
							// none and is skipped.
							DORBEZO.StringTools.AddArgument(args[index + 1], ref arguments);
				
							LaunchOptions.Show = true; // set true, because next parameter is file name to open
							// For example "-open C:\a.txt" sets Show to true and Arguments to
							// "C:\a.txt"; a bare "-open" at the end leaves both unchanged.
							LaunchOptions.Arguments = args[index + 1];
						}
          
						continue;
        } // switch (args[index])

      } // for (; index < args.Length; index++)

      // Stores the collected switches, in the order they appeared, on the current process's start
      // info.
      CurrentProcess.StartInfo.Arguments = arguments;

    } // private static void ParseArguments(string[] args)


		// ==========================================================================================================================
		// calls from NHC_PROGRAM nhc_obj by ref
		// ==========================================================================================================================
		public static class Callbacks
		{
			/// <summary>
			/// Forwards directly to HardwareControlForm.Instance and does nothing else itself.
			/// </summary>
			public static void ProcessMessages()
			{
				HardwareControlForm.Instance.ProcessMessages();
			}
		} // public static class Callbacks
		// ==========================================================================================================================

  }  //   public static class Program 

} // namespace SOLVAVIA
