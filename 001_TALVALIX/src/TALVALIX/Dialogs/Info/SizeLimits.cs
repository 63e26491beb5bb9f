using System;
using System.Drawing;
using System.Windows.Forms;

namespace TALVALIX
{
    /// <summary>
    /// Scaled to the font, a control keeps its MinimumSize and MaximumSize in proportion, as Windows Forms does on
    /// Windows. Mono scales the bounds and children (AutoScaleMode.Font) but leaves the size limits as designed, so a
    /// page, section or panel pinned by them cut off its own scaled contents. Called from the control's ScaleControl
    /// with the base scaling, which runs with the limits cleared so that it neither clamps the bounds nor scales the
    /// limits a second time.
    /// </summary>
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
