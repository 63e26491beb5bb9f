/*
 * Coordinates how the program reacts to power events. PowerNotifier starts two listeners and sets
 * a shared active flag, and both listeners check that flag before acting. The first listener takes
 * power mode changes from the system and from NHC_PROGRAM's watcher. It forwards the mode to
 * whichever handlers are ready, and it resets a global cache on resume or status change. The
 * second listener registers a power setting notification on the main form's window. It skips the
 * first callback and asks both handlers to stop their active sensor on later ones.
 */
namespace SOLVAVIA
{
	public class PowerMonitor
	{
		public static class PowerNotifier
		{
			public static void Start()
			{
				PowerModeSubscription.Start();
				DisplayStateMonitor.Start();
				// The flag is set after both listeners start and cleared before they stop, so
				// callbacks during either step are ignored.
				isActive = true;
			}


			public static void Stop()
			{
				isActive = false;
				DisplayStateMonitor.Stop();
				PowerModeSubscription.Stop();
			}


			internal static bool IsActive
			{
				get
				{
					return isActive;
				}
			}


			private static bool isActive;
		}

		internal static class PowerModeSubscription
		{
			public static void Start()
			{
				if (isSubscribed)
					return;
				Microsoft.Win32.SystemEvents.PowerModeChanged += new(OnPowerModeChanged);
				NHC_PROGRAM.PowerStatusWatcher.PowerModeChanged += new(OnPowerModeChanged);
				isSubscribed = true;
			}


			public static void Stop()
			{
				if (!isSubscribed)
					return;
				isSubscribed = false;
				// A new delegate over the same static method still detaches the handler, because
				// delegates compare by method and target.
				Microsoft.Win32.SystemEvents.PowerModeChanged -= new(OnPowerModeChanged);
				NHC_PROGRAM.PowerStatusWatcher.PowerModeChanged -= new(OnPowerModeChanged);
			}


			private static void OnPowerModeChanged(object sender, Microsoft.Win32.PowerModeChangedEventArgs e)
			{
				if (!isSubscribed)
					return;
				if (PowerMonitor.PowerNotifier.IsActive == false)
					return;
				if (SOLVAVIA.HardwareControlForm.isProgramInterfaceReady)
					NHC_PROGRAM.PowerModeHandler.OnPowerModeChanged(e.Mode);
				switch (e.Mode)
				{
					case Microsoft.Win32.PowerModes.Resume:
					case Microsoft.Win32.PowerModes.StatusChange:
						// The bool returned here is passed back to ForceUnlock after the cache
						// reset, so the two calls bracket the reset.
						bool state = Sync.ForceUnlock();
						TALVALIX.CacheHub.ValueCache.Reset_Global();
						Sync.ForceUnlock(state);
						break;
				}
				if (TALVALIX.ProgramHostForm.IsOpen)
					TALVALIX.PowerModeHandler.OnPowerModeChanged(e.Mode);
			}


			private static bool isSubscribed;
		}

		internal static class DisplayStateMonitor
		{
			public static void Start()
			{
				if ((int)OsInfo.WindowsVersion < 4)
					return;
				if (isRegistered)
					return;
				// HardwareControlForm.Instance must already have a window handle before Start
				// runs.
				notificationHandle = Native.NativeMethods.RegisterPowerSettingNotification(SOLVAVIA.HardwareControlForm.Instance.Handle, ref powerSettingGuid, 0U);
				isRegistered = true;
				displayState = DisplayState.Inactive;
			}


			public static void Stop()
			{
				if (isRegistered == false)
					return;
				displayState = DisplayState.Inactive;
				isRegistered = false;
				Native.NativeMethods.UnregisterPowerSettingNotification(notificationHandle);
			}


			public static void OnPowerSettingChanged()
			{
				if (isRegistered == false)
					return;
				if (PowerMonitor.PowerNotifier.IsActive == false)
					return;
				// Start and Stop reset the state to Inactive, so the first callback after each
				// registration only marks it Active.
				if (displayState == DisplayState.Inactive)
				{
					displayState = DisplayState.Active;
					return;
				}
				if (SOLVAVIA.HardwareControlForm.isProgramInterfaceReady)
					NHC_PROGRAM.PowerModeHandler.StopActiveSensor();
				if (TALVALIX.ProgramHostForm.IsOpen)
					TALVALIX.PowerModeHandler.StopActiveSensor();
			}


			private static bool isRegistered;
			private static nint notificationHandle;
			private static System.Guid powerSettingGuid = new System.Guid("02731015-4510-4526-99e6-e5a17ebd1aea");
			private static DisplayState displayState = DisplayState.Inactive;

			internal enum DisplayState
			{
				Inactive,
				Active
			}
		}
	}
}
