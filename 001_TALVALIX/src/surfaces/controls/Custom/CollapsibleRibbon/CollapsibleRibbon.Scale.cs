using System.Drawing;
using System.Windows.Forms;

namespace TALVALIX
{
    public partial class CollapsiblePanel
    {
        /// <summary>
        /// The expanded height grows with the contents when the box is scaled to the font (Mono's default font is
        /// larger than the one the boxes were laid out with), so the lowest contents are not cut off. The size limits
        /// scale in proportion (SizeLimits), so a box held at its designed width does not cut off its contents.
        /// </summary>
        protected override void ScaleControl(SizeF factor, BoundsSpecified specified)
        {
            if ((specified & BoundsSpecified.Height) != 0 && factor.Height != 1f && !DesignMode)
                expandedSize = (int)System.Math.Round(expandedSize * factor.Height);
            SizeLimits.Scale(this, factor, () => base.ScaleControl(factor, specified));
        }
    }
}
