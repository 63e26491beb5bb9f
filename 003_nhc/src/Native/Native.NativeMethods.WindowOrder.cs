// user32 window-order functions of the monitoring windows, done through Windows Forms (Mono on Linux has no user32);
// Mono does not restack a top-level form on SendToBack, so SetWindowPos restacks it on the X server (libX11).
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace SOLVAVIA
{
	static partial class Native
	{
		internal static partial class NativeMethods
		{
			public delegate void WinEventDelegate(nint hWinEventHook, uint eventType, nint hwnd, int idObject, int idChild, uint dwEventThread, uint dwmsEventTime);

			private const uint EVENT_SYSTEM_FOREGROUND = 3;
			private const uint WINEVENT_SKIPOWNPROCESS = 2;
			private const uint SWP_NOSIZE = 0x1, SWP_NOMOVE = 0x2, SWP_NOACTIVATE = 0x10, SWP_SHOWWINDOW = 0x40, SWP_HIDEWINDOW = 0x80;

			private static readonly Dictionary<nint, ForegroundHook> hooks = new Dictionary<nint, ForegroundHook>();
			private static int lastHook;

			private sealed class ForegroundHook
			{
				public Timer Timer;
				public Form Foreground;
			}

			public static nint SetWinEventHook(uint eventMin, uint eventMax, IntPtr hmodWinEventProc, WinEventDelegate lpfnWinEventProc, uint idProcess, uint idThread, uint dwFlags)
			{
				if (lpfnWinEventProc == null || eventMin > EVENT_SYSTEM_FOREGROUND || eventMax < EVENT_SYSTEM_FOREGROUND)
					return IntPtr.Zero;
				nint handle = ++lastHook;
				ForegroundHook hook = new ForegroundHook();
				hook.Foreground = Form.ActiveForm;
				hook.Timer = new Timer();
				hook.Timer.Interval = 250;
				hook.Timer.Tick += delegate
				{
					Form foreground = Form.ActiveForm;
					if (foreground == hook.Foreground)
						return;
					hook.Foreground = foreground;
					if (foreground != null && (dwFlags & WINEVENT_SKIPOWNPROCESS) != 0)
						return;
					lpfnWinEventProc(handle, EVENT_SYSTEM_FOREGROUND, foreground == null ? IntPtr.Zero : foreground.Handle, 0, 0, 0, (uint)Environment.TickCount);
				};
				hook.Timer.Start();
				hooks[handle] = hook;
				return handle;
			}

			public static bool UnhookWinEvent(nint hWinEventHook)
			{
				ForegroundHook hook;
				if (!hooks.TryGetValue(hWinEventHook, out hook))
					return false;
				hooks.Remove(hWinEventHook);
				hook.Timer.Dispose();
				return true;
			}

			public static nint GetParent(nint hWnd)
			{
				Control control = Control.FromHandle(hWnd);
				if (control == null)
					return IntPtr.Zero;
				Control parent = control.Parent;
				if (parent == null && control is Form)
					parent = ((Form)control).Owner;
				return parent == null ? IntPtr.Zero : parent.Handle;
			}

			public static bool IsWindow(nint hWnd)
			{
				Control control = Control.FromHandle(hWnd);
				return control != null && !control.IsDisposed;
			}

			public static nint GetDesktopWindow()
			{
				return IntPtr.Zero;
			}

			public static nint GetShellWindow()
			{
				return IntPtr.Zero;
			}

			// hwndParent 0: the top-level windows; the search starts after hwndChildAfter; null matches any class/text.
			public static nint FindWindowEx(nint hwndParent, nint hwndChildAfter, string lpszClass, string lpszWindow)
			{
				List<Control> windows = new List<Control>();
				Control parent = Control.FromHandle(hwndParent);
				if (hwndParent == IntPtr.Zero)
				{
					foreach (Form form in Application.OpenForms)
						windows.Add(form);
				}
				else if (parent != null)
				{
					foreach (Control child in parent.Controls)
						windows.Add(child);
				}
				bool started = hwndChildAfter == IntPtr.Zero;
				foreach (Control window in windows)
				{
					if (!started)
					{
						started = window.IsHandleCreated && window.Handle == hwndChildAfter;
						continue;
					}
					if (!window.IsHandleCreated || window.IsDisposed)
						continue;
					if (lpszClass != null && !string.Equals(window.GetType().Name, lpszClass, StringComparison.OrdinalIgnoreCase))
						continue;
					if (lpszWindow != null && window.Text != lpszWindow)
						continue;
					return window.Handle;
				}
				return IntPtr.Zero;
			}

			// hWndInsertAfter: -1 topmost, -2 not topmost, 0 top, 1 bottom.
			public static bool SetWindowPos(nint hWnd, nint hWndInsertAfter, int X, int Y, int cx, int cy, uint uFlags)
			{
				Control control = Control.FromHandle(hWnd);
				if (control == null || control.IsDisposed)
					return false;
				Form form = control as Form;
				if ((uFlags & SWP_NOMOVE) == 0)
					control.Location = new System.Drawing.Point(X, Y);
				if ((uFlags & SWP_NOSIZE) == 0)
					control.Size = new System.Drawing.Size(cx, cy);
				if ((uFlags & SWP_SHOWWINDOW) != 0)
					control.Visible = true;
				if ((uFlags & SWP_HIDEWINDOW) != 0)
					control.Visible = false;
				switch ((long)hWndInsertAfter)
				{
					case -1:
						if (form != null)
							form.TopMost = true;
						Restack(control, false);
						break;
					case -2:
						if (form != null)
							form.TopMost = false;
						break;
					case 0:
						Restack(control, false);
						break;
					case 1:
						if (form != null)
							form.TopMost = false;
						Restack(control, true);
						break;
				}
				if (form != null && (uFlags & SWP_NOACTIVATE) == 0 && (long)hWndInsertAfter != 1)
					form.Activate();
				return true;
			}

			private static void Restack(Control control, bool bottom)
			{
				if (control.Parent != null || !X11.Restack(control.Handle, bottom))
				{
					if (bottom)
						control.SendToBack();
					else
						control.BringToFront();
				}
			}

			// the window stacked on the screen is the form's ancestor just below the root window (its frame, if any)
			private static class X11
			{
				[DllImport("libX11")]
				private static extern IntPtr XOpenDisplay(IntPtr name);

				[DllImport("libX11")]
				private static extern int XQueryTree(IntPtr display, IntPtr window, out IntPtr root, out IntPtr parent, out IntPtr children, out int count);

				[DllImport("libX11")]
				private static extern int XFree(IntPtr data);

				[DllImport("libX11")]
				private static extern int XLowerWindow(IntPtr display, IntPtr window);

				[DllImport("libX11")]
				private static extern int XRaiseWindow(IntPtr display, IntPtr window);

				[DllImport("libX11")]
				private static extern int XFlush(IntPtr display);

				private static IntPtr display;

				public static bool Restack(IntPtr window, bool bottom)
				{
					try
					{
						if (display == IntPtr.Zero)
							display = XOpenDisplay(IntPtr.Zero);
						if (display == IntPtr.Zero)
							return false;
						while (true)
						{
							IntPtr root, parent, children;
							int count;
							if (XQueryTree(display, window, out root, out parent, out children, out count) == 0)
								return false;
							if (children != IntPtr.Zero)
								XFree(children);
							if (parent == root || parent == IntPtr.Zero)
								break;
							window = parent;
						}
						if (bottom)
							XLowerWindow(display, window);
						else
							XRaiseWindow(display, window);
						XFlush(display);
						return true;
					}
					catch (DllNotFoundException)
					{
						return false;
					}
				}
			}
		}
	}
}
