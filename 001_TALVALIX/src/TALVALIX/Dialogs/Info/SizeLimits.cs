using System;
using System.Drawing;
using System.Windows.Forms;

namespace TALVALIX
{
    /// <summary>
    /// Mono scales a control's bounds and children to the font (AutoScaleMode.Font) but leaves its MinimumSize and
    /// MaximumSize as designed, where .NET scales them too; a panel whose size is pinned by them then cuts off its own
    /// scaled contents (the registration form's text boxes and OK button). Called from such a panel's ScaleControl.
    /// </summary>
    internal static class SizeLimits
    {
        private static readonly bool isMono = Type.GetType("Mono.Runtime") != null;

        public static void Scale(Control control, SizeF factor)
        {
            if (!isMono)
                return;
            Size max = control.MaximumSize, min = control.MinimumSize;
            control.MaximumSize = new Size((int)Math.Round(max.Width * factor.Width), (int)Math.Round(max.Height * factor.Height));
            control.MinimumSize = new Size((int)Math.Round(min.Width * factor.Width), (int)Math.Round(min.Height * factor.Height));
        }
    }
}
