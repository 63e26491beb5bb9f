using System;
using System.Windows.Forms;
using System.Drawing;

namespace TALVALIX
{
    /// <summary>
    /// Represents a labelled numeric value that opens an up-down editor when clicked,
    /// with confirm, cancel and optional default buttons.
    /// </summary>
    public class DecimalPicker : UserControlExt
    {
        /// <summary>
        /// Default text.
        /// </summary>
        private const string DefaultHeaderText = "Text";

        /// <summary>
        /// How large the increment or decrement is for each up or down button click.
        /// </summary>
        private decimal increment = 1;

        /// <summary>
        /// Minimum value that can be entered.
        /// </summary>
        private decimal minimum;

        /// <summary>
        /// Maximum value that can be entered.
        /// </summary>
        private decimal maximum = 100;

        /// <summary>
        /// Denotes if the control is being used in hexadecimal mode.
        /// </summary>
        private bool hexadecimal;

        /// <summary>
        /// Number of digits to display in hexadecimal mode.
        /// </summary>
        private int hexDigits = 4;

        /// <summary>
        /// Text to display in front of the control.
        /// </summary>
        private string headerText = DefaultHeaderText;

        /// <summary>
        /// Denotes if the localizable header key takes precedence over the plain header text.
        /// </summary>
        private bool useTextKey = true;

        /// <summary>
        /// Localization key of the header text.
        /// </summary>
        private string textKey;

        /// <summary>
        /// Separator between the field header and the value.
        /// </summary>
        private string separator = ":";

        /// <summary>
        /// Current value of the numeric control.
        /// </summary>
        private decimal currentValue;

        /// <summary>
        /// Default Value of the Numeric Control.
        /// </summary>
        private decimal defaultValue;

        /// <summary>
        /// Denotes if the editor should have a default button. Field only, for property see ShowDefaultButton.
        /// </summary>
        private bool showDefaultButton;

        /// <summary>
        /// Denotes if clicking the control to open the editor is disabled.
        /// </summary>
        private bool locked;

        /// <summary>
        /// Denotes if the control is being activated. Prevents infinite looping (when activating)
        /// </summary>
        private bool activating;

        /// <summary>
        /// Denotes if the control is being deactivated. Prevents infinite looping (when hiding)
        /// </summary>
        private bool deactivating;

        /// <summary>
        /// Array of strings shown instead of the value (indexed by the value).
        /// </summary>
        private string[] options;

        /// <summary>
        /// Number of decimal places to display.
        /// </summary>
        private int decimalPlaces;

        /// <summary>
        /// Denotes if the control shows separators between thousands.
        /// </summary>
        private bool thousandsSeparator;

        /// <summary>
        /// Standard tooltip text.
        /// </summary>
        private string toolTipText;

        /// <summary>
        /// Denotes if the localizable tooltip key takes precedence over the plain tooltip text.
        /// </summary>
        private bool useToolTipKey = true;

        /// <summary>
        /// Localization key of the tooltip.
        /// </summary>
        private string toolTipKey;

        /// <summary>
        /// The currently active tooltip handle.
        /// </summary>
        private IntPtr tooltipHandle = IntPtr.Zero;

        /// <summary>
        /// What units the value represents.
        /// </summary>
        private string unit;

        /// <summary>
        /// Denotes if the localizable unit key takes precedence over the plain unit text.
        /// </summary>
        private bool useUnitKey = true;

        /// <summary>
        /// Localization key of the unit text.
        /// </summary>
        private string unitKey;

        /// <summary>
        /// To add spaces between the unit text and the value.
        /// </summary>
        private int unitSpacing;

        /// <summary>
        /// Denotes if the control handle has been created and the control is ready for updates.
        /// </summary>
        private bool initialized;

        /// <summary>
        /// Denotes if the editor is currently shown.
        /// </summary>
        private bool editorActive;

        /// <summary>
        /// Color used by the field header.
        /// </summary>
        private Color textColor = Color.DarkTurquoise;

        /// <summary>
        /// Color used by the value textbox.
        /// </summary>
        private Color valueColor = Color.CornflowerBlue;

        /// <summary>
        /// Color used in the background when the control is in an activated state (token bar).
        /// </summary>
        private Color selectColor = Color.CornflowerBlue;

        /// <summary>
        /// The up-down editor shown while the control is active.
        /// </summary>
        private HexNumericUpDown editor;

        /// <summary>
        /// Confirm button of the editor.
        /// </summary>
        private TooltipPanel okButton;

        /// <summary>
        /// Cancel button of the editor.
        /// </summary>
        private TooltipPanel cancelButton;

        /// <summary>
        /// Default button of the editor.
        /// </summary>
        private TooltipPanel defaultButton;

        private System.ComponentModel.IContainer components;

        private Label valueLabel;

        private Label headerLabel;

        /// <summary>
        /// Event called before tooltip is shown to do any required updating.
        /// </summary>
        public event EventHandler BeforeTooltipShows;

        /// <summary>
        /// Event called when the value was changed through the editor.
        /// </summary>
        public event EventHandler ValueChanged;

        /// <summary>
        /// Event called when the confirm button is clicked.
        /// </summary>
        public event EventHandler ValueSetClick;

        /// <summary>
        /// Event called when the cancel button is clicked.
        /// </summary>
        public event EventHandler ValueCancelClick;

        /// <summary>
        /// Event called when the default button is clicked.
        /// </summary>
        public event EventHandler ValueDefaultClick;

        public DecimalPicker()
        {
            InitializeComponent();
            // Needs the labels built by InitializeComponent.
            AttachEvents();
        }

        /// <summary>
        /// Denotes if the control is being used in hexadecimal mode.
        /// </summary>
        public bool Hexadecimal
        {
            get { return hexadecimal; }
            set
            {
                if (hexadecimal != value)
                {
                    // Only stored here. The label shows the new mode on its next update, and the
                    // editor on its next opening.
                    hexadecimal = value;
                }
            }
        }

        /// <summary>
        /// Number of digits to display in hexadecimal mode.
        /// </summary>
        public int HexDigits
        {
            get { return hexDigits; }
            set
            {
                if (hexDigits != value)
                {
                    hexDigits = value;
                }
            }
        }

        /// <summary>
        /// Current value of the numeric control.
        /// </summary>
        public decimal Value
        {
            get { return currentValue; }
            set
            {
                if (currentValue != value)
                {
                    SetValue(value, false);
                }
            }
        }

        /// <summary>
        /// Determines if the Value should be persisted.
        /// </summary>
        public bool ShouldSerializeValue()
        {
            // The ShouldSerialize methods follow the Windows Forms designer pattern. A property is
            // written out only when it differs from the field's initial value, which is 0 here.
            return currentValue != 0;
        }

        /// <summary>
        /// Sets the value, keeping it within the limits once the control is initialized.
        /// </summary>
        /// <param name="newValue">The new value</param>
        /// <param name="force">Update the display even if the clamped value did not change</param>
        private void SetValue(decimal newValue, bool force)
        {
            // Before the handle exists the value is stored unclamped, since the limits may still
            // be arriving in any order. Initialize clamps it later through SetValue(currentValue,
            // true).
            if (!initialized)
            {
                currentValue = newValue;
                return;
            }

            // Out-of-range input is clamped, not rejected. If the clamped value equals the current
            // one, nothing is redrawn unless forced. With Maximum 100 and Value 100, setting 150
            // returns here.
            if (newValue < minimum)
            {
                newValue = minimum;
                if (currentValue == newValue && !force)
                {
                    return;
                }
            }
            else if (newValue > maximum)
            {
                newValue = maximum;
                if (currentValue == newValue && !force)
                {
                    return;
                }
            }

            // A value already in range always reaches UpdateText. The Value setter filters out
            // equal values, so only Initialize arrives here with an unchanged one.
            currentValue = newValue;
            UpdateText();
        }

        /// <summary>
        /// Value set by the default button.
        /// </summary>
        public decimal DefaultValue
        {
            get { return defaultValue; }
            set
            {
                if (defaultValue != value)
                {
                    // Clamping applies only once initialized. Earlier values are stored as given
                    // and clamped when the default button is used.
                    if (initialized && value < minimum)
                    {
                        defaultValue = minimum;
                    }
                    else if (initialized && value > maximum)
                    {
                        defaultValue = maximum;
                    }
                    else
                    {
                        defaultValue = value;
                    }
                }
            }
        }

        /// <summary>
        /// Determines if the DefaultValue should be persisted.
        /// </summary>
        public bool ShouldSerializeDefaultValue()
        {
            return defaultValue != 0;
        }

        /// <summary>
        /// Denotes if the editor should have a default button.
        /// </summary>
        public bool ShowDefaultButton
        {
            get { return showDefaultButton; }
            set { showDefaultButton = value; }
        }

        /// <summary>
        /// Denotes if clicking the control to open the editor is disabled.
        /// </summary>
        public bool Locked
        {
            get { return locked; }
            set
            {
                if (locked != value)
                {
                    locked = value;
                    // Locking changes only the cursors; an editor that is already open stays open.
                    UpdateCursors();
                }
            }
        }

        /// <summary>
        /// Blocks activating and deactivating the editor.
        /// </summary>
        public bool SuppressEditor
        {
            // Setting this sets both guards, so clicks and Leave are ignored until it is cleared.
            // The getter reports only the activation guard.
            get { return activating; }
            set
            {
                activating = value;
                deactivating = value;
            }
        }

        /// <summary>
        /// Array of strings shown instead of the value (indexed by the value).
        /// </summary>
        public string[] Options
        {
            get { return options; }
            set
            {
                if (options != value)
                {
                    options = value;
                    UpdateText();
                }
            }
        }

        /// <summary>
        /// Denotes if the editor is currently shown.
        /// </summary>
        public bool IsEditorActive
        {
            get { return editorActive; }
        }

        /// <summary>
        /// Number of decimal places to display.
        /// </summary>
        public int DecimalPlaces
        {
            get { return decimalPlaces; }
            set { decimalPlaces = value; }
        }

        /// <summary>
        /// Sets the decimal places to the number of decimals of the given number.
        /// </summary>
        public void SetDecimalPlaces(decimal number)
        {
            decimalPlaces = CountDecimalPlaces(number);
        }

        /// <summary>
        /// Sets the decimal places to the larger number of decimals of the given numbers.
        /// </summary>
        public void SetDecimalPlaces(decimal first, decimal second)
        {
            int firstPlaces = CountDecimalPlaces(first);
            int secondPlaces = CountDecimalPlaces(second);
            // Takes the larger count, e.g. 0.5 and 0.125 give 3.
            if (firstPlaces <= secondPlaces)
            {
                decimalPlaces = secondPlaces;
            }
            else
            {
                decimalPlaces = firstPlaces;
            }
        }

        /// <summary>
        /// Counts the decimal places of a number.
        /// </summary>
        private int CountDecimalPlaces(decimal number)
        {
            // Values outside the long range cannot be cast below, so they are reported as having
            // no decimal places.
            if (number > long.MaxValue || number < long.MinValue)
            {
                return 0;
            }

            // Casting to long truncates toward zero, so the fraction keeps the sign of the number.
            // Each pass moves one digit in front of the point and strips it: 2.375 gives 0.375,
            // 0.75, 0.5, 0, so 3 places. A negative number counts the same way, so -1.5 gives 1.
            decimal fraction = number - (long)number;
            int places = 0;
            while (fraction != 0)
            {
                places++;
                fraction *= 10;
                fraction -= (long)fraction;
            }
            return places;
        }

        /// <summary>
        /// How large the increment or decrement is for each up or down button click.
        /// </summary>
        public decimal Increment
        {
            set
            {
                if (increment != value)
                {
                    increment = value;
                    CheckLimits(false);
                }
            }
            get { return increment; }
        }

        /// <summary>
        /// Determines if the Increment should be persisted.
        /// </summary>
        public bool ShouldSerializeIncrement()
        {
            return increment != 1;
        }

        /// <summary>
        /// Maximum value that the NumericField will allow.
        /// </summary>
        public decimal Maximum
        {
            set
            {
                if (value != maximum)
                {
                    maximum = value;
                    CheckLimits(false);
                }
            }
            get { return maximum; }
        }

        /// <summary>
        /// Determines if the Maximum should be persisted.
        /// </summary>
        public bool ShouldSerializeMaximum()
        {
            return maximum != 100;
        }

        /// <summary>
        /// Minimum value that the NumericField will allow.
        /// </summary>
        public decimal Minimum
        {
            set
            {
                if (minimum != value)
                {
                    minimum = value;
                    CheckLimits(false);
                }
            }
            get { return minimum; }
        }

        /// <summary>
        /// Determines if the Minimum should be persisted.
        /// </summary>
        public bool ShouldSerializeMinimum()
        {
            return minimum != 0;
        }

        /// <summary>
        /// Sets the Minimum, Maximum, and Increment all at the same time, to avoid boundary issues.
        /// </summary>
        /// <param name="newMinimum">The minimum value</param>
        /// <param name="newMaximum">The maximum value</param>
        /// <param name="newIncrement">The increment value</param>
        public void SetRange(decimal newMinimum, decimal newMaximum, decimal newIncrement)
        {
            // All three fields are assigned before one CheckLimits pass, so no in-between range
            // gets clamped. Take a range of 0..100 and a target of -50..-10. Setting Maximum first
            // would lift -10 to the old minimum 0, leaving -50..0.
            minimum = newMinimum;
            maximum = newMaximum;
            increment = newIncrement;
            CheckLimits(false);
        }


        /// <summary>
        /// Check the limits of the field. Also adjusts values if needed (ex. Value > Maximum).
        /// </summary>
        /// <param name="initializing">Skips adjusting the value (done separately while initializing)</param>
        private void CheckLimits(bool initializing)
        {
            // Before initialization the limits are kept exactly as set; checking starts only once
            // the handle exists.
            if (initialized)
            {
                if (maximum < minimum)
                {
                    maximum = minimum;
                }

                if (minimum > maximum)
                {
                    minimum = maximum;
                }

                // Increment is capped at a positive maximum, e.g. Maximum 5 with Increment 10
                // gives Increment 5. With a maximum of zero or below it is left alone.
                if (maximum > 0 && increment > maximum)
                {
                    increment = maximum;
                }

                if (!initializing)
                {
                    // Adjustments go through the Value setter, so SetValue clamps them and no
                    // ValueChanged is raised.
                    if (Value > maximum)
                    {
                        Value = maximum;
                    }

                    if (Value < minimum)
                    {
                        Value = minimum;
                    }
                }
            }
        }

        /// <summary>
        /// Denotes if the control shows separators between thousands.
        /// </summary>
        public bool ThousandsSeparator
        {
            set
            {
                thousandsSeparator = value;
            }
            get { return thousandsSeparator; }
        }

        /// <summary>
        /// Header text placed in front of the value.
        /// </summary>
        public string HeaderText
        {
            set
            {
                Text_ = value;
            }
            get { return Text_; }
        }

        /// <summary>
        /// Header text placed in front of the value. Ignored while a header key is used.
        /// </summary>
        public string Text_
        {
            set
            {
                // While keys are in use and a key is set, plain text is ignored, so a key always
                // wins over Text_.
                if (useTextKey)
                {
                    if (textKey == null)
                    {
                        if (headerText != value)
                        {
                            headerText = value;
                            UpdateText();
                        }
                    }
                }
                else if (headerText != value)
                {
                    headerText = value;
                    UpdateText();
                }
            }
            get { return headerText; }
        }

        /// <summary>
        /// Determines if the Text should be persisted.
        /// </summary>
        public bool ShouldSerializeText_()
        {
            if (TextKey == null && Text_ != null) return true;
            return false;
        }

        /// <summary>
        /// Denotes if the localizable header key takes precedence over the plain header text.
        /// </summary>
        public bool UseTextKey
        {
            set
            {
                useTextKey = value;
            }
            get { return useTextKey; }
        }

        /// <summary>
        /// Localizable header text (use instead of Text).
        /// </summary>
        public string TextKey
        {
            set
            {
                // When keys are not in use, assigning the same key again still retranslates and
                // redraws.
                if (textKey != value || !useTextKey)
                {
                    textKey = value;
                    if (textKey == "")
                    {
                        // Backup solution to prevent infinitely empty strings cycling.
                        textKey = null;
                    }

                    string localized;
                    if (textKey != null)
                    {
                        localized = Translation.Translate(textKey, null);
                    }
                    else
                    {
                        // Without a key, the header falls back to the control's Name.
                        localized = Name;
                    }

                    headerText = localized;
                    UpdateText();
                }
            }
            get { return textKey; }
        }

        /// <summary>
        /// Separator between the field header and the value.
        /// </summary>
        public string Separator
        {
            set
            {
                if (separator != value)
                {
                    if (separator == "")
                    {
                        separator = null;
                    }
                    separator = value;
                    UpdateText();
                }
            }
            get { return separator; }
        }

        /// <summary>
        /// Default tooltip to show when hovering to control. Ignored while a tooltip key is used.
        /// </summary>
        public string ToolTipText
        {
            set
            {
                if (useToolTipKey)
                {
                    if (toolTipKey == null)
                    {
                        toolTipText = value;
                    }
                }
                else
                {
                    toolTipText = value;
                }
            }
            get
            {
                return toolTipText;
            }
        }

        /// <summary>
        /// Determines if the tooltips should be persisted.
        /// </summary>
        public bool ShouldSerializeToolTipText()
        {
            if (ToolTipKey == null && ToolTipText != null) return true;
            return false;
        }

        /// <summary>
        /// Denotes if the localizable tooltip key takes precedence over the plain tooltip text.
        /// </summary>
        public bool UseToolTipKey
        {
            get { return useToolTipKey; }
            set { useToolTipKey = value; }
        }

        /// <summary>
        /// Localizable tooltip (use instead of ToolTipText).
        /// </summary>
        public string ToolTipKey
        {
            set
            {
                if (toolTipKey != value || !useToolTipKey)
                {
                    toolTipKey = value;
                    if (toolTipKey == "")
                    {
                        // Backup solution to prevent infinitely empty strings cycling.
                        toolTipKey = null;
                    }

                    // Tooltip text is read only when the tooltip is shown, so nothing is redrawn
                    // here.
                    toolTipText = Translation.Translate(toolTipKey, null);
                }
            }
            get { return toolTipKey; }
        }

        /// <summary>
        /// Raises the BeforeTooltipShows event.
        /// </summary>
        /// <param name="e">An EventArgs that contains the event data.</param>
        protected virtual void OnBeforeTooltipShows(System.EventArgs e)
        {
            if (BeforeTooltipShows != null)
                BeforeTooltipShows(this, e);
        }

        /// <summary>
        /// Shows tooltip for given component.
        /// </summary>
        /// <param name="handle">Handle of the component to show tooltip for.</param>
        private void ShowTooltip(System.IntPtr handle)
        {
            // Raised before showing, so handlers can still change ToolTipText.
            OnBeforeTooltipShows(System.EventArgs.Empty);
            // tooltipHandle is passed by reference so that Hide can close the tooltip this call
            // opened.
            Windowing.NativeToolTip.Show(handle, toolTipText, Screen.PrimaryScreen.Bounds.Width, ref tooltipHandle);
        }

        /// <summary>
        /// Hides the tooltip once control is inactive.
        /// </summary>
        private void HideTooltip()
        {
            Windowing.NativeToolTip.Hide(ref tooltipHandle);
        }


        /// <summary>
        /// What units the value represents (placed after the value). Ignored while a unit key is used.
        /// </summary>
        public string Unit
        {
            set
            {
                if (useUnitKey)
                {
                    if (unitKey == null && unit != value)
                    {
                        unit = value;
                        // An empty unit is stored as null. This keeps an empty " ()" suffix off
                        // the editor header and keeps ShouldSerializeUnit false.
                        if (unit == "")
                        {
                            unit = null;
                        }
                        UpdateText();
                    }
                }
                else if (unit != value)
                {
                    unit = value;
                    if (unit == "")
                    {
                        unit = null;
                    }
                    UpdateText();
                }
            }

            get
            {
                return unit;
            }
        }

        /// <summary>
        /// Determines if the Unit should be persisted.
        /// </summary>
        public bool ShouldSerializeUnit()
        {
            if (UnitKey == null && Unit != null) return true;
            return false;
        }

        /// <summary>
        /// Denotes if the localizable unit key takes precedence over the plain unit text.
        /// </summary>
        public bool UseUnitKey
        {
            set { useUnitKey = value; }
            get { return useUnitKey; }
        }

        /// <summary>
        /// Localizable unit (use instead of Units).
        /// </summary>
        public string UnitKey
        {
            set
            {
                if (unitKey != value || !useUnitKey)
                {
                    unitKey = value;
                    if (unitKey == "")
                    {
                        // Backup solution to prevent infinitely empty strings cycling.
                        unitKey = null;
                    }

                    unit = Translation.Translate(unitKey, Name);
                    UpdateText();
                }
            }
            get { return unitKey; }
        }

        /// <summary>
        /// How many additional spaces to add between the unit text and the value.
        /// </summary>
        public int UnitSpacing
        {
            set
            {
                if (unitSpacing != value)
                {
                    unitSpacing = value;
                    UpdateText();
                }
            }
            get { return unitSpacing; }
        }

        /// <summary>
        /// Gets the additional spaces added between the unit text and the value.
        /// </summary>
        private string UnitSpacer
        {
            get
            {
                // Stays null for zero or negative spacing. Concatenating null adds nothing, so the
                // value is then followed directly by the unit. Spacing 2 gives two spaces.
                string spaces = null;
                for (int i = 0; i < unitSpacing; i++)
                {
                    spaces += " ";
                }
                return spaces;
            }
        }

        /// <summary>
        /// Color used by the field header text.
        /// </summary>
        public System.Drawing.Color TextColor
        {
            set
            {
                if (textColor != value)
                {
                    textColor = value;
                    // Color.Empty maps back to the default, so clearing the property restores the
                    // default, which is then not serialized.
                    if (textColor == System.Drawing.Color.Empty)
                    {
                        textColor = System.Drawing.Color.DarkTurquoise;
                    }
                    UpdateColors();
                }
            }
            get { return textColor; }
        }

        /// <summary>
        /// Determines if the TextColor should be persisted.
        /// </summary>
        public bool ShouldSerializeTextColor()
        {
            return textColor != System.Drawing.Color.DarkTurquoise;
        }

        /// <summary>
        /// Color used by the value textbox.
        /// </summary>
        public System.Drawing.Color ValueColor
        {
            get { return valueColor; }
            set
            {
                if (valueColor != value)
                {
                    valueColor = value;

                    if (valueColor == System.Drawing.Color.Empty)
                    {
                        valueColor = System.Drawing.Color.CornflowerBlue;
                    }

                    UpdateColors();
                }
            }
        }

        /// <summary>
        /// Determines if the ValueColor should be persisted.
        /// </summary>
        public bool ShouldSerializeValueColor()
        {
            return valueColor != System.Drawing.Color.CornflowerBlue;
        }

        /// <summary>
        /// Color used in the background when the control is in an activated state (token bar).
        /// </summary>
        public System.Drawing.Color SelectColor
        {
            set
            {
                // This setter does not redraw. The new color shows on the next activation or the
                // next color update.
                selectColor = value;

                if (selectColor == System.Drawing.Color.Empty)
                {
                    selectColor = System.Drawing.Color.CornflowerBlue;
                }
            }
            get { return selectColor; }
        }

        /// <summary>
        /// Determines if the ActiveColor should be persisted.
        /// </summary>
        public bool ShouldSerializeSelectColor()
        {
            return selectColor != System.Drawing.Color.CornflowerBlue;
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            // Runs before the base call so that HandleCreated subscribers already see clamped
            // values and filled labels.
            Initialize();
            base.OnHandleCreated(e);
        }

        /// <summary>
        /// Marks the control as ready and applies limits and value.
        /// </summary>
        private void Initialize()
        {
            // Must be set before the calls below, because CheckLimits, SetValue and UpdateText do
            // nothing while it is false.
            initialized = true;
            SuspendLayout();
            // Limits are settled first with value adjustment skipped. The stored value is then
            // clamped and drawn once with force set, so the labels get text even when the value
            // needs no change.
            CheckLimits(true);
            SetValue(currentValue, true);
            ResumeLayout(false);
            PerformLayout();
        }

        /// <summary>
        /// Updates the header and value labels.
        /// </summary>
        private void UpdateText()
        {
            if (initialized)
            {
                headerLabel.Text = headerText + separator;

                string option = null;
                if (options != null)
                {
                    // The cast truncates, so a value of 2.7 shows options[2]. Negative or too
                    // large indexes, and null entries, fall back to the numeric text.
                    int index = (int)currentValue;
                    if (index >= 0 && index < options.Length)
                    {
                        option = options[index];
                    }
                }

                if (option != null)
                {
                    // Option text is shown without the unit.
                    valueLabel.Text = option;
                }
                else if (hexadecimal)
                {
                    // With HexDigits 4, a value of 255 shows as "0x00FF", followed by the spacer
                    // and the unit.
                    string format = "{0:X" + hexDigits + "}";
                    valueLabel.Text = "0x" + string.Format(format, (ulong)currentValue) + UnitSpacer + unit;
                }
                else
                {
                    // DecimalPlaces and ThousandsSeparator are not applied to this label; they
                    // only shape the editor.
                    valueLabel.Text = Convert.ToString(currentValue) + UnitSpacer + unit;
                }

                UpdateLayout();
                UpdateColors();
                UpdateCursors();
            }
        }

        /// <summary>
        /// Positions the labels, the editor and its buttons.
        /// </summary>
        private void UpdateLayout()
        {
            if (initialized)
            {
                // The value label follows the auto-sized header. The editor sits 4 px to the right
                // and 1 px above it, with the buttons 5 px after the editor and 2 px apart.
                valueLabel.Left = headerLabel.Left + headerLabel.Width;
                if (editor != null)
                {
                    editor.Left = valueLabel.Left + 4;
                    editor.Top = valueLabel.Top - 1;
                    okButton.Top = valueLabel.Top;
                    okButton.Left = editor.Left + editor.Width + 5;
                    cancelButton.Top = okButton.Top;
                    cancelButton.Left = okButton.Left + okButton.Width + 2;
                    if (defaultButton != null)
                    {
                        defaultButton.Top = cancelButton.Top;
                        defaultButton.Left = cancelButton.Left + cancelButton.Width + 2;
                    }
                }
            }
        }

        /// <summary>
        /// Applies the colors to the labels.
        /// </summary>
        private void UpdateColors()
        {
            if (initialized)
            {
                if (valueLabel.ForeColor != valueColor)
                {
                    valueLabel.ForeColor = valueColor;
                }

                // While editing, the header is drawn white on the select color; otherwise it uses
                // the text color on the control background.
                if (editorActive)
                {
                    if (headerLabel.ForeColor != Color.White)
                    {
                        headerLabel.ForeColor = Color.White;
                    }
                    if (headerLabel.BackColor != selectColor)
                    {
                        headerLabel.BackColor = selectColor;
                    }
                }
                else
                {
                    if (headerLabel.ForeColor != textColor)
                    {
                        headerLabel.ForeColor = textColor;
                    }
                    if (headerLabel.BackColor != BackColor)
                    {
                        headerLabel.BackColor = BackColor;
                    }
                }
            }
        }

        /// <summary>
        /// Applies the cursors to the labels.
        /// </summary>
        private void UpdateCursors()
        {
            if (initialized)
            {
                if (!locked)
                {
                    if (headerLabel.Cursor != Cursors.Hand)
                    {
                        headerLabel.Cursor = Cursors.Hand;
                    }
                    if (valueLabel.Cursor != Cursors.Hand)
                    {
                        valueLabel.Cursor = Cursors.Hand;
                    }
                }
                else
                {
                    if (headerLabel.Cursor != Cursors.Default)
                    {
                        headerLabel.Cursor = Cursors.Default;
                    }
                    if (valueLabel.Cursor != Cursors.Default)
                    {
                        valueLabel.Cursor = Cursors.Default;
                    }
                }
            }
        }

        private void AttachEvents()
        {
            // Leave closes the editor and keeps its value when focus moves out of the control.
            Leave += new EventHandler(OnControlLeave);
            headerLabel.Click += new EventHandler(OnHeaderClick);
            headerLabel.MouseEnter += new EventHandler(OnHeaderMouseEnter);
            headerLabel.MouseLeave += new EventHandler(OnHeaderMouseLeave);
            valueLabel.Click += new EventHandler(OnValueLabelClick);
            valueLabel.MouseEnter += new EventHandler(OnValueMouseEnter);
            valueLabel.MouseLeave += new EventHandler(OnValueMouseLeave);
            BackColorChanged += new EventHandler(OnBackColorChangedHandler);
        }

        private void OnHeaderMouseEnter(object sender, EventArgs e)
        {
            if (!locked)
            {
                // While unlocked, hovering either label underlines the header to mark it as
                // clickable.
                headerLabel.Font = new Font(headerLabel.Font, headerLabel.Font.Style | FontStyle.Underline);
            }
            ShowTooltip(headerLabel.Handle);
        }

        private void OnHeaderMouseLeave(object sender, EventArgs e)
        {
            if (!locked)
            {
                headerLabel.Font = new Font(headerLabel.Font, headerLabel.Font.Style ^ FontStyle.Underline);
            }
            HideTooltip();
        }

        private void OnValueMouseEnter(object sender, EventArgs e)
        {
            if (!locked)
            {
                // Hovering the value also underlines the header, not the value label.
                headerLabel.Font = new Font(headerLabel.Font, headerLabel.Font.Style | FontStyle.Underline);
            }
            ShowTooltip(valueLabel.Handle);
        }

        private void OnValueMouseLeave(object sender, EventArgs e)
        {
            if (!locked)
            {
                headerLabel.Font = new Font(headerLabel.Font, headerLabel.Font.Style ^ FontStyle.Underline);
            }
            HideTooltip();
        }

        private void OnValueLabelClick(object sender, EventArgs e)
        {
            // Clicking the value behaves the same as clicking the header.
            OnHeaderClick(null, null);
        }

        /// <summary>
        /// Opens the editor, or closes it when it is already open.
        /// </summary>
        private void OnHeaderClick(object sender, EventArgs e)
        {
            // The activating flag drops clicks that arrive while an earlier click is still being
            // handled. It also drops them while SuppressEditor is set.
            if (locked || activating)
            {
                return;
            }

            activating = true;
            BringToFront();
            // A second click on an open control closes it and keeps the edited value, the same as
            // leaving it.
            if (editorActive)
            {
                OnControlLeave(null, null);
                editorActive = false;
            }
            else
            {
                // Focus is taken first so that the Leave event, which closes the editor, fires
                // once focus moves elsewhere.
                Select();
                valueLabel.Visible = false;
                headerLabel.BackColor = selectColor;
                headerLabel.ForeColor = Color.White;
                // The header shows the unit while editing, because the value label is hidden. The
                // suffix goes away only when UpdateText next rebuilds the header.
                if (unit != null)
                {
                    headerLabel.Text = headerLabel.Text + " (" + unit + ")";
                }
                ShowEditor();
                editorActive = true;
                Invalidate();
            }
            activating = false;
        }

        /// <summary>
        /// Closes the editor and takes over its value.
        /// </summary>
        private void OnControlLeave(object sender, EventArgs e)
        {
            // Guards against nested calls while closing. With SuppressEditor set, every call
            // returns here.
            if (deactivating)
            {
                return;
            }

            deactivating = true;
            editorActive = false;
            headerLabel.BackColor = BackColor;
            headerLabel.ForeColor = textColor;
            if (editor != null)
            {
                // ValueChanged is raised only here, after an edit that changed the value.
                // Assigning Value in code raises nothing.
                if (Value != editor.Value)
                {
                    Value = editor.Value;
                    OnValueChanged(new EventArgs());
                }
                else if (unit != null)
                {
                    // When the value is unchanged, the Value setter does not redraw, so the header
                    // would keep its " (unit)" suffix; this rebuilds it. Without a unit there is
                    // nothing to remove.
                    UpdateText();
                }
            }
            // The editor value is read above before the editor is disposed here. Reversing the two
            // would lose the edit.
            RemoveEditor();
            valueLabel.Visible = true;
            Invalidate();
            deactivating = false;
        }

        private void OnBackColorChangedHandler(object sender, EventArgs e)
        {
            // Labels currently showing the select color keep it; the others follow the new
            // background.
            if (headerLabel.BackColor != selectColor)
            {
                headerLabel.BackColor = BackColor;
            }
            if (valueLabel.BackColor != selectColor)
            {
                valueLabel.BackColor = BackColor;
            }
        }

        /// <summary>
        /// Raises the ValueChanged event.
        /// </summary>
        protected virtual void OnValueChanged(EventArgs e)
        {
            if (ValueChanged != null)
                ValueChanged(this, e);
        }

        /// <summary>
        /// Raises the ValueSetClick event.
        /// </summary>
        protected virtual void OnValueSetClick(EventArgs e)
        {
            if (ValueSetClick != null)
                ValueSetClick(this, e);
        }

        /// <summary>
        /// Raises the ValueCancelClick event.
        /// </summary>
        protected virtual void OnValueCancelClick(EventArgs e)
        {
            if (ValueCancelClick != null)
                ValueCancelClick(this, e);
        }

        /// <summary>
        /// Raises the ValueDefaultClick event.
        /// </summary>
        protected virtual void OnValueDefaultClick(EventArgs e)
        {
            if (ValueDefaultClick != null)
                ValueDefaultClick(this, e);
        }

        /// <summary>
        /// Creates the editor and its buttons.
        /// </summary>
        private void ShowEditor()
        {
            SuspendLayout();
            // The editor and its buttons are created on every opening and disposed in
            // RemoveEditor. Settings changed while the editor is closed therefore take effect on
            // the next opening.
            editor = new HexNumericUpDown();
            editor.AutoSize = true;
            editor.ForeColor = selectColor;
            // Range and format are copied before Value, so the value is assigned against this
            // control's limits.
            editor.Minimum = minimum;
            editor.Maximum = maximum;
            editor.Increment = increment;
            editor.DecimalPlaces = decimalPlaces;
            editor.ThousandsSeparator = thousandsSeparator;
            editor.Hexadecimal = hexadecimal;
            editor.ItemLabels = options;
            editor.Value = Value;
            Controls.Add(editor);

            okButton = new TooltipPanel();
            okButton.Size = new Size(18, 18);
            okButton.BackgroundImage = Control_Images.ok;
            okButton.BackgroundImageLayout = ImageLayout.Center;
            okButton.BorderColor = Color.CornflowerBlue;
            okButton.Tooltips = "TEXT_OK_UPPER";
            Controls.Add(okButton);

            cancelButton = new TooltipPanel();
            cancelButton.Size = new Size(18, 18);
            cancelButton.BackgroundImage = Control_Images.cancel;
            cancelButton.BackgroundImageLayout = ImageLayout.Center;
            cancelButton.BorderColor = Color.CornflowerBlue;
            cancelButton.Tooltips = "TEXT_CANCEL";
            Controls.Add(cancelButton);

            if (showDefaultButton)
            {
                defaultButton = new TooltipPanel();
                defaultButton.Size = new Size(18, 18);
                defaultButton.BackgroundImage = Control_Images._default;
                defaultButton.BackgroundImageLayout = ImageLayout.Center;
                defaultButton.BorderColor = Color.CornflowerBlue;
                defaultButton.Tooltips = "TEXT_DEFAULT";
                Controls.Add(defaultButton);
            }

            UpdateLayout();
            ResumeLayout(false);
            PerformLayout();

            // Handlers are hooked up after layout. UpdateLayout relies on okButton and
            // cancelButton existing whenever editor does, which holds because all of them are
            // created here together.
            okButton.Click += new EventHandler(OnOkClick);
            okButton.MouseEnter += new EventHandler(OnOkButtonMouseEnter);
            okButton.MouseLeave += new EventHandler(OnOkButtonMouseLeave);
            cancelButton.Click += new EventHandler(OnCancelClick);
            cancelButton.MouseEnter += new EventHandler(OnCancelButtonMouseEnter);
            cancelButton.MouseLeave += new EventHandler(OnCancelButtonMouseLeave);
            if (defaultButton != null)
            {
                defaultButton.Click += new EventHandler(OnDefaultClick);
                defaultButton.MouseEnter += new EventHandler(OnDefaultButtonMouseEnter);
                defaultButton.MouseLeave += new EventHandler(OnDefaultButtonMouseLeave);
            }

            // Key presses are caught on both this control and the editor, so Escape and Enter work
            // wherever the focus sits. RemoveEditor unhooks only the handler on this control; the
            // editor's handler goes with its disposal.
            KeyPress += new KeyPressEventHandler(OnEditorKeyPress);
            editor.KeyPress += new KeyPressEventHandler(OnEditorKeyPress);
            editor.Select();
        }

        /// <summary>
        /// Removes the editor and its buttons.
        /// </summary>
        private void RemoveEditor()
        {
            // A new delegate for the same method and target compares equal, so this removes the
            // handler added in ShowEditor. Removing when none was added does nothing.
            KeyPress -= new KeyPressEventHandler(OnEditorKeyPress);
            if (editor != null)
            {
                editor.Visible = false;
                editor.Dispose();
                editor = null;
            }
            if (okButton != null)
            {
                okButton.Visible = false;
                okButton.Dispose();
                okButton = null;
            }
            if (cancelButton != null)
            {
                cancelButton.Visible = false;
                cancelButton.Dispose();
                cancelButton = null;
            }
            if (defaultButton != null)
            {
                defaultButton.Visible = false;
                defaultButton.Dispose();
                defaultButton = null;
            }
        }

        private void OnOkButtonMouseLeave(object sender, EventArgs e)
        {
            if (okButton.FlatBorder)
            {
                // The button's parent is this control, so the hover tint is replaced by its
                // background color.
                okButton.BackColor = Parent.BackColor;
                okButton.FlatBorder = false;
            }
        }

        private void OnOkButtonMouseEnter(object sender, EventArgs e)
        {
            if (!okButton.FlatBorder)
            {
                // Alpha 25 of 255 gives a hover background of roughly a 10% tint of the border
                // color.
                okButton.BackColor = Color.FromArgb(25, okButton.BorderColor);
                okButton.FlatBorder = true;
            }
        }

        private void OnCancelButtonMouseLeave(object sender, EventArgs e)
        {
            if (cancelButton.FlatBorder)
            {
                cancelButton.BackColor = Parent.BackColor;
                cancelButton.FlatBorder = false;
            }
        }

        private void OnCancelButtonMouseEnter(object sender, EventArgs e)
        {
            if (!cancelButton.FlatBorder)
            {
                cancelButton.BackColor = Color.FromArgb(25, cancelButton.BorderColor);
                cancelButton.FlatBorder = true;
            }
        }

        private void OnDefaultButtonMouseLeave(object sender, EventArgs e)
        {
            if (defaultButton.FlatBorder)
            {
                defaultButton.BackColor = Parent.BackColor;
                defaultButton.FlatBorder = false;
            }
        }

        private void OnDefaultButtonMouseEnter(object sender, EventArgs e)
        {
            if (!defaultButton.FlatBorder)
            {
                defaultButton.BackColor = Color.FromArgb(25, defaultButton.BorderColor);
                defaultButton.FlatBorder = true;
            }
        }

        /// <summary>
        /// Escape restores the value and closes the editor, Enter closes it.
        /// </summary>
        private void OnEditorKeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == 27)
            {
                if (editor != null)
                {
                    // Resetting the editor to the current value makes the close below commit
                    // nothing, so Escape raises no ValueChanged.
                    editor.Value = Value;
                }
                OnControlLeave(null, null);
                return;
            }

            if (e.KeyChar == '\r')
            {
                // Enter commits whatever the editor holds.
                OnControlLeave(null, null);
            }
        }

        public void OnOkClick(object sender, EventArgs e)
        {
            // ValueChanged, if any, fires inside OnControlLeave before ValueSetClick.
            OnControlLeave(null, null);
            OnValueSetClick(new EventArgs());
        }

        public void OnCancelClick(object sender, EventArgs e)
        {
            if (editor != null)
            {
                // Like Escape, this discards the edit by matching the editor to Value before
                // closing. ValueCancelClick still fires.
                editor.Value = Value;
            }
            OnControlLeave(null, null);
            OnValueCancelClick(new EventArgs());
        }

        public void OnDefaultClick(object sender, EventArgs e)
        {
            if (editor != null)
            {
                // Clamped again because a DefaultValue set before initialization was stored
                // unclamped. With a range of 0..10, a default of 15 becomes 10. Closing then
                // commits it and may raise ValueChanged before ValueDefaultClick.
                editor.Value = Math.Max(minimum, Math.Min(maximum, DefaultValue));
            }
            OnControlLeave(null, null);
            OnValueDefaultClick(new EventArgs());
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The labels start with the default cursor. UpdateCursors sets the hand once the control
        /// is initialized and unlocked.
        /// </summary>
        private void InitializeComponent()
        {
            headerLabel = new Label();
            valueLabel = new Label();
            SuspendLayout();
            headerLabel.AutoSize = true;
            headerLabel.Cursor = Cursors.Default;
            headerLabel.ForeColor = Color.DarkTurquoise;
            headerLabel.Location = new Point(0, 2);
            headerLabel.MinimumSize = new Size(0, 18);
            headerLabel.Padding = new Padding(0, 2, 0, 0);
            headerLabel.Size = new Size(52, 18);
            headerLabel.TabIndex = 0;
            headerLabel.Text = headerLabel.Name;
            valueLabel.AutoSize = true;
            valueLabel.Cursor = Cursors.Default;
            valueLabel.ForeColor = Color.CornflowerBlue;
            valueLabel.Location = new Point(69, 2);
            valueLabel.MinimumSize = new Size(0, 18);
            valueLabel.Padding = new Padding(0, 2, 0, 0);
            valueLabel.Size = new Size(13, 18);
            valueLabel.TabIndex = 2;
            valueLabel.Text = "0";
            AutoScaleDimensions = new SizeF(6f, 13f);
            AutoScaleMode = AutoScaleMode.Font;
            AutoSize = true;
            AutoSizeMode = AutoSizeMode.GrowAndShrink;
            Controls.Add(valueLabel);
            Controls.Add(headerLabel);
            DoubleBuffered = true;
            Size = new Size(85, 20);
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
