using System.Drawing;
using System.Windows.Forms;

namespace TALVALIX
{
    public partial class CollapsiblePanel
    {
        /// <summary>
        /// The expanded height grows with the contents when the box is scaled to the font (Mono's default font is
        /// larger than the one the boxes were laid out with), so the lowest contents are not cut off. The size limits
        /// scale in proportion, as Windows Forms does on Windows (Mono scales the bounds but not MinimumSize/
        /// MaximumSize, so a box held at its designed width cut off its scaled contents at the right).
        /// </summary>
        protected override void ScaleControl(SizeF factor, BoundsSpecified specified)
        {
            if ((specified & BoundsSpecified.Height) != 0 && factor.Height != 1f && !DesignMode)
                expandedSize = (int)System.Math.Round(expandedSize * factor.Height);
            Size minimum = MinimumSize;
            Size maximum = MaximumSize;
            MinimumSize = Size.Empty;
            MaximumSize = Size.Empty;
            base.ScaleControl(factor, specified);
            MaximumSize = new Size((int)System.Math.Round(maximum.Width * factor.Width), (int)System.Math.Round(maximum.Height * factor.Height));
            MinimumSize = new Size((int)System.Math.Round(minimum.Width * factor.Width), (int)System.Math.Round(minimum.Height * factor.Height));
        }
    }
}
