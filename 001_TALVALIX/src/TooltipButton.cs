/*
 * Extends Button so its caption is built from a value, an optional unit and a number of spaces
 * between them; each part can come from a translation key instead of a literal. While its
 * translate flag is on, a key overrides literal assignments to the matching text, tooltip or unit.
 * Nothing is written to the button's Text until the handle is created; from then on, every change
 * to value, unit or indent rebuilds the caption through SetText. The button also shows a native
 * tooltip on mouse enter, hides it on leave, and keeps an optional target control placed beside
 * itself as the button moves or resizes.
 */
using System;
using System.Windows.Forms;

namespace TALVALIX
{
    public class TooltipButton : Button
    {
        // members

        private string text = null;
        /// <summary>
        /// Set once the handle exists. Before that, SetText only stores the value and
        /// UpdateTargetLocation does nothing.
        /// </summary>
        private bool initialized;

        #region Text
        /// <summary>
        /// The displayed value, without the unit.
        /// </summary>
        public string ValueText 
        {
            get
            {
                return this.text;
            }
            set
            {
                // While translation is on and a key is set, literal values are ignored so the
                // translated text is not overwritten.
                if (!this.translateText || this.textKey == null)
                {
                    this.SetText(value);
                }
            }
        }

        /// <summary>
        /// Determines whether the ValueText property
        /// should be serialized by the windows forms designer.
        /// </summary>
        /// <returns>True if the property has been set; false, otherwise.</returns>
        public bool ShouldSerializeText()
        {
            // True only when the text was set as a literal, without a key; text that comes from a
            // key is rebuilt from that key instead.
            if (this.TextKey == null && this.ValueText != null)
                return true;

            return false;
        }

        private void SetText(string value)
        {
            // Empty and null are treated the same, so ValueText never holds an empty string.
            if (value == "")
                value = null;

            this.text = value;

            if (this.initialized == false)
                return;
            
            if (this.Unit == null)
            {
                base.Text = value;
                return;
            }

            // Example: value "12", Unit "kg" and Indent 2 give "12  kg"; with Indent 0 the result
            // is "12kg". A null value with a unit shows just the unit, because string
            // concatenation treats null as empty.
            if (this.indent == 0L)
            {
                base.Text = value + this.Unit;
            }
            else
            {
                base.Text = value + this.GetIndentSpaces() + this.Unit;
            }

        }

        private bool translateText = true;
        /// <summary>
        ///     whether or not the <see cref="ValueText" /> be changed according to the <see cref="TextKey" />? 
        /// </summary>
        public bool TranslateText
        { 
            get
            {
                return this.translateText;
            }
            set
            {
                this.translateText = value;
            }
        }

        private string textKey;

        public string TextKey
        {
            get
            {
                return this.textKey;
            }
            set
            {
                // The early return applies only while translating. With TranslateText off, setting
                // the same key applies it again.
                if (this.textKey == value && this.translateText)
                {
                    return;
                }
                
                this.textKey = value;
                if ((this.textKey == ""))
                {
                    this.textKey = null;
                }

                // When the key is cleared, TranslationLanguage is passed; it is always null, so
                // the displayed value is cleared too.
                this.SetText(this.textKey != null ? Translation.Translate(this.textKey, null) : this.TranslationLanguage);

            }
        }

        #endregion // text

        #region Tooltip (text)
        private string toolTipText;
        public string ToolTipText
        {
            get
            {
                return this.toolTipText;
            }
            set
            {
                // With translation off, the tooltip is always set directly. With translation on,
                // it is set only when no key is present.
                if (this.translateToolTip == false) 
                {
                    this.toolTipText = value;
                    return;
                }
                
                if (this.toolTipKey == null)
                    this.toolTipText = value;
            }
        }
        /// <summary>
        ///     Determines whether the <see cref="ToolTipText" /> should be serialized by the windows forms designer.
        /// </summary>
        /// <returns>True if the text is set without a key; false, otherwise.</returns>
        public bool ShouldSerializeToolTipText()
        {
            if (this.ToolTipKey == null && this.ToolTipText != null)
                return true;

            return false;
        }
        private bool translateToolTip = true;
        /// <summary>
        ///     whether or not the <see cref="ToolTipText" /> be changed according to the <see cref="ToolTipKey" />? 
        /// </summary>
        public bool TranslateToolTip
        {
            get
            {
                return this.translateToolTip;
            }
            set
            {
                this.translateToolTip = value;
            }
        }

        #endregion // Тултип текст

        
        private string toolTipKey;
        public string ToolTipKey
        {
            get
            {
                return this.toolTipKey;
            }
            set
            {
                if (this.toolTipKey == value && this.translateToolTip)
                {
                    return;
                }
                
                this.toolTipKey = value;
                if (this.toolTipKey == "")
                {
                    this.toolTipKey = null;
                }

                // The translated text replaces any literal tooltip. This line runs even when the
                // key was just cleared to null.
                this.toolTipText = Translation.Translate(this.toolTipKey, null);

            }
        }

        #region events

        public event EventHandler BeforeTooltipShow;

        /// <summary>
        /// Raised right before the tooltip is shown. ShowTooltip reads toolTipText after the
        /// handlers run, so a handler can change ToolTipText for the tooltip about to appear.
        /// </summary>
        protected virtual void OnBeforeTooltipShows(EventArgs e)
        {
            if (this.BeforeTooltipShow != null)
                this.BeforeTooltipShow(this, e);
        }
        #endregion // events

        /// <summary>
        /// Kept between Show and Hide, which both receive it by reference.
        /// </summary>
        private IntPtr tooltipHandle = IntPtr.Zero;

        private void ShowTooltip(IntPtr handle_)
        {
            this.OnBeforeTooltipShows(EventArgs.Empty);
            Windowing.NativeToolTip.Show(handle_, this.toolTipText, Screen.PrimaryScreen.Bounds.Width, ref this.tooltipHandle);
        }

        private void HideTooltip()
        {
            Windowing.NativeToolTip.Hide(ref this.tooltipHandle);
        }


        protected override void OnMouseEnter(EventArgs e)
        {
            base.OnMouseEnter(e);
            this.ShowTooltip(this.Handle);
        }

		
        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            this.HideTooltip();
        }

        #region PlaceLabel

        public TooltipPlacement Placement
        {
            get
            {
                return this.placement;
            }
            set
            {
                // Each placement and offset setter repositions the target only when the value
                // actually changes.
                if (this.placement != value)
                {
                    this.placement = value;
                    this.UpdateTargetLocation();
                }
            }
        }

        public int OffsetX
        {
            get
            {
                return this.offsetX;
            }
            set
            {
                if (this.offsetX != value)
                {
                    this.offsetX = value;
                    this.UpdateTargetLocation();
                }
            }
        }

        public int OffsetY
        {
            get
            {
                return this.offsetY;
            }
            set
            {
                if (this.offsetY != value)
                {
                    this.offsetY = value;
                    this.UpdateTargetLocation();
                }
            }
        }

        private TooltipPlacement placement = TooltipPlacement.Right;
        private int offsetX = 0;
        private int offsetY = 0;
        private System.Windows.Forms.Control targetControl = null;
        public System.Windows.Forms.Control TargetControl
        {
            get
            {
                return this.targetControl;
            }
            set
            {
                // A button cannot target itself, and assigning the control that is already the
                // target skips the reposition.
                if ((this == value))
                    return;

                if ((this.targetControl == value))
                    return;

                this.targetControl = value;
                this.UpdateTargetLocation();
            }
        }
        private void UpdateTargetLocation()
        {
            if (this.initialized == false || this.targetControl == null)
                return;

            int num, num1;
            // Left and Top are relative to each control's parent, so the result lines up only when
            // the target shares the button's parent. Offsets widen the gap on every side, which is
            // why they are subtracted for Top and Left. Example: Right placement with button Left
            // 10, Width 80 and OffsetX 5 puts the target's Left at 95, and its Top at the button's
            // Top plus OffsetY.
            switch (this.placement)
            {
                case TooltipPlacement.Right:
                    {
                        num = this.Left + this.Width + this.offsetX;
                        num1 = this.Top + this.offsetY;
                        break;
                    }
                case TooltipPlacement.Top:
                    {
                        num = this.Left + this.offsetX;
                        num1 = this.Top - this.targetControl.Height - this.offsetY;
                        break;
                    }
                case TooltipPlacement.Bottom:
                    {
                        num = this.Left + this.offsetX;
                        num1 = this.Top + this.Height + this.offsetY;
                        break;
                    }
                default:
                    {
                        num = this.Left - this.targetControl.Width - this.offsetX;
                        num1 = this.Top + this.offsetY;
                        break;
                    }
            }
            this.targetControl.Left = num;
            this.targetControl.Top = num1;
        }

        /// <summary>
        /// Left is the zero value, but new buttons start with Right because of the placement
        /// field's initializer.
        /// </summary>
        public enum TooltipPlacement
        {
            Left,
            Right,
            Top,
            Bottom
        }

        /// <summary>
        /// Moving or resizing the button moves the target along with it.
        /// </summary>
        protected override void OnMove(EventArgs e)
        {
            base.OnMove(e);
            this.UpdateTargetLocation();
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            this.UpdateTargetLocation();
        }

        #endregion

        #region Units

        #region Unit
        private string unit = null;
        public string Unit
        {
            get
            {
                return this.unit;
            }
            set
            {
                // While TranslateUnit is on, a keyed unit ignores literal assignments. A real
                // change to the unit rebuilds the caption.
                if (this.translateUnit && this.unitKey != null)
                    return;

                if (this.unit == value)
                    return;

                this.unit = value;
                if ((this.unit == ""))
                    this.unit = null;

                this.SetText(text);
            }
        }

        /// <summary>
        /// Determines whether the Unit property
        /// should be serialized by the windows forms designer.
        /// </summary>
        public bool ShouldSerializeUnit()
        {
            if (this.UnitKey == null && this.Unit != null)
                return true;

            return false;
        }


        private bool translateUnit = true;
        public bool TranslateUnit
        {
            get
            {
                return this.translateUnit;
            }
            set
            {
                this.translateUnit = value;
            }
        }

        private string unitKey = null;
        public string UnitKey
        {
            get
            {
                return this.unitKey;
            }
            set
            {
                if (this.unitKey == value && this.translateUnit)
                {
                    return;
                }
                this.unitKey = value;
                if (this.unitKey == "")
                    this.unitKey = null;

                // The unit is written straight to the field, bypassing the Unit setter's checks,
                // and then the caption is rebuilt.
                this.unit = Translation.Translate(this.unitKey, this.TranslationLanguage);

                SetText(text);
            }
        }

        private int indent = 0;
        public int Indent
        {
            get
            {
                return this.indent;
            }
            set
            {
                if (this.indent != value)
                {
                    this.indent = value;
                    SetText(text);
                }
            }
        }

        private string GetIndentSpaces()
        {
            string spaces = null;
            // Returns null for an Indent of 0 or below, because the loop never runs; Indent 3
            // gives three spaces. A negative Indent still reaches this call from SetText, so it
            // adds nothing between value and unit.
            for (int i = 0; i < this.indent; i = i + 1)
            {
                spaces = spaces + " ";
            }
            return spaces;
        }

        /// <summary>
        /// Always null and hidden from the property grid. It is the language argument for unit
        /// lookups and the fallback value when TextKey is cleared.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public string TranslationLanguage
        {
            get
            {
                return null;
            }
        }

        /// <summary>
        /// Returning false stops the designer from writing the Name property.
        /// </summary>
        public virtual bool ShouldSerializeName()
        {
            return false;
        }

        #endregion // units

        #endregion

        #region Construction
        public TooltipButton() : base()
        {
            // Painting only during WM_PAINT, with double buffering, reduces flicker when the
            // button redraws.
            this.SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            // Runs before base.OnHandleCreated so the caption and target position are already in
            // place when HandleCreated handlers run.
            this.InitializeLayout();
            base.OnHandleCreated(e);
        }

        private void InitializeLayout()
        {
            // Must be set before SetText; otherwise the stored text would not reach base.Text.
            this.initialized = true;

            this.SuspendLayout();

            SetText(text);

            this.UpdateTargetLocation();

            // Layout is resumed without an immediate pass and then run once explicitly, so the
            // text change and the target move produce a single layout.
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        protected override void OnEnabledChanged(EventArgs e)
        {
            base.OnEnabledChanged(e);

            // Only when the button is disabled and has a parent does this reassign the parent's
            // BackColor to its current value.
            if (!this.Enabled)
            {
                if ((this.Parent == null))
                    return;
                
                this.Parent.BackColor = this.Parent.BackColor;
            }

        }

        #endregion 


    }
}
