/*
 * Brings the application's subsystems up and down in a fixed order and runs one processing pass on
 * demand, with each entry point wrapped in the Sync lock. Start, Exit and Process each try to take
 * the shared lock through Sync.ForceUnlock and release it only if that call got it. This way a
 * caller that already holds the lock doesn't give it up. The started flag makes Initialize and
 * Shutdown do their work once per start/stop pair.
 */
namespace SOLVAVIA
{
    using static SOLVAVIA.NotebookControl.Support;
    using DORBEZO;

    public class AppHost
    {
        public class Lifecycle
        {
            /// <summary>
            /// Set by Initialize and cleared by Shutdown, so a second Start or a second Exit in a
            /// row does nothing.
            /// </summary>
            private static bool started;

            public enum ShutdownMode
            {
                Graceful,
                Immediate
            }

            public static void Start()
            {
                // On the first Start the lock handles don't exist yet, so every lock call sees
                // zero handles and returns false. hasLock is therefore false and nothing is
                // released afterwards.
                bool hasLock = Sync.ForceUnlock();
                Initialize();
                Sync.ForceUnlock(hasLock);
            }

            public static void Exit()
            {
                Exit(ShutdownMode.Graceful);
            }

            public static void Exit(ShutdownMode mode)
            {
                bool hasLock = Sync.ForceUnlock();

                Shutdown();
                // Only Graceful mode kills the current process after shutdown; Immediate returns
                // to the caller with the subsystems stopped.
                if (mode == ShutdownMode.Graceful)
                {
                    Program.CurrentProcess.Kill();
                }

                // Shutdown has already deleted the handles, so even with hasLock true the release
                // finds a zero handle and returns false.
                Sync.ForceUnlock(hasLock);
            }

            public static void Process(ProfileDefinitions.ChangeKind reason)
            {
                bool hasLock = Sync.ForceUnlock();

                // Every pass ticks the clock, then runs control, then monitoring. A Display change
                // is also forwarded to the main window, but only when the form is shown.
                Clock.Tick();
                ControlManager.Process();
                MonitoringManager.Process();

                if (reason == ProfileDefinitions.ChangeKind.Display && HardwareControlForm.Instance.IsShown)
                {
                    HardwareControlForm.Instance.mainWindow.HandleRequest(reason);
                }

                Sync.ForceUnlock(hasLock);
            }

            private static void Initialize()
            {
                if (!started)
                {
                    started = true;
                    bool log = Program.LaunchOptions.Log;

                    if (log)
                        LogFile.WriteCode(LogCode.CreatingHandles);
                    // Handles are created first so that the lock calls made by later Process and
                    // Exit calls have real semaphores to work on.
                    Sync.CreateHandles();

                    if (log)
                        LogFile.WriteCode(LogCode.StartingControl);
                    ControlManager.Start();

                    if (log)
                        LogFile.WriteCode(LogCode.InitializingGate);
                    Gate.Initialize();

                    if (log)
                        LogFile.WriteCode(LogCode.StartingMessenger);
                    NotebookControl.NotebookMessenger.Register();

                    if (log)
                        LogFile.WriteCode(LogCode.StartingUpdateChecker);
                    NotebookControl.UpdateChecker.Initialize();

                    if (log)
                        LogFile.WriteCode(LogCode.StartingMonitoring);
                    MonitoringManager.Start();

                    if (log)
                        LogFile.WriteCode(LogCode.StartingPowerNotifier);
                    PowerMonitor.PowerNotifier.Start();

                    if (log)
                        LogFile.WriteCode(LogCode.StartingHelperService);
                    Services.ServiceHost.HelperService.Start();

                    if (log)
                        LogFile.WriteCode(LogCode.StartingMainService);
                    Services.ServiceHost.MainService.Start();
                }
            }

            private static void Shutdown()
            {
                if (started)
                {
                    started = false;
                    // The interface is marked not ready before anything is stopped.
                    HardwareControlForm.isProgramInterfaceReady = false;
                    // Services stop before the notifier, monitoring and control. The lock handles
                    // are deleted after those, and the single-instance guard is released last.
                    Services.ServiceHost.MainService.Stop();
                    Services.ServiceHost.HelperService.Stop();
                    PowerMonitor.PowerNotifier.Stop();
                    MonitoringManager.Stop();
                    ControlManager.Stop();
                    Sync.DeleteHandles();
                    ServiceManager.SingleInstanceGuard.Release();
                }
            }
        }
    }
}
