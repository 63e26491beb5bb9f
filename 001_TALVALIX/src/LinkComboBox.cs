/*
 * Shows a caption label followed by a link-styled label holding the selected item. Clicking either
 * label swaps the value for a temporary combo box with OK, cancel and optional default buttons.
 * Until the window handle exists, the initialized flag keeps property setters from touching the
 * labels: they only store values, which OnHandleCreated then checks and draws. An edit starts in
 * LinkValue_Click, which builds the editors through AddFields. It ends in Combo_Leave, which is
 * reached by losing focus, a second click, the buttons, Enter or Escape. Combo_Leave copies the
 * combo's selection into itemIndex, raises ValueChanged if it differs, and disposes the editors
 * through RemoveFields.
 */
namespace TALVALIX
{
public class LinkComboBox : UserControlExt
{
    const string InitialText = "Text";
    string[] items;
    bool readOnly;
    /// <summary>
    /// Re-entry guard for LinkValue_Click. The Locked setter also sets it, which makes clicks do
    /// nothing.
    /// </summary>
    bool clicking;
    /// <summary>
    /// Re-entry guard for Combo_Leave. While it is set, leave and commit requests are ignored;
    /// Locked sets it too.
    /// </summary>
    bool leaving;
    bool showDefaultButton;
    string textKey;
    string toolTipText;
    string toolTipKey;
    System.Windows.Forms.ImageList imageList;
    bool showImage;
    bool initialized;
    /// <summary>
    /// True between AddFields and Combo_Leave. It also selects the highlighted caption colors in
    /// SetTextColor.
    /// </summary>
    bool editing;
    /// <summary>
    /// The combo box and the OK, cancel and default panels exist only while editing; otherwise they
    /// are null. RemoveFields disposes them and sets them back to null.
    /// </summary>
    TooltipComboBox comboBox;
    TooltipPanel okButton;
    TooltipPanel cancelButton;
    TooltipPanel defaultButton;
    System.ComponentModel.IContainer components;
    /// <summary>
    /// Despite the names, linkCombo shows the selected item, while linkValue shows the caption plus
    /// the separator.
    /// </summary>
    System.Windows.Forms.Label linkCombo;
    System.Windows.Forms.Label linkValue;
    TooltipPanel iconCombo;
    /// <summary>
    /// -1 means no selection. After initialization, SetSelectedIndex keeps it either -1 or a valid
    /// index into items.
    /// </summary>
    int itemIndex = -1;
    /// <summary>
    /// Set to the previous itemIndex on every SetSelectedIndex call, even when the index does not
    /// change.
    /// </summary>
    int oldIndex = -1;
    bool translateItems = true;
    int defaultIndex = -1;
    string text = InitialText;
    bool translateText = true;
    string separator = ":";
    /// <summary>
    /// Passed by ref to NativeToolTip.Show and Hide, so the tooltip that was shown can be hidden
    /// later.
    /// </summary>
    System.IntPtr toolTipHandle = System.IntPtr.Zero;
    bool translateToolTip = true;
    System.Drawing.Color textColor = System.Drawing.Color.DarkTurquoise;
    System.Drawing.Color valueColor = System.Drawing.Color.CornflowerBlue;
    System.Drawing.Color selectColor = System.Drawing.Color.CornflowerBlue;
    string brackets;
    bool sorted;

    public event System.EventHandler BeforeTooltipShows;
    public event System.EventHandler ValueChanged;
    public event System.EventHandler ValueSetClick;
    public event System.EventHandler ValueCancelClick;
    public event System.EventHandler ValueDefaultClick;

    public int SelectedIndex
    {
        get { return itemIndex; }
        set
        {
            if (itemIndex != value)
            {
                // Before the handle exists the value is stored unchecked. InitComboEdit later runs
                // it through SetSelectedIndex.
                if (initialized)
                    SetSelectedIndex(value);
                else
                    itemIndex = value;
            }
        }
    }
    /// <summary>
    /// Maps any out-of-range index to -1 and then redraws. For example, with three items, index 3
    /// or -2 both become -1, while index 2 is kept.
    /// </summary>
    void SetSelectedIndex(int index)
    {
        oldIndex = itemIndex;
        if (index < 0 || items == null || items.Length == 0 || index >= items.Length)
            itemIndex = -1;
        else
            itemIndex = index;
        SetInitText();
    }
    public int OldIndex
    {
        get { return oldIndex; }
    }
    public bool TranslateItems
    {
        get { return translateItems; }
        set
        {
            if (translateItems != value)
            {
                translateItems = value;
                SetInitText();
            }
        }
    }
    /// <summary>Items assigned afterwards are listed in alphabetical order.</summary>
    public bool Sorted
    {
        get { return sorted; }
        set { sorted = value; }
    }
    /// <summary>Two characters shown around the selected value, e.g. "[]".</summary>
    public string Brackets
    {
        get { return brackets; }
        set
        {
            brackets = value;
            SetInitText();
        }
    }
    public string[] Items
    {
        get { return items; }
        set
        {
            if (sorted && value != null)
            {
                // The incoming array is cloned before sorting, so the caller's array keeps its
                // order. A sorted assignment therefore always passes the reference check below.
                value = (string[])value.Clone();
                System.Array.Sort(value);
            }
            if (items != value)
            {
                items = value;
                // Checks the current index against the new array: with itemIndex 4 and two new
                // items, the index becomes -1. This runs even before initialization.
                SetSelectedIndex(itemIndex);
            }
        }
    }
    /// <summary>Whether text can be typed into the opened list (false: only its items can be chosen).</summary>
    public bool AllowInput
    {
        get { return allowInput; }
        set { allowInput = value; }
    }
    bool allowInput = true;
    public bool ReadOnly
    {
        get { return readOnly; }
        set
        {
            if (readOnly != value)
            {
                readOnly = value;
                SetCursor();
            }
        }
    }
    /// <summary>
    /// Setting it to true makes both LinkValue_Click and Combo_Leave return at once, so editing can
    /// neither start nor end. The getter reports only the click flag.
    /// </summary>
    public bool Locked
    {
        get { return clicking; }
        set
        {
            clicking = value;
            leaving = value;
        }
    }
    /// <summary>
    /// Returns the raw stored item, not the translated text shown in the label; null when nothing
    /// is selected.
    /// </summary>
    public string SelectedItem
    {
        get
        {
            if (itemIndex >= 0 && items != null && itemIndex < items.Length)
                return items[itemIndex];
            return null;
        }
    }
    public int DefaultIndex
    {
        get { return defaultIndex; }
        set
        {
            // As with SelectedIndex, the value is stored unchecked until initialization. After
            // that, SetDefaultIndex maps out-of-range values to -1.
            if (defaultIndex != value)
            {
                if (initialized)
                    SetDefaultIndex(value);
                else
                    defaultIndex = value;
            }
        }
    }
    void SetDefaultIndex(int index)
    {
        if (index < 0 || items == null || items.Length == 0 || index >= items.Length)
            defaultIndex = -1;
        else
            defaultIndex = index;
    }
    public bool ShowDefaultButton
    {
        get { return showDefaultButton; }
        set { showDefaultButton = value; }
    }
    public string Caption
    {
        get { return Text_; }
        set { Text_ = value; }
    }
    public string Text_
    {
        get { return text; }
        set
        {
            // While a translation key is in force, direct caption assignments are ignored, so the
            // translated caption is not replaced.
            if (translateText && textKey != null)
                return;
            if (text != value)
            {
                text = value;
                SetInitText();
            }
        }
    }
    /// <summary>
    /// Lets the designer write the caption only when it does not come from a translation key.
    /// </summary>
    public bool ShouldSerializeText_()
    {
        return TextKey == null && Text_ != null;
    }
    public bool TranslateText
    {
        get { return translateText; }
        set { translateText = value; }
    }
    public string TextKey
    {
        get { return textKey; }
        set
        {
            // When TranslateText is false, the body runs again even for an unchanged key.
            if (textKey != value || !translateText)
            {
                textKey = value;
                // An empty key counts as no key. With no key, the caption falls back to the
                // control's Name.
                if (textKey == "")
                    textKey = null;
                if (textKey != null)
                    text = Translation.Translate(textKey, null);
                else
                    text = Name;
                SetInitText();
            }
        }
    }
    public string Separator
    {
        get { return separator; }
        set
        {
            if (separator != value)
            {
                separator = value;
                SetInitText();
            }
        }
    }
    public string ToolTipText
    {
        get { return toolTipText; }
        set
        {
            // Follows the same rule as Text_: an active translation key blocks direct tooltip
            // text.
            if (translateToolTip && toolTipKey != null)
                return;
            toolTipText = value;
        }
    }
    public bool ShouldSerializeToolTipText()
    {
        return ToolTipKey == null && ToolTipText != null;
    }
    public bool TranslateToolTip
    {
        get { return translateToolTip; }
        set { translateToolTip = value; }
    }
    public string ToolTipKey
    {
        get { return toolTipKey; }
        set
        {
            if (toolTipKey != value || !translateToolTip)
            {
                toolTipKey = value;
                if (toolTipKey == "")
                    toolTipKey = null;
                // The tooltip text is always replaced by the result of translating the key,
                // including when the key is cleared.
                toolTipText = Translation.Translate(toolTipKey, null);
            }
        }
    }
    /// <summary>
    /// ShowToolTip raises this before it reads toolTipText, so a handler's change to ToolTipText
    /// shows in the same tooltip.
    /// </summary>
    protected virtual void OnBeforeTooltipShows(System.EventArgs e)
    {
        if (BeforeTooltipShows != null)
            BeforeTooltipShows(this, e);
    }
    void ShowToolTip(System.IntPtr handle)
    {
        OnBeforeTooltipShows(System.EventArgs.Empty);
        Windowing.NativeToolTip.Show(handle, toolTipText, System.Windows.Forms.Screen.PrimaryScreen.Bounds.Width, ref toolTipHandle);
    }
    void HideToolTip()
    {
        Windowing.NativeToolTip.Hide(ref toolTipHandle);
    }
    public System.Drawing.Color TextColor
    {
        get { return textColor; }
        set
        {
            // Color.Empty resets the color to its default rather than being stored. The
            // ShouldSerialize methods compare against the same defaults.
            if (textColor != value)
            {
                textColor = value;
                if (textColor == System.Drawing.Color.Empty)
                    textColor = System.Drawing.Color.DarkTurquoise;
                SetTextColor();
            }
        }
    }
    public bool ShouldSerializeTextColor()
    {
        return textColor != System.Drawing.Color.DarkTurquoise;
    }
    public System.Drawing.Color ValueColor
    {
        get { return valueColor; }
        set
        {
            if (valueColor != value)
            {
                valueColor = value;
                if (valueColor == System.Drawing.Color.Empty)
                    valueColor = System.Drawing.Color.CornflowerBlue;
                SetTextColor();
            }
        }
    }
    public bool ShouldSerializeValueColor()
    {
        return valueColor != System.Drawing.Color.CornflowerBlue;
    }
    public System.Drawing.Color SelectColor
    {
        get { return selectColor; }
        set
        {
            // Unlike the other color setters, this does not repaint; the new color is used at the
            // next edit or highlight.
            selectColor = value;
            if (selectColor == System.Drawing.Color.Empty)
                selectColor = System.Drawing.Color.CornflowerBlue;
        }
    }
    public bool ShouldSerializeSelectColor()
    {
        return selectColor != System.Drawing.Color.CornflowerBlue;
    }
    /// <summary>
    /// Images are looked up by the same index as items, so image i belongs to item i.
    /// </summary>
    public System.Windows.Forms.ImageList Icons
    {
        get { return imageList; }
        set { imageList = value; }
    }
    public bool ShowIcons
    {
        get { return showImage; }
        set { showImage = value; }
    }
    public LinkComboBox()
    {
        // InitializeComponent must run first, because PerformInit attaches handlers to the labels
        // it creates.
        InitializeComponent();
        PerformInit();
    }
    protected override void OnHandleCreated(System.EventArgs e)
    {
        // The control counts as initialized only once its handle exists. Stored indices are
        // checked and the labels drawn before the base handler runs.
        InitComboEdit();
        base.OnHandleCreated(e);
    }
    void InitComboEdit()
    {
        this.initialized = true;
        this.SuspendLayout();
        // Passing the current index checks a value that may have been stored unchecked. This also
        // sets oldIndex equal to it.
        SetSelectedIndex(itemIndex);
        this.ResumeLayout(false);
        this.PerformLayout();
    }
    void PerformInit()
    {
        this.Leave += Combo_Leave;
        linkValue.Click += LinkValue_Click;
        linkValue.MouseEnter += LinkValue_MouseEnter;
        linkValue.MouseLeave += LinkValue_MouseLeave;
        linkCombo.Click += LinkCombo_Click;
        linkCombo.MouseEnter += LinkCombo_MouseEnter;
        linkCombo.MouseLeave += LinkCombo_MouseLeave;
        this.BackColorChanged += Combo_BackColorChanged;
    }
    /// <summary>
    /// Rebuilds both labels from the current state and then reapplies layout, colors and cursor.
    /// For example, with caption "Mode", separator ":", items {"A","B"}, index 1, brackets "[]" and
    /// TranslateItems false, the labels read "Mode:" and "[B]".
    /// </summary>
    void SetInitText()
    {
        if (!this.initialized)
            return;
        linkValue.Text = text + separator;
        if (items != null && itemIndex >= 0 && itemIndex < items.Length)
        {
            if (translateItems)
                linkCombo.Text = Translation.Translate(items[itemIndex]);
            else
                linkCombo.Text = items[itemIndex];
            // Brackets of any length other than two are ignored.
            if (brackets != null && brackets.Length == 2)
                linkCombo.Text = brackets[0] + linkCombo.Text + brackets[1];
            // The icon is shown only when an image exists for the index. If an item is selected
            // but has no image, the icon's visibility is left as it was.
            if (showImage && Icons != null && itemIndex < Icons.Images.Count && itemIndex > -1)
            {
                iconCombo.Visible = true;
                iconCombo.BackgroundImage = Icons.Images[itemIndex];
            }
        }
        else
        {
            linkCombo.Text = "";
            iconCombo.Visible = false;
        }
        SetLocationControls();
        SetTextColor();
        SetCursor();
    }
    /// <summary>
    /// Lays the labels out in one row: caption, then the optional icon, then the value. While
    /// editing, the editors follow, starting from the same point.
    /// </summary>
    void SetLocationControls()
    {
        if (!this.initialized)
            return;
        int left = 0, top = 0;
        if (!iconCombo.Visible)
        {
            left = linkValue.Left + linkValue.Width;
        }
        else
        {
            iconCombo.Left = linkValue.Left + linkValue.Width;
            left = iconCombo.Left + iconCombo.Width;
        }
        top = linkCombo.Top;
        linkCombo.Left = left;
        linkCombo.Top = top;
        // When not editing, only the labels are placed.
        if (comboBox == null)
            return;
        int comboLeft = 0, comboTop = 0, okLeft = 0, okTop = 0, cancelLeft = 0, cancelTop = 0, defaultLeft = 0, defaultTop = 0;
        SetDisplayRectLocation(left, top, ref comboLeft, ref comboTop, comboBox.Width, ref okLeft, ref okTop, okButton.Width, ref cancelLeft, ref cancelTop, cancelButton.Width, ref defaultLeft, ref defaultTop);
        comboBox.Left = comboLeft;
        comboBox.Top = comboTop;
        okButton.Left = okLeft;
        okButton.Top = okTop;
        cancelButton.Left = cancelLeft;
        cancelButton.Top = cancelTop;
        if (defaultButton != null)
        {
            defaultButton.Left = defaultLeft;
            defaultButton.Top = defaultTop;
        }
    }
    /// <summary>
    /// Places each editor from x and y. Example: with x=60, y=2, combo width 100 and buttons 18
    /// wide, the combo goes to (64,1), OK to (169,2), cancel to (189,2) and default to (209,2).
    /// </summary>
    void SetDisplayRectLocation(int x, int y, ref int comboLeft, ref int comboTop, int comboWidth, ref int okLeft, ref int okTop, int okWidth, ref int cancelLeft, ref int cancelTop, int cancelWidth, ref int defaultLeft, ref int defaultTop)
    {
        comboLeft = x + 4;
        comboTop = y - 1;
        okTop = y;
        okLeft = comboLeft + comboWidth + 5;
        cancelTop = okTop;
        cancelLeft = okLeft + okWidth + 2;
        defaultTop = cancelTop;
        defaultLeft = cancelLeft + cancelWidth + 2;
    }
    /// <summary>
    /// While editing, the caption is drawn white on selectColor; otherwise it uses textColor on the
    /// control's back color. Each assignment happens only when the value differs.
    /// </summary>
    void SetTextColor()
    {
        if (!initialized)
            return;
        if (linkCombo.ForeColor != valueColor)
            linkCombo.ForeColor = valueColor;
        if (editing)
        {
            if (linkValue.ForeColor != System.Drawing.Color.White)
                linkValue.ForeColor = System.Drawing.Color.White;
            if (linkValue.BackColor != selectColor)
                linkValue.BackColor = selectColor;
        }
        else
        {
            if (linkValue.ForeColor != textColor)
                linkValue.ForeColor = textColor;
            if (linkValue.BackColor != this.BackColor)
                linkValue.BackColor = this.BackColor;
        }
    }
    void SetCursor()
    {
        if (!initialized)
            return;
        if (readOnly)
        {
            if (linkValue.Cursor != System.Windows.Forms.Cursors.Default)
                linkValue.Cursor = System.Windows.Forms.Cursors.Default;
            if (linkCombo.Cursor != System.Windows.Forms.Cursors.Default)
                linkCombo.Cursor = System.Windows.Forms.Cursors.Default;
        }
        else
        {
            if (linkValue.Cursor != System.Windows.Forms.Cursors.Hand)
                linkValue.Cursor = System.Windows.Forms.Cursors.Hand;
            if (linkCombo.Cursor != System.Windows.Forms.Cursors.Hand)
                linkCombo.Cursor = System.Windows.Forms.Cursors.Hand;
        }
    }
    /// <summary>
    /// When the caption is empty, the value label is underlined instead. Each call builds a new
    /// Font from the label's current one.
    /// </summary>
    void UnderlineLabel()
    {
        if (string.IsNullOrEmpty(linkValue.Text))
            linkCombo.Font = new System.Drawing.Font(linkCombo.Font, linkCombo.Font.Style | System.Drawing.FontStyle.Underline);
        else
            linkValue.Font = new System.Drawing.Font(linkValue.Font, linkValue.Font.Style | System.Drawing.FontStyle.Underline);
    }
    void RemoveUnderline()
    {
        // XOR takes off the underline bit added on mouse enter. It picks the label the same way
        // UnderlineLabel does.
        if (string.IsNullOrEmpty(linkValue.Text))
            linkCombo.Font = new System.Drawing.Font(linkCombo.Font, linkCombo.Font.Style ^ System.Drawing.FontStyle.Underline);
        else
            linkValue.Font = new System.Drawing.Font(linkValue.Font, linkValue.Font.Style ^ System.Drawing.FontStyle.Underline);
    }
    void LinkValue_MouseEnter(object sender, System.EventArgs e)
    {
        // Read-only controls get no underline but still show the tooltip.
        if (!readOnly)
            UnderlineLabel();
        ShowToolTip(linkValue.Handle);
    }
    void LinkValue_MouseLeave(object sender, System.EventArgs e)
    {
        if (!readOnly)
            RemoveUnderline();
        HideToolTip();
    }
    void LinkCombo_MouseEnter(object sender, System.EventArgs e)
    {
        if (!readOnly)
            UnderlineLabel();
        ShowToolTip(linkCombo.Handle);
    }
    void LinkCombo_MouseLeave(object sender, System.EventArgs e)
    {
        if (!readOnly)
            RemoveUnderline();
        HideToolTip();
    }
    void LinkCombo_Click(object sender, System.EventArgs e)
    {
        // Forwards to LinkValue_Click, which does not read its arguments, so both labels act as
        // one link.
        LinkValue_Click(null, null);
    }
    /// <summary>
    /// Switches between showing and editing. A click while editing commits the edit as if focus had
    /// left.
    /// </summary>
    void LinkValue_Click(object sender, System.EventArgs e)
    {
        if (readOnly || clicking)
            return;
        clicking = true;
        // Moves this control to the front of its parent's z-order before the editors are added.
        this.BringToFront();
        if (editing)
        {
            Combo_Leave(null, null);
            editing = false;
        }
        else
        {
            // Select gives this control focus, so moving focus elsewhere later raises Leave, which
            // is wired to Combo_Leave.
            Select();
            linkCombo.Visible = false;
            linkValue.BackColor = selectColor;
            linkValue.ForeColor = System.Drawing.Color.White;
            if (iconCombo.Visible)
                iconCombo.Visible = false;
            AddFields();
            editing = true;
            this.Invalidate();
        }
        clicking = false;
    }
    /// <summary>
    /// Commits the edit. The combo's index is compared with the stored one: if they are equal, only
    /// the labels are redrawn. Otherwise the index is checked, stored, and ValueChanged is raised,
    /// so handlers see both the new SelectedIndex and the OldIndex.
    /// </summary>
    void Combo_Leave(object sender, System.EventArgs e)
    {
        if (leaving)
            return;
        leaving = true;
        editing = false;
        linkValue.BackColor = this.BackColor;
        linkValue.ForeColor = textColor;
        if (comboBox != null)
        {
            if (itemIndex == comboBox.SelectedIndex)
            {
                SetInitText();
            }
            else
            {
                // With typing allowed, text that matches no item leaves the combo index at -1,
                // which clears the selection.
                SetSelectedIndex(comboBox.SelectedIndex);
                OnValueChanged(new System.EventArgs());
            }
        }
        // Must come after the combo's index is read, because RemoveFields disposes comboBox and
        // sets it to null.
        RemoveFields();
        linkCombo.Visible = true;
        this.Invalidate();
        leaving = false;
    }
    void Combo_BackColorChanged(object sender, System.EventArgs e)
    {
        // A label currently highlighted with selectColor keeps its highlight; any other label
        // follows the new back color.
        if (linkValue.BackColor != selectColor)
            linkValue.BackColor = this.BackColor;
        if (linkCombo.BackColor != selectColor)
            linkCombo.BackColor = this.BackColor;
    }
    protected virtual void OnValueChanged(System.EventArgs e)
    {
        if (ValueChanged != null)
            ValueChanged(this, e);
    }
    protected virtual void OnValueSetClick(System.EventArgs e)
    {
        if (ValueSetClick != null)
            ValueSetClick(this, e);
    }
    protected virtual void OnValueCancelClick(System.EventArgs e)
    {
        if (ValueCancelClick != null)
            ValueCancelClick(this, e);
    }
    protected virtual void OnValueDefaultClick(System.EventArgs e)
    {
        if (ValueDefaultClick != null)
            ValueDefaultClick(this, e);
    }
    /// <summary>
    /// Builds the editors for one edit. The combo's entries follow the order of items, so combo
    /// indices match item indices.
    /// </summary>
    void AddFields()
    {
        this.SuspendLayout();
        comboBox = new TooltipComboBox();
        comboBox.ForeColor = valueColor;
        comboBox.ItemImages = imageList;
        comboBox.ShowImages = showImage;
        comboBox.IntegralHeight = true;
        comboBox.AutoWidth = true;
        // DropDownList limits the choice to listed items; DropDown also accepts typed text.
        comboBox.DropDownStyle = allowInput ? System.Windows.Forms.ComboBoxStyle.DropDown : System.Windows.Forms.ComboBoxStyle.DropDownList;
        if (items != null)
        {
            if (translateItems)
            {
                for (int i = 0; i < items.Length; i++)
                    comboBox.Items.Add(Translation.Translate(items[i]));
            }
            else
            {
                comboBox.Items.AddRange(items);
            }
        }
        this.Controls.Add(comboBox);
        // The combo is added to the controls before its selection is set. Any index other than -1
        // that is out of range falls back to the first entry.
        if (itemIndex >= 0 && itemIndex < items.Length)
            comboBox.SelectedIndex = itemIndex;
        else if (itemIndex != -1)
            comboBox.SelectedIndex = 0;

        okButton = new TooltipPanel();
        okButton.Size = new System.Drawing.Size(18, 18);
        okButton.BackgroundImage = Control_Images.ok;
        okButton.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
        okButton.BorderColor = System.Drawing.Color.CornflowerBlue;
        okButton.Tooltips = "TEXT_OK_UPPER";
        this.Controls.Add(okButton);

        cancelButton = new TooltipPanel();
        cancelButton.Size = new System.Drawing.Size(18, 18);
        cancelButton.BackgroundImage = Control_Images.cancel;
        cancelButton.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
        cancelButton.BorderColor = System.Drawing.Color.CornflowerBlue;
        cancelButton.Tooltips = "TEXT_CANCEL";
        this.Controls.Add(cancelButton);

        if (showDefaultButton)
        {
            defaultButton = new TooltipPanel();
            defaultButton.Size = new System.Drawing.Size(18, 18);
            defaultButton.BackgroundImage = Control_Images._default;
            defaultButton.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            defaultButton.BorderColor = System.Drawing.Color.CornflowerBlue;
            defaultButton.Tooltips = "TEXT_DEFAULT";
            this.Controls.Add(defaultButton);
        }
        // Runs only after every editor exists, because each button's position follows from the
        // widths of the controls before it.
        SetLocationControls();
        this.ResumeLayout(false);
        this.PerformLayout();

        okButton.Click += OkClick;
        okButton.MouseEnter += OkButton_MouseEnter;
        okButton.MouseLeave += OkButton_MouseLeave;
        cancelButton.Click += CancelClick;
        cancelButton.MouseEnter += CancelButton_MouseEnter;
        cancelButton.MouseLeave += CancelButton_MouseLeave;
        if (defaultButton != null)
        {
            defaultButton.Click += DefaultClick;
            defaultButton.MouseEnter += DefaultButton_MouseEnter;
            defaultButton.MouseLeave += DefaultButton_MouseLeave;
        }
        // Watches keys on both this control and the combo: Escape cancels and Enter commits.
        this.KeyPress += Combo_KeyPress;
        comboBox.KeyPress += Combo_KeyPress;
        // AutoWidth can change the combo's width; re-laying out moves the buttons to match.
        comboBox.Resize += Combo_Resize;
        // Focus moves to the combo, a child of this control, so this control's Leave is not raised
        // at this point.
        comboBox.Select();
    }
    /// <summary>
    /// Disposing each editor also takes it off this control's Controls collection.
    /// </summary>
    void RemoveFields()
    {
        this.KeyPress -= Combo_KeyPress;
        if (comboBox != null)
        {
            comboBox.Dispose();
            comboBox = null;
        }
        if (okButton != null)
        {
            okButton.Dispose();
            okButton = null;
        }
        if (cancelButton != null)
        {
            cancelButton.Dispose();
            cancelButton = null;
        }
        if (defaultButton != null)
        {
            defaultButton.Dispose();
            defaultButton = null;
        }
    }
    void OkButton_MouseLeave(object sender, System.EventArgs e)
    {
        // Hover effect: on leave, the button goes back to the parent's back color and loses its
        // flat border.
        if (okButton.FlatBorder)
        {
            okButton.BackColor = this.Parent.BackColor;
            okButton.FlatBorder = false;
        }
    }
    void OkButton_MouseEnter(object sender, System.EventArgs e)
    {
        if (!okButton.FlatBorder)
        {
            // On enter, the back color is the border color at alpha 25 out of 255, a faint tint.
            okButton.BackColor = System.Drawing.Color.FromArgb(25, okButton.BorderColor);
            okButton.FlatBorder = true;
        }
    }
    void CancelButton_MouseLeave(object sender, System.EventArgs e)
    {
        if (cancelButton.FlatBorder)
        {
            cancelButton.BackColor = this.Parent.BackColor;
            cancelButton.FlatBorder = false;
        }
    }
    void CancelButton_MouseEnter(object sender, System.EventArgs e)
    {
        if (!cancelButton.FlatBorder)
        {
            cancelButton.BackColor = System.Drawing.Color.FromArgb(25, cancelButton.BorderColor);
            cancelButton.FlatBorder = true;
        }
    }
    void DefaultButton_MouseLeave(object sender, System.EventArgs e)
    {
        if (defaultButton.FlatBorder)
        {
            defaultButton.BackColor = this.Parent.BackColor;
            defaultButton.FlatBorder = false;
        }
    }
    void DefaultButton_MouseEnter(object sender, System.EventArgs e)
    {
        if (!defaultButton.FlatBorder)
        {
            defaultButton.BackColor = System.Drawing.Color.FromArgb(25, defaultButton.BorderColor);
            defaultButton.FlatBorder = true;
        }
    }
    public void OkClick(object sender, System.EventArgs e)
    {
        // Commits first, so any ValueChanged fires before ValueSetClick.
        Combo_Leave(null, null);
        OnValueSetClick(new System.EventArgs());
    }
    public void CancelClick(object sender, System.EventArgs e)
    {
        // Resets the combo to the stored index, so Combo_Leave sees no change and raises no
        // ValueChanged.
        if (comboBox != null)
            comboBox.SelectedIndex = SelectedIndex;
        Combo_Leave(null, null);
        OnValueCancelClick(new System.EventArgs());
    }
    public void DefaultClick(object sender, System.EventArgs e)
    {
        // Selects the default index, which Combo_Leave then commits. When DefaultIndex is -1, the
        // selection is cleared.
        if (comboBox != null)
            comboBox.SelectedIndex = DefaultIndex;
        Combo_Leave(null, null);
        OnValueDefaultClick(new System.EventArgs());
    }
    void Combo_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
    {
        // Escape resets the combo the way CancelClick does, and Enter commits the way OkClick
        // does. Neither raises the button events.
        if (e.KeyChar == (char)System.Windows.Forms.Keys.Escape)
        {
            if (comboBox != null)
                comboBox.SelectedIndex = SelectedIndex;
            Combo_Leave(null, null);
        }
        else if (e.KeyChar == '\r')
        {
            Combo_Leave(null, null);
        }
    }
    void Combo_Resize(object sender, System.EventArgs e)
    {
        // Keeps the buttons next to the combo whenever its width changes.
        SetLocationControls();
    }
    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
            components.Dispose();
        base.Dispose(disposing);
    }
    /// <summary>
    /// Sets up the labels and the hidden icon panel. Their positions and texts are replaced by
    /// SetLocationControls and SetInitText once the handle is created.
    /// </summary>
    void InitializeComponent()
    {
        this.linkCombo = new System.Windows.Forms.Label();
        this.linkValue = new System.Windows.Forms.Label();
        this.iconCombo = new TooltipPanel();

        this.SuspendLayout();
        // 
        // linkCombo
        // 
        this.linkCombo.AutoSize = true;
        this.linkCombo.Cursor = System.Windows.Forms.Cursors.Hand;
        this.linkCombo.ForeColor = System.Drawing.Color.CornflowerBlue;
        this.linkCombo.Location = new System.Drawing.Point(69, 2);
        this.linkCombo.MinimumSize = new System.Drawing.Size(0, 18);
        this.linkCombo.Padding = new System.Windows.Forms.Padding(0, 2, 0, 0);
        this.linkCombo.Size = new System.Drawing.Size(22, 18);
        this.linkCombo.TabIndex = 4;
        this.linkCombo.Text = ". . .";
        // 
        // linkValue
        // 
        this.linkValue.AutoSize = true;
        this.linkValue.Cursor = System.Windows.Forms.Cursors.Hand;
        this.linkValue.ForeColor = System.Drawing.Color.DarkTurquoise;
        this.linkValue.Location = new System.Drawing.Point(0, 2);
        this.linkValue.MinimumSize = new System.Drawing.Size(0, 18);
        this.linkValue.Padding = new System.Windows.Forms.Padding(0, 2, 0, 0);
        this.linkValue.Size = new System.Drawing.Size(52, 18);
        this.linkValue.TabIndex = 3;
        this.linkValue.Text = linkValue.Name;
        // 
        // iconCombo
        // 
        this.iconCombo.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
        this.iconCombo.Location = new System.Drawing.Point(115, 4);
        this.iconCombo.Size = new System.Drawing.Size(16, 16);
        this.iconCombo.TabIndex = 9;
        this.iconCombo.Visible = false;
        // 
        // LinkComboBox
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.AutoSize = true;
        this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
        this.Controls.Add(this.iconCombo);
        this.Controls.Add(this.linkCombo);
        this.Controls.Add(this.linkValue);
        this.DoubleBuffered = true;
        this.Size = new System.Drawing.Size(134, 23);
        this.ResumeLayout(false);
        this.PerformLayout();
    }
}  // LinkComboBox
}  // TALVALIX
