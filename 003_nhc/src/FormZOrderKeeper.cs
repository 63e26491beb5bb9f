/*
 * Keeps a set of WinForms windows either above other windows or beneath them, depending on how the
 * shell's SHELLDLL_DefView window is currently parented. A WindowEventWatcher installs a WinEvent
 * hook whose callbacks reach Refresh, which asks DesktopWindowProbe for the current state and then
 * raises or lowers every tracked form for a few passes after each state change. Forms join through
 * Attach, which also subscribes to their move, click, mouse-down and dispose events so that a
 * single form is placed again whenever it is moved or clicked. The keeper works only if the hook
 * was installed in the constructor, and after Shutdown every public member behaves as if nothing
 * is tracked.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows.Forms;
using static SOLVAVIA.Native.NativeMethods;

namespace SOLVAVIA {
	public class FormZOrderKeeper {
		/// <summary>
		/// Number of consecutive UpdateZOrder calls that reapply placement after a state change.
		/// </summary>
		private const int ResyncPasses = 5;
		/// <summary>
		/// After more than this many updates, one extra pass is forced without a state change: the
		/// 11th call resets eventCount to 0 and sets pendingPasses to 1.
		/// </summary>
		private const int ResyncInterval = 10;
		private bool active;
		private List<Form> forms;
		private WindowEventWatcher eventWatcher;
		private DesktopWindowProbe desktopProbe;
		/// <summary>
		/// State from the previous update; Attach resets it to None so the next update counts as a
		/// change.
		/// </summary>
		private DesktopWindowProbe.ZOrderState lastState;
		private int pendingPasses;
		private int eventCount;
		/// <summary>
		/// Set to 1 while UpdateZOrder runs; Refresh does nothing while it reads non-zero.
		/// </summary>
		private long refreshing;

		public bool IsActive {
			get {
				return active;
			}
		}

		public int FormCount {
			get {
				if (active && forms != null) {
					return forms.Count;
				}

				// -1 means inactive or shut down, as distinct from zero tracked forms.
				return -1;
			}
		}

		/// <summary>
		/// Wraps a WinEvent hook for event type 3 only and passes each event's window handle to
		/// WindowEventRaised.
		/// </summary>
		public sealed class WindowEventWatcher {
			public delegate void WindowEventCallback(nint hWnd);

			private bool hooked;

			private WinEventDelegate callback;

			private nint hookHandle;

			public bool IsHooked {
				get {
					return hooked;
				}
			}

			public event WindowEventCallback WindowEventRaised;

			public WindowEventWatcher() {
				// The delegate is kept in a field because native code calls it after the
				// constructor returns; a collected delegate would leave the hook calling freed
				// memory.
				callback = OnWinEvent;
				hookHandle = SetWinEventHook(3u, 3u, IntPtr.Zero, callback, 0u, 0u, 2u);
				if (hookHandle == IntPtr.Zero) {
					callback = null;
				} else {
					hooked = true;
					GC.KeepAlive(callback);
				}

				// On failure, Shutdown clears the delegate and handlers, so IsHooked stays false.
				if (!hooked) {
					Shutdown();
				}
			}

			~WindowEventWatcher() {
				if (hooked) {
					Shutdown();
				}
			}

			public void Shutdown() {
				if (hookHandle != IntPtr.Zero) {
					UnhookWinEvent(hookHandle);
					hookHandle = IntPtr.Zero;
				}

				callback = null;
				WindowEventRaised = null;
				hooked = false;
			}

			private void OnWinEvent(nint hWinEventHook, uint eventType, nint hWnd, int idObject, int idChild, uint eventThread, uint eventTime) {
				if (eventType == 3) {
					// Copied to a local so that a Shutdown clearing the event between the check
					// and the call cannot leave a null handler.
					WindowEventCallback handler = WindowEventRaised;
					if (hooked && handler != null) {
						handler(hWnd);
					}
				}
			}
		}

		public class DesktopWindowProbe {
			public enum ZOrderState {
				None,
				Desktop,
				Foreground
			}

			private IntPtr progmanWindow = IntPtr.Zero;

			private IntPtr defViewWindow = IntPtr.Zero;

			public DesktopWindowProbe() {
			}

			/// <summary>
			/// Returns Desktop when DefView's parent is the progman window, Foreground for any
			/// other parent, and None when it has no parent or either window is not found.
			/// </summary>
			public ZOrderState ResolveZOrderState() {
				if (TryFindShellWindows()) {
					nint parent = GetParent(defViewWindow);
					if (parent == IntPtr.Zero) {
						return ZOrderState.None;
					}

					if (parent == progmanWindow) {
						return ZOrderState.Desktop;
					}

					return ZOrderState.Foreground;
				}

				return ZOrderState.None;
			}

			/// <summary>
			/// Cached handles are dropped once IsWindow reports them gone, so a recreated shell
			/// window is looked up again; returns true only if both handles are found.
			/// </summary>
			private bool TryFindShellWindows() {
				if (progmanWindow != IntPtr.Zero && !IsWindow(progmanWindow)) {
					progmanWindow = IntPtr.Zero;
				}

				if (progmanWindow == IntPtr.Zero) {
					progmanWindow = FindWindowEx(GetDesktopWindow(), IntPtr.Zero, "progman", null);
				}

				if (defViewWindow != IntPtr.Zero && !IsWindow(defViewWindow)) {
					defViewWindow = IntPtr.Zero;
				}

				if (defViewWindow == IntPtr.Zero) {
					defViewWindow = FindWindowEx(GetShellWindow(), IntPtr.Zero, "SHELLDLL_DefView", "");
				}

				return progmanWindow != IntPtr.Zero && defViewWindow != IntPtr.Zero;
			}
		}

		public FormZOrderKeeper() {
			forms = new List<Form>(0);
			if (StartWatcher()) {
				desktopProbe = new DesktopWindowProbe();
				active = true;
			}
		}

		~FormZOrderKeeper() {
			Shutdown();
		}

		public void Attach(Form form) {
			if (active) {
				if (forms != null) {
					if (!forms.Contains(form)) {
						forms.Add(form);
						Hook(form);
					}

					// Runs even for an already tracked form, so any Attach call restarts the
					// placement passes on the next update.
					lastState = DesktopWindowProbe.ZOrderState.None;
				}
			}
		}

		public void Detach(Form form) {
			if (active && forms != null && forms.Count > 0 && forms.Contains(form)) {
				forms.Remove(form);
				Unhook(form);
			}
		}

		public bool IsTracked(Form form) {
			if (active && forms != null && forms.Count > 0) {
				return forms.Contains(form);
			}

			return false;
		}

		/// <summary>
		/// The active check makes repeated calls, including the one from the finalizer, do nothing.
		/// </summary>
		public void Shutdown() {
			if (!active) {
				return;
			}

			active = false;
			if (forms != null) {
				Unhook(forms);
				forms = null;
			}

			if (eventWatcher != null) {
				eventWatcher.Shutdown();
				eventWatcher = null;
			}

			desktopProbe = null;
		}

		public void Refresh() {
			if (Interlocked.Read(ref refreshing) == 0L) {
				Interlocked.Exchange(ref refreshing, 1L);
				UpdateZOrder();
				Interlocked.Exchange(ref refreshing, 0L);
			}
		}

		private void UpdateZOrder() {
			if (!active) {
				return;
			}

			eventCount++;
			if (eventCount > ResyncInterval) {
				eventCount = 0;
				pendingPasses = 1;
			}

			DesktopWindowProbe.ZOrderState state = desktopProbe.ResolveZOrderState();
			if (state == DesktopWindowProbe.ZOrderState.Foreground) {
				bool activate = false;
				// On the transition to Foreground, forms are activated once, then made topmost on
				// that pass and on up to four following ones.
				if (lastState != state) {
					lastState = state;
					pendingPasses = ResyncPasses;
					activate = true;
				}

				if (pendingPasses > 0) {
					pendingPasses--;
					for (int i = 0; i < forms.Count; i++) {
						if (forms[i] != null) {
							if (activate) {
								forms[i].Activate();
							}

							SetTopmost(forms[i].Handle);
						}
					}
				}
			} else if (state == DesktopWindowProbe.ZOrderState.Desktop) {
				if (lastState != state) {
					lastState = state;
					pendingPasses = ResyncPasses;
				}

				if (pendingPasses > 0) {
					pendingPasses--;
					for (int i = 0; i < forms.Count; i++) {
						// Forms whose Tag is true stay where they are; a null or false Tag means
						// the form is sent to the bottom.
						if (forms[i] != null && (forms[i].Tag == null || !(bool)forms[i].Tag)) {
							SendToBottom(forms[i].Handle);
						}
					}
				}
			} else {
				// None only records the state, so a later return to Foreground or Desktop counts
				// as a change.
				lastState = state;
			}
		}

		private bool StartWatcher() {
			eventWatcher = new WindowEventWatcher();
			if (!eventWatcher.IsHooked) {
				return false;
			}

			eventWatcher.WindowEventRaised += OnWindowEvent;
			return true;
		}

		private void OnWindowEvent(nint hWnd) {
			Refresh();
		}

		private void Hook(List<Form> forms) {
			if (forms == null) {
				return;
			}

			for (int i = 0; i < forms.Count; i++) {
				Hook(forms[i]);
			}
		}

		private void Hook(Form form) {
			if (form != null && !form.Disposing) {
				form.Move += ApplyZOrder;
				form.Click += OnFormClick;
				form.MouseDown += OnFormMouseDown;
				form.Disposed += OnFormDisposed;
			}
		}

		private void Unhook(List<Form> forms) {
			if (forms == null) {
				return;
			}

			for (int i = 0; i < forms.Count; i++) {
				Unhook(forms[i]);
			}
		}

		private void Unhook(Form form) {
			if (form != null && !form.Disposing) {
				form.Move -= ApplyZOrder;
				form.Click -= OnFormClick;
				form.MouseDown -= OnFormMouseDown;
				form.Disposed -= OnFormDisposed;
			}
		}

		/// <summary>
		/// Only Foreground makes the form topmost; both Desktop and None send it to the bottom, and
		/// the Tag check is not applied here.
		/// </summary>
		private void ApplyZOrder(object sender, EventArgs e) {
			if (lastState == DesktopWindowProbe.ZOrderState.Foreground) {
				SetTopmost(((Form)sender).Handle);
			} else {
				SendToBottom(((Form)sender).Handle);
			}
		}

		private void OnFormClick(object sender, EventArgs e) {
			ApplyZOrder(sender, e);
		}

		private void OnFormMouseDown(object sender, MouseEventArgs e) {
			ApplyZOrder(sender, e);
		}

		private void OnFormDisposed(object sender, EventArgs e) {
			int num = 0;
			try {
				if (sender == null) {
					forms.Remove((Form)null);
					return;
				}

				forms.Remove((Form)sender);
			} catch {
				num = 0;
				while (num < forms.Count) {
					if (forms[num] == null) {
						forms.RemoveAt(num);
					}

					num++;
				}
			}
		}

		public static void SetTopmost(nint a) {
			SetWindowPos(a, (IntPtr)(-1), 0, 0, 0, 0, 67);
		}

		public static void SendToBottom(nint a) {
			SetWindowPos(a, (IntPtr)1, 0, 0, 0, 0, 83);
		}
	}
}
