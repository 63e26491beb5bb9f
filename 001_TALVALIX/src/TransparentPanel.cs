/*
 * Makes a panel look see-through by painting, during its own background step, the parent and each
 * visible lower sibling that overlaps it, each shifted into this panel's coordinates. Siblings
 * painted this way are remembered, and their invalidations are passed on as invalidations of the
 * matching panel area.
 */
using System.Windows.Forms;
using System.ComponentModel;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace TALVALIX
{
    public class TransparentPanel : Panel
    {
        [Browsable(false)]
        public string PanelName { get { return null; } }

        // Prevent designer from writing Name property in code
        public virtual bool ShouldSerializeName()
        {
            return false;
        }

        public TransparentPanel()
        {
            SetStyle(ControlStyles.DoubleBuffer, true);
            SetStyle(ControlStyles.UserPaint, true);
            this.Refresh();
        }

        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams mod = base.CreateParams;

                // Adds the WS_EX_TRANSPARENT extended style (0x20) to whatever the base panel
                // already requests.
                mod.ExStyle = mod.ExStyle | 0x20;

                return mod;
            }
        }

        // Windows paints what lies beneath a WS_EX_TRANSPARENT window before it; Mono ignores that style, so the
        // parent's background and the sibling controls below this panel are painted here, and repainted when they change.
        protected override void OnPaintBackground(PaintEventArgs pevent)
        {
            Control parent = Parent;
            if (parent == null)
                return;
            PaintBeneath(parent, new Point(-Left, -Top), pevent);
            // In WinForms a higher index is lower in z-order, so counting down paints the
            // bottom-most sibling first and stops just below this panel.
            for (int i = parent.Controls.Count - 1; i > parent.Controls.GetChildIndex(this); i--)
            {
                Control below = parent.Controls[i];
                if (!below.Visible || !below.Bounds.IntersectsWith(Bounds))
                    continue;
                // Add returns false for a control already watched, so each sibling is subscribed
                // only once.
                if (watched.Add(below))
                    below.Invalidated += OnBelowInvalidated;
                PaintBeneath(below, new Point(below.Left - Left, below.Top - Top), pevent);
            }
        }

        private readonly HashSet<Control> watched = new HashSet<Control>();

        private void PaintBeneath(Control control, Point offset, PaintEventArgs pevent)
        {
            GraphicsState state = pevent.Graphics.Save();
            pevent.Graphics.TranslateTransform(offset.X, offset.Y);
            Rectangle clip = pevent.ClipRectangle;
            // Example: with the panel at (10,10) and a sibling at (30,20), the offset is (20,10),
            // and a clip of (0,0,50,50) becomes (-20,-10,50,50) in the sibling's coordinates.
            clip.Offset(-offset.X, -offset.Y);
            clip.Intersect(control.ClientRectangle);
            using (PaintEventArgs args = new PaintEventArgs(pevent.Graphics, clip))
            {
                InvokePaintBackground(control, args);
                InvokePaint(control, args);
            }
            // Undoes the translation so the next layer draws with the panel's own coordinates.
            pevent.Graphics.Restore(state);
        }

        private void OnBelowInvalidated(object sender, InvalidateEventArgs e)
        {
            Control below = (Control)sender;
            Rectangle area = e.InvalidRect;
            // With the same (20,10) offset, a sibling rect at (5,5) maps to (25,15) here, and any
            // part outside the panel is dropped.
            area.Offset(below.Left - Left, below.Top - Top);
            area.Intersect(ClientRectangle);
            if (!area.IsEmpty)
                Invalidate(area);
        }
    }
}
