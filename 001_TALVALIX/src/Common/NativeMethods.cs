// user32/kernel32 calls of talvaLix, done through .NET and Windows Forms (Mono on Linux has no user32/kernel32).
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;

namespace TALVALIX
{
    public static partial class NativeMethods
    {
        private const uint WM_SETREDRAW = 0x000B;
        private const uint EM_SETMARGINS = 0x00D3;
        private const uint EM_GETEVENTMASK = 0x043B;
        private const uint EM_SETEVENTMASK = 0x0445;
        private const int EC_LEFTMARGIN = 1, EC_RIGHTMARGIN = 2;

        private static readonly Dictionary<IntPtr, IntPtr> eventMasks = new Dictionary<IntPtr, IntPtr>();

        /// <summary>The messages talvaLix sends: redraw on/off, rich text event mask, edit margins.</summary>
        public static IntPtr SendMessage(IntPtr hWnd, uint msg, UIntPtr wParam, IntPtr lParam)
        {
            Control control = Control.FromHandle(hWnd);
            switch (msg)
            {
                case WM_SETREDRAW:
                    if (control == null) return IntPtr.Zero;
                    if (wParam == UIntPtr.Zero) control.SuspendLayout();
                    else { control.ResumeLayout(); control.Invalidate(true); }
                    return IntPtr.Zero;
                case EM_GETEVENTMASK:
                    IntPtr mask;
                    return eventMasks.TryGetValue(hWnd, out mask) ? mask : IntPtr.Zero;
                case EM_SETEVENTMASK:
                    IntPtr previous;
                    eventMasks.TryGetValue(hWnd, out previous);
                    eventMasks[hWnd] = lParam;
                    return previous;
                case EM_SETMARGINS:
                    if (!(control is TextBoxBase)) return IntPtr.Zero;
                    int flags = (int)wParam.ToUInt32();
                    Padding padding = control.Padding;
                    if ((flags & EC_LEFTMARGIN) != 0) padding.Left = (int)((long)lParam & 0xFFFF);
                    if ((flags & EC_RIGHTMARGIN) != 0) padding.Right = (int)(((long)lParam >> 16) & 0xFFFF);
                    control.Padding = padding;
                    return IntPtr.Zero;
            }
            return IntPtr.Zero;
        }

        private static readonly IntPtr HWND_TOP = IntPtr.Zero, HWND_BOTTOM = new IntPtr(1);
        private static readonly IntPtr HWND_TOPMOST = new IntPtr(-1), HWND_NOTOPMOST = new IntPtr(-2);
        private const uint SWP_NOSIZE = 0x1, SWP_NOMOVE = 0x2, SWP_NOZORDER = 0x4, SWP_SHOWWINDOW = 0x40, SWP_HIDEWINDOW = 0x80;

        /// <summary>Moves, sizes, orders, shows or hides the control behind the handle.</summary>
        public static bool SetWindowPos(IntPtr hWnd, IntPtr hWndInsertAfter, int x, int y, int cx, int cy, uint flags)
        {
            Control control = Control.FromHandle(hWnd);
            if (control == null) return false;
            if ((flags & SWP_NOMOVE) == 0) control.Location = new Point(x, y);
            if ((flags & SWP_NOSIZE) == 0) control.Size = new Size(cx, cy);
            if ((flags & SWP_NOZORDER) == 0)
            {
                Form form = control as Form;
                if (hWndInsertAfter == HWND_TOPMOST && form != null) form.TopMost = true;
                else if (hWndInsertAfter == HWND_NOTOPMOST && form != null) form.TopMost = false;
                else if (hWndInsertAfter == HWND_BOTTOM) control.SendToBack();
                else if (hWndInsertAfter == HWND_TOP) control.BringToFront();
            }
            if ((flags & SWP_SHOWWINDOW) != 0) control.Show();
            if ((flags & SWP_HIDEWINDOW) != 0) control.Hide();
            return true;
        }

        [StructLayout(LayoutKind.Sequential)]
        public struct COMBOBOXINFO
        {
            public int cbSize;
            public Rectangle rcItem;
            public Rectangle rcButton;
            public int stateButton;
            public IntPtr hwndCombo;
            public IntPtr hwndItem;
            public IntPtr hwndList;
        }

        /// <summary>Fills the combo box's parts; Mono's ComboBox has no separate edit window, so the edit part is the combo box itself.</summary>
        public static bool GetComboBoxInfo(IntPtr hWnd, ref COMBOBOXINFO info)
        {
            ComboBox comboBox = Control.FromHandle(hWnd) as ComboBox;
            if (comboBox == null) return false;
            info.hwndCombo = hWnd;
            info.hwndItem = hWnd;
            info.hwndList = IntPtr.Zero;
            info.rcItem = comboBox.ClientRectangle;
            return true;
        }

        internal static partial class Kernel32
        {
            public const uint WAIT_OBJECT_0 = 0, WAIT_TIMEOUT = 258;

            private static readonly Dictionary<IntPtr, Semaphore> semaphores = new Dictionary<IntPtr, Semaphore>();
            private static int lastHandle;

            public static IntPtr CreateSemaphore(IntPtr attributes, int initialCount, int maximumCount, string name)
            {
                Semaphore semaphore = name == null ? new Semaphore(initialCount, maximumCount) : new Semaphore(initialCount, maximumCount, name);
                lock (semaphores)
                {
                    IntPtr handle = new IntPtr(++lastHandle * 4);
                    semaphores[handle] = semaphore;
                    return handle;
                }
            }

            public static bool IsValidHandle(IntPtr handle)
            {
                return handle != IntPtr.Zero && handle != new IntPtr(-1);
            }

            public static bool CloseHandle(IntPtr handle)
            {
                Semaphore semaphore;
                lock (semaphores)
                {
                    if (!semaphores.TryGetValue(handle, out semaphore)) return false;
                    semaphores.Remove(handle);
                }
                semaphore.Close();
                return true;
            }

            public static uint WaitForSingleObject(IntPtr handle, uint milliseconds)
            {
                Semaphore semaphore;
                lock (semaphores)
                    if (!semaphores.TryGetValue(handle, out semaphore)) return 0xFFFFFFFF;
                int timeout = milliseconds == 0xFFFFFFFF ? Timeout.Infinite : (int)milliseconds;
                return semaphore.WaitOne(timeout) ? WAIT_OBJECT_0 : WAIT_TIMEOUT;
            }

            public static bool ReleaseSemaphore(IntPtr handle, int releaseCount, out int previousCount)
            {
                previousCount = 0;
                Semaphore semaphore;
                lock (semaphores)
                    if (!semaphores.TryGetValue(handle, out semaphore)) return false;
                try
                {
                    previousCount = semaphore.Release(releaseCount);
                    return true;
                }
                catch (SemaphoreFullException)
                {
                    return false;
                }
            }
        }
    }
}
