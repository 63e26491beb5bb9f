using System;
using System.Windows.Forms;

namespace SOLVAVIA
{
	// The periodic work of nhc.exe: starts the tray icons and drives the clock that refreshes them, the idle gate
	// and the open main window page once a second.
	public static class ControlManager
	{
		public static void Start()
		{
			Notify_Icon.Start();
			Clock.Start();
		}

		// after a settings change: the tray re-reads its sensors and texts
		public static void Process()
		{
			Notify_Icon.Initialize();
		}

		public static void Stop()
		{
			Clock.Stop();
			Notify_Icon.Stop();
		}
	}

	public static class Clock
	{
		public const int Interval = 1000;

		private static Timer timer;

		public static void Start()
		{
			if (timer != null)
				return;
			timer = new Timer();
			timer.Interval = Interval;
			timer.Tick += new EventHandler(OnTimerTick);
			timer.Start();
		}

		public static void Stop()
		{
			if (timer == null)
				return;
			timer.Stop();
			timer.Dispose();
			timer = null;
		}

		// one refresh step: tray icons, idle gate, the page shown in the main window
		public static void Tick()
		{
			Notify_Icon.Refresh();
			Gate.Pulse();
			HardwareControlForm.Instance.RefreshMain();
		}

		private static void OnTimerTick(object sender, EventArgs e)
		{
			bool hasLock = Sync.ForceUnlock();
			Tick();
			Sync.ForceUnlock(hasLock);
		}
	}
}
