// Windows API wrappers of nhc.exe, done through .NET and Windows Forms (Mono on Linux has no user32/kernel32);
// a broadcast goes to the message box folder of each running instance, under the temp folder.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;

namespace SOLVAVIA
{
	static partial class Native
	{
		internal static partial class Kernel32
		{
			public static IntPtr CreateSemaphore(IntPtr attributes, int initialCount, int maximumCount, string name)
			{
				Semaphore semaphore = new Semaphore(initialCount, maximumCount);
				return GCHandle.ToIntPtr(GCHandle.Alloc(semaphore));
			}

			public static bool IsHandle(IntPtr handle)
			{
				return handle != IntPtr.Zero && handle != (IntPtr)(-1);
			}

			public static bool CloseHandle(IntPtr handle)
			{
				if (!IsHandle(handle))
					return false;
				GCHandle gcHandle = GCHandle.FromIntPtr(handle);
				((IDisposable)gcHandle.Target).Dispose();
				gcHandle.Free();
				return true;
			}

			// 0 = WAIT_OBJECT_0, 0x102 = WAIT_TIMEOUT
			public static uint WaitForSingleObject(IntPtr handle, uint milliseconds)
			{
				WaitHandle waitHandle = (WaitHandle)GCHandle.FromIntPtr(handle).Target;
				int timeout = milliseconds == 0xFFFFFFFF ? Timeout.Infinite : (int)milliseconds;
				return waitHandle.WaitOne(timeout) ? 0u : 0x102u;
			}

			public static bool ReleaseSemaphore(IntPtr handle, int releaseCount, out int previousCount)
			{
				previousCount = 0;
				try
				{
					previousCount = ((Semaphore)GCHandle.FromIntPtr(handle).Target).Release(releaseCount);
					return true;
				}
				catch (SemaphoreFullException)
				{
					return false;
				}
			}
		}

		internal static partial class NativeMethods
		{
			// BroadcastSystemMessage flags
			[Flags]
			public enum BroadcastOptions : uint
			{
				BSF_IGNORECURRENTTASK = 0x00000002,
				BSF_POSTMESSAGE = 0x00000010
			}

			// BroadcastSystemMessage recipients
			public enum BroadcastRecipients : uint
			{
				BSM_APPLICATIONS = 0x00000008
			}

			// LASTINPUTINFO: dwTime is the tick count of the last input
			public struct LASTINPUTINFO
			{
				public uint cbSize;
				public int dwTime;
			}

			[DllImport("gdiplus")]
			private static extern int GdipDisposeImage(IntPtr image);

			public static bool DestroyIcon(IntPtr hIcon)
			{
				return GdipDisposeImage(hIcon) == 0;
			}

			public static uint RegisterWindowMessage(string name)
			{
				uint hash = 2166136261u;
				foreach (char c in name)
					hash = (hash ^ c) * 16777619u;
				uint id = 0xC000u + hash % 0x4000u;
				MessageDrop.Listen(id);
				return id;
			}

			public static bool PostMessage(IntPtr hWnd, uint msg, UIntPtr wParam, IntPtr lParam)
			{
				Control control = Control.FromHandle(hWnd);
				if (control == null || control.IsDisposed)
					return false;
				control.BeginInvoke(new MethodInvoker(delegate
				{
					Message message = Message.Create(hWnd, (int)msg, (IntPtr)(long)(ulong)wParam, lParam);
					object[] arguments = new object[] { message };
					WndProcMethod.Invoke(control, arguments);
				}));
				return true;
			}

			public static int BroadcastSystemMessage(BroadcastOptions options, ref BroadcastRecipients recipients, uint msg, UIntPtr wParam, IntPtr lParam)
			{
				return MessageDrop.Send(msg, (ulong)wParam, (long)lParam, (options & BroadcastOptions.BSF_IGNORECURRENTTASK) != 0) ? 1 : -1;
			}

			public static bool GetLastInputInfo(ref LASTINPUTINFO info)
			{
				if (info.cbSize != 8)
					return false;
				return InputWatcher.TryGetLastInputTick(ref info.dwTime);
			}

			public static IntPtr RegisterPowerSettingNotification(IntPtr hRecipient, ref Guid powerSettingGuid, uint flags)
			{
				return IntPtr.Zero;
			}

			public static bool UnregisterPowerSettingNotification(IntPtr handle)
			{
				return handle == IntPtr.Zero;
			}

			private static readonly MethodInfo WndProcMethod = typeof(Control).GetMethod("WndProc", BindingFlags.Instance | BindingFlags.NonPublic);

			private static void PostToForms(uint msg, ulong wParam, long lParam)
			{
				foreach (Form form in new List<Form>(EnumerateForms()))
					PostMessage(form.Handle, msg, (UIntPtr)wParam, (IntPtr)lParam);
			}

			private static IEnumerable<Form> EnumerateForms()
			{
				foreach (Form form in Application.OpenForms)
					if (form.IsHandleCreated)
						yield return form;
			}

			// One message box folder per process under <temp>/NotebookHardwareControl_<user>/<pid>; a message is one
			// file "<msg> <wParam> <lParam>" that the owning process reads, deletes and posts to its top-level forms.
			private static class MessageDrop
			{
				private static readonly string root = Path.Combine(Path.GetTempPath(), "NotebookHardwareControl_" + Environment.UserName);
				private static readonly int processId = System.Diagnostics.Process.GetCurrentProcess().Id;
				private static readonly HashSet<uint> listened = new HashSet<uint>();
				private static System.Windows.Forms.Timer poller;
				private static int sequence;

				public static void Listen(uint msg)
				{
					lock (listened)
					{
						listened.Add(msg);
						if (poller != null)
							return;
						string folder = Path.Combine(root, processId.ToString());
						Directory.CreateDirectory(folder);
						foreach (string file in Directory.GetFiles(folder))
							File.Delete(file);
						poller = new System.Windows.Forms.Timer();
						poller.Interval = 250;
						poller.Tick += delegate { Receive(folder); };
						poller.Start();
					}
				}

				public static bool Send(uint msg, ulong wParam, long lParam, bool skipSelf)
				{
					if (!Directory.Exists(root))
						return true;
					foreach (string folder in Directory.GetDirectories(root))
					{
						int id;
						if (!int.TryParse(Path.GetFileName(folder), out id))
							continue;
						if (id == processId && skipSelf)
							continue;
						if (!IsRunning(id))
						{
							try { Directory.Delete(folder, true); } catch (IOException) { }
							continue;
						}
						string name = Path.Combine(folder, processId + "_" + Interlocked.Increment(ref sequence));
						File.WriteAllText(name + ".tmp", msg + " " + wParam + " " + lParam);
						File.Move(name + ".tmp", name + ".msg");
					}
					return true;
				}

				private static bool IsRunning(int id)
				{
					try
					{
						return !System.Diagnostics.Process.GetProcessById(id).HasExited;
					}
					catch (ArgumentException)
					{
						return false;
					}
				}

				private static void Receive(string folder)
				{
					string[] files;
					try { files = Directory.GetFiles(folder, "*.msg"); }
					catch (IOException) { return; }
					Array.Sort(files);
					foreach (string file in files)
					{
						string[] parts = File.ReadAllText(file).Split(' ');
						File.Delete(file);
						uint msg = uint.Parse(parts[0]);
						if (listened.Contains(msg))
							PostToForms(msg, ulong.Parse(parts[1]), long.Parse(parts[2]));
					}
				}
			}

			// Input idle time: the X server's screen saver extension reports the milliseconds since the last input.
			private static class InputWatcher
			{
				[StructLayout(LayoutKind.Sequential)]
				private struct XScreenSaverInfo
				{
					public IntPtr window;
					public int state;
					public int kind;
					public ulong tilOrSince;
					public ulong idle;
					public ulong eventMask;
				}

				[DllImport("libX11")]
				private static extern IntPtr XOpenDisplay(IntPtr name);

				[DllImport("libX11")]
				private static extern IntPtr XDefaultRootWindow(IntPtr display);

				[DllImport("libXss.so.1")]
				private static extern int XScreenSaverQueryInfo(IntPtr display, IntPtr drawable, ref XScreenSaverInfo info);

				private static IntPtr display;

				public static bool TryGetLastInputTick(ref int tick)
				{
					if (display == IntPtr.Zero)
						display = XOpenDisplay(IntPtr.Zero);
					XScreenSaverInfo info = new XScreenSaverInfo();
					if (display == IntPtr.Zero || XScreenSaverQueryInfo(display, XDefaultRootWindow(display), ref info) == 0)
						return false;
					tick = Environment.TickCount - (int)info.idle;
					return true;
				}
			}
		}
	}
}
