// Window helpers of talvaLix (front, style, topmost, tooltip), done through Windows Forms (Mono has no user32).
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace TALVALIX.Windowing
{
    public static class WindowHost
    {
        /// <summary>Brings an open form to the front and gives it the focus (restores it when minimized).</summary>
        public static void Activate(Form form)
        {
            if (form == null || form.IsDisposed) return;
            if (form.WindowState == FormWindowState.Minimized) form.WindowState = FormWindowState.Normal;
            form.BringToFront();
            form.Activate();
        }

        /// <summary>Takes the system menu buttons (close, minimize, maximize) off a window, or puts them back.</summary>
        public static void ApplyWindowStyle(IntPtr handle, bool removeSystemMenu)
        {
            Form form = Control.FromHandle(handle) as Form;
            if (form != null) form.ControlBox = !removeSystemMenu;
        }

        public static void SetTopMost(Form form, bool topMost)
        {
            if (form == null || form.IsDisposed) return;
            form.TopMost = topMost;
            if (topMost) form.BringToFront();
        }
    }

    public static class NativeToolTip
    {
        private static readonly Dictionary<IntPtr, KeyValuePair<ToolTip, Control>> tips = new Dictionary<IntPtr, KeyValuePair<ToolTip, Control>>();
        private static int lastId;
        private const int CursorHeight = 20;

        /// <summary>Shows a tooltip with the text under the mouse for the window; tip receives its handle.</summary>
        public static void Show(IntPtr hwnd, string text, int maxWidth, ref IntPtr tip)
        {
            Hide(ref tip);
            if (string.IsNullOrEmpty(text)) return;
            Control control = Control.FromChildHandle(hwnd);
            if (control == null || control.IsDisposed) return;
            if (!(control.TopLevelControl is Form)) return; // Mono's ToolTip casts the top-level control to Form: none in context menus
            ToolTip toolTip = new ToolTip();
            toolTip.ShowAlways = true;
            Point position = control.PointToClient(Cursor.Position);
            toolTip.Show(Wrap(text, maxWidth, control.Font), control, position.X, position.Y + CursorHeight);
            tip = new IntPtr(++lastId);
            tips[tip] = new KeyValuePair<ToolTip, Control>(toolTip, control);
            IntPtr shown = tip;
            EventHandler hide = delegate { Hide(ref shown); };
            control.Disposed += hide; // removed under the mouse, a control gets no MouseLeave: its tooltip goes with it
            toolTip.Disposed += delegate { control.Disposed -= hide; };
        }

        /// <summary>Hides the tooltip shown with Show and clears its handle.</summary>
        public static void Hide(ref IntPtr tip)
        {
            KeyValuePair<ToolTip, Control> entry;
            if (tip != IntPtr.Zero && tips.TryGetValue(tip, out entry))
            {
                tips.Remove(tip);
                if (!entry.Value.IsDisposed) entry.Key.Hide(entry.Value);
                entry.Key.Dispose();
            }
            tip = IntPtr.Zero;
        }

        // A native tooltip breaks lines longer than its maximum width; a Forms ToolTip does not.
        private static string Wrap(string text, int maxWidth, Font font)
        {
            if (maxWidth <= 0) return text;
            var lines = new List<string>();
            foreach (string line in text.Replace("\r\n", "\n").Split('\n'))
            {
                string current = "";
                foreach (string word in line.Split(' '))
                {
                    string next = current.Length == 0 ? word : current + " " + word;
                    if (current.Length > 0 && TextRenderer.MeasureText(next, font).Width > maxWidth)
                    {
                        lines.Add(current);
                        current = word;
                    }
                    else current = next;
                }
                lines.Add(current);
            }
            return string.Join(Environment.NewLine, lines);
        }
    }
}
