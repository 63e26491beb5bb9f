/*
 * Builds and drives a table of processor P-states, with one row per entry and columns for an
 * enable checkbox, clock, multiplier, an optional voltage combo box and power. InitPanel fills the
 * cells from the cached processor definition and tags each control with its row and cell, so
 * handlers can find their row again. Edits go back into the same table entries. Checkbox changes
 * are written to the backend at once through _ApplyState. Voltage picks stay pending, marked by an
 * orange combo colour, until Apply sends them to a stability test or Cancel/Escape restores them.
 * Four boolean flags stop handlers from re-entering each other while code sets control values.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Drawing;

namespace TALVALIX
{
    public class VoltageControlPanel : ExpandableTable
    {
        /// <summary>
        /// Designer container; Dispose releases it only when it was created.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private Panel panel;
        private TooltipButton button_13;
        private TooltipButton button_11;
        private DecimalPicker SetBox1_0_0;
        private TooltipButton button_check;
        private ControlCheckBox CheckBox1_1;
        private TooltipButton button_cancel;
        /// <summary>
        /// Re-entry guard for _FreqOn_CheckedChanged. It lets that handler set Checked on the
        /// sender without running itself again.
        /// </summary>
        private bool CheckBox_ItemCheck;
        /// <summary>
        /// Re-entry guard for _FreqSelect while it sets SelectedIndex on the combo that raised the
        /// event.
        /// </summary>
        private bool ComboBox_ItemSelect;
        /// <summary>
        /// Set while _Clock_Default zeroes the voltage picker, so _ReduceVoltages_ValueChanged does
        /// not re-select every combo.
        /// </summary>
        private bool PickerReset;
        /// <summary>
        /// True during _Clock_Default. It makes _ApplyState skip backend writes and keeps
        /// _FreqSelect from moving focus.
        /// </summary>
        private bool DefaultsRunning;

        #region INIT
        public VoltageControlPanel()
        {
            // These three styles together turn on double-buffered painting for the table.
            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.UserPaint, true);
            InitializeComponent();

            // InitPanel must run before _InitEvents, because _CpuClock_CbHelp hooks the combo
            // boxes that InitPanel puts into CellControls.
            SuspendLayout();
            InitPanel();
            ResumeLayout();
            _InitEvents();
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
        /// Returns false and builds no rows when the P-state table is empty. Cell indices are
        /// row-major: cell = row index × Columns + column, and row 0 holds the headers.
        /// </summary>
        private bool InitPanel()
        {
            var cpu = CacheHub.DefinitionCache.FieldDefinition.Cpu;
            var entries = cpu.PStates.Table.Entries;
            int powerColumn;

            if (cpu.VoltageControlAvailable)
            {
                // With voltage control there are five columns: 0 enable, 1 clock, 2 multiplier, 3
                // voltage, 4 power.
                powerColumn = 4;
            }
            else
            {
                // Without voltage control the voltage column is dropped and power moves to column
                // 3. The voltage-related controls are hidden, and the remaining buttons and the
                // panel move up 52 pixels to close the gap.
                Columns = Columns - 1;
                ColumnsDistancePercent = new int[] { 22, 28, 22, 28 };
                button_11.Visible = false;
                button_cancel.Visible = false;
                CheckBox1_1.Visible = false;
                SetBox1_0_0.Visible = false;
                button_check.Top -= 52;
                button_13.Top -= 52;
                PanelBoxHight -= 52;
                button_13.Left -= 20;
                this.Width = 480;
                powerColumn = 3;
            }

            // One header row plus one row per entry.
            int rows = entries.Count + 1;

            if (rows <= 1)
            {
                return false;
            }

            RowCount = rows;
            int cells = RowCount * Columns;
            CellTexts = new string[cells];
            CellControls = new Control[cells];

            // Starting from empty lists keeps list index equal to entry row. _Clock_Default and
            // _Clock_Apply rely on that.
            if (control_4_checkBox.Count > 0)
            {
                control_4_checkBox = new List<ControlCheckBox>(0);
            }

            if (_cpuClock_cboxs.Count > 0)
            {
                _cpuClock_cboxs = new List<TooltipComboBox>(0);
            }

            CellTexts[0] = Translation.Translate("TEXT_ENABLED");
            CellTexts[1] = Translation.Translate("TEXT_CLOCK");
            CellTexts[2] = Translation.Translate("TEXT_MULTIPLIER");
            CellTexts[powerColumn] = Translation.Translate("TEXT_POWER");

            if (cpu.VoltageControlAvailable)
            {
                CellTexts[3] = Translation.Translate("TEXT_VOLTAGE");
            }

            Alignment[] alignments = new Alignment[Columns];
            alignments[0] = Alignment.Center;
            alignments[1] = Alignment.Center;
            alignments[2] = Alignment.Center;

            if (cpu.VoltageControlAvailable)
            {
                alignments[3] = Alignment.Left;
                alignments[powerColumn] = Alignment.Left;
            }
            else
            {
                alignments[powerColumn] = Alignment.Center;
            }

            ColumnAlignments = alignments;

            this.SuspendLayout();

            int row = 0;
            // Computed once and shared by every row's combo box.
            string[] voltageItems = cpu.Scales.Voltage.GetItems(" V");

            // cell is the first cell of the current data row and row is the entry index, so cell
            // always equals (row + 1) × Columns. With Columns = 5, row 0 uses cells 5 to 9 and row
            // 1 uses cells 10 to 14.
            for (int cell = Columns; cell < CellControls.Length; cell += Columns, row++)
            {
                var entry = entries[row];

                ControlCheckBox checkBox = new ControlCheckBox();
                control_4_checkBox.Add(checkBox);
                checkBox.ToolTipText = string.Empty;
                checkBox.AutoSize = true;
                // Tag {row, cell} is how the event handlers map a control back to its entry,
                // through _cpuClock_get_select.
                checkBox.Tag = new int[] { row, cell };
                checkBox.Parent = this;
                checkBox.Visible = true;
                checkBox.BringToFront();
                CellControls[cell] = checkBox;
                checkBox.Checked = Convert.ToBoolean(entry.Enabled);
                // Subscribed after the initial Checked value is set, so filling the table does not
                // fire the handler.
                checkBox.CheckedChanged += new EventHandler(_FreqOn_CheckedChanged);

                if (cpu.VoltageControlAvailable)
                {
                    TooltipComboBox comboBox = new TooltipComboBox();
                    _cpuClock_cboxs.Add(comboBox);
                    comboBox.Text = string.Empty;
                    comboBox.Font = TableTextFont;
                    comboBox.ForeColor = TableTextColor;
                    comboBox.Width = 95;
                    // The combo's tag cell is the voltage column, cell + 3. The highlight helpers
                    // derive the clock, multiplier and power cells from it.
                    comboBox.Tag = new int[] { row, cell + 3 };
                    comboBox.Items.AddRange(voltageItems);
                    // The last item is a sentinel that _FreqSelect treats as a request to go back
                    // to the default VID.
                    comboBox.Items.Add("< " + Translation.Translate("TEXT_DEFAULT_UPPER") + " >");
                    comboBox.Parent = this;
                    comboBox.Visible = true;
                    comboBox.BringToFront();
                    // Combos start disabled until the unlock checkbox is ticked
                    // (_ClockSettings_CheckedChanged).
                    comboBox.Enabled = false;
                    CellControls[cell + 3] = comboBox;

                    int index = cpu.Scales.Voltage.IndexOfVid(entry.Vid);

                    // An index that falls on the default sentinel or past it is clamped to
                    // Items.Count - 2, the last real voltage.
                    if (index < comboBox.Items.Count - 1)
                    {
                        comboBox.SelectedIndex = index;
                    }
                    else
                    {
                        comboBox.SelectedIndex = comboBox.Items.Count - 2;
                    }

                    // Hooked after the initial selection so that it does not count as a user
                    // change.
                    comboBox.SelectedIndexChanged += new EventHandler(_FreqSelect);
                }

                double measured = entry.Frequency;
                double multiplier = cpu.Scales.Multiplier.ToValue(entry.Fid);
                // Nominal clock is multiplier × bus clock, rounded. getCpuClock then picks between
                // it and the measured value.
                double nominal = NumberUtil.Round(multiplier * CacheHub.DefinitionCache.FieldDefinition.Clock.BusClock);
                uint clock = (uint)getCpuClock(measured, nominal);

                CellTexts[cell + 1] = clock.ToString() + " MHz";
                CellTexts[cell + 2] = cpu.Scales.Multiplier.ToText(entry.Fid);
                CellTexts[cell + powerColumn] = _cpuClock_increase_string(entry.Power, entry.DefaultPower);

                // In range mode, the boost row (top FID, not the first data row) shows a clock
                // range instead of a single clock.
                if (CacheHub.DefinitionCache.NameDefinition.Options.Display.ClockRangeMode == 1
                    && entry.Fid == cpu.Boost.TopFid
                    && cell >= Columns * 2)
                {
                    string text = null;

                    if (CacheHub.DefinitionCache.FieldDefinition.Clock.MaxClockText != null)
                    {
                        uint maxClock = NumberUtil.ToUInt(CipherTables.Conversions.ToDouble(CipherTables.Conversions.Clean(CacheHub.DefinitionCache.FieldDefinition.Clock.MaxClockText)));

                        // The range runs from nominal up to the parsed maximum clock only when
                        // that maximum is above the displayed clock. Otherwise the fallback below
                        // uses the previous row's clock text as the lower end.
                        if (maxClock > clock)
                        {
                            text = nominal + " MHz - " + maxClock + " MHz";
                        }
                    }

                    if (text == null)
                    {
                        // cell - Columns + 1 is the clock cell of the row above. This works
                        // because the condition guarantees cell >= 2 × Columns.
                        text = CellTexts[cell - Columns + 1] + " - " + nominal + " MHz";
                    }

                    CellTexts[cell + 1] = text;
                }
            }

            this.ResumeLayout(false);
            this.PerformLayout();

            if (cpu.VoltageControlAvailable)
            {
                // The picker is an offset that always runs from minus the scale span up to 0 and
                // starts at 0. If the scale runs downward (End < Start), the span is already
                // negative and the step is negated. For example, Start 0.8 and End 1.55 give
                // Minimum -0.75.
                double range = (double)(cpu.Scales.Voltage.EndVoltage - cpu.Scales.Voltage.StartVoltage);
                double step = cpu.Scales.Voltage.Step;

                if (range < 0d)
                {
                    SetBox1_0_0.Value = 0;
                    SetBox1_0_0.Minimum = (decimal)range;
                    SetBox1_0_0.Maximum = 0;
                    SetBox1_0_0.Increment = (decimal)(step * -1d);
                }
                else
                {
                    SetBox1_0_0.Value = 0;
                    SetBox1_0_0.Minimum = (decimal)(range * -1d);
                    SetBox1_0_0.Maximum = 0;
                    SetBox1_0_0.Increment = (decimal)step;
                }

                // Decimal places follow the increment's precision.
                SetBox1_0_0.SetDecimalPlaces(SetBox1_0_0.Increment);
            }

            return true;
        }

        /// <summary>
        /// Keeps the nominal clock unless the measured clock differs by more than 2%. Measured 3010
        /// against nominal 3000 gives a ratio of 1.0033, so 3000 is returned. Measured 3100 gives
        /// 1.033, so 3100 is returned.
        /// </summary>
        private double getCpuClock(double measured, double nominal)
        {
            double e = measured / nominal;

            if ((e > 1.02) || (e < 0.98))
            {
                return measured;
            }

            return nominal;
        }
        #endregion

        #region events

        /// <summary>
        /// checkbox event
        /// </summary>
        private void _FreqOn_CheckedChanged(object s, EventArgs e)
        {
            // Setting cb_.Checked below raises this event again; the flag makes that nested call
            // return at once.
            if (CheckBox_ItemCheck) return;
            CheckBox_ItemCheck = true;

            try
            {
                var cpu = CacheHub.DefinitionCache.FieldDefinition.Cpu;
                var entries = cpu.PStates.Table.Entries;
                ControlCheckBox cb_ = (ControlCheckBox)s;

                int row = 0, cell = 0;

                if (_cpuClock_get_select(cb_, ref row, ref cell))
                {
                    int unchecked_count = 0;

                    for (int q = 0; q < control_4_checkBox.Count; q++)
                    {
                        if (!control_4_checkBox[q].Checked)
                        {
                            unchecked_count++;
                        }
                    }

                    // The box has already changed state, so all boxes unchecked means the user
                    // just cleared the last enabled P-state. It is checked again, which keeps at
                    // least one entry enabled.
                    if (unchecked_count >= control_4_checkBox.Count)
                    {
                        cb_.Checked = true;
                    }
                    else if (!cb_.Checked)
                    {
                        entries[row].Enabled = 0u;
                        _ApplyState(row);
                    }
                    else
                    {
                        bool declined = false;
                        double multiplier = cpu.Scales.Multiplier.ToValue(entries[row].Fid);

                        // One Yes/No warning (default No) is shown for each element of the
                        // critical list that equals this multiplier. A No to any of them declines
                        // enabling.
                        for (int i = 0; i < cpu.Caution.Multiplier.Critical.Count; i++)
                        {
                            if (multiplier != cpu.Caution.Multiplier.Critical[i])
                            {
                                continue;
                            }

                            Translation.DialogResult2 answer = Translation.Messages.ShowWarning("CPU_CONTROL_MULTIPLIER_WARNING", Translation.Messages.TextMode.ResourceKey, Translation.ButtonSet.YesNo, Translation.DefaultButton.Button2);

                            if (answer == Translation.DialogResult2.No)
                            {
                                declined = true;
                            }
                        }

                        // A declined entry is left disabled and not sent to the backend.
                        if (declined)
                        {
                            entries[row].Enabled = 0u;
                            cb_.Checked = false;
                        }
                        else
                        {
                            entries[row].Enabled = 1u;
                            _ApplyState(row);
                        }
                    }
                }
            }
            catch
            {
            }

            CheckBox_ItemCheck = false;
        }

        /// <summary>
        /// combobox event
        /// </summary>
        private void _FreqSelect(object x, EventArgs e)
        {
            // Setting SelectedIndex inside this handler would re-enter it without this guard.
            if (ComboBox_ItemSelect) return;
            ComboBox_ItemSelect = true;

            try
            {
                var cpu = CacheHub.DefinitionCache.FieldDefinition.Cpu;
                TooltipComboBox comboBox = (TooltipComboBox)x;
                comboBox.Select();

                int index = comboBox.SelectedIndex;
                int row = 0, cell = 0;

                if (_cpuClock_get_select(comboBox, ref row, ref cell))
                {
                    var entry = cpu.PStates.Table.Entries[row];

                    // The default sentinel resets Vid to DefaultVid and shows the default power.
                    // Unlike normal picks, it is applied to the backend at once.
                    if (index >= comboBox.Items.Count - 1)
                    {
                        uint defaultPower = entry.DefaultPower;
                        int defaultIndex = cpu.Scales.Voltage.IndexOfVid(entry.DefaultVid);
                        entry.Vid = entry.DefaultVid;
                        // The guard stops this assignment from re-entering the handler.
                        comboBox.SelectedIndex = defaultIndex;
                        _cpuClock_set_select(comboBox, cell);
                        _cpuClock_cpuClockMulti_string(row, defaultPower, defaultPower);
                        _ApplyState(row);
                    }
                    else
                    {
                        // A normal pick only previews: the entry's Vid is unchanged and the row is
                        // highlighted as pending. The computed power is used only for the
                        // displayed text.
                        uint vid = cpu.Scales.Voltage.VidAt(index);
                        uint defaultVid = entry.DefaultVid;
                        uint defaultPower = entry.DefaultPower;
                        uint power = Backend.Connection.Accessors.PStateAccess.ComputeOffset(vid, defaultVid, defaultPower);

                        // A selection that matches the current entry VID clears the pending
                        // highlight instead of setting it.
                        if (vid != entry.Vid)
                        {
                            _cpuClock_set_freq(comboBox, cell);
                        }
                        else
                        {
                            _cpuClock_set_select(comboBox, cell);
                        }

                        _cpuClock_cpuClockMulti_string(row, power, defaultPower);
                    }

                    _UpdateButtons();
                }
            }
            catch
            {
            }

            ComboBox_ItemSelect = false;
            this.Invalidate();

            // Focus moves to Apply after a user change, but not during a defaults reset.
            if (!DefaultsRunning)
            {
                button_11.Select();
            }
        }

        /// <summary>
        /// Returns every combo to the VID stored in its entry. Each SelectedIndex assignment raises
        /// _FreqSelect, which then finds the VIDs equal and clears the highlight, power text and
        /// buttons.
        /// </summary>
        private void _RestoreSelections()
        {
            var cpu = CacheHub.DefinitionCache.FieldDefinition.Cpu;

            for (int n = 0; n < CellControls.Length; n++)
            {
                // Only controls whose exact type is TooltipComboBox are handled.
                if (CellControls[n] == null || CellControls[n].GetType() != typeof(TooltipComboBox))
                {
                    continue;
                }

                try
                {
                    TooltipComboBox comboBox = (TooltipComboBox)CellControls[n];
                    int index = comboBox.SelectedIndex;
                    int row = 0, cell = 0;

                    if (_cpuClock_get_select(comboBox, ref row, ref cell))
                    {
                        uint vid = cpu.Scales.Voltage.VidAt(index);

                        if (vid != cpu.PStates.Table.Entries[row].Vid)
                        {
                            comboBox.SelectedIndex = cpu.Scales.Voltage.IndexOfVid(cpu.PStates.Table.Entries[row].Vid);
                        }
                    }
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Orange ForeColor is the only marker of a pending voltage change. Apply and Cancel are
        /// enabled only while at least one combo carries it.
        /// </summary>
        private void _UpdateButtons()
        {
            bool changed = false;

            for (int i = 0; i < _cpuClock_cboxs.Count; i++)
            {
                if (_cpuClock_cboxs[i].ForeColor == ColorWarn)
                {
                    changed = true;
                }
            }

            button_11.Enabled = changed;
            button_cancel.Enabled = changed;
        }

        /// <summary>
        /// Sends the entry's current Enabled and Vid for this row to the backend and then calls
        /// Collect on the definition cache. During a defaults reset it returns before any write.
        /// </summary>
        private void _ApplyState(int row)
        {
            var entry = CacheHub.DefinitionCache.FieldDefinition.Cpu.PStates.Table.Entries[row];
            uint enabled = entry.Enabled;
            uint vid = entry.Vid;

            if (DefaultsRunning)
            {
                return;
            }

            if (!Backend.Connection.Accessors.PStateAccess.SetRange(row, enabled, vid))
            {
                Translation.Messages.ShowWarning("ERROR_CPU_PERFORMANCE_CONTROL_SET", Translation.Messages.TextMode.ResourceKey);
            }

            CacheHub.DefinitionCache.Collect();
        }

        /// <summary>
        /// comboboxes help
        /// </summary>
        #region comboxeshelp
        private bool _cpuClock_get_select(ControlCheckBox object0, ref int row, ref int cell)
        {
            // Tag holds the int[] {row, cell} set in InitPanel. Without a tag, the ref arguments
            // keep their values and false is returned.
            object object1 = object0.Tag;

            if (object1 != null)
            {
                int[] int1_ = (int[])object1;

                row = int1_[0];
                cell = int1_[1];
                return true;
            }

            return false;
        }

        private bool _cpuClock_get_select(TooltipComboBox object0, ref int row, ref int cell)
        {
            object object1 = object0.Tag;

            if (object1 == null)
            {
                return false;
            }

            int[] int1_ = (int[])object1;

            row = int1_[0];
            cell = int1_[1];
            return true;
        }

        /// <summary>
        /// This overload finds the cell from the tag and throws when the combo has none.
        /// </summary>
        private void _cpuClock_set_select(TooltipComboBox object0)
        {
            int n = 0;
            int c = 0;

            if (!_cpuClock_get_select(object0, ref n, ref c))
            {
                throw new Exception();
            }

            _cpuClock_set_select(object0, c);
        }

        /// <summary>
        /// c is the combo's voltage cell. After c++, c is the power cell, c - 2 the multiplier cell
        /// and c - 3 the clock cell. For the first data row with five columns, the tag cell 8 gives
        /// 9, 7 and 6.
        /// </summary>
        private void _cpuClock_set_select(TooltipComboBox object0, int c)
        {
            object0.Font = TableTextFont;
            object0.ForeColor = TableTextColor;

            // Unlike the highlight methods, this does not create the colour or font arrays. With
            // none there is nothing to clear.
            if (CellTexts == null || CellTextColors == null || CellFonts == null)
            {
                return;
            }

            c++;

            if (c < CellTextColors.Length)
            {
                CellTextColors[c] = default(Color);
                CellFonts[c] = null;
                CellTextColors[c - 2] = default(Color);
                CellFonts[c - 2] = null;
                CellTextColors[c - 3] = default(Color);
                CellFonts[c - 3] = null;
            }
        }

        private void _cpuClock_set_freq(TooltipComboBox object0)
        {
            int n = 0, c = 0;

            if (!_cpuClock_get_select(object0, ref n, ref c))
            {
                throw new Exception();
            }

            _cpuClock_set_freq(object0, c);
        }

        /// <summary>
        /// Marks a row as pending: the combo turns bold orange, and so do its clock, multiplier and
        /// power cells. The per-cell colour and font arrays are created on first use.
        /// </summary>
        private void _cpuClock_set_freq(TooltipComboBox object0, int c)
        {
            object0.Font = new Font(TableTextFont, FontStyle.Bold);
            object0.ForeColor = ColorWarn;

            if (CellTexts == null)
            {
                return;
            }

            if (CellTextColors == null)
            {
                CellTextColors = new Color[CellTexts.Length];
            }

            if (CellFonts == null)
            {
                CellFonts = new Font[CellTexts.Length];
            }

            c++;

            if (c < CellTextColors.Length)
            {
                CellTextColors[c] = ColorWarn;
                CellFonts[c] = object0.Font;
                CellTextColors[c - 2] = ColorWarn;
                CellFonts[c - 2] = object0.Font;
                CellTextColors[c - 3] = ColorWarn;
                CellFonts[c - 3] = object0.Font;
            }
        }

        private void _cpuClock_set_failed(TooltipComboBox object0)
        {
            int n = 0, c = 0;

            if (!_cpuClock_get_select(object0, ref n, ref c))
            {
                throw new Exception();
            }

            _cpuClock_set_failed(object0, c);
        }

        /// <summary>
        /// Same cell mapping as _cpuClock_set_freq, but in red, for rows whose stability test
        /// failed. It also enables Apply and Cancel directly.
        /// </summary>
        private void _cpuClock_set_failed(TooltipComboBox object0, int c)
        {
            object0.Font = new Font(TableTextFont, FontStyle.Bold);
            object0.ForeColor = ColorWarn2;

            if (CellTexts != null)
            {
                if (CellTextColors == null)
                {
                    CellTextColors = new Color[CellTexts.Length];
                }

                if (CellFonts == null)
                {
                    CellFonts = new Font[CellTexts.Length];
                }

                c++;

                if (c < CellTextColors.Length)
                {
                    CellTextColors[c] = ColorWarn2;
                    CellFonts[c] = object0.Font;
                    CellTextColors[c - 2] = ColorWarn2;
                    CellFonts[c - 2] = object0.Font;
                    CellTextColors[c - 3] = ColorWarn2;
                    CellFonts[c - 3] = object0.Font;
                }
            }

            button_11.Enabled = true;
            button_cancel.Enabled = true;
        }

        /// <summary>
        /// (c_index + 1) × Columns is the row's first cell, and + 4 is the power column. It is used
        /// only from _FreqSelect, which is wired only when voltage control gives five columns. For
        /// row 2, cell 15 + 4 = 19.
        /// </summary>
        private void _cpuClock_cpuClockMulti_string(int c_index, uint clock_, uint clock_2)
        {
            int i = (c_index + 1) * Columns;
            CellTexts[i + 4] = _cpuClock_increase_string(clock_, clock_2);
        }

        /// <summary>
        /// Power values are divided by 1000 for watts and shown to three decimals. When they differ
        /// from the reference, the relative change is added. For example, 9000 against 10000 gives
        /// "9 W (-10%)", and 11500 against 10000 gives "11.5 W (+15%)".
        /// </summary>
        private string _cpuClock_increase_string(uint power, uint referencePower)
        {
            double watts = Math.Round(power / 1000d, 3);
            string text = CipherTables.Conversions.ToText(watts) + " W";

            if (power == referencePower)
            {
                return text;
            }

            string sign;
            double percent = power * 100d / referencePower;

            if (percent <= 100d)
            {
                percent = 100d - percent;
                sign = "-";
            }
            else
            {
                percent -= 100d;
                sign = "+";
            }

            return text + " (" + sign + CipherTables.Conversions.ToText(Math.Round(percent, 2)) + "%)";
        }
        #endregion

        /// <summary>
        /// Creates the button panel and its controls. It also sets the five-column layout and the
        /// panel height (95) that InitPanel later shrinks when voltage control is missing.
        /// </summary>
        private void InitializeComponent()
        {
            panel = new Panel();
            button_cancel = new TooltipButton();
            CheckBox1_1 = new ControlCheckBox();
            button_check = new TooltipButton();
            SetBox1_0_0 = new DecimalPicker();
            button_13 = new TooltipButton();
            button_11 = new TooltipButton();
            panel.SuspendLayout();
            SuspendLayout();

            panel.AutoSize = true;
            panel.Controls.Add(button_cancel);
            panel.Controls.Add(CheckBox1_1);
            panel.Controls.Add(button_check);
            panel.Controls.Add(SetBox1_0_0);
            panel.Controls.Add(button_13);
            panel.Controls.Add(button_11);
            panel.ForeColor = Color.CornflowerBlue;
            panel.Location = new Point(3, 29);
            panel.Size = new Size(621, 95);
            panel.TabIndex = 6;

            button_cancel.Enabled = false;
            button_cancel.Font = new Font("Verdana", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            button_cancel.ForeColor = SystemColors.ControlText;
            button_cancel.Location = new Point(498, 60);
            button_cancel.Size = new Size(120, 28);
            button_cancel.TabIndex = 5;
            button_cancel.TextKey = "TEXT_CANCEL";
            button_cancel.UseVisualStyleBackColor = true;

            CheckBox1_1.AutoSize = true;
            CheckBox1_1.Font = new Font("Verdana", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            CheckBox1_1.ForeColor = Color.CornflowerBlue;
            CheckBox1_1.Location = new Point(6, 10);
            CheckBox1_1.Size = new Size(174, 17);
            CheckBox1_1.TabIndex = 4;
            CheckBox1_1.MetaField = "CPU_STABILITY_UNLOCK_VOLTAGE";
            CheckBox1_1.UseVisualStyleBackColor = true;

            button_check.AutoSize = true;
            button_check.Font = new Font("Verdana", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            button_check.ForeColor = SystemColors.ControlText;
            button_check.Location = new Point(5, 60);
            button_check.Size = new Size(200, 28);
            button_check.TabIndex = 3;
            button_check.TextKey = "CPU_STABILITY_CHECK";
            button_check.UseVisualStyleBackColor = true;

            SetBox1_0_0.AutoSize = true;
            SetBox1_0_0.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            SetBox1_0_0.Enabled = false;
            SetBox1_0_0.Font = new Font("Verdana", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            SetBox1_0_0.Increment = new decimal(new int[] { 0, 0, 0, 0 });
            SetBox1_0_0.Location = new Point(4, 29);
            SetBox1_0_0.Margin = new Padding(4, 3, 4, 3);
            SetBox1_0_0.Size = new Size(189, 20);
            SetBox1_0_0.TabIndex = 2;
            SetBox1_0_0.TextKey = "CPU_STABILITY_REDUCE_VOLTAGES";
            SetBox1_0_0.Unit = "V";
            SetBox1_0_0.UnitSpacing = 1;
            SetBox1_0_0.ValueColor = Color.DarkTurquoise;

            button_13.Font = new Font("Verdana", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            button_13.ForeColor = SystemColors.ControlText;
            button_13.Location = new Point(368, 60);
            button_13.Size = new Size(120, 28);
            button_13.TabIndex = 1;
            button_13.TextKey = "TEXT_DEFAULT";
            button_13.UseVisualStyleBackColor = true;

            button_11.Enabled = false;
            button_11.Font = new Font("Verdana", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            button_11.ForeColor = SystemColors.ControlText;
            button_11.Location = new Point(498, 21);
            button_11.Size = new Size(120, 28);
            button_11.TabIndex = 0;
            button_11.TextKey = "TEXT_APPLY";
            button_11.UseVisualStyleBackColor = true;

            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Columns = 5;
            ColumnsDistancePercent = new int[] { 18, 20, 18, 23, 21 };
            Controls.Add(panel);
            PanelBox = panel;
            PanelBoxHight = 95;
            FormSize = new Size(630, 127);
            Controls.SetChildIndex(panel, 0);
            panel.ResumeLayout(false);
            panel.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }
        #endregion

        #region properties
        /// <summary>
        /// Pass-through overrides. InitPanel changes Columns, ColumnsDistancePercent and
        /// PanelBoxHight at run time.
        /// </summary>
        public override int Columns
        {
            get { return base.Columns; }
            set { base.Columns = value; }
        }
        public override int[] ColumnsDistancePercent
        {
            get { return base.ColumnsDistancePercent; }
            set { base.ColumnsDistancePercent = value; }
        }
        public override int PanelBoxHight
        {
            get { return base.PanelBoxHight; }
            set { base.PanelBoxHight = value; }
        }
        public override Panel PanelBox
        {
            get { return base.PanelBox; }
            set { base.PanelBox = value; }
        }
        /// <summary>
        /// Alias for Size. InitializeComponent sets it, and InitPanel later overrides the width
        /// without voltage control.
        /// </summary>
        public Size FormSize
        {
            get { return this.Size; }
            set { this.Size = value; }
        }
        #endregion

        #region control events
        /// <summary>
        /// One checkbox per entry, in row order, so list index equals row.
        /// </summary>
        private List<ControlCheckBox> control_4_checkBox = new List<ControlCheckBox>(0);
        /// <summary>
        /// One combo per entry, in row order. It stays empty without voltage control.
        /// </summary>
        private List<TooltipComboBox> _cpuClock_cboxs = new List<TooltipComboBox>(0);
        /// <summary>
        /// Pending-change marker; buttons and Apply detect changes by comparing ForeColor with it.
        /// </summary>
        private Color ColorWarn = Color.Orange;
        /// <summary>
        /// Marker for rows whose stability test was not passed.
        /// </summary>
        private Color ColorWarn2 = Color.Red;

        private void _InitEvents()
        {
            button_check.Click += new EventHandler(_cpuClock_clicked_this);
            button_13.Click += new EventHandler(_Clock_Default);

            // Without voltage control only the check and default buttons get handlers.
            if (!CacheHub.DefinitionCache.FieldDefinition.Cpu.VoltageControlAvailable)
            {
                return;
            }

            CheckBox1_1.CheckedChanged += new EventHandler(_ClockSettings_CheckedChanged);
            SetBox1_0_0.ValueChanged += new EventHandler(_ReduceVoltages_ValueChanged);
            button_11.Click += new EventHandler(_Clock_Apply);
            button_cancel.Click += new EventHandler(_UnDo);
            _CpuClock_CbHelp();
        }

        /// <summary>
        /// The unlock checkbox enables or disables the offset picker and every voltage combo
        /// together.
        /// </summary>
        private void _ClockSettings_CheckedChanged(object x, EventArgs e)
        {
            bool enabled = CheckBox1_1.Checked;

            SetBox1_0_0.Enabled = enabled;

            for (int n = 0; n < CellControls.Length; n++)
            {
                if (CellControls[n] != null)
                {
                    if (CellControls[n].GetType() == typeof(TooltipComboBox))
                    {
                        CellControls[n].Enabled = enabled;
                    }
                }
            }
        }

        private void _cpuClock_clicked_this(object x, EventArgs e)
        {
            // Runs the stability form with no voltage tests, then refreshes the cache after it
            // closes.
            CpuStabilityForm Cp_ = new CpuStabilityForm(CacheHub.DefinitionCache.NameDefinition.ProcessorCount, null);
            Cp_.ShowDialog(this);
            CacheHub.DefinitionCache.Collect();
        }

        private void _UnDo(object x, EventArgs e)
        {
            _RestoreSelections();
        }

        /// <summary>
        /// Resets every row's Enabled and voltage selection to its defaults, zeroes the picker and
        /// calls Deactivate on the backend. DefaultsRunning makes the handlers fired by these
        /// assignments skip their per-row backend writes.
        /// </summary>
        private void _Clock_Default(object x, EventArgs e)
        {
            var cpu = CacheHub.DefinitionCache.FieldDefinition.Cpu;
            var entries = cpu.PStates.Table.Entries;

            DefaultsRunning = true;

            for (int i = 0; i < entries.Count; i++)
            {
                // Relies on list index matching entry row.
                ControlCheckBox checkBox = control_4_checkBox[i];
                int row = 0, cell = 0;

                if (!_cpuClock_get_select(checkBox, ref row, ref cell))
                {
                    throw new Exception();
                }

                if (entries[row].Enabled != entries[row].DefaultEnabled)
                {
                    entries[row].Enabled = entries[row].DefaultEnabled;
                    // Raises _FreqOn_CheckedChanged, which updates Enabled again; its _ApplyState
                    // call returns early.
                    checkBox.Checked = entries[row].Enabled == 1u;
                }

                if (!cpu.VoltageControlAvailable)
                {
                    continue;
                }

                TooltipComboBox comboBox = _cpuClock_cboxs[i];
                int index = comboBox.SelectedIndex;
                row = 0;
                cell = 0;

                if (!_cpuClock_get_select(comboBox, ref row, ref cell))
                {
                    throw new Exception();
                }

                // The comparison uses the combo's current selection, so a pending pick that
                // differs from the default is also reset.
                uint vid = cpu.Scales.Voltage.VidAt(index);

                if (vid != entries[row].DefaultVid)
                {
                    int defaultIndex = cpu.Scales.Voltage.IndexOfVid(entries[row].DefaultVid);
                    // Vid is set before SelectedIndex so that the _FreqSelect raised next sees
                    // equal VIDs and clears the highlight.
                    entries[row].Vid = entries[row].DefaultVid;

                    // Same clamp as InitPanel: never select the default sentinel.
                    if (defaultIndex >= comboBox.Items.Count - 1)
                    {
                        comboBox.SelectedIndex = comboBox.Items.Count - 2;
                    }
                    else
                    {
                        comboBox.SelectedIndex = defaultIndex;
                    }
                }
            }

            DefaultsRunning = false;

            if (cpu.VoltageControlAvailable)
            {
                // PickerReset keeps this reset from re-selecting every combo through
                // _ReduceVoltages_ValueChanged.
                PickerReset = true;
                SetBox1_0_0.Value = 0;
                PickerReset = false;
            }

            if (!Backend.Connection.Accessors.PStateAccess.Deactivate())
            {
                Translation.Messages.ShowWarning("ERROR_CPU_PERFORMANCE_CONTROL_SET_DEFAULT", Translation.Messages.TextMode.ResourceKey);
            }

            CacheHub.DefinitionCache.Collect();
            this.Refresh();
            button_13.Select();
        }

        /// <summary>
        /// Collects pending (orange) rows. Picks that differ from the default VID go to a stability
        /// test. Picks back at the default VID are written directly and un-highlighted.
        /// </summary>
        private void _Clock_Apply(object x, EventArgs e)
        {
            var cpu = CacheHub.DefinitionCache.FieldDefinition.Cpu;
            var entries = cpu.PStates.Table.Entries;
            int changed = 0;

            for (int i = 0; i < _cpuClock_cboxs.Count; i++)
            {
                if (_cpuClock_cboxs[i].ForeColor == ColorWarn)
                {
                    changed++;
                }
            }

            if (changed == 0)
            {
                return;
            }

            CpuStabilityForm.VoltageTest[] tests = new CpuStabilityForm.VoltageTest[changed];
            int count = 0;

            for (int i = 0; i < _cpuClock_cboxs.Count; i++)
            {
                if (_cpuClock_cboxs[i].ForeColor != ColorWarn)
                {
                    continue;
                }

                // The list index i is also the entry row, because combos were added one per row.
                uint vid = cpu.Scales.Voltage.VidAt(_cpuClock_cboxs[i].SelectedIndex);

                // Only picks away from the default voltage need a stability test.
                if (vid != entries[i].DefaultVid)
                {
                    tests[count] = new CpuStabilityForm.VoltageTest();
                    tests[count].CoreId = i;
                    tests[count].BaseVoltage = entries[i].Enabled;
                    tests[count].Voltage = cpu.Scales.Voltage.VidAt(_cpuClock_cboxs[i].SelectedIndex);
                    count++;
                }
                else
                {
                    if (!Backend.Connection.Accessors.PStateAccess.SetRange(i, entries[i].Enabled, vid))
                    {
                        Translation.Messages.ShowWarning("ERROR_CPU_PERFORMANCE_CONTROL_SET", Translation.Messages.TextMode.ResourceKey);
                    }

                    _cpuClock_cboxs[i].Select();
                    _cpuClock_set_select(_cpuClock_cboxs[i]);
                }
            }

            if (count != 0)
            {
                // The array was sized for every pending row; rows written directly are trimmed off
                // here.
                if (count < tests.Length)
                {
                    Array.Resize(ref tests, count);
                }

                CpuStabilityForm testForm = new CpuStabilityForm(CacheHub.DefinitionCache.NameDefinition.ProcessorCount, tests);
                testForm.ShowDialog(this);

                // Passed or Accepted clears the highlight of every tested row. Otherwise only
                // tests still flagged IsActive are marked failed.
                if (testForm.Outcome == CpuStabilityForm.TestOutcome.Passed || testForm.Outcome == CpuStabilityForm.TestOutcome.Accepted)
                {
                    for (int i = 0; i < tests.Length; i++)
                    {
                        int row = tests[i].CoreId;
                        _cpuClock_cboxs[row].Select();
                        _cpuClock_set_select(_cpuClock_cboxs[row]);
                    }
                }
                else
                {
                    for (int i = 0; i < tests.Length; i++)
                    {
                        if (!tests[i].IsActive)
                        {
                            continue;
                        }

                        int row = tests[i].CoreId;
                        _cpuClock_cboxs[row].Select();
                        _cpuClock_set_failed(_cpuClock_cboxs[row]);
                    }
                }
            }

            CacheHub.DefinitionCache.Collect();
            _UpdateButtons();
            this.Refresh();
            CheckBox1_1.Select();
        }

        /// <summary>
        /// Picker value v (0 or below) lowers every row from its default voltage by -v and selects
        /// the nearest item. Each assignment runs _FreqSelect, so changed rows become pending. For
        /// example, a default of 1.2 V with v = -0.05 targets 1.15 V.
        /// </summary>
        private void _ReduceVoltages_ValueChanged(object sender, EventArgs e)
        {
            if (PickerReset)
            {
                return;
            }

            var cpu = CacheHub.DefinitionCache.FieldDefinition.Cpu;
            var entries = cpu.PStates.Table.Entries;
            var voltage = cpu.Scales.Voltage;
            double reduction = (double)SetBox1_0_0.Value * -1d;

            for (int i = 0; i < entries.Count; i++)
            {
                double target = (double)voltage.ToValue(entries[i].DefaultVid) - reduction;

                // The target is clamped from below to the lower end of the scale, whichever of
                // Start or End that is. For example, with Start 0.8 and End 1.55, a target of 0.7
                // becomes 0.8.
                if (voltage.StartVoltage < voltage.EndVoltage)
                {
                    if (!(target >= voltage.StartVoltage))
                    {
                        target = voltage.StartVoltage;
                    }
                }
                else
                {
                    if (!(target >= voltage.EndVoltage))
                    {
                        target = voltage.EndVoltage;
                    }
                }

                _cpuClock_cboxs[i].SelectedIndex = voltage.IndexOfVolts(target);
                _cpuClock_cboxs[i].Select();
            }

            SetBox1_0_0.Select();
        }

        /// <summary>
        /// comboboxes help
        /// </summary>
        #region comboboxes help
        private void _CpuClock_CbHelp()
        {
            this.KeyPress += new KeyPressEventHandler(_Escapes);

            for (int c = 0; c < CellControls.Length; c++)
            {
                if (CellControls[c] == null)
                {
                    continue;
                }

                if (CellControls[c].GetType() == typeof(TooltipComboBox))
                {
                    CellControls[c].KeyPress += new KeyPressEventHandler(_Escapes);
                }
            }
        }

        private void _Escapes(object x, KeyPressEventArgs e)
        {
            // 27 is the ASCII Escape character.
            if (e.KeyChar == 27)
            {
                _RestoreSelections();
            }
        }
        #endregion
        #endregion
    }
}
