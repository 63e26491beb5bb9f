/*
 * A GroupBox whose caption is built from a title, a run of spaces and an optional unit. The title,
 * the unit and the tooltip can each come from a literal value or from a localization key looked up
 * through Translation.Translate. While the pointer is over the box, a native tooltip shows the
 * tooltip text. A linked control can be kept beside, above or to the left of the box at set
 * offsets, and it follows whenever the box moves or resizes. Until the window handle exists,
 * _drawit is false, so caption and position changes are only stored; OnHandleCreated then sets the
 * flag and applies both.
 */
namespace TALVALIX
{
	using System;
	using System.ComponentModel;
	using System.Drawing.Design;
    using System.Windows.Forms;
    using System.Security.Cryptography;

    public class TooltipLabel : GroupBox
    {
        private string _text;
        private string _textkey;
        private string _ttext;
        private string _ttipkey;

        private int _offsetboxx = 0;
        private int _offsetboxy = 0;

        private Control _linkitem = null;
        private string _unit;
        private string _unitkey;
        private int _unitspacing;
        private bool _drawit = false;

        private bool _localizetext = true;
        /// <summary>
        /// Passed by reference to both NativeToolTip.Show and Hide, so whatever Show leaves here is
        /// what Hide receives on mouse leave.
        /// </summary>
        private IntPtr mem_flink = System.IntPtr.Zero;
        private bool _localizetip = true;
        private TooltipLabel.AnchorSide _location = TooltipLabel.AnchorSide.Right;
        private bool _localizeunit = true;

        /// <summary>
        /// Turns on double-buffered user painting for the box.
        /// </summary>
        public TooltipLabel()
        {
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            this.SetStyle(ControlStyles.UserPaint, true);
        }

        //-----------------------------------------------------------------
        public new string Text
        {
            get
            {
                return this._text;
            }
            // A literal title is ignored while LocalizeText is true and a TextKey is set, so the
            // key's translation keeps priority.
            set
            {
                if ((this._localizetext == false) || (this._textkey == null)) settitle(value);
            }
        }
        /// <summary>
        /// Writes the literal title to designer code only when no key supplies it.
        /// </summary>
        public bool ShouldSerializeText()
        {
            if ((this.TextKey == null) && (this.Text != null)) return true;
            return false;
        }
        /// <summary>
        /// Stores the title, turning "" into null, and builds the caption as title, then
        /// UnitSpacing spaces, then unit. Example: title "Voltage" with unit "V" and spacing 1
        /// gives "Voltage V", and spacing 0 gives "VoltageV". A null title with unit "V" gives "V",
        /// because concatenation treats null as empty.
        /// </summary>
        private void settitle(string value)
        {
            if (value == "") value = null;
            this._text = value;
            // Before the handle exists only _text changes, and OnHandleCreated renders it later.
            if (this._drawit == false) return;

            if (this._unit == null)
            {
                showtitle(value);
                return;
            }
            if (this._unitspacing == 0)
            {
                showtitle(value + this._unit);
                return;
            }
            showtitle(value + spacing() + this._unit);
        }

        public bool LocalizeText
        {
            get
            {
                return this._localizetext;
            }
            set
            {
                this._localizetext = value;
            }
        }
        //-----------------------------------------------------------------
        public string TextKey
        {
            get
            {
                return this._textkey;
            }
            // Setting the same key again while localizing does nothing. Otherwise "" becomes null,
            // and the title is replaced by the key's translation, or by FallbackText (always null)
            // when the key is cleared. This path calls settitle whatever the value of
            // LocalizeText.
            set
            {
                if ((this._textkey == value) && (this._localizetext == true)) return;

                this._textkey = value;
                if (this._textkey == "") this._textkey = null;

                string a;
                if (this._textkey != null) a = Translation.Translate(this._textkey, null);
                else a = FallbackText;
                settitle(a);
            }
        }
        //-----------------------------------------------------------------
        public string ToolTipText
        {
            get
            {
                return this._ttext;
            }
            set
            {
                if ((this._localizetip == false) || (this._ttipkey == null)) this._ttext = value;
            }
        }
        //-----------------------------------------------------------------
        public bool ShouldSerializeToolTipText()
        {
            if ((ToolTipKey == null) && (ToolTipText != null)) return true;
            return false;
        }
        //-----------------------------------------------------------------
        public bool LocalizeToolTip
        {
            get
            {
                return this._localizetip;
            }
            set
            {
                this._localizetip = value;
            }
        }
        //-----------------------------------------------------------------
        public string ToolTipKey
        {
            get
            {
                return this._ttipkey;
            }
            // The key, with "" turned into null, is passed to Translation.Translate, and the
            // result replaces the stored tooltip text.
            set
            {
                if ((this._ttipkey == value) && (this._localizetip == true)) return;

                this._ttipkey = value;
                if (this._ttipkey == "") this._ttipkey = null;
                this._ttext = Translation.Translate(this._ttipkey, null);
            }
        }
        //-----------------------------------------------------------------
        public event EventHandler BeforeTooltipShows;

        protected virtual void OnBeforeTooltipShows(EventArgs e)
        {
            if (this.BeforeTooltipShows != null)
            {
                this.BeforeTooltipShows(this, e);
            }
        }
        /// <summary>
        /// Raises BeforeTooltipShows first, so a handler can still change ToolTipText before it is
        /// read and shown; the primary screen's width is passed along with the text.
        /// </summary>
        private void ttiptxt(IntPtr a)
        {
            this.OnBeforeTooltipShows(EventArgs.Empty);
            Windowing.NativeToolTip.Show(a, _ttext, Screen.PrimaryScreen.Bounds.Width, ref mem_flink);
        }
        private void ttiphide()
        {
            Windowing.NativeToolTip.Hide(ref mem_flink);
        }
        /// <summary>
        /// The tooltip appears on every mouse enter and is hidden again on mouse leave.
        /// </summary>
        protected override void OnMouseEnter(EventArgs e)
        {
            base.OnMouseEnter(e);
            ttiptxt(this.Handle);
        }
        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            ttiphide();
        }

        public enum AnchorSide
        {
            None = 0,
            Right = 1,
            Above = 2,
            Left = 3
        }

        public TooltipLabel.AnchorSide Placement 
        {
            get
            {
                return this._location;
            }
            set
            {
                if (this._location != value)
                {
                    _location = value;
                    moveit();
                }
            }
        }
        public int HorizontalOffset 
        {
            get
            {
                return this._offsetboxx;
            }
            set
            {
                if (this._offsetboxx != value)
                {
                    _offsetboxx = value;
                    moveit();
                }
            }
        }
        public int VerticalOffset 
        {
            get
            {
                return this._offsetboxy;
            }
            set
            {
                if (this._offsetboxy != value)
                {
                    _offsetboxy = value;
                    moveit();
                }
            }
        }
        /// <summary>
        /// Linking the box to itself is refused without error, and assigning the same control again
        /// causes no move.
        /// </summary>
        public Control AnchorControl
        {
            get
            {
                return this._linkitem ;
            }
            set
            {
                if (value != this)
                {
                    if (this._linkitem != value)
                    {
                        this._linkitem = value;
                        moveit();
                    }
                }
            }
        }
        /// <summary>
        /// Places the linked control relative to the box. Right puts it at Left + Width +
        /// HorizontalOffset, with Top plus VerticalOffset. Above puts its bottom edge
        /// VerticalOffset pixels above the box. Left and None put its right edge HorizontalOffset
        /// pixels left of the box. Example: a box at Left 10, Top 20, Width 100 with offsets 5 and
        /// 0 moves a Right-linked control to (115, 20). Both controls use their own Left and Top,
        /// so the result lines up only when they share a parent.
        /// </summary>
        private void moveit()
        {
            int x, y;
            if (_drawit == false) return;

            if (this._linkitem == null) return;
            switch (this._location)
            {
                case TooltipLabel.AnchorSide.Right:
                    x = this.Left + this.Width + this._offsetboxx;
                    y = this.Top + this._offsetboxy;
                    break;

                case TooltipLabel.AnchorSide.Above:
                    x = this.Left + this._offsetboxx;
                    y = this.Top - this._linkitem.Height - this._offsetboxy;
                    break;

                case TooltipLabel.AnchorSide.Left:
                    x = this.Left - this._linkitem.Width - this._offsetboxx;
                    y = this.Top + this._offsetboxy;
                    break;

                default:
                    x = this.Left - this._linkitem.Width - this._offsetboxx;
                    y = this.Top + this._offsetboxy;
                    break;
            }
            this._linkitem.Left = x; 
            this._linkitem.Top = y;
        }
        /// <summary>
        /// Moving or resizing the box repositions the linked control so that it follows.
        /// </summary>
        protected override void OnMove(EventArgs e)
        {
            base.OnMove(e);
            moveit();
        }
        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            moveit();
        }
        //-----------------------------------------------------------------
        public string Unit
        {
            get
            {
                return this._unit;
            }
            // Ignored while LocalizeUnit is true and a UnitKey is set. Otherwise "" becomes null
            // and the caption is rebuilt with the current title.
            set
            {
                if ((this._localizeunit == true) && (this._unitkey != null)) return;
                if (this._unit == value) return;

                this._unit = value;
                if (this._unit == "") this._unit = null;
                settitle(this._text);
            }
        }
        /// <summary>
        /// As with the title, the literal unit is written only when no key supplies it.
        /// </summary>
        public bool ShouldSerializeUnit()
        {
            if ((this.UnitKey == null) && (this.Unit != null)) return true;
            return false;
        }
        public bool LocalizeUnit 
        {
            get
            { 
                return this._localizeunit; 
            }
            set
            {
                this._localizeunit = value;
            }
        }
        public string UnitKey 
        {
            get
            {
                return this._unitkey;
            }
            // Has the same early return as TextKey. The translation, looked up with a null
            // fallback, becomes the unit and the caption is rebuilt, even when LocalizeUnit is
            // false.
            set
            {
                if ((this._unitkey == value) && (this._localizeunit == true)) return;

                this._unitkey = value;
                if (this._unitkey == "") this._unitkey = null;
                this._unit = Translation.Translate(this._unitkey, FallbackText);
                settitle(this._text);
            }
        }
        public int UnitSpacing
        {
            get
            {
                return this._unitspacing;
            }
            set
            {
                if (this._unitspacing != value)
                {
                    this._unitspacing = value;
                    settitle(this._text);
                }
            }
        }
        /// <summary>
        /// Returns UnitSpacing spaces, or null when the count is zero or less; settitle handles
        /// zero itself before calling this.
        /// </summary>
        private string spacing()
        {
            string s = null;
            for (int i = 0; i < this._unitspacing; i++)
            {
                s += " ";
            }
            return s;
        }

        /// <summary>
        /// Always null; used when a TextKey is cleared and as the fallback argument for UnitKey
        /// lookups.
        /// </summary>
        [Browsable(false)]
        public string FallbackText
        {
            get
            {
                return null;
            }
        }

        /// <summary>
        /// Keeps the designer from writing a Name assignment for this control.
        /// </summary>
        public virtual bool ShouldSerializeName()
        {
            return false;
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            OnHandleCreated();
            base.OnHandleCreated(e);
        }

        /// <summary>
        /// Sets _drawit first so that settitle and moveit stop returning early, then applies the
        /// stored title and the linked-control position inside one layout suspension.
        /// </summary>
        private void OnHandleCreated()
        {
            _drawit = true;
            this.SuspendLayout();
            settitle(_text);
            moveit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// In right-to-left mode a non-empty caption gets one leading space before it is written to
        /// the base GroupBox text; null or empty values are written unchanged.
        /// </summary>
        private void showtitle(string value)
        {
            if ((base.RightToLeft == RightToLeft.Yes) && (value != null) && (value != ""))
            {
                base.Text = " " + value;
                return;
            }
            base.Text = value;
        }
    }
}
