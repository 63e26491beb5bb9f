using System.Windows.Forms;

namespace SOLVAVIA.Services
{
	// What nhc.exe offers while it runs: the main service (its entry points for the backend) and the update check on a worker.
	public static class ServiceHost
	{
		public static class MainService
		{
			public static void Start()
			{
				NHC_PROGRAM.Host.FormType = HardwareControlForm.FormType;
			}

			public static void Stop()
			{
				NHC_PROGRAM.Host.FormType = null;
			}
		}

		public static class HelperService
		{
			private static bool started;
			private static bool pending;

			public static void Start()
			{
				started = true;
				if (pending)
				{
					pending = false;
					CheckForUpdates();
				}
			}

			public static void Stop()
			{
				started = false;
				pending = false;
			}

			public static void CheckForUpdates()
			{
				if (!started)
				{
					pending = true;
					return;
				}
				Timer timer = new Timer();
				timer.Interval = 1;
				timer.Tick += delegate
				{
					timer.Dispose();
					new System.Threading.Thread(NotebookControl.UpdateChecker.ShowUpdateNotice) { IsBackground = true }.Start();
				};
				timer.Start();
			}
		}
	}
}

namespace SOLVAVIA
{
	// Service mode: the tray reads the service's sensor channel; the engine reads the processor's core count and
	// highest clock once, so the first tray icons have their scale.
	public static class SensorHub
	{
		public static class Engine
		{
			public static int CoreCount;
			public static int MaxClock;

			public static bool Initialize()
			{
				CoreCount = ProgramInterface.Bridge.Channels.SensorData.ReadFirstCount();
				MaxClock = ProgramInterface.Bridge.Channels.SensorData.ReadSecondCount();
				return CoreCount > 0;
			}
		}
	}
}

namespace SOLVAVIA
{
	// The licence gate of nhc.exe's licensed features (idle mode switching): open only for a registered copy;
	// the registration check stays in force.
	public static class FlagRules
	{
		public delegate bool Rule();

		public static Rule ForceRefCheck = new Rule(IsRegistered);

		private static bool IsRegistered()
		{
			return NHC_PROGRAM.Registration.IsRegistered;
		}
	}
}
