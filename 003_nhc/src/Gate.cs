/*
 * Decides whether mode switching is allowed and, when it is, switches to a configured mode after a
 * period of no input and switches back when input returns. Initialize must run first, because it
 * sets the shared enabled flag and loads the idle settings; Pulse, Apply and IdleWatcher.Start do
 * nothing while that flag is false. Dispatch sends a settings-change request to the lifecycle and
 * sends an idle-reload render ID back into Initialize.
 */
using System.Windows.Forms;
using SOLVAVIA.ProgramInterface;

namespace SOLVAVIA
{
    /// <summary>
    /// モード切替の可否と無操作時の自動切替を制御する
    /// </summary>
    public class Gate
    {
        /// <summary>
        /// メッセージの振り分け処理
        /// </summary>
        public static class Dispatch
        {
            /// <summary>
            /// 指定された要求の場合にライフサイクルへ値を渡す
            /// </summary>
            /// <param name="request"></param>
            /// <param name="value"></param>
            public static bool _HandleRequest(RequestId request, object value)
            {
                RequestId _ = request;
                // Only SettingsChange is handled, and its value is cast to a change kind, so
                // callers must pass one; false tells the caller that the request was not handled
                // here.
                if (_ == RequestId.SettingsChange)
                {
                    AppHost.Lifecycle.Process((DORBEZO.ProfileDefinitions.ChangeKind)value);
                    return true;
                }
                return false;
            }

            /// <summary>
            /// 指定された描画IDの場合に初期化する
            /// </summary>
            /// <param name="id"></param>
            public static bool _HandleRender(RenderId id)
            {
                RenderId _ = id;
                switch (_)
                {
                    case RenderId.IdleReload:
                        // Re-reads both the permission and the idle settings, so changed settings
                        // take effect.
                        Gate.Initialize();
                        return true;
                }
                return false;
            }
        }
        /// <summary>
        /// モード切替が有効な場合にTrue
        /// </summary>
        public static bool Enabled
        {
            get
            {
                return enabled;
            }
        }

        /// <summary>
        /// 有効状態を判定し、有効な場合は設定を読み込む
        /// </summary>
        public static void Initialize()
        {
            enabled = IsAllowed();
            if (!enabled)
            {
                return;
            }
            IdleWatcher.LoadConfig();
        }

        /// <summary>
        /// 有効な場合に無操作状態を確認する
        /// </summary>
        public static void Pulse()
        {
            if (enabled)
            {
                IdleWatcher.CheckIdle();
            }
        }

        /// <summary>
        /// 現在のモードと異なる場合に指定されたモードを設定する
        /// </summary>
        /// <param name="modeIndex">設定するモード</param>
        /// <param name="flag"></param>
        public static void Apply(int modeIndex, bool flag)
        {
            if (enabled)
            {
                int current = Bridge.Channels.ModeSettings.ReadModeIndex();
                // When the mode is already set, the write and the change notification are skipped,
                // so repeating a call changes nothing.
                if (current != modeIndex)
                {
                    Bridge.Channels.ModeSettings.WriteModeIndex(modeIndex);
                    // Reports change kind 2 to the lifecycle after the new mode index is written.
                    AppHost.Lifecycle.Process((DORBEZO.ProfileDefinitions.ChangeKind)2);
                }
            }
        }

        private static bool IsAllowed()
        {
            return FlagRules.ForceRefCheck.Invoke();
        }

        private static bool enabled = false;

        public delegate bool StateCheck();
        public static StateCheck ActiveCheck = new StateCheck(IsAllowed);
        public delegate bool StateCallback();
        /// <summary>
        /// Binds to the delegate instance that ActiveCheck holds at type initialization, so
        /// assigning a new ActiveCheck later does not change what ActiveCallback runs.
        /// </summary>
        public static StateCallback ActiveCallback = new StateCallback(ActiveCheck.Invoke);

        public class IdleWatcher
        {
            private const uint ModeMessage = 0x8001;

            public static void Start()
            {
                if (Gate.Enabled)
                {
                    // Saved so that OnInputResumed can restore this mode.
                    savedMode = Bridge.Channels.ModeSettings.ReadModeIndex();
                    SendMode(idleMode, true);
                    idleActive = true;
                    // The idle mode stays on until the first input event, and that handler removes
                    // itself, so it runs once per Start.
                    TALVALIX.InputMonitor.InputResumed += OnInputResumed;
                }
            }
            internal static void LoadConfig()
            {
                int[] _ = Bridge.Channels.ModeSettings.ReadModeBuffer();
                idleEnabled = TALVALIX.NumberUtil.ToBool(_[0]);
                // The buffer holds the enabled flag, the timeout in minutes and the idle mode; for
                // example, 5 minutes gives 5 × 1000 × 60 = 300000 ms.
                idleTimeout = _[1] * 1000 * 60;
                idleMode = _[2];
            }
            internal static void CheckIdle()
            {
                if (idleEnabled)
                {
                    if (!idleActive)
                    {
                        if (GetIdleTime() >= idleTimeout)
                        {
                            // Set before posting, so later pulses post nothing more until input
                            // resumes and the flag is cleared.
                            idleActive = true;
                            Native.NativeMethods.PostMessage(HardwareControlForm.MainWindowHandle, ModeMessage, (System.UIntPtr)3u, System.IntPtr.Zero);
                        }
                    }
                }
            }
            private static void OnInputResumed(object sender, System.EventArgs e)
            {
                TALVALIX.InputMonitor.InputResumed -= OnInputResumed;
                idleActive = false;
                SendMode(savedMode, true);
            }
            private static void SendMode(int mode, bool flag)
            {
                // Packs the mode into the low 16 bits and the flag into bit 16; mode 2 with flag
                // true gives 2 | 65536 = 65538.
                int value = mode | TALVALIX.NumberUtil.ToInt(flag) << 16;
                Native.NativeMethods.PostMessage(HardwareControlForm.MainWindowHandle, ModeMessage, (System.UIntPtr)2u, (System.IntPtr)value);
            }
            public static int GetIdleTime()
            {
                Native.NativeMethods.LASTINPUTINFO info = default(Native.NativeMethods.LASTINPUTINFO);
                info.cbSize = 8;
                if (Native.NativeMethods.GetLastInputInfo(ref info))
                {
                    return System.Math.Abs(System.Environment.TickCount - info.dwTime);
                }
                // If the last-input query fails, 0 is below any positive timeout, so no idle
                // switch is triggered.
                return 0;
            }
            private static bool idleEnabled = false;
            private static int idleTimeout = 65535;
            private static int idleMode = 0;
            private static bool idleActive = false;
            private static int savedMode = 0;
        }
    }
}
