/*
 * Hidden host form that boots the hardware control program. The window is borderless, minimized,
 * zero-sized and not in the taskbar. The constructor runs the startup sequence from the launch
 * options. It handles service removal, uninstall and restart, which end by killing the process. It
 * then checks rights and the single instance, and connects the Bridge either to the installed
 * service or to an in-process host launcher. It then starts the app lifecycle. The static Try*
 * entry points route numeric command, request and render ids to the dispatch methods, or forward
 * reads, writes and calls to the Bridge client. The form also creates and tears down the visible
 * ProgramHostForm on demand, and forwards custom window messages.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using SOLVAVIA.ProgramInterface;
using SupportLog = SOLVAVIA.NotebookControl.Support.LogFile;
using LogCode = SOLVAVIA.NotebookControl.Support.LogCode;

namespace SOLVAVIA
{
	public partial class HardwareControlForm : FormBase
	{
		private System.ComponentModel.IContainer components;
		/// <summary>
		/// Argument stored by a RequestId.StoreArgument request, read by the next service command.
		/// Any other request clears it.
		/// </summary>
		private object pendingArgument;
		private bool isShown;
		private Type hostType;
		/// <summary>
		/// Set while the main window is opening or closing. It makes repeated show or hide calls
		/// return early until the Shown or FormClosed handler resets it.
		/// </summary>
		private bool isBusy;
		private PleaseWaitDialog waitForm;
		/// <summary>
		/// Visible program window. It exists only between ShowMainWindow(true) and
		/// OnMainWindowClosed; otherwise it is null.
		/// </summary>
		internal TALVALIX.ProgramHostForm mainWindow;
		/// <summary>
		/// Only created when the service is unavailable. Its runtime type becomes hostType, which
		/// is passed to Bridge.Connect and to ProgramHostForm.
		/// </summary>
		private NHC_PROGRAM.HostLauncher hostLauncher;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}

			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.SuspendLayout();
			// 
			// HardwareControlForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(0, 0);
			this.DoubleBuffered = true;
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.Manual;
			this.Text = "Notebook Hardware Control";
			this.WindowState = System.Windows.Forms.FormWindowState.Minimized;
			this.Load += new EventHandler(On_MainFormLoad);
			this.ResumeLayout(false);
		}

		#endregion

        /// <summary>
        /// Accepts a command only when a form instance exists and the top byte of the id matches
        /// CommandId.Category. Otherwise it returns false without dispatching. The Sync lock is
        /// forced open for the call, and the state returned by ForceUnlock is passed back
        /// afterwards to restore it.
        /// </summary>
        public static bool TryDispatch(CommandId command, ref object value)
        {
            if (Instance != null)
            {
                if (((uint)command & 0xFF000000u) == (uint)CommandId.Category)
                {
                    bool previous = Sync.ForceUnlock();

                    bool result = Instance.DispatchCommand(command, ref value);

                    Sync.ForceUnlock(previous);

                    return result;
                }
            }
            return false;
        }
        /// <summary>
        /// Same gate and unlock/restore pattern as TryDispatch, applied to RequestId values and
        /// DispatchRequest.
        /// </summary>
        public static bool TryDispatchCall(RequestId request, object value)
        {
            if (Instance != null)
            {
                if (((uint)request & 0xFF000000u) == (uint)RequestId.Category)
                {
                    bool previous = Sync.ForceUnlock();

                    bool result = Instance.DispatchRequest(request, value);

                    Sync.ForceUnlock(previous);

                    return result;
                }
            }
            return false;
        }
        /// <summary>
        /// Same gate and unlock/restore pattern, applied to RenderId values and DispatchQuery.
        /// </summary>
        public static bool TryDispatchQuery(RenderId render)
        {
            if (Instance != null)
            {
                if (((uint)render & 0xFF000000u) == (uint)RenderId.Category)
                {
                    bool previous = Sync.ForceUnlock();

                    bool result = Instance.DispatchQuery(render);

                    Sync.ForceUnlock(previous);

                    return result;
                }
            }
            return false;
        }
        /// <summary>
        /// When the Bridge is not ready, value is left untouched and false is returned. Otherwise
        /// value is replaced by the client's read result and true is returned, whatever that result
        /// is.
        /// </summary>
        public static bool TryInvoke(ValueId id, ref object value)
        {
            if (Bridge.IsReady)
            {
                value = Bridge.Client.Read(id);
                return true;
            }
            return false;
        }
        /// <summary>
        /// Short-circuits to false before touching Bridge.Client when the Bridge is not ready.
        /// </summary>
        public static bool TryApply(WriteId id, object value)
        {
            return Bridge.IsReady && Bridge.Client.Write(id, value);
        }
        public static bool TryQuery(FunctionId id)
        {
            return Bridge.IsReady && Bridge.Client.Call(id);
        }
        /// <summary>
        /// Routes on the upper 16 bits of the id. For example, 0x04010007 masked with 0xFFFF0000
        /// gives 0x04010000, which goes to ServiceDispatcher.ManageService together with the
        /// argument stored earlier. Every other group returns false. pendingArgument is not cleared
        /// here, so the same stored value is seen by further commands until the next request.
        /// </summary>
        public bool DispatchCommand(CommandId command, ref object value)
        {
            UInt32 group_hi16 = (UInt32)command & 0xFFFF0000;

            switch (group_hi16)
            {
                case 0x4010000:
                    {
                        return ServiceDispatcher.ManageService(command, pendingArgument, ref value);
                    }
                default:
                    break;
            }

            return false;
        }
        /// <summary>
        /// A StoreArgument request only records value for a later DispatchCommand and returns true.
        /// The order is store first, then send the command.
        /// </summary>
        public bool DispatchRequest(RequestId request, object value)
        {
            if (request == RequestId.StoreArgument)
            {
                pendingArgument = value;
                return true;
            }

            // Every non-store request drops the stored argument, even one that matches no group
            // below.
            pendingArgument = null;
            UInt32 group_hi16 = (UInt32)request & 0xFFFF0000;

            switch (group_hi16)
            {
                case 0x5010000:
                {
                    return ServiceDispatcher.HandleAction(request, value);
                }
                case 0x5020000:
                {
                    return Gate.Dispatch._HandleRequest(request, value);
                }
                case 0x5030000:
                {
                    return MonitoringManager.ModeHandler.HandleMode(request, value);
                }
                default:
                    break;
            }

            return false;
        }
        /// <summary>
        /// Routes on the upper 16 bits, like DispatchCommand. Groups other than the two below
        /// return false.
        /// </summary>
        public bool DispatchQuery(RenderId render)
        {
            UInt32 group_hi16 = (UInt32)render & 0xFFFF0000;
            switch (group_hi16)
            {
                case 0x6010000:
                {
                    return ServiceDispatcher.HandleMessage(render);
                }
                case 0x6020000:
                {
                    return Gate.Dispatch._HandleRender(render);
                }
                default:
                    break;
            }

            return false;
        }

        public bool IsShown
        {
            get { return isShown; }
        }
        public static Icon AppIcon
        {
            get
            {
                // Loads the icon resource once and caches it in the static field. The constructor
                // reads this property before any main window is built, so _hIcon is already set
                // when ShowMainWindow passes it on.
                if (_hIcon == null)
                {
                    _hIcon = nhcImages.nhc;
                }
                return _hIcon;
            }
        }

        public HardwareControlForm()
        {
            if (Program.LaunchOptions.StartupTime)
            {
                Windowing.StartupClock.Default.Start();
            }

            // Log lines are written only if the log file opened. The file is closed again at the
            // end of the constructor.
            bool logging = false;
            if (Program.LaunchOptions.Log)
            {
                ServiceManager.EnsureAdminRights();
                logging = SupportLog.TryOpenLogFile();
                if (logging)
                {
                    SupportLog.WriteCode(LogCode.Started);
                }
            }

            // The static Instance and FormType are set before the service and host branches,
            // because the Try* dispatch entry points and the HostLauncher depend on them.
            Instance = this;
            FormType = this.GetType();

            // Service removal mode. Unless an uninstall is also requested, this branch ends by
            // killing the process, optionally after starting a new nhc.exe.
            if (Program.LaunchOptions.RemoveService)
            {
                if (logging)
                {
                    SupportLog.WriteCode(LogCode.RemovingService);
                }
                System.Threading.Thread.Sleep(1000);
                Application.DoEvents();
                NHC_PROGRAM.HostLauncher.IsRelaunching = false;
                NHC_PROGRAM.Program.CurrentProcess = Program.CurrentProcess;
                NHC_PROGRAM.Program.ProgramDirectory = Program.ProgramDirectory;

                if (!Program.LaunchOptions.Uninstall)
                {
                    if (Program.LaunchOptions.Restart)
                    {
                        string arguments = null;
                        DORBEZO.StringTools.AddArgument("-nhcRestart", ref arguments);
                        DORBEZO.StringTools.AddArgument("-show", ref arguments);

                        if (Program.CurrentProcess.StartInfo.Arguments != null)
                        {
                            // The arguments are split on spaces, and only the token right after
                            // the first "-open" is carried over. For example, "-x -open a.cfg"
                            // adds "-open a.cfg" after "-nhcRestart -show".
                            string[] data = Program.CurrentProcess.StartInfo.Arguments.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                            if (data != null)
                            {
                                for (int i = 0; i < data.Length; i++)
                                {
                                    if (data[i] == "-open" && (i + 1) < data.Length)
                                    {
                                        string args = data[i] + " " + data[i + 1];
                                        DORBEZO.StringTools.AddArgument(args, ref arguments);
                                        break;
                                    }
                                }
                            }
                        }

                        NHC_PROGRAM.HostLauncher.IsRelaunching = true;
                        NHC_PROGRAM.ProcessTools.Launcher.Start(Program.ProgramDirectory + "nhc.exe", arguments, Program.ProgramDirectory);
                    }
                    Program.CurrentProcess.Kill();
                }
            }

            // Uninstall mode. It ends with Program.CurrentProcess.Kill on every path, so the
            // normal startup below is not reached.
            if (Program.LaunchOptions.Uninstall)
            {
                if (logging)
                {
                    SupportLog.WriteCode(LogCode.Uninstalling);
                }
                if (!Program.LaunchOptions.RemoveService)
                {
                    // When the service answers the uninstall, pending messages are flushed and
                    // cleared and the process is killed here. The broadcast and cleanup steps
                    // below then do not run.
                    isHardwareAvailable = ServiceManager.TryRemoveService(ServiceManager.ServiceAction.Uninstall);
                    if (isHardwareAvailable)
                    {
                        Bridge.Connect(BackendKind.Service, null);
                        if (Bridge.IsReady)
                        {
                            Bridge.Channels.Messages.FlushMessages();
                            Bridge.Channels.Messages.ClearMessages();
                            Program.CurrentProcess.Kill();
                        }
                    }
                }
                NotebookControl.NotebookMessenger.SendBroadcast(0xFFFF0000u, 0u);
                // Waits to acquire the single-instance guard and releases it immediately. This
                // gives other instances a chance to exit before cleanup.
                if (ServiceManager.SingleInstanceGuard.Acquire(5, true))
                {
                    ServiceManager.SingleInstanceGuard.Release();
                }
                NHC_PROGRAM.HostLauncher.IsRelaunching = false;
                NHC_PROGRAM.Program.CurrentProcess = Program.CurrentProcess;
                NHC_PROGRAM.Program.ProgramDirectory = Program.ProgramDirectory;
                NHC_PROGRAM.ProcessTools.Cleanup.Flush();
                Program.CurrentProcess.Kill();
            }

            if (logging)
            {
                SupportLog.WriteCode(LogCode.CheckingRights);
            }
            ServiceManager.EnsureAdminRights();

            if (logging)
            {
                SupportLog.WriteCode(LogCode.CheckingInstance);
            }
            // A second instance kills itself here.
            if (!ServiceManager.SingleInstanceGuard.Acquire())
            {
                Program.CurrentProcess.Kill();
            }

            if (logging)
            {
                SupportLog.WriteCode(LogCode.ConnectingService);
            }
            // The result decides the backend. If true, the Bridge talks to the Windows service and
            // the sensor engine starts. If false, an in-process HostLauncher backend is used
            // instead.
            isHardwareAvailable = ServiceManager.TryRemoveService(ServiceManager.ServiceAction.Install);
            if (isHardwareAvailable)
            {
                if (logging)
                {
                    SupportLog.WriteCode(LogCode.StartingService);
                }
                Bridge.Connect(BackendKind.Service, null);
                if (logging)
                {
                    SupportLog.WriteCode(LogCode.StartingMonitor);
                }
                SensorHub.Engine.Initialize();
            }
            else
            {
                if (logging)
                {
                    SupportLog.WriteCode(LogCode.ServiceUnavailable);
                }
                hostLauncher = new NHC_PROGRAM.HostLauncher(false, FormType, Program.CurrentProcess, Program.ProgramDirectory, SupportLog.LogStream);
                hostType = ((object)hostLauncher).GetType();

                if (logging)
                {
                    SupportLog.WriteCode(LogCode.StartingHost);
                }
                Bridge.Connect(BackendKind.Hosted, hostType);
            }

            // Without a ready Bridge, the program shows an error and kills itself.
            // isProgramInterfaceReady is set only when the Bridge is ready over the hosted
            // backend.
            if (!Bridge.IsReady)
            {
                Lang.Messages.ShowError("ERROR_PROGRAM_INTERFACE", Lang.Messages.TextKind.ResourceKey);
                Program.CurrentProcess.Kill();
            }
            else if (!isHardwareAvailable)
            {
                isProgramInterfaceReady = true;
            }

            if (logging)
            {
                SupportLog.WriteCode(LogCode.InterfaceReady);
            }

            // The language table comes from the Bridge, so this assignment must follow a
            // successful connect.
            Lang.Language = Bridge.Channels.Messages.Table;
            InitializeComponent();
            ClientSize = new System.Drawing.Size(0, 0);
            this.Icon = AppIcon;

            if (logging)
            {
                SupportLog.WriteCode(LogCode.ComponentsReady);
            }
            AppHost.Lifecycle.Start();

            if (logging)
            {
                SupportLog.CloseLogFile();
            }
            if (Program.LaunchOptions.StartupTime)
            {
                Windowing.StartupClock.Default.Stop();
            }
        }
        /// <summary>
        /// Publishes the native handle in the static MainWindowHandle once the handle exists.
        /// </summary>
        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);


            MainWindowHandle = this.Handle;
        }
        /// <summary>
        /// The base handler runs first, so the custom handling below only adds to the default
        /// processing. Each recognised message is handed off and the method returns.
        /// </summary>
        protected override void WndProc(ref Message msg)
        {
            base.WndProc(ref msg);

            if (msg.Msg == NotebookControl.NotebookMessenger.WindowMessageId)
            {
                // Both parameters are narrowed through int to uint, so the handler receives the
                // low 32 bits of each.
                NotebookControl.NotebookMessenger.HandleMessage((uint)(int)(System.IntPtr)msg.WParam, (uint)(int)(System.IntPtr)msg.LParam);
                return;
            }

            if (msg.Msg == 32769) 
            {
                NotebookControl.MessageDispatcher.Dispatch((NotebookControl.MessageDispatcher.DispatchAction)(uint)(int)(System.IntPtr)msg.WParam, (uint)(int)(System.IntPtr)msg.LParam);
                return;
            }
            if (msg.Msg == 536)
            {
                // Only this wParam value of message 536 is acted on; other values are ignored.
                if ((int)(System.IntPtr)msg.WParam == 32787)
                {
                    PowerMonitor.DisplayStateMonitor.OnPowerSettingChanged();
                    return;
                }
            }
        }
        /// <summary>
        /// Keeps the host form invisible and opens the main window at startup only with the Show
        /// option. The limit added here is removed again in OnMainWindowClosed with the same value.
        /// </summary>
        private void On_MainFormLoad(Object sender, EventArgs e)
        {
            this.Visible = false;
            this.Opacity = 0;
            if (Program.LaunchOptions.Show)
            {
                ShowMainWindow(true);
            }
            Windowing.WorkingSet.Limits.Add(15728640ul);
        }
        /// <summary>
        /// Closing the hidden host form shuts the lifecycle down immediately.
        /// </summary>
        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            base.OnFormClosed(e);
            AppHost.Lifecycle.Exit(AppHost.Lifecycle.ShutdownMode.Immediate);
        }

        /// <summary>
        /// With true, an already open window is brought to front. Otherwise a wait dialog is shown
        /// and a new ProgramHostForm is created, starting at opacity 0. OnMainWindowShown later
        /// clears isBusy and closes the wait dialog. With false, Close is requested, and
        /// OnMainWindowClosed does the cleanup.
        /// </summary>
        public void ShowMainWindow(bool state)
        {
            if (state)
            {
                if (isBusy)
                {
                    return;
                }
                isBusy = true;

                if (isShown)
                {
                    mainWindow.BringToFront();
                    mainWindow.Activate();
                    TALVALIX.Windowing.WindowHost.Activate(mainWindow);
                    isBusy = false;
                    return;
                }

                ShowWaitForm();
                mainWindow = new TALVALIX.ProgramHostForm(isHardwareAvailable, Program.LaunchOptions.Arguments, hostType, FormType, _hIcon);
                // The launch arguments are handed to the first window only; windows opened later
                // get null.
                Program.LaunchOptions.Arguments = null;
                isShown = true;
                mainWindow.Shown += new EventHandler(OnMainWindowShown);
                mainWindow.FormClosed += new FormClosedEventHandler(OnMainWindowClosed);
                mainWindow.Opacity = 0;
                mainWindow.Show();
            }
            else
            {
                if (mainWindow != null && !isBusy)
                {
                    isBusy = true;
                    mainWindow.Close();
                }
            }
        }
        private void OnMainWindowShown(object sender, EventArgs e)
        {
            TALVALIX.Windowing.WindowHost.Activate(mainWindow);
            isBusy = false;
            CloseWaitForm();
        }
        private void OnMainWindowClosed(object sender, FormClosedEventArgs e)
        {
            // Unsubscribes, shuts down and disposes the window, then clears the state so the next
            // ShowMainWindow(true) builds a fresh window. isBusy is reset even when no window was
            // stored.
            if (mainWindow != null)
            {
                mainWindow.FormClosed -= new FormClosedEventHandler(OnMainWindowClosed);
                mainWindow.Shutdown();
                mainWindow.Dispose();
                mainWindow = null;
                isShown = false;
                Windowing.WorkingSet.Limits.Remove(15728640ul);
            }
            isBusy = false;
        }
        /// <summary>
        /// With the hosted backend there is no service to keep running. The lifecycle stops
        /// immediately, messages are cleared and the process is killed. With the service backend,
        /// the normal Lifecycle.Exit is used.
        /// </summary>
        public void Shutdown()
        {
            if (!isHardwareAvailable)
            {
                AppHost.Lifecycle.Exit(AppHost.Lifecycle.ShutdownMode.Immediate);
                Bridge.Channels.Messages.ClearMessages();
                Program.CurrentProcess.Kill();
                return;
            }
            AppHost.Lifecycle.Exit();
        }
        /// <summary>
        /// Creates at most one dialog. DoEvents lets it paint before the slow construction of the
        /// main window blocks the UI thread.
        /// </summary>
        private void ShowWaitForm()
        {
            if (waitForm == null)
            {
                waitForm = new PleaseWaitDialog();
                waitForm.Show(this);
                TALVALIX.Windowing.WindowHost.Activate(waitForm);
                Application.DoEvents();
            }
        }
        public void CloseWaitForm()
        {
            if (waitForm != null)
            {
                waitForm.Close();
                waitForm.Dispose();
                waitForm = null;
            }
        }
        /// <summary>
        /// Updates are pushed only while ProgramHostForm reports an open window.
        /// </summary>
        public void RefreshMain()
        {
            if (TALVALIX.ProgramHostForm.IsOpen)
            {
                mainWindow.ProcessPendingUpdates();
            }
        }
        /// <summary>
        /// Same immediate stop and message clear as the hosted Shutdown path, but without killing
        /// the process.
        /// </summary>
        public void ReleaseHardware()
        {
            AppHost.Lifecycle.Exit(AppHost.Lifecycle.ShutdownMode.Immediate);
            Bridge.Channels.Messages.ClearMessages();
        }
        /// <summary>
        /// Uses isShown rather than isBusy. While a window is opening or closing, the resulting
        /// ShowMainWindow call returns early.
        /// </summary>
        public void ToggleMainWindow()
        {
            if (!isShown)
            {
                ShowMainWindow(true);
                return;
            }
            ShowMainWindow(false);
        }
        public void ProcessMessages()
        {
            Application.DoEvents();
        }

        #region public static fields
        public static IntPtr MainWindowHandle = IntPtr.Zero;
        public static HardwareControlForm Instance = null;
        public static Type FormType = null;
        /// <summary>
        /// Result of the service install attempt in the constructor. It decides the backend and the
        /// Shutdown path, and is passed to ProgramHostForm.
        /// </summary>
        public static bool isHardwareAvailable = false;
        public static bool isProgramInterfaceReady = false;
        #endregion public static fields
        #region stupid static fields
        /// <summary>
        /// Lazily filled by AppIcon.
        /// </summary>
        private static System.Drawing.Icon _hIcon = null;
        #endregion  stupid static fields
    }
}
