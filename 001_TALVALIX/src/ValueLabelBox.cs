/*
 * A WinForms user control that shows a "text: value unit" line, with an optional small icon after
 * the value and a native tooltip over its parts. Each caption comes either from a direct setter or
 * from a format key passed through Translation.Translate. While its Use… flag is on (the default),
 * a set format key makes the matching direct setter ignore writes. Setters only store fields and
 * call the Update… methods, which do nothing until the window handle exists. OnHandleCreated then
 * applies everything at once. The value's colour can be fixed, or picked from a colour scale by
 * where a numeric reading falls between a minimum and a maximum.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Design;
using System.ComponentModel;
using TALVALIX.Windowing;

namespace TALVALIX {
    public class ValueLabelBox : UserControlExt {
        
        /// <summary>
        /// Marks a width that is not configured. Because it is negative, UpdatePositions always
        /// prefers the text label's right edge over it.
        /// </summary>
        private const int SpacingNotSet = -1;
        /// <summary>
        /// Cache sentinel for ParsedWidth meaning WidthText has not been parsed yet. It is kept
        /// distinct from -1 so that a failed parse is remembered and not retried on every layout.
        /// </summary>
        private const int WidthNotParsed = -2;
        
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label valueLabel;
        private System.Windows.Forms.Label textLabel;
        private System.Windows.Forms.PictureBox miniIconBox;
        
        #region Designer

        // Overrides dispose to clean up the component list.
        protected override void Dispose(bool disposing) {
            if (disposing && components != null) {
                components.Dispose();
            }

            base.Dispose(disposing);
        }
        
        private void InitializeComponent() {
            this.valueLabel = new System.Windows.Forms.Label();
            this.textLabel = new System.Windows.Forms.Label();
            this.miniIconBox = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.miniIconBox)).BeginInit();
            this.SuspendLayout();
            // 
            // valueLabel
            // 
            this.valueLabel.AutoSize = true;
            this.valueLabel.Cursor = System.Windows.Forms.Cursors.Default;
            this.valueLabel.ForeColor = System.Drawing.Color.CornflowerBlue;
            this.valueLabel.Location = new System.Drawing.Point(69, 0);
            this.valueLabel.Size = new System.Drawing.Size(13, 13);
            this.valueLabel.TabIndex = 4;
            this.valueLabel.Text = "0";
            // 
            // textLabel
            // 
            this.textLabel.AutoSize = true;
            this.textLabel.Cursor = System.Windows.Forms.Cursors.Default;
            this.textLabel.ForeColor = System.Drawing.Color.DarkTurquoise;
            this.textLabel.Location = new System.Drawing.Point(0, 0);
            this.textLabel.Size = new System.Drawing.Size(52, 13);
            this.textLabel.TabIndex = 3;
            this.textLabel.Text = this.textLabel.Name;
            // 
            // miniIconBox
            // 
            this.miniIconBox.Location = new System.Drawing.Point(85, 1);
            this.miniIconBox.Size = new System.Drawing.Size(6, 6);
            this.miniIconBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.miniIconBox.TabIndex = 5;
            this.miniIconBox.TabStop = false;
            this.miniIconBox.Visible = false;
            // 
            // ValueLabelBox
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.Controls.Add(this.miniIconBox);
            this.Controls.Add(this.valueLabel);
            this.Controls.Add(this.textLabel);
            this.DoubleBuffered = true;
            this.Size = new System.Drawing.Size(94, 13);
            ((System.ComponentModel.ISupportInitialize)(this.miniIconBox)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        
        #endregion
        
        private string _value = "value";
        public string Value {
            get { return this._value; }
            set {
                // With UseDefaultValue on and a ValueDefault set, writes here are silently
                // dropped, so ValueDefault owns the displayed value.
                if (this.useDefaultValue && this.valueDefault != null) { return; }
                if (this._value == value) { return; }
                this._value = value;
                this.UpdateText();
            }
        }
        
        /// <summary>
        /// The designer writes Value only when no ValueDefault exists, because ValueDefault already
        /// produces the value on load.
        /// </summary>
        public bool ShouldSerializeValue() {
            return this.ValueDefault == null && this.Value != null;
        }

        private bool useDefaultValue = true;
        /// <summary>Designer setting (the value cannot be edited in place); kept, nothing reads it.</summary>
        public bool Editable { get; set; }

        public bool UseDefaultValue {
            get { return this.useDefaultValue; }
            set { this.useDefaultValue = value; }
        }

        
        private string valueDefault = null;
        public string ValueDefault {
            get { return this.valueDefault; }
            set {
                // The same-value shortcut applies only while UseDefaultValue is true. With the
                // flag off, assigning the same key again still re-translates and refreshes.
                if (this.valueDefault == value && this.useDefaultValue) { return; }
                this.valueDefault = value;
                if (this.valueDefault == "")
                    this.valueDefault = null;

                // A null key restores the placeholder "value". Otherwise the key is run through
                // Translation.Translate with a null second argument.
                string valTmp;
                if (this.valueDefault == null)
                    valTmp = "value";
                else
                    valTmp = Translation.Translate(this.valueDefault, null);

                // Writes the field directly rather than through Value, whose guard would reject
                // the write while this default is in force.
                this._value = valTmp;
                this.UpdateText();
            }
        }

        private bool showMiniIcon = false;
        public bool ShowMiniIcon {
            get { return this.showMiniIcon; }
            set {
                if (this.showMiniIcon != value) {
                    this.showMiniIcon = value;
                    this.UpdateMiniIcon();
                }
            }
        }

        /// <summary>
        /// Before the handle exists this does nothing, and InitializeDisplay later applies the
        /// stored settings. Hiding the icon also clears its image.
        /// </summary>
        private void UpdateMiniIcon() {
            if (this.initialized) {
                this.miniIconBox.Visible = this.showMiniIcon;
                if (!this.showMiniIcon) {
                    this.miniIconBox.Image = null;
                    return;
                }

                // Each IconKind maps to one resource image, and MiniIconType defaults to Info.
                switch (this.miniIconType) {
                    case IconKind.Falling:
                        this.miniIconBox.Image = Control_Images.mini_arrow_blue_down;
                        break;

                    case IconKind.Rising:
                        this.miniIconBox.Image = Control_Images.mini_arrow_red_up;
                        break;

                    case IconKind.Info:
                        this.miniIconBox.Image = Control_Images.mini_info_turquoise;
                        break;
                }
            }
        }

        private IconKind miniIconType = IconKind.Info;
        public enum IconKind {
            Info,
            Rising,
            Falling
        }
        public IconKind MiniIconType {
            get {
                return this.miniIconType;
            }
            set {
                if (this.miniIconType != value) {
                    this.miniIconType = value;
                    this.UpdateMiniIcon();
                }
            }
        }
        /// <summary>
        /// Info is the field's initial value, so only other kinds need serializing.
        /// </summary>
        public bool ShouldSerializeMiniIconType() {
            return this.miniIconType != IconKind.Info;
        }

        private string unit = null;
        public string Unit {
            get { return this.unit; }
            set {
                // Blocked like Value while UnitFormat is in force. An empty string is stored as
                // null, so concatenation in UpdateText adds nothing.
                if (this.useUnitFormat && this.unitFormat != null) { return; }
                if (this.unit == value) { return; }
                this.unit = value;
                if (this.unit == "")
                    this.unit = null;
                this.UpdateText();
            }
        }
        public bool ShouldSerializeUnit() {
            return this.UnitFormat == null && this.Unit != null;
        }

        private bool useUnitFormat = true;
        public bool UseUnitFormat {
            get { return this.useUnitFormat; }

            set { this.useUnitFormat = value; }
        }

        private string unitFormat = null;
        public string UnitFormat {
            get { return this.unitFormat; }
            set {
                // As with ValueDefault, a repeated key is reapplied whenever UseUnitFormat is
                // false.
                if (this.unitFormat == value && this.useUnitFormat) { return; }
                this.unitFormat = value;
                if (this.unitFormat == "")
                    this.unitFormat = null;

                // Unlike the other format keys, this one passes the control's Name as the second
                // argument, and it is translated even when null.
                string valTmp = Translation.Translate(this.unitFormat, Name);
                this.unit = valTmp;
                this.UpdateText();
            }
        }

        private int spaceCount = 0;
        public int SpaceCount {
            get { return this.spaceCount; }
            set {
                if (this.spaceCount != value) {
                    this.spaceCount = value;
                    this.UpdateText();
                }
            }
        }

        /// <summary>
        /// Builds a run of spaceCount spaces. For zero or a negative count it returns null, which
        /// string concatenation treats as empty.
        /// </summary>
        private string GetSpacing() {
            int i = 0;
            string retVal = null;
            for (; i < this.spaceCount; i++) {
                retVal += " ";
            }
            return retVal;
        }

        private bool unitOnLeft = false;
        [  Description("If true the Unit is on the left side od the value")
         , DefaultValue(false)
         , Category("Notebook Hardware Control - Unit")
         , Browsable(true)
        ]
        public bool UnitOnLeft {
            get { return this.unitOnLeft; }
            set {
                if (this.unitOnLeft != value) {
                    this.unitOnLeft = value;
                    this.UpdateText();
                }
            }
        }

        public string LabelText {
            get { return this.Text_; }
            set { this.Text_ = value; }
        }

        private string text = "Text";
        public string Text_ {
            get { return this.text; }
            set {
                // Blocked while TextFormat is in force; LabelText shares this guard because it
                // only forwards here.
                if (this.useTextFormat && this.textFormat != null) { return; }
                if (this.text != value) {
                    this.text = value;
                    this.UpdateText();
                }
            }
        }
        public bool ShouldSerializeText_() {
            return this.TextFormat == null && this.Text_ != null;
        }

        private bool useTextFormat = true;
        public bool UseTextFormat {
            get { return this.useTextFormat; }

            set { this.useTextFormat = value; }
        }

        private string textFormat = null;
        public string TextFormat {
            get { return this.textFormat; }
            set {
                if (this.textFormat == value && this.useTextFormat) { return; }
                this.textFormat = value;
                if (this.textFormat == "")
                    this.textFormat = null;

                string valTmp;
                // With no key, the caption falls back to the control's Name rather than to a fixed
                // placeholder.
                if (this.textFormat == null) {
                    valTmp = Name;
                } else {
                    valTmp = Translation.Translate(this.textFormat, null);
                }
                this.text = valTmp;
                this.UpdateText();
            }
        }

        private string separator = ":";
        public string Separator {
            get { return this.separator; }
            set {
                if (this.separator != value) {
                    if (this.separator == "")
                        this.separator = null;
                    this.separator = value;
                    this.UpdateText();
                }
            }
        }

        private bool useToolTipTextFormat = true;
        public bool UseToolTipTextFormat {
            get { return this.useToolTipTextFormat; }

            set { this.useToolTipTextFormat = value; }
        }

        private IntPtr toolTipHandle = IntPtr.Zero;
        private string toolTipText = null;
        public string ToolTipText {
            get { return this.toolTipText; }
            set {
                // Only the field is stored; the text is read again each time ShowToolTip runs.
                if (this.useToolTipTextFormat && this.toolTipTextFormat != null) { return; }
                this.toolTipText = value;
            }
        }
        public bool ShouldSerializeToolTipText() {
            return this.ToolTipTextFormat == null && this.ToolTipText != null;
        }

        private string toolTipTextFormat = null;
        public string ToolTipTextFormat {
            get { return this.toolTipTextFormat; }
            set {
                // Reapplies whenever the key changes, or whenever UseToolTipTextFormat is off,
                // even if the key is unchanged.
                if (this.toolTipTextFormat != value || !this.useToolTipTextFormat) {
                    this.toolTipTextFormat = value;
                    if (this.toolTipTextFormat == "")
                        this.toolTipTextFormat = null;

                    string valTmp = Translation.Translate(this.toolTipTextFormat, null);
                    this.toolTipText = valTmp;
                }
            }
        }

        /// <summary>
        /// Raised just before each tooltip is shown, from any of the three child controls.
        /// </summary>
        public event EventHandler BeforeTooltipShow;

        protected virtual void OnBeforeTooltipShows(EventArgs e) {
            if (this.BeforeTooltipShow != null)
                this.BeforeTooltipShow(this, e);
        }

        private void ShowToolTip(IntPtr hWnd) {
            // The event fires before toolTipText is read, so a handler that sets ToolTipText (when
            // the format key allows it) changes the text shown this time.
            this.OnBeforeTooltipShows(EventArgs.Empty);
            // The tooltip is anchored to the hovered child's handle, and the primary screen width
            // is passed along. toolTipHandle is shared by ref with HideToolTip, so a later hide
            // acts on the window this call recorded.
            NativeToolTip.Show(hWnd, this.toolTipText, System.Windows.Forms.Screen.PrimaryScreen.Bounds.Width, ref this.toolTipHandle);
        }

        private void HideToolTip() {
            NativeToolTip.Hide(ref this.toolTipHandle);
        }
        
        private Color textColor = Color.DarkTurquoise;
        public Color TextColor {
            get { return this.textColor; }
            set {
                if (this.textColor != value) {
                    this.textColor = value;

                    // Assigning Color.Empty resets to the designer default, which
                    // ShouldSerializeTextColor below treats as "not set".
                    if (this.textColor == Color.Empty)
                        this.textColor = Color.DarkTurquoise;

                    this.UpdateColors();
                }
            }
        }
        public bool ShouldSerializeTextColor() {
            return this.textColor != Color.DarkTurquoise;
        }

        private Color valueColor = Color.CornflowerBlue;
        public Color ValueColor {
            get { return this.valueColor; }
            set {
                if (this.valueColor != value) {
                    this.valueColor = value;

                    // Same reset rule as TextColor, with CornflowerBlue as the default.
                    if (this.valueColor == Color.Empty)
                        this.valueColor = Color.CornflowerBlue;

                    this.UpdateColors();
                }
            }
        }
        public bool ShouldSerializeValueColor() {
            return this.valueColor != Color.CornflowerBlue;
        }

        private Color[] valueColors;
        public Color[] ValueColors {
            get { return this.valueColors; }
            set {
                if (this.valueColors != value) {
                    this.valueColors = value;
                    // An empty array is stored as null, so GetValueColor has only null to test for
                    // the fixed-colour fallback.
                    if (this.valueColors == null) { return; }
                    else if (this.valueColors.Length == 0) { this.valueColors = null; return; }
                    this.UpdateColors();
                }
            }
        }

        private uint valueColorsCurrentData = 0;
        public uint ValueColorsCurrentData {
            get { return this.valueColorsCurrentData; }
            set {
                // Refreshes on every assignment, even an unchanged one. GetValueColor's cache
                // makes a repeated reading cheap.
                this.valueColorsCurrentData = value;
                this.UpdateColors();
            }
        }
        public bool ShouldSerializeValueColorsCurrentData() {
            return this.valueColorsCurrentData != 0;
        }

        private uint valueColorsMinData = 0;
        /// <summary>
        /// Lower end of the range that ValueColorsCurrentData is mapped across. Changing it does
        /// not refresh by itself; the next colour update uses it.
        /// </summary>
        public uint ValueColorsMinData {
            get { return this.valueColorsMinData; }
            set { this.valueColorsMinData = value; }
        }
        public bool ShouldSerializeValueColorsMinData() {
            return this.valueColorsMinData != 0;
        }

        private uint valueColorsMaxData = 0;
        public uint ValueColorsMaxData {
            get { return this.valueColorsMaxData; }
            set { this.valueColorsMaxData = value; }
        }
        public bool ShouldSerializeValueColorsMaxData() {
            return this.valueColorsMaxData != 0;
        }

        /// <summary>
        /// Cache of the last reading and the colour chosen for it. uint.MaxValue starts out as a
        /// reading that the default current value of 0 will not match.
        /// </summary>
        private uint lastColorData = uint.MaxValue;
        private Color lastColor = Color.Empty;

        private System.Drawing.FontStyle[] valueFontStyle;
        public System.Drawing.FontStyle[] ValueFontStyle {
            get { return this.valueFontStyle; }
            set {
                if (this.valueFontStyle != value) {
                    this.valueFontStyle = value;
                    // Normalizes an empty array to null, then ORs all entries into one style.
                    // Regular is zero, so for example {Bold, Italic} becomes Bold | Italic.
                    if (this.valueFontStyle != null && this.valueFontStyle.Length == 0)
                        this.valueFontStyle = null;
                    this.combinedFontStyle = FontStyle.Regular;
                    if (this.valueFontStyle != null) {
                        for (int i = 0; i < this.valueFontStyle.Length; i++) {
                            this.combinedFontStyle |= this.valueFontStyle[i];
                        }
                    }
                    this.UpdateFontStyle();
                }
            }
        }
        public bool ShouldSerializeValueFontStyle() {
            return this.valueFontStyle != null;
        }

        private FontStyle combinedFontStyle = FontStyle.Regular;
        /// <summary>
        /// Off by default, so ValueFontStyle has no effect until this is enabled.
        /// </summary>
        private bool useFontStyle = false;
        public bool UseFontStyle {
            get { return this.useFontStyle; }
            set {
                this.useFontStyle = value;
                this.UpdateFontStyle();
            }
        }

        private int fixedWidth = SpacingNotSet;
        /// <summary>
        /// Minimum left position for the value label, letting several boxes align their values in
        /// one column. It is ignored whenever WidthText is set.
        /// </summary>
        public int FixedWidth {
            get { return this.fixedWidth; }
            set {
                this.fixedWidth = value;
                this.UpdatePositions();
            }
        }

        private string widthText = null;
        public string WidthText {
            get { return this.widthText; }
            set {
                this.widthText = value;
                if (this.widthText == "")
                    this.widthText = null;
                // Invalidates the cached parse, so ParsedWidth re-reads the new text on its next
                // use.
                this.parsedWidth = WidthNotParsed;
                this.UpdatePositions();
            }
        }

        private int parsedWidth = WidthNotParsed;
        private int ParsedWidth {
            get {
                // Lazily parses the translated WidthText once. A missing text or a failed
                // Convert.ToInt32 leaves SpacingNotSet, and the width then falls back to the text
                // label's edge.
                if (this.parsedWidth == WidthNotParsed) {
                    this.parsedWidth = SpacingNotSet;
                    if (this.widthText != null && this.widthText.Length != 0) {
                        string valTmp = Translation.Translate(this.widthText);
                        try {
                            this.parsedWidth = Convert.ToInt32(valTmp);
                        }
                        catch { }
                    }
                }
                return this.parsedWidth;
            }
        }

        private int valueMaxWidth = 0;
        public int ValueMaxWidth {
            get { return this.valueMaxWidth; }
            set {
                if (this.valueMaxWidth != value) {
                    this.valueMaxWidth = value;

                    // Only the width of MaximumSize changes and the height is kept. In WinForms a
                    // width of 0 means no limit.
                    this.valueLabel.MaximumSize = new Size(this.valueMaxWidth, this.valueLabel.MaximumSize.Height);
                }
            }
        }

        /// <summary>
        /// Set once the handle exists. Every Update… method checks it, so setters called from the
        /// designer or before showing only store their values.
        /// </summary>
        private bool initialized = false;
        protected override void OnHandleCreated(EventArgs e) {
            this.InitializeDisplay();
            base.OnHandleCreated(e);
        }

        /// <summary>
        /// Applies all stored settings in one suspended layout pass. UpdateText also runs
        /// UpdatePositions and UpdateColors, so those need no separate calls here.
        /// </summary>
        private void InitializeDisplay() {
            this.initialized = true;
            this.SuspendLayout();
            this.UpdateText();
            this.UpdateFontStyle();
            this.UpdateMiniIcon();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        public ValueLabelBox() {
            this.InitializeComponent();

            this.AttachEvents();
        }

        /// <summary>
        /// Enter and leave on each of the three children show and hide the same shared tooltip.
        /// </summary>
        private void AttachEvents() {
            this.valueLabel.MouseEnter += this.ValueLabel_MouseEnter;
            this.valueLabel.MouseLeave += this.ValueLabel_MouseLeave;
            this.miniIconBox.MouseEnter += this.MiniIcon_MouseEnter;
            this.miniIconBox.MouseLeave += this.MiniIcon_MouseLeave;
            this.textLabel.MouseEnter += this.TextLabel_MouseEnter;
            this.textLabel.MouseLeave += this.TextLabel_MouseLeave;
        }

        private void MiniIcon_MouseLeave(Object sender, EventArgs e) { this.HideToolTip(); }

        private void MiniIcon_MouseEnter(Object sender, EventArgs e) { this.ShowToolTip(((Control)sender).Handle); }
        private void ValueLabel_MouseLeave(object sender, System.EventArgs e) { this.HideToolTip(); }

        private void ValueLabel_MouseEnter(Object sender, EventArgs e) { this.ShowToolTip(((Control)sender).Handle); }

        private void TextLabel_MouseLeave(object sender, System.EventArgs e) { this.HideToolTip(); }
        private void TextLabel_MouseEnter(Object sender, EventArgs e) { this.ShowToolTip(((Control)sender).Handle); }

        /// <summary>
        /// The caption joins the text and the separator, e.g. "CPU" + ":" gives "CPU:". The value
        /// joins value, spaces and unit, e.g. "42" + "  " + "W" gives "42  W", or "W  42" when
        /// UnitOnLeft is set.
        /// </summary>
        private void UpdateText() {
            if (this.initialized) {
                this.textLabel.Text = this.text + this.separator;

                if (this.unitOnLeft) {
                    this.valueLabel.Text = this.unit + this.GetSpacing() + Convert.ToString(this._value);
                } else {
                    this.valueLabel.Text = Convert.ToString(this._value) + this.GetSpacing() + this.unit;
                }
                
                // The text label may have resized after its text changed, so the value label and
                // icon are repositioned.
                this.UpdatePositions();
                this.UpdateColors();
            }
        }

        private void UpdatePositions() {
            if (this.initialized) {
                // Right edge of the text label, which is the leftmost the value may start so the
                // two never overlap.
                int valLabelWidth = this.textLabel.Left + this.textLabel.Width;
                int num;
                if (this.WidthText != null) {
                    num = this.ParsedWidth;
                }
                else { num = this.FixedWidth; }

                // Takes the larger of the edge and the configured column. With the edge at 52, a
                // column of 69 puts the value at 69, while a column of 40 (or -1 when unset) puts
                // it at 52.
                if (valLabelWidth >= num) {
                    this.valueLabel.Left = valLabelWidth;
                }
                else {
                    this.valueLabel.Left = num;
                }

                // The mini icon follows directly after the value label, whatever its current
                // width.
                this.miniIconBox.Left = this.valueLabel.Right;
            }
        }

        private void UpdateColors() {
            if (this.initialized) {
                Color valColor = this.GetValueColor();
                if (this.textLabel.ForeColor != this.textColor)
                    this.textLabel.ForeColor = this.textColor;
                if (this.valueLabel.ForeColor != valColor)
                    this.valueLabel.ForeColor = valColor;
            }
        }

        /// <summary>
        /// With no colour scale the fixed ValueColor is used. Otherwise the reading is mapped
        /// proportionally onto the array's indexes.
        /// </summary>
        private Color GetValueColor() {
            if (this.valueColors == null || this.valueColors.Length == 0)
                return this.valueColor;

            // The cache is skipped when the stored colour is Color.Empty, so a scale entry equal
            // to Empty is recomputed on each call.
            if (this.lastColorData == this.valueColorsCurrentData && this.lastColor != Color.Empty)
                return this.lastColor;

            this.lastColorData = this.valueColorsCurrentData;
            uint op = this.valueColorsCurrentData;
            uint lo = this.valueColorsMinData;
            uint uo = this.valueColorsMaxData;

            // Readings below the minimum are treated as the minimum and get the first colour.
            if (op < lo)
                op = lo;
            // A maximum below the minimum collapses the range. With the defaults of 0 and 0, any
            // reading then gets the first colour: either it equals the minimum, or delta below is
            // 0.
            if (uo < lo)
                uo = lo;

            if (op == lo) {
                this.lastColor = this.valueColors[0];
                return this.valueColors[0];
            }
            // Reaching the maximum exactly gives the last colour. Readings above it fall through
            // and are clamped further down.
            if (op == uo) {
                this.lastColor = this.valueColors[this.valueColors.Length - 1];
                return this.valueColors[this.valueColors.Length - 1];
            }

            uint delta = uo - lo;
            uint deltaCurr = op - lo;
            uint relation;
            // The product is computed in long so a large reading times the array length cannot
            // overflow uint. With 4 colours, a range of 0–100 and a reading of 50, 4*50/100 = 2
            // selects the third colour. A reading of 99 gives 396/100 = 3.
            if (delta != 0)
                relation = (uint)(this.valueColors.Length * (long)deltaCurr / (long)delta);
            else
                relation = 0;

            // Readings above the maximum yield an index past the end; for example 150 in 0–100
            // gives 6, which is clamped to the last colour.
            if (relation >= this.valueColors.Length)
                relation = (uint)(this.valueColors.Length - 1);

            this.lastColor = this.valueColors[relation];
            return this.valueColors[relation];
        }
        
        private void UpdateFontStyle() {
            if (this.initialized) {
                // The style inequality check also stops recursion, because setting Font raises
                // FontChanged, which calls back here.
                if (this.useFontStyle && this.valueLabel.Font.Style != this.combinedFontStyle) {
                    this.valueLabel.Font = new Font(this.valueLabel.Font, this.combinedFontStyle);
                    // The handler is attached only once. After that, any later replacement of the
                    // label's font (for example an inherited font change) gets the combined style
                    // applied again.
                    if (!this.fontChangedHooked) {
                        this.fontChangedHooked = true;
                        this.valueLabel.FontChanged += this.ValueLabel_FontChanged;
                    }
                }
            }
        }

        private bool fontChangedHooked = false;
        private void ValueLabel_FontChanged(Object sender, EventArgs e) { this.UpdateFontStyle(); }
    }
}
