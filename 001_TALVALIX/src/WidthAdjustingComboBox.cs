using System;
using System.Windows.Forms;
using System.Drawing;

namespace TALVALIX
{
    public class WidthAdjustingComboBox : ComboBox
    {
        private int SavedWidth;     // Stores the initial drop down width.
        private int MyddlWidth;     // Extra width added to each item.

        internal int ItemPadding
        {
            get { return MyddlWidth; }
            set
            {
                if (MyddlWidth != value)
                {
                    MyddlWidth = value;
                    MaxDropDownWidthMargin = SelectorWidth + MyddlWidth;
                }
            }
        }

        // Margin added to the measured drop down list width.
        private int MaxDropDownWidthMargin = SelectorWidth;

        private const uint ddl = 0x00000134;    // Drop down list message
        private const int SelectorWidth = 15;
        private const int SwpNoSize = 1;

        public WidthAdjustingComboBox()
        {
            // Save the initial drop down width.
            SavedWidth = DropDownWidth;

            // The max drop down list height is the half of the user working area.
            DropDownHeight = Screen.PrimaryScreen.WorkingArea.Height / 2;
        }

        private void EnsureDropDownWidth()
        {
            SavedWidth = DropDownWidth;

            using (Graphics graphics = CreateGraphics())
            {
                var SizeMesured = 0.0f;

                foreach (object item in Items)
                {
                    var text = item.ToString();
                    var RealSizeMesured = MeasureText(text, this.Font, graphics);
                    SizeMesured = Math.Max(SizeMesured, RealSizeMesured.Width);
                }

                SizeMesured += MaxDropDownWidthMargin;
                int newWidth = (int)Math.Round(SizeMesured, 0);

                // The list never gets wider than the screen.
                int screenWidth = Screen.GetWorkingArea(this).Width;
                if (newWidth > screenWidth)
                    newWidth = screenWidth;

                // Avoid multiple resizes
                if (DropDownWidth != newWidth)
                    DropDownWidth = newWidth;
            }
        }

        protected override void OnDropDown(EventArgs e)
        {
            EnsureDropDownWidth();
            base.OnDropDown(e);
        }

        protected override void WndProc(ref Message m)
        {
            switch (m.Msg)
            {
                case (int)ddl:

                    Point pt1 = this.PointToScreen(new Point(0, 0));
                    int left = pt1.X;

                    if (DropDownWidth > Screen.GetWorkingArea(this).Right - left)
                    {
                        Rectangle boundsscreen = this.RectangleToScreen(this.ClientRectangle);
                        int height = 0;
                        int x = 0;
                        int y = 0;

                        for (int itemsCount = 0; itemsCount < Items.Count; itemsCount++)
                        {
                            if (itemsCount >= MaxDropDownItems)
                                break;
                            height += ItemHeight;
                        }

                        if (height > Screen.GetWorkingArea(this).Bottom - this.PointToScreen(new Point(0, 0)).Y)
                        {
                            y = boundsscreen.Top - height - 2;
                        }
                        else
                        {
                            y = boundsscreen.Bottom;
                        }

                        x = boundsscreen.Left - (DropDownWidth - (Screen.GetWorkingArea(this).Right - left));
                        NativeMethods.SetWindowPos(m.LParam, IntPtr.Zero, x, y, 0, 0, SwpNoSize);
                    }
                    break;
            }

            try
            {
                base.WndProc(ref m);
            }
            catch { }
        }

        /// <summary>
        /// Measure the width of a given string for a specific font and graphics context.
        /// </summary>
        /// <param name="text">The string to measure.</param>
        /// <param name="font">The font to measure.</param>
        /// <param name="graphics">The graphics context to measure the string against.</param>
        /// <returns>The size of the string, widened by five percent.</returns>
        internal SizeF MeasureText(string text, Font font, Graphics graphics)
        {
            SizeF retval = graphics.MeasureString(text, font);
            retval.Width = retval.Width + (retval.Width * (0.05f));
            return retval;
        }
    }
}
