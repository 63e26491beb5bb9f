using System;
using System.Drawing;
using System.Windows.Forms;

namespace TALVALIX
{
    /// <summary>Scaled to the font, a control keeps its size limits in proportion (Mono leaves them as designed).</summary>
    internal static class SizeLimits
    {
        public static void Scale(Control control, SizeF factor, Action scaleBounds)
        {
            Size maximum = control.MaximumSize, minimum = control.MinimumSize;
            control.MinimumSize = Size.Empty;
            control.MaximumSize = Size.Empty;
            scaleBounds();
            control.MaximumSize = new Size((int)Math.Round(maximum.Width * factor.Width), (int)Math.Round(maximum.Height * factor.Height));
            control.MinimumSize = new Size((int)Math.Round(minimum.Width * factor.Width), (int)Math.Round(minimum.Height * factor.Height));
        }
    }
}
