using System;
using System.Diagnostics;
using System.IO;
using System.ServiceProcess;
using System.Threading;
using Microsoft.Win32;

namespace SOLVAVIA
{
    internal class ServiceManager
    {
        public static bool TryRemoveService(ServiceAction action)
        {
            bool isServiceRemoved = TALVALIX.ServiceControl.IsStopped(Constants.Names.ServiceProcess);
            if (isServiceRemoved)
            {
                return true;
            }
            if (action == ServiceAction.Uninstall)
            {
                return false;
            }
            if (!File.Exists(Program.ProgramDirectory + Constants.Names.ServiceExecutable))
            {
                return false;
            }

            bool hasRegistryEntry = false;
            try
            {
                RegistryKey key = Registry.LocalMachine.OpenSubKey("SYSTEM\\CurrentControlSet\\Services\\" + Constants.Names.ServiceName);
                if (key != null && key.ValueCount > 0)
                {
                    hasRegistryEntry = true;
                }
            }
            catch
            {
                hasRegistryEntry = false;
            }
            if (!hasRegistryEntry)
            {
                return false;
            }

            try
            {
                ServiceController controller = new ServiceController(Constants.Names.ServiceName);
                if (controller.Status == ServiceControllerStatus.Stopped)
                {
                    return false;
                }
                if (controller.Status == ServiceControllerStatus.StopPending)
                {
                    return false;
                }
            }
            catch
            {
            }

            int num = 0;
            while (num < 3000)
            {
                isServiceRemoved = TALVALIX.ServiceControl.IsStopped(Constants.Names.ServiceProcess);
                if (isServiceRemoved)
                {
                    return true;
                }
                Thread.Sleep(100);
                num++;
            }

            Lang.Messages.ShowError("ERROR_SERVICE_COMMUNICATION", Lang.Messages.TextKind.ResourceKey);
            string fileName = Program.ProgramDirectory + "nhc.exe";
            Process.Start(fileName, "-RemoveService");
            return false;
        }

        public static void EnsureAdminRights()
        {
            if (Program.LaunchOptions.AdminRights && !TALVALIX.AdminChecker.IsAdministrator())
            {
                Lang.Messages.ShowError("ADMIN_RIGHTS_NHC_RESTART_FAILED", Lang.Messages.TextKind.ResourceKey);
                Program.CurrentProcess.Kill();
            }
        }

        public enum ServiceAction
        {
            Install = 0,
            Uninstall = 1
        }

        public static class SingleInstanceGuard
        {
            private static Mutex mutex;
            private static bool ownsMutex;

            public static bool OwnsMutex
            {
                get
                {
                    return ownsMutex;
                }
            }

            public static bool Acquire()
            {
                return Acquire(10, false);
            }

            public static bool Acquire(int timeoutSeconds, bool uninstalling)
            {
                string name = Constants.Names.MutexPrefix + "_" + Environment.UserName;
                mutex = TALVALIX.ServiceControl.CreateMutex(name, ref ownsMutex);
                if (ownsMutex)
                {
                    return ownsMutex;
                }

                if (Program.LaunchOptions.Restart)
                {
                    int attempts = timeoutSeconds * 10;
                    int num = 0;
                    while (num < attempts)
                    {
                        Thread.Sleep(100);
                        mutex = TALVALIX.ServiceControl.CreateMutex(name, ref ownsMutex);
                        if (ownsMutex)
                        {
                            break;
                        }
                        num++;
                    }
                }

                if (!ownsMutex)
                {
                    bool notified = NotebookControl.NotebookMessenger.SendBroadcast(0xFFFF0000u, 1u);
                    if (!notified)
                    {
                        if (uninstalling)
                        {
                            Lang.Messages.ShowError("ERROR_NHC_UNINSTALL_RUNNING", Lang.Messages.TextKind.ResourceKey);
                        }
                        else
                        {
                            Lang.Messages.ShowError("ERROR_NHC_ALREADY_RUNNING", Lang.Messages.TextKind.ResourceKey);
                        }
                    }
                }
                return ownsMutex;
            }

            public static bool Release()
            {
                if (mutex == null)
                {
                    return true;
                }
                try
                {
                    mutex.Close();
                    mutex = null;
                    return true;
                }
                catch
                {
                    return false;
                }
            }
        }
    }

    public static partial class ImageResources
    {
        public static void DisposeImages()
        {
            nhcImages.Dispose();
            NotifyIcons_Images.Dispose();
            Monitoring_Menu_Images.Dispose();
        }
    }
}
