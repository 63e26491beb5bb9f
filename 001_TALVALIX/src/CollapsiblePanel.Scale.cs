using System.Drawing;
using System.Windows.Forms;

namespace TALVALIX
{
    public partial class CollapsiblePanel
    {
        /// <summary>Scaled to the font, the expanded height grows with the contents (Mono's font is larger).</summary>
        protected override void ScaleControl(SizeF factor, BoundsSpecified specified)
        {
            if ((specified & BoundsSpecified.Height) != 0 && factor.Height != 1f && !DesignMode)
                expandedSize = (int)System.Math.Round(expandedSize * factor.Height);
            SizeLimits.Scale(this, factor, () => base.ScaleControl(factor, specified));
        }
    }
}
