/*
 * A ComboBox built on WidthAdjustingComboBox that shows a native tooltip while the mouse is over
 * it, keeps an optional companion control placed beside or below itself, and can owner-draw items
 * with images from an ImageList. Placing the companion stays off until the handle exists, and from
 * then on every move, resize or placement change repositions it. OnMeasureItem caches image and
 * text heights while measuring item 0, and OnDrawItem reads them to centre each image against its
 * text. With AutoWidth on, the box resizes itself to the selected item's text.
 * OnSelectedIndexChanged records the selected text, and OnTextUpdate puts it back, so typing into
 * the edit part is undone.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace TALVALIX
{
    public class TooltipComboBox : WidthAdjustingComboBox
    {
        /// <summary>
        /// Pixel padding around item images and text, used both in the item height and in the text
        /// offset.
        /// </summary>
        public const int TooltipPadding = 2;

        private string toolTipText;
        private string text;

        private bool active = true;
        public string ToolTipText
        {
            get { return toolTipText; }
            // While Active is true and FullToolTipText is set, assignments are ignored, so the
            // text derived from FullToolTipText cannot be overwritten; once Active is false, the
            // value is replaced.
            set
            {
                if (active && FullToolTipText != null)
                    return;
                toolTipText = value;
            }
        }

        /// <summary>
        /// Designer serialization hook: ToolTipText is written only when it was set on its own, not
        /// when it was derived from FullToolTipText.
        /// </summary>
        public bool ShouldSerializeToolTipText()
        {
            if (FullToolTipText == null && ToolTipText != null)
                return true;

            return false;
        }

        public bool Active
        {
            get { return active; }
            set { active = value; }
        }

        public string FullToolTipText
        {
            get { return text; }
            // An unchanged value returns early only while Active is true. An empty string becomes
            // null, so the ToolTipText guard and ShouldSerializeToolTipText treat it as unset.
            // Each accepted value rewrites toolTipText through TextUtils.GetFirstStringLines.
            set
            {
                if (text == value && active)
                    return;
                text = value;
                if (text == "")
                    text = null;

                toolTipText = TextUtils.GetFirstStringLines(text, null);
            }
        }

        public event System.EventHandler BeforeTooltipShows;
        protected virtual void OnBeforeTooltipShows(EventArgs e)
        {
            if (BeforeTooltipShows != null)
                BeforeTooltipShows(this, e);
        }

        /// <summary>
        /// BeforeTooltipShows is raised before toolTipText is read, so handlers can still change
        /// the text. tooltipShown is passed by ref so the call can store a value that HideToolTip
        /// passes back later.
        /// </summary>
        private void ShowToolTip(IntPtr Handle)
        {
            OnBeforeTooltipShows(EventArgs.Empty);
            Windowing.NativeToolTip.Show(Handle, toolTipText,
                Screen.PrimaryScreen.Bounds.Width, ref tooltipShown);
        }

        private void HideToolTip()
        {
            Windowing.NativeToolTip.Hide(ref tooltipShown);
        }

        protected override void OnMouseEnter(EventArgs e)
        {
            base.OnMouseEnter(e);
            ShowToolTip(Handle);
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            HideToolTip();
        }

        IntPtr tooltipShown = IntPtr.Zero;

        public enum TooltipAlignment { Right, Left }
        private TooltipAlignment xPosition = TooltipAlignment.Right;
        /// <summary>
        /// Placement changes are applied at once through MovePopUpWindow; an unchanged value does
        /// nothing.
        /// </summary>
        public TooltipAlignment Alignment
        {
            get => xPosition;
            set
            {
                if (xPosition != value)
                {
                    xPosition = value;
                    MovePopUpWindow();
                }
            }
        }

        private int xDistance = 0;
        public int HorizontalOffset
        {
            get => xDistance;
            set
            {
                if (xDistance != value )
                {
                    xDistance = value;
                    MovePopUpWindow();
                }
            }
        }

        private int yDistance = 0;
        public int VerticalOffset
        {
            get => yDistance;
            set
            {
                if (yDistance != value)
                {
                    yDistance = value;
                    MovePopUpWindow();
                }
            }
        }

        private Control movePopUpWindow;
        public Control TooltipControl
        {
            get => movePopUpWindow;
            set
            {
                // Assigning the combo box itself is ignored: moving itself relative to its own
                // bounds would raise OnMove and move it again.
                if (value != this)
                {
                    if (movePopUpWindow == value)
                        return;
                    movePopUpWindow = value;
                    MovePopUpWindow();
                }
            }
        }

        /// <summary>
        /// Stays false until SetupMovePopUpWindow runs at handle creation, so setters called
        /// earlier only store their values.
        /// </summary>
        private bool MovePopUpWindowEnabled = false;
        /// <summary>
        /// Left and Top sit in the parent's client coordinates, so the companion lines up only if
        /// it shares that parent. Example for Right: Left 10, Width 120, HorizontalOffset 5, Top
        /// 20, VerticalOffset 0 gives (135, 20). For Left with Height 21 and zero offsets, the
        /// result is (10, 41), just under the box.
        /// </summary>
        private void MovePopUpWindow()
        {
            if (!MovePopUpWindowEnabled)
                return;
            if (movePopUpWindow == null)
                return;
            int xPopUpWindow = 0, yPopUpWindow = 0;
            switch (xPosition)
            {
                case TooltipAlignment.Right:
                // Any value that is not Left, including an undefined cast, falls back to placement
                // on the right.
                default:
                    xPopUpWindow = this.Left + this.Width + xDistance;
                    yPopUpWindow = this.Top + yDistance;
                    break;

                case TooltipAlignment.Left:
                    xPopUpWindow = this.Left + xDistance;
                    yPopUpWindow = this.Top + this.Height + yDistance;
                    break;
            }
            movePopUpWindow.Left = xPopUpWindow;
            movePopUpWindow.Top = yPopUpWindow;
        }

        /// <summary>
        /// OnMove and OnResize keep the companion attached to the current bounds.
        /// </summary>
        protected override void OnMove(EventArgs e)
        {
            base.OnMove(e);
            MovePopUpWindow();
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            MovePopUpWindow();
        }

        private ImageList itemImages;
        private bool showImages;
        private bool autoWidth;
        private ComboBoxImageHook imageHook;

        public ImageList ItemImages
        {
            get { return itemImages; }
            set
            {
                if (itemImages == value)
                    return;
                itemImages = value;
                if (itemImages != null)
                {
                    DrawMode = DrawMode.OwnerDrawVariable;
                    // OwnerDrawVariable makes OnMeasureItem and OnDrawItem run. The padding uses
                    // the same formula as GetItemTextOffset: for 16 px images it is 16+2+1+4+2 =
                    // 25. That value feeds the drop-down width margin, so the widened list leaves
                    // room for the drawn image.
                    ItemPadding = itemImages.ImageSize.Width + TooltipPadding + 1
                        + itemImages.ImageSize.Width / 4 + itemImages.ImageSize.Width / 8;
                }
                else
                {
                    DrawMode = DrawMode.Normal;
                    ItemPadding = 0;
                }
            }
        }

        /// <summary>
        /// Read only in OnHandleCreated and AdjustWidth, so setting it after the handle exists
        /// attaches no image hook.
        /// </summary>
        public bool ShowImages
        {
            get { return showImages; }
            set { showImages = value; }
        }

        public bool AutoWidth
        {
            get { return autoWidth; }
            set { autoWidth = value; }
        }

        /// <summary>
        /// With no selection, the width is left unchanged. The item is measured by MeasureText,
        /// which is 5% wider than GDI+ reports. Example: Height 21, measured width 80, no images
        /// gives 80 + 31.5 = 111. Text narrower than Height, or an empty or null item, instead
        /// gives imageOffset + 52.5 = 52.
        /// </summary>
        private void AdjustWidth()
        {
            float width = 0f;
            float imageOffset = 0f;

            if (showImages && itemImages != null)
                imageOffset = GetItemTextOffset(itemImages.ImageSize.Width);

            if (SelectedIndex == -1)
                return;

            if (Items[SelectedIndex] != null)
            {
                // Items must be strings; any other item type fails this cast.
                string itemText = (string)Items[SelectedIndex];
                if (itemText != "")
                {
                    using (Graphics graphics = Graphics.FromHwnd(Handle))
                    {
                        SizeF size = MeasureText(itemText, Font, graphics);
                        width = imageOffset + size.Width;
                    }

                    if (width >= Height)
                    {
                        width += Height * 1.5f;
                        Width = (int)width;
                        return;
                    }
                }
            }

            width = imageOffset + Height * 2.5f;
            Width = (int)width;
        }

        /// <summary>
        /// An alias for DropDownHeight, hidden from the property grid.
        /// </summary>
        [Browsable(false)]
        public int DropDownListHeight
        {
            get { return DropDownHeight; }
            set { DropDownHeight = value; }
        }

        [Browsable(false)]
        public string Description
        {
            get { return null; }
        }

        /// <summary>
        /// Keeps the designer from serializing Name.
        /// </summary>
        public virtual bool ShouldSerializeName()
        {
            return false;
        }

        /// <summary>
        /// Text changes trigger a resize, but AdjustWidth measures the selected item, not the typed
        /// text.
        /// </summary>
        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            if (autoWidth)
                AdjustWidth();
        }

        public TooltipComboBox()
        {
            SetStyle(ControlStyles.DoubleBuffer, true);
        }

        /// <summary>
        /// The companion is placed before base.OnHandleCreated raises HandleCreated. Each time a
        /// handle is created, a new image hook is attached, but only if ShowImages is already true.
        /// </summary>
        protected override void OnHandleCreated(EventArgs e)
        {
            SetupMovePopUpWindow();

            if (showImages)
            {
                imageHook = new ComboBoxImageHook();
                imageHook.AttachToComboBox(this);
            }

            base.OnHandleCreated(e);
        }

        /// <summary>
        /// Moves the companion inside one suspended layout and then forces a single layout pass.
        /// </summary>
        private void SetupMovePopUpWindow()
        {
            MovePopUpWindowEnabled = true;
            SuspendLayout();
            MovePopUpWindow();
            ResumeLayout(false);
            PerformLayout();
        }

        /// <summary>
        /// Measuring item 0 resets the cached heights, so each pass measures once, from the first
        /// item's text, and every item shares the result. Example: 16 px images give 20, and text
        /// 15 px high gives 19, so the item height is at least 20. Without images, the caches stay
        /// at -1.
        /// </summary>
        protected override void OnMeasureItem(MeasureItemEventArgs e)
        {
            base.OnMeasureItem(e);

            int index = e.Index;
            if (index < 0 || Items == null)
                return;

            if (index == 0)
            {
                imageItemHeight = -1;
                textItemHeight = -1;
                verticalMargin = Margin.Vertical;
            }

            if (itemImages == null)
                return;

            if (imageItemHeight == -1)
                imageItemHeight = itemImages.ImageSize.Height + 2 * TooltipPadding;

            if (e.ItemHeight < imageItemHeight)
                e.ItemHeight = imageItemHeight;

            if (textItemHeight == -1)
            {
                SizeF sizeF = MeasureText((string)Items[index], Font, e.Graphics);
                textItemHeight = Convert.ToInt32(sizeF.Height) + 2 * TooltipPadding;
            }

            if (e.ItemHeight < textItemHeight)
                e.ItemHeight = textItemHeight;
        }

        /// <summary>
        /// The background and focus rectangle are drawn first. An index below 0 draws Text for the
        /// collapsed box. Items with no matching image are drawn as plain text at the corner. Any
        /// exception is swallowed, so base.OnDrawItem still runs.
        /// </summary>
        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            e.DrawBackground();
            e.DrawFocusRectangle();
            Rectangle bounds = e.Bounds;

            try
            {
                int index = e.Index;

                if (index < 0 || Items == null)
                {
                    //We draw the text when the control is collapsed
                    e.Graphics.DrawString(
                        Text,
                        e.Font,
                        new SolidBrush(e.ForeColor),
                        bounds.Left,
                        bounds.Top);
                }
                else
                {
                    bool drawn = false;
                    if (itemImages != null)
                    {
                        Size imageSize = itemImages.ImageSize;
                        if (itemImages.Images.Count > index)
                        {
                            int textShift = 0;
                            int imageShift = 0;
                            // Centres the shorter element. Example: image 24 and text 19 give
                            // (24-19)/2 = 2, so the text moves down 2 px; 20 and 19 give 0.
                            int heightDifference = (imageItemHeight - textItemHeight) / 2;
                            if (heightDifference >= 0)
                                textShift = heightDifference;
                            else
                                imageShift = -heightDifference;

                            Image img = itemImages.Images[index];
                            int imageX = bounds.Left + TooltipPadding + GetImageGap(img.Width);
                            int imageY = bounds.Top + TooltipPadding + imageShift;
                            e.Graphics.DrawImage(img, imageX, imageY);
                            e.Graphics.DrawString(
                                (string)Items[index],
                                e.Font,
                                new SolidBrush(e.ForeColor),
                                bounds.Left + GetItemTextOffset(imageSize.Width),
                                bounds.Top + TooltipPadding + textShift);
                            drawn = true;
                        }
                    }

                    if (!drawn)
                        e.Graphics.DrawString((string)Items[index], e.Font, new SolidBrush(e.ForeColor),
                            bounds.Left, bounds.Top);
                }
            }
            catch (Exception) { }

            base.OnDrawItem(e);
        }

        /// <summary>
        /// An eighth of the image width as left gap: 2 px for 16 px images.
        /// </summary>
        internal int GetImageGap(int width)
        {
            return width / 8;
        }
        // Item heights needed for the image and for the text, and the vertical margin.
        int imageItemHeight;
        int textItemHeight;
        int verticalMargin;
        /// <summary>
        /// The text's x offset after the image: padding, image, 1 px, then a quarter and an eighth
        /// of the width. For 16 px images that is 25.
        /// </summary>
        internal int GetItemTextOffset(int width)
        {
            return TooltipPadding + width + 1 + (width / 4) + (width / 8);
        }

        /// <summary>
        /// A click opens the list before base.OnClick raises Click.
        /// </summary>
        protected override void OnClick(EventArgs e)
        {
            if (!DroppedDown)
                DroppedDown = true;
            base.OnClick(e);
        }

        /// <summary>
        /// Records the selected text for OnTextUpdate, resizes, refreshes the hook's image, and
        /// clears the edit highlight by setting both SelectionLength and SelectionStart to 0.
        /// </summary>
        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            base.OnSelectedIndexChanged(e);
            if (LastItemTextChanged != this.Text)        // the selected item has changed.
                LastItemTextChanged = this.Text;

            if (autoWidth)
                AdjustWidth();

            if (imageHook != null)
                imageHook.RefreshImage();

            SelectionLength = 0;
            SelectionStart = 0;
        }

        private string LastItemTextChanged;

        /// <summary>
        /// Runs on user edits and resets Text to the last selected item's text. base.OnTextUpdate
        /// is not called, so the TextUpdate event is never raised.
        /// </summary>
        protected override void OnTextUpdate(EventArgs e)
        {
            if (LastItemTextChanged != this.Text)
            {
                this.Text = LastItemTextChanged;
            }
        }
    }
}
