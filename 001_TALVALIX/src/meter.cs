/*
 * Builds a fixed-width collapsible panel for one entry of a class table, looked up by index
 * through SessionState. The panel holds an enable checkbox, an optional status line, one
 * DecimalPicker with an icon per element, and a tree listing the entry's settings, functions and
 * members. The constructor runs InitializeComponent, fetches the entry and calls build_controls,
 * which stacks rows top-down; each added row goes through grow, which pushes the tree down and
 * enlarges both the members panel and ExpandedSize. Callers invoke timer_handler to pull status
 * text and values from SessionState into the controls, while user edits flow back through
 * enabled_changed and value_changed into SessionState.SetSelection and SetValue. The busy,
 * checking and updating_values flags keep these two directions from feeding back into each other.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using SessionState = TALVALIX.Backend.Connection.Accessors.ConfigStore.SessionState;

namespace TALVALIX {
    public class meter : CollapsiblePanel {
        /// <summary>
        /// Vertical pixel step between stacked rows: between the status row and the first picker,
        /// and between each picker row and the next.
        /// </summary>
        private const int GROUP_OFFSET = 25;
        public const int ExpandedHeightLimit = 325;
        private IContainer components;
        /// <summary>
        /// Read-only description of the entry, filled by fill_details_tree; whenever it is hidden
        /// or shown, its height is removed from or added back to ExpandedSize.
        /// </summary>
        private TreeView tree_details;
        private ControlCheckBox chk_enabled;
        /// <summary>
        /// Scrolling container for the status row and every picker and icon row; grow changes its
        /// height in step with ExpandedSize.
        /// </summary>
        private TooltipPanel panel_members;
        /// <summary>
        /// Designer-created icon for the first row; add_member_control reuses it for element 0 and
        /// copies its size and position for later rows.
        /// </summary>
        private garvetraPictureBox pic_first;
        /// <summary>
        /// Designer-created picker reused as element 0's picker; later pickers copy its font,
        /// colors, sizing and left edge.
        /// </summary>
        private DecimalPicker picker_first;
        /// <summary>
        /// Set only as the constructor's last step, so timer_handler ignores calls that arrive
        /// while the controls are still being built.
        /// </summary>
        private bool initialized;
        /// <summary>
        /// Parallel to icons and to Definition.Elements: position i holds element i's picker.
        /// timer_handler indexes it with each position of the array from SessionState.GetValues, so
        /// that array is expected to have no more entries than this list.
        /// </summary>
        private List<DecimalPicker> pickers = new List<DecimalPicker>(0);
        /// <summary>
        /// Same order and length as pickers; adjust_status_height moves entry i together with
        /// pickers[i].
        /// </summary>
        private List<garvetraPictureBox> icons = new List<garvetraPictureBox>(0);
        /// <summary>
        /// Created only when the definition has a status; otherwise it stays null, which
        /// adjust_status_height checks before using it.
        /// </summary>
        private garvetraLabel label_status;
        private garvetraPictureBox pic_status;
        /// <summary>
        /// Fetched once in the constructor; its Definition drives every layout choice, the tree's
        /// content and the confirmation rule for enabling.
        /// </summary>
        private DORBEZO.Definitions.ClassTable.ClassEntry class_entry;
        /// <summary>
        /// Key passed to every SessionState call, tying this panel to one entry.
        /// </summary>
        private int class_index;
        /// <summary>
        /// True for the length of a timer_handler run, so a nested call returns at once instead of
        /// updating the same controls twice.
        /// </summary>
        private bool busy;
        /// <summary>
        /// Label height last accounted for in the layout; adjust_status_height moves rows only by
        /// the change from this value.
        /// </summary>
        private int status_height;
        /// <summary>
        /// Re-entry guard for enabled_changed, which itself sets chk_enabled.Checked = false on a
        /// declined confirmation and so raises CheckedChanged again.
        /// </summary>
        private bool checking;
        /// <summary>
        /// True while timer_handler writes into pickers or value_changed writes to SessionState;
        /// value_changed returns early while it is set, so values pushed into the controls are not
        /// written back.
        /// </summary>
        private bool updating_values;

        protected override void Dispose(bool disposing) {
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the checkbox, the members panel with its first icon and picker row, and the
        /// details tree at fixed positions. ExpandedSize starts at 220, matching the initial
        /// height, and equal minimum and maximum widths pin the panel at 630 pixels wide. The three
        /// SetChildIndex(…, 0) calls each move a control to the front, so tree_details, set last,
        /// ends up frontmost where it overlaps the bottom of panel_members.
        /// </summary>
        private void InitializeComponent() {
            tree_details = new TreeView();
            chk_enabled = new ControlCheckBox();
            panel_members = new TooltipPanel();
            pic_first = new garvetraPictureBox();
            picker_first = new DecimalPicker();
            panel_members.SuspendLayout();
            ((ISupportInitialize)pic_first).BeginInit();
            SuspendLayout();
            tree_details.Font = new Font("Verdana", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            tree_details.ForeColor = Color.ForestGreen;
            tree_details.LineColor = Color.ForestGreen;
            tree_details.Location = new Point(22, 90);
            tree_details.Size = new Size(599, 120);
            tree_details.TabIndex = 36;
            chk_enabled.AutoSize = true;
            chk_enabled.Font = new Font("Verdana", 8.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
            chk_enabled.ForeColor = Color.CornflowerBlue;
            chk_enabled.Location = new Point(6, 37);
            chk_enabled.Size = new Size(78, 17);
            chk_enabled.TabIndex = 34;
            chk_enabled.MetaField = "TEXT_ENABLED";
            chk_enabled.UseVisualStyleBackColor = true;
            panel_members.AutoScroll = true;
            panel_members.Controls.Add(pic_first);
            panel_members.Controls.Add(picker_first);
            panel_members.Location = new Point(22, 59);
            panel_members.Size = new Size(599, 36);
            panel_members.TabIndex = 38;
            pic_first.Location = new Point(0, 3);
            pic_first.Size = new Size(16, 16);
            pic_first.TabIndex = 39;
            pic_first.TabStop = false;
            picker_first.AutoSize = true;
            picker_first.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            picker_first.Font = new Font("Verdana", 8.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
            picker_first.ForeColor = Color.CornflowerBlue;
            picker_first.Location = new Point(20, 0);
            picker_first.Margin = new Padding(4, 3, 4, 3);
            picker_first.Size = new Size(59, 20);
            picker_first.TabIndex = 38;
            picker_first.HeaderText = "Text";
            picker_first.TextColor = Color.CornflowerBlue;
            AutoScaleDimensions = new SizeF(6f, 13f);
            Controls.Add(tree_details);
            Controls.Add(chk_enabled);
            Controls.Add(panel_members);
            ExpandedSize = 220;
            HeaderColor = Color.CornflowerBlue;
            HeaderFont = new Font("Verdana", 8.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
            MaximumSize = new Size(630, 65535);
            MinimumSize = new Size(630, 0);
            Size = new Size(630, 220);
            ToolTipText = "";
            Controls.SetChildIndex(panel_members, 0);
            Controls.SetChildIndex(chk_enabled, 0);
            Controls.SetChildIndex(tree_details, 0);
            panel_members.ResumeLayout(false);
            panel_members.PerformLayout();
            ((ISupportInitialize)pic_first).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }

        /// <summary>
        /// True once the constructor has finished build_controls.
        /// </summary>
        public bool IsInitialized {
            get {
                return initialized;
            }
        }

        /// <summary>
        /// Shows or hides the details tree and changes ExpandedSize by its height. The current
        /// visibility is checked first, so setting the same value twice changes nothing: with
        /// ExpandedSize 300 and tree height 120, setting true from hidden gives 420, and setting
        /// true again leaves 420.
        /// </summary>
        public bool Expanded {
            set {
                if (value) {
                    if (!tree_details.Visible) {
                        tree_details.Visible = true;
                        ExpandedSize = ExpandedSize + tree_details.Height;
                    }
                } else if (tree_details.Visible) {
                    tree_details.Visible = false;
                    ExpandedSize = ExpandedSize - tree_details.Height;
                }
            }
        }

        /// <summary>
        /// The order of steps matters: InitializeComponent must create the controls before
        /// build_controls uses them, class_entry must be fetched before build_controls reads its
        /// Definition, and initialized is set last so timer_handler stays inert until the layout is
        /// complete.
        /// </summary>
        public meter(int _class_index, bool _show_programming_details) {
            class_index = _class_index;
            InitializeComponent();
            class_entry = SessionState.GetEntry(class_index);
            // Holds layout while rows are added; build_controls suspends again inside this, and
            // the final PerformLayout there applies the result.
            SuspendLayout();
            build_controls(_show_programming_details);
            ResumeLayout(false);
            initialized = true;
        }

        /// <summary>
        /// Returns immediately before construction ends or while a previous run is still active.
        /// When the checkbox is unchecked, the status text and values are left as they were. When
        /// it is checked, the status text is refreshed first, if the definition has one, and then
        /// each value from SessionState is copied into the matching picker.
        /// </summary>
        public void timer_handler() {
            if (!initialized || busy) {
                return;
            }
            busy = true;
            if (chk_enabled.Checked) {
                if (class_entry.Definition.HasStatus) {
                    update_status(false);
                }
                // A null array leaves every picker untouched. The explicit double-to-decimal cast
                // below throws OverflowException for NaN, infinity or magnitudes outside decimal's
                // range.
                double[] values = SessionState.GetValues(class_index);
                if (values != null) {
                    // Suppresses value_changed for these programmatic assignments, so values read
                    // from SessionState are not sent back to it.
                    updating_values = true;
                    for (int i = 0; i < values.Length; i++) {
                        // A picker that the user is currently editing is skipped, so incoming
                        // values do not overwrite text that is still being typed.
                        if (!pickers[i].IsEditorActive) {
                            pickers[i].Value = (decimal)values[i];
                        }
                    }
                    updating_values = false;
                }
            }
            busy = false;
        }

        /// <summary>
        /// Returns false when SessionState has no name (null or empty), leaving the label's text
        /// unchanged; add_status_label then shows a placeholder. The label is touched only when the
        /// text differs. On the initial call from add_status_label the label is not yet in the
        /// panel and status_height is not yet recorded, so Refresh and the height adjustment are
        /// skipped. On later calls, new text can wrap to a different height within the label's
        /// MaximumSize width, and adjust_status_height moves the rows below by that change.
        /// </summary>
        private bool update_status(bool _initial) {
            string text = SessionState.GetName(class_index);
            if (text == null || text.Length <= 0) {
                return false;
            }
            if (label_status.Text != text) {
                label_status.Text = text;
                if (!_initial) {
                    label_status.Refresh();
                    adjust_status_height();
                }
            }
            return true;
        }

        /// <summary>
        /// Disables the checkbox and every picker regardless of the current checked state, so
        /// neither the selection nor any value can be changed from this panel afterward.
        /// </summary>
        public void LockControls() {
            chk_enabled.Enabled = false;
            set_functional_mode(false);
        }

        /// <summary>
        /// Builds the panel from the definition in a fixed order. The checkbox's initial state is
        /// set before CheckedChanged is subscribed, so that assignment does not raise the handler.
        /// The status row is added before the member rows, because it shifts the first row down and
        /// later rows copy the first row's position. set_functional_mode is applied again once the
        /// pickers exist.
        /// </summary>
        private void build_controls(bool _show_programming_details) {
            SuspendLayout();
            Text = class_entry.Definition.Description;
            ToolTipText = class_entry.Definition.ToolTip;
            chk_enabled.Checked = class_entry.Definition.Enabled;
            enabled_changed(null, null);
            chk_enabled.CheckedChanged += enabled_changed;
            Icon = GetIcon(class_entry.Definition.Icon);
            if (class_entry.Definition.HasStatus) {
                // Must run before add_member_control, because it moves picker_first and pic_first
                // down by GROUP_OFFSET and later rows are positioned relative to them.
                add_status_label();
            }
            if (class_entry.Definition.HasMembers) {
                // Rows must be added in ascending index order starting at 0: add_member_control
                // reads the previous row from pickers and icons, and index 0 resets both lists.
                for (int i = 0; i < class_entry.Definition.Elements.Length; i++) {
                    add_member_control(i);
                }
            } else {
                // Without members, the designer's first row is hidden and its picker's height is
                // taken back out of the layout through a negative grow.
                picker_first.Visible = false;
                pic_first.Visible = false;
                grow(picker_first.Height * -1);
            }
            // Filled after the rows exist, though it depends only on the definition.
            fill_details_tree();
            set_functional_mode(chk_enabled.Checked);
            // The tree is visible from the designer, so showing it needs no size change; hiding it
            // must subtract its height, which the Expanded setter can later add back.
            if (_show_programming_details) {
                tree_details.Visible = true;
            } else {
                tree_details.Visible = false;
                ExpandedSize = ExpandedSize - tree_details.Height;
            }
            ResumeLayout(false);
            PerformLayout();
        }

        /// <summary>
        /// Places the status label 4 pixels below the first picker's top and gives the status icon
        /// the first icon's slot, then pushes the first row down by GROUP_OFFSET. The panel grows
        /// only by the gap between the moved picker and the label: with picker_first.Top 0, the
        /// label's top is 4, the picker moves to 25, and grow receives 25 - 4 = 21.
        /// </summary>
        private void add_status_label() {
            label_status = new garvetraLabel {
                AutoSize = true,
                Font = new Font("Courier New", 8.25f, FontStyle.Bold, GraphicsUnit.Point, 0)
            };
            label_status.ForeColor = Color.MediumSeaGreen;
            label_status.Top = picker_first.Top + 4;
            label_status.Left = picker_first.Left;
            label_status.MinimumSize = new Size(15, 15);
            // A width limit of the panel width minus the label's left edge (599 - 20 = 579 with
            // the designer values) with a height limit of 0 (unlimited) makes the auto-sized label
            // wrap long text onto more lines instead of widening.
            label_status.MaximumSize = new Size(panel_members.Width - label_status.Left, 0);
            // If SessionState has no name yet, the placeholder ". . ." gives the label a visible
            // height; a later timer_handler call replaces it.
            if (!update_status(true)) {
                label_status.Text = ". . .";
            }
            pic_status = new garvetraPictureBox();
            pic_status.Size = pic_first.Size;
            pic_status.Location = pic_first.Location;
            pic_status.Image = ACPI_Controls_Images.status;
            panel_members.Controls.Add(label_status);
            panel_members.Controls.Add(pic_status);
            // Brings the new controls to the front of panel_members' z-order so they draw above
            // the existing rows.
            label_status.BringToFront();
            pic_status.BringToFront();
            picker_first.Top += GROUP_OFFSET;
            pic_first.Top += GROUP_OFFSET;
            int offset = picker_first.Top - label_status.Top;
            grow(offset);
            // Baseline for adjust_status_height, taken after the label has its initial text.
            status_height = label_status.Height;
        }

        /// <summary>
        /// Moves every picker and icon row by the change in the status label's height and grows the
        /// panel by the same amount; a shorter label gives a negative difference and shrinks the
        /// layout. Example: with status_height 15 and a new height of 28, every row moves down 13
        /// and ExpandedSize rises by 13. Does nothing when there is no status label or the height
        /// is unchanged.
        /// </summary>
        private void adjust_status_height() {
            if (label_status != null && status_height != label_status.Height) {
                int difference = label_status.Height - status_height;
                status_height = label_status.Height;
                for (int i = 0; i < pickers.Count; i++) {
                    pickers[i].Top += difference;
                    icons[i].Top += difference;
                }
                grow(difference);
            }
        }

        /// <summary>
        /// Index 0 reuses the designer's first row and clears both lists, so building starts fresh.
        /// A higher index needs index - 1 already present: the new picker and icon copy the
        /// previous row's styling and sit GROUP_OFFSET below it, and grow receives that 25-pixel
        /// step.
        /// </summary>
        private void add_member_control(int _element_index) {
            DecimalPicker picker;
            garvetraPictureBox icon;
            if (_element_index < 1) {
                picker = picker_first;
                pickers.Clear();
                icon = pic_first;
                icons.Clear();
            } else {
                DecimalPicker previous = pickers[_element_index - 1];
                picker = new DecimalPicker();
                picker.Font = previous.Font;
                picker.ForeColor = previous.ForeColor;
                picker.AutoSize = previous.AutoSize;
                picker.AutoSizeMode = previous.AutoSizeMode;
                picker.Left = previous.Left;
                picker.Top = previous.Top + GROUP_OFFSET;
                picker.Margin = previous.Margin;
                garvetraPictureBox previous_icon = icons[_element_index - 1];
                icon = new garvetraPictureBox();
                icon.Size = previous_icon.Size;
                icon.Left = previous_icon.Left;
                icon.Top = previous_icon.Top + GROUP_OFFSET;
                panel_members.Controls.Add(picker);
                panel_members.Controls.Add(icon);
                picker.BringToFront();
                icon.BringToFront();
                grow(picker.Top - previous.Top);
            }
            pickers.Add(picker);
            icons.Add(icon);
            var element = class_entry.Definition.Elements[_element_index];
            // Writable elements take their range, increment and default from the element's limits,
            // unlock, and subscribe value_changed; Tag stores the element index that value_changed
            // reads back.
            if (element.Writable) {
                picker.Minimum = (decimal)element.Limits.Minimum;
                picker.Maximum = (decimal)element.Limits.Maximum;
                picker.SelectColor = Color.DodgerBlue;
                picker.TextColor = Color.DodgerBlue;
                picker.ValueColor = Color.DarkTurquoise;
                picker.Locked = false;
                picker.Increment = (decimal)element.Limits.Increment;
                picker.DefaultValue = (decimal)element.Limits.DefaultValue;
                picker.ShowDefaultButton = true;
                // Lets DecimalPicker choose the number of decimal places from the minimum and the
                // increment already assigned above.
                picker.SetDecimalPlaces(picker.Minimum, picker.Increment);
                picker.ValueChanged += value_changed;
                picker.Tag = _element_index;
            } else {
                picker.Minimum = new decimal(long.MinValue);
                picker.Maximum = new decimal(long.MaxValue);
                picker.SelectColor = Color.DarkTurquoise;
                picker.TextColor = Color.DarkTurquoise;
                picker.ValueColor = Color.DarkTurquoise;
                picker.Locked = true;
            }
            picker.HeaderText = element.Description;
            picker.ToolTipText = element.ToolTip;
            picker.Value = (decimal)element.Value;
            // The unit string is split on '|', with empty pieces dropped. A single piece such as
            // "V" becomes a unit suffix. Several pieces such as "Off|On" become selectable
            // options. A string made only of separators yields no pieces and sets neither.
            if (element.Unit != null) {
                string[] units = element.Unit.Split(new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries);
                if (units.Length == 1) {
                    picker.Unit = units[0];
                    picker.UnitSpacing = 1;
                } else if (units.Length > 1) {
                    picker.Options = units;
                }
            }
            // Looks up the element's icon number through GetIcon, so an unknown number falls back
            // to the default symbol.
            icon.Image = GetIcon(element.Icon);
        }

        /// <summary>
        /// The single place where a height change spreads: ExpandedSize, the tree's top and the
        /// members panel all change by the same amount, which keeps the tree directly below the
        /// rows. A negative value shrinks all three.
        /// </summary>
        private void grow(int _added_height) {
            ExpandedSize = ExpandedSize + _added_height;
            tree_details.Top += _added_height;
            panel_members.Height += _added_height;
        }

        /// <summary>
        /// Adds three root nodes, Settings, Functions and Members, each found by the Nodes.Count
        /// read just before its Add, so the indexes stay correct even if the tree already holds
        /// nodes. The Members root is added even when there are no members and is then left empty.
        /// </summary>
        private void fill_details_tree() {
            var definition = class_entry.Definition;
            int settings = tree_details.Nodes.Count;
            tree_details.Nodes.Add("Settings");
            tree_details.Nodes[settings].Nodes.Add("name = " + definition.Name);
            tree_details.Nodes[settings].Nodes.Add("description = " + definition.Description);
            string tooltip = "tooltip = ";
            if (definition.ToolTip != null && definition.ToolTip.Length != 0) {
                tooltip += definition.ToolTip;
            } else {
                tooltip += "(none)";
            }
            tree_details.Nodes[settings].Nodes.Add(tooltip);
            tree_details.Nodes[settings].Nodes.Add("Icon = " + definition.Icon);
            tree_details.Nodes[settings].Nodes.Add("default_enable = " + definition.DefaultEnable.ToString().ToLowerInvariant());
            if (definition.UseInitialisation) {
                tree_details.Nodes[settings].Nodes.Add("use 'bool initialisation'");
            }
            int functions = tree_details.Nodes.Count;
            tree_details.Nodes.Add("Functions");
            // Counts the function nodes added so far, so it equals the index of the node just
            // added when an interval child is attached. Example: with no init, close present and
            // refresh present, close sits at 0 and refresh at 1, and function_index is 1 when the
            // refresh interval is attached.
            int function_index = 0;
            if (definition.HasInit) {
                tree_details.Nodes[functions].Nodes.Add("bool init()");
                function_index++;
            }
            if (definition.HasClose) {
                tree_details.Nodes[functions].Nodes.Add("bool close()");
                function_index++;
            }
            if (definition.HasRefresh) {
                tree_details.Nodes[functions].Nodes.Add("bool refresh()");
                tree_details.Nodes[functions].Nodes[function_index].Nodes.Add("refresh_interval = " + definition.RefreshInterval + " sec");
                function_index++;
            }
            if (definition.HasHighspeedRefresh) {
                tree_details.Nodes[functions].Nodes.Add("bool highspeed_refresh()");
                tree_details.Nodes[functions].Nodes[function_index].Nodes.Add("highspeed_refresh_interval = " + definition.HighspeedRefreshInterval + " msec");
                function_index++;
            }
            int members = tree_details.Nodes.Count;
            tree_details.Nodes.Add("Members");
            if (!definition.HasMembers) {
                return;
            }
            for (int i = 0; i < definition.Elements.Length; i++) {
                var element = definition.Elements[i];
                TreeNode member = tree_details.Nodes[members].Nodes.Add(element.Name);
                member.Nodes.Add("description = " + element.Description);
                string member_tooltip = "tooltip = ";
                if (element.ToolTip != null && element.ToolTip.Length != 0) {
                    member_tooltip += element.ToolTip;
                } else {
                    member_tooltip += "(none)";
                }
                member.Nodes.Add(member_tooltip);
                member.Nodes.Add("Icon = " + element.Icon);
                string value_text;
                // The unit is formatted with the same '|' split as add_member_control. A single
                // unit is appended directly, as value 5 with unit "V" giving "5V". With several
                // units, the value converted to int picks an option label, such as value 1 with
                // "Off|On" giving "On (1)". An index out of range, or no usable units, falls back
                // to the plain value.
                if (element.Unit != null) {
                    string[] units = element.Unit.Split(new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries);
                    if (units.Length == 1) {
                        value_text = element.Value + units[0];
                    } else if (units.Length > 1) {
                        int option = (int)element.Value;
                        if (option < units.Length && option >= 0) {
                            value_text = units[option] + " (" + element.Value + ")";
                        } else {
                            value_text = element.Value.ToString();
                        }
                    } else {
                        value_text = element.Value.ToString();
                    }
                } else {
                    value_text = element.Value.ToString();
                }
                member.Nodes.Add(element.VariableName + " = " + value_text);
                string unit_text = "unit = ";
                if (element.Unit != null && element.Unit.Length != 0) {
                    unit_text = unit_text + " " + element.Unit;
                } else {
                    unit_text += "(none)";
                }
                member.Nodes.Add(unit_text);
                // Captured before the NHC_WRITE node is added, so it addresses that node;
                // read-only members stop before this node is created.
                int write_index = member.Nodes.Count;
                if (!element.Writable) {
                    continue;
                }
                member.Nodes.Add("NHC_WRITE");
                member.Nodes[write_index].Nodes.Add("nhc_minimum_value = " + element.Limits.Minimum);
                member.Nodes[write_index].Nodes.Add("nhc_maximum_value = " + element.Limits.Maximum);
                member.Nodes[write_index].Nodes.Add("nhc_increment_value = " + element.Limits.Increment);
                member.Nodes[write_index].Nodes.Add("nhc_default_value = " + element.Limits.DefaultValue);
                if (element.Limits.HasOnWrite) {
                    member.Nodes[write_index].Nodes.Add("function on write: bool nhc_on_write()");
                }
            }
        }

        /// <summary>
        /// Affects only the pickers in the list; icons, the status label and the checkbox are left
        /// as they are.
        /// </summary>
        private void set_functional_mode(bool enable) {
            for (int i = 0; i < pickers.Count; i++) {
                pickers[i].Enabled = enable;
            }
        }

        /// <summary>
        /// A null sender marks the direct call from build_controls, which never asks for
        /// confirmation. Only checking the box can ask, and only when the definition requires it;
        /// the dialog defaults to its second button. On No, the box is unchecked again. The
        /// CheckedChanged that this raises returns at once because of checking, and SessionState
        /// and the pickers keep their previous state. Unchecking always goes straight through to
        /// SetSelection and disables the pickers.
        /// </summary>
        private void enabled_changed(object sender, EventArgs e) {
            if (checking) {
                return;
            }
            checking = true;
            bool declined = false;
            if (class_entry.Definition.ConfirmEnable && chk_enabled.Checked && sender != null) {
                Translation.DialogResult2 answer = Translation.Messages.ShowInfo(class_entry.Definition.ConfirmMessage, Translation.Messages.TextMode.Literal, Translation.ButtonSet.YesNo, Translation.MessageIcon.Question, Translation.DefaultButton.Button2);
                if (answer == Translation.DialogResult2.No) {
                    declined = true;
                    chk_enabled.Checked = false;
                }
            }
            if (!declined) {
                SessionState.SetSelection(class_index, chk_enabled.Checked);
                set_functional_mode(chk_enabled.Checked);
            }
            checking = false;
        }

        /// <summary>
        /// Subscribed only for writable pickers, whose Tag holds the element index. The picker's
        /// decimal value is converted to double and sent to SessionState.SetValue. The
        /// updating_values flag also makes any ValueChanged raised while SetValue runs return
        /// early.
        /// </summary>
        private void value_changed(object sender, EventArgs e) {
            if (updating_values) {
                return;
            }
            updating_values = true;
            DecimalPicker picker = (DecimalPicker)sender;
            int index = (int)picker.Tag;
            SessionState.SetValue(class_index, index, (double)picker.Value);
            updating_values = false;
        }

        /// <summary>
        /// Maps icon numbers 1 through 325 to the symbol resource with the same number; 0, negative
        /// numbers and anything above 325 fall through to the default symbol. Used for both the
        /// panel's icon and each element's icon.
        /// </summary>
        public static Image GetIcon(int _index) {
            switch (_index) {
            case 1:
                return ACPI_Controls_Symbols._1;
            case 2:
                return ACPI_Controls_Symbols._2;
            case 3:
                return ACPI_Controls_Symbols._3;
            case 4:
                return ACPI_Controls_Symbols._4;
            case 5:
                return ACPI_Controls_Symbols._5;
            case 6:
                return ACPI_Controls_Symbols._6;
            case 7:
                return ACPI_Controls_Symbols._7;
            case 8:
                return ACPI_Controls_Symbols._8;
            case 9:
                return ACPI_Controls_Symbols._9;
            case 10:
                return ACPI_Controls_Symbols._10;
            case 11:
                return ACPI_Controls_Symbols._11;
            case 12:
                return ACPI_Controls_Symbols._12;
            case 13:
                return ACPI_Controls_Symbols._13;
            case 14:
                return ACPI_Controls_Symbols._14;
            case 15:
                return ACPI_Controls_Symbols._15;
            case 16:
                return ACPI_Controls_Symbols._16;
            case 17:
                return ACPI_Controls_Symbols._17;
            case 18:
                return ACPI_Controls_Symbols._18;
            case 19:
                return ACPI_Controls_Symbols._19;
            case 20:
                return ACPI_Controls_Symbols._20;
            case 21:
                return ACPI_Controls_Symbols._21;
            case 22:
                return ACPI_Controls_Symbols._22;
            case 23:
                return ACPI_Controls_Symbols._23;
            case 24:
                return ACPI_Controls_Symbols._24;
            case 25:
                return ACPI_Controls_Symbols._25;
            case 26:
                return ACPI_Controls_Symbols._26;
            case 27:
                return ACPI_Controls_Symbols._27;
            case 28:
                return ACPI_Controls_Symbols._28;
            case 29:
                return ACPI_Controls_Symbols._29;
            case 30:
                return ACPI_Controls_Symbols._30;
            case 31:
                return ACPI_Controls_Symbols._31;
            case 32:
                return ACPI_Controls_Symbols._32;
            case 33:
                return ACPI_Controls_Symbols._33;
            case 34:
                return ACPI_Controls_Symbols._34;
            case 35:
                return ACPI_Controls_Symbols._35;
            case 36:
                return ACPI_Controls_Symbols._36;
            case 37:
                return ACPI_Controls_Symbols._37;
            case 38:
                return ACPI_Controls_Symbols._38;
            case 39:
                return ACPI_Controls_Symbols._39;
            case 40:
                return ACPI_Controls_Symbols._40;
            case 41:
                return ACPI_Controls_Symbols._41;
            case 42:
                return ACPI_Controls_Symbols._42;
            case 43:
                return ACPI_Controls_Symbols._43;
            case 44:
                return ACPI_Controls_Symbols._44;
            case 45:
                return ACPI_Controls_Symbols._45;
            case 46:
                return ACPI_Controls_Symbols._46;
            case 47:
                return ACPI_Controls_Symbols._47;
            case 48:
                return ACPI_Controls_Symbols._48;
            case 49:
                return ACPI_Controls_Symbols._49;
            case 50:
                return ACPI_Controls_Symbols._50;
            case 51:
                return ACPI_Controls_Symbols._51;
            case 52:
                return ACPI_Controls_Symbols._52;
            case 53:
                return ACPI_Controls_Symbols._53;
            case 54:
                return ACPI_Controls_Symbols._54;
            case 55:
                return ACPI_Controls_Symbols._55;
            case 56:
                return ACPI_Controls_Symbols._56;
            case 57:
                return ACPI_Controls_Symbols._57;
            case 58:
                return ACPI_Controls_Symbols._58;
            case 59:
                return ACPI_Controls_Symbols._59;
            case 60:
                return ACPI_Controls_Symbols._60;
            case 61:
                return ACPI_Controls_Symbols._61;
            case 62:
                return ACPI_Controls_Symbols._62;
            case 63:
                return ACPI_Controls_Symbols._63;
            case 64:
                return ACPI_Controls_Symbols._64;
            case 65:
                return ACPI_Controls_Symbols._65;
            case 66:
                return ACPI_Controls_Symbols._66;
            case 67:
                return ACPI_Controls_Symbols._67;
            case 68:
                return ACPI_Controls_Symbols._68;
            case 69:
                return ACPI_Controls_Symbols._69;
            case 70:
                return ACPI_Controls_Symbols._70;
            case 71:
                return ACPI_Controls_Symbols._71;
            case 72:
                return ACPI_Controls_Symbols._72;
            case 73:
                return ACPI_Controls_Symbols._73;
            case 74:
                return ACPI_Controls_Symbols._74;
            case 75:
                return ACPI_Controls_Symbols._75;
            case 76:
                return ACPI_Controls_Symbols._76;
            case 77:
                return ACPI_Controls_Symbols._77;
            case 78:
                return ACPI_Controls_Symbols._78;
            case 79:
                return ACPI_Controls_Symbols._79;
            case 80:
                return ACPI_Controls_Symbols._80;
            case 81:
                return ACPI_Controls_Symbols._81;
            case 82:
                return ACPI_Controls_Symbols._82;
            case 83:
                return ACPI_Controls_Symbols._83;
            case 84:
                return ACPI_Controls_Symbols._84;
            case 85:
                return ACPI_Controls_Symbols._85;
            case 86:
                return ACPI_Controls_Symbols._86;
            case 87:
                return ACPI_Controls_Symbols._87;
            case 88:
                return ACPI_Controls_Symbols._88;
            case 89:
                return ACPI_Controls_Symbols._89;
            case 90:
                return ACPI_Controls_Symbols._90;
            case 91:
                return ACPI_Controls_Symbols._91;
            case 92:
                return ACPI_Controls_Symbols._92;
            case 93:
                return ACPI_Controls_Symbols._93;
            case 94:
                return ACPI_Controls_Symbols._94;
            case 95:
                return ACPI_Controls_Symbols._95;
            case 96:
                return ACPI_Controls_Symbols._96;
            case 97:
                return ACPI_Controls_Symbols._97;
            case 98:
                return ACPI_Controls_Symbols._98;
            case 99:
                return ACPI_Controls_Symbols._99;
            case 100:
                return ACPI_Controls_Symbols._100;
            case 101:
                return ACPI_Controls_Symbols._101;
            case 102:
                return ACPI_Controls_Symbols._102;
            case 103:
                return ACPI_Controls_Symbols._103;
            case 104:
                return ACPI_Controls_Symbols._104;
            case 105:
                return ACPI_Controls_Symbols._105;
            case 106:
                return ACPI_Controls_Symbols._106;
            case 107:
                return ACPI_Controls_Symbols._107;
            case 108:
                return ACPI_Controls_Symbols._108;
            case 109:
                return ACPI_Controls_Symbols._109;
            case 110:
                return ACPI_Controls_Symbols._110;
            case 111:
                return ACPI_Controls_Symbols._111;
            case 112:
                return ACPI_Controls_Symbols._112;
            case 113:
                return ACPI_Controls_Symbols._113;
            case 114:
                return ACPI_Controls_Symbols._114;
            case 115:
                return ACPI_Controls_Symbols._115;
            case 116:
                return ACPI_Controls_Symbols._116;
            case 117:
                return ACPI_Controls_Symbols._117;
            case 118:
                return ACPI_Controls_Symbols._118;
            case 119:
                return ACPI_Controls_Symbols._119;
            case 120:
                return ACPI_Controls_Symbols._120;
            case 121:
                return ACPI_Controls_Symbols._121;
            case 122:
                return ACPI_Controls_Symbols._122;
            case 123:
                return ACPI_Controls_Symbols._123;
            case 124:
                return ACPI_Controls_Symbols._124;
            case 125:
                return ACPI_Controls_Symbols._125;
            case 126:
                return ACPI_Controls_Symbols._126;
            case 127:
                return ACPI_Controls_Symbols._127;
            case 128:
                return ACPI_Controls_Symbols._128;
            case 129:
                return ACPI_Controls_Symbols._129;
            case 130:
                return ACPI_Controls_Symbols._130;
            case 131:
                return ACPI_Controls_Symbols._131;
            case 132:
                return ACPI_Controls_Symbols._132;
            case 133:
                return ACPI_Controls_Symbols._133;
            case 134:
                return ACPI_Controls_Symbols._134;
            case 135:
                return ACPI_Controls_Symbols._135;
            case 136:
                return ACPI_Controls_Symbols._136;
            case 137:
                return ACPI_Controls_Symbols._137;
            case 138:
                return ACPI_Controls_Symbols._138;
            case 139:
                return ACPI_Controls_Symbols._139;
            case 140:
                return ACPI_Controls_Symbols._140;
            case 141:
                return ACPI_Controls_Symbols._141;
            case 142:
                return ACPI_Controls_Symbols._142;
            case 143:
                return ACPI_Controls_Symbols._143;
            case 144:
                return ACPI_Controls_Symbols._144;
            case 145:
                return ACPI_Controls_Symbols._145;
            case 146:
                return ACPI_Controls_Symbols._146;
            case 147:
                return ACPI_Controls_Symbols._147;
            case 148:
                return ACPI_Controls_Symbols._148;
            case 149:
                return ACPI_Controls_Symbols._149;
            case 150:
                return ACPI_Controls_Symbols._150;
            case 151:
                return ACPI_Controls_Symbols._151;
            case 152:
                return ACPI_Controls_Symbols._152;
            case 153:
                return ACPI_Controls_Symbols._153;
            case 154:
                return ACPI_Controls_Symbols._154;
            case 155:
                return ACPI_Controls_Symbols._155;
            case 156:
                return ACPI_Controls_Symbols._156;
            case 157:
                return ACPI_Controls_Symbols._157;
            case 158:
                return ACPI_Controls_Symbols._158;
            case 159:
                return ACPI_Controls_Symbols._159;
            case 160:
                return ACPI_Controls_Symbols._160;
            case 161:
                return ACPI_Controls_Symbols._161;
            case 162:
                return ACPI_Controls_Symbols._162;
            case 163:
                return ACPI_Controls_Symbols._163;
            case 164:
                return ACPI_Controls_Symbols._164;
            case 165:
                return ACPI_Controls_Symbols._165;
            case 166:
                return ACPI_Controls_Symbols._166;
            case 167:
                return ACPI_Controls_Symbols._167;
            case 168:
                return ACPI_Controls_Symbols._168;
            case 169:
                return ACPI_Controls_Symbols._169;
            case 170:
                return ACPI_Controls_Symbols._170;
            case 171:
                return ACPI_Controls_Symbols._171;
            case 172:
                return ACPI_Controls_Symbols._172;
            case 173:
                return ACPI_Controls_Symbols._173;
            case 174:
                return ACPI_Controls_Symbols._174;
            case 175:
                return ACPI_Controls_Symbols._175;
            case 176:
                return ACPI_Controls_Symbols._176;
            case 177:
                return ACPI_Controls_Symbols._177;
            case 178:
                return ACPI_Controls_Symbols._178;
            case 179:
                return ACPI_Controls_Symbols._179;
            case 180:
                return ACPI_Controls_Symbols._180;
            case 181:
                return ACPI_Controls_Symbols._181;
            case 182:
                return ACPI_Controls_Symbols._182;
            case 183:
                return ACPI_Controls_Symbols._183;
            case 184:
                return ACPI_Controls_Symbols._184;
            case 185:
                return ACPI_Controls_Symbols._185;
            case 186:
                return ACPI_Controls_Symbols._186;
            case 187:
                return ACPI_Controls_Symbols._187;
            case 188:
                return ACPI_Controls_Symbols._188;
            case 189:
                return ACPI_Controls_Symbols._189;
            case 190:
                return ACPI_Controls_Symbols._190;
            case 191:
                return ACPI_Controls_Symbols._191;
            case 192:
                return ACPI_Controls_Symbols._192;
            case 193:
                return ACPI_Controls_Symbols._193;
            case 194:
                return ACPI_Controls_Symbols._194;
            case 195:
                return ACPI_Controls_Symbols._195;
            case 196:
                return ACPI_Controls_Symbols._196;
            case 197:
                return ACPI_Controls_Symbols._197;
            case 198:
                return ACPI_Controls_Symbols._198;
            case 199:
                return ACPI_Controls_Symbols._199;
            case 200:
                return ACPI_Controls_Symbols._200;
            case 201:
                return ACPI_Controls_Symbols._201;
            case 202:
                return ACPI_Controls_Symbols._202;
            case 203:
                return ACPI_Controls_Symbols._203;
            case 204:
                return ACPI_Controls_Symbols._204;
            case 205:
                return ACPI_Controls_Symbols._205;
            case 206:
                return ACPI_Controls_Symbols._206;
            case 207:
                return ACPI_Controls_Symbols._207;
            case 208:
                return ACPI_Controls_Symbols._208;
            case 209:
                return ACPI_Controls_Symbols._209;
            case 210:
                return ACPI_Controls_Symbols._210;
            case 211:
                return ACPI_Controls_Symbols._211;
            case 212:
                return ACPI_Controls_Symbols._212;
            case 213:
                return ACPI_Controls_Symbols._213;
            case 214:
                return ACPI_Controls_Symbols._214;
            case 215:
                return ACPI_Controls_Symbols._215;
            case 216:
                return ACPI_Controls_Symbols._216;
            case 217:
                return ACPI_Controls_Symbols._217;
            case 218:
                return ACPI_Controls_Symbols._218;
            case 219:
                return ACPI_Controls_Symbols._219;
            case 220:
                return ACPI_Controls_Symbols._220;
            case 221:
                return ACPI_Controls_Symbols._221;
            case 222:
                return ACPI_Controls_Symbols._222;
            case 223:
                return ACPI_Controls_Symbols._223;
            case 224:
                return ACPI_Controls_Symbols._224;
            case 225:
                return ACPI_Controls_Symbols._225;
            case 226:
                return ACPI_Controls_Symbols._226;
            case 227:
                return ACPI_Controls_Symbols._227;
            case 228:
                return ACPI_Controls_Symbols._228;
            case 229:
                return ACPI_Controls_Symbols._229;
            case 230:
                return ACPI_Controls_Symbols._230;
            case 231:
                return ACPI_Controls_Symbols._231;
            case 232:
                return ACPI_Controls_Symbols._232;
            case 233:
                return ACPI_Controls_Symbols._233;
            case 234:
                return ACPI_Controls_Symbols._234;
            case 235:
                return ACPI_Controls_Symbols._235;
            case 236:
                return ACPI_Controls_Symbols._236;
            case 237:
                return ACPI_Controls_Symbols._237;
            case 238:
                return ACPI_Controls_Symbols._238;
            case 239:
                return ACPI_Controls_Symbols._239;
            case 240:
                return ACPI_Controls_Symbols._240;
            case 241:
                return ACPI_Controls_Symbols._241;
            case 242:
                return ACPI_Controls_Symbols._242;
            case 243:
                return ACPI_Controls_Symbols._243;
            case 244:
                return ACPI_Controls_Symbols._244;
            case 245:
                return ACPI_Controls_Symbols._245;
            case 246:
                return ACPI_Controls_Symbols._246;
            case 247:
                return ACPI_Controls_Symbols._247;
            case 248:
                return ACPI_Controls_Symbols._248;
            case 249:
                return ACPI_Controls_Symbols._249;
            case 250:
                return ACPI_Controls_Symbols._250;
            case 251:
                return ACPI_Controls_Symbols._251;
            case 252:
                return ACPI_Controls_Symbols._252;
            case 253:
                return ACPI_Controls_Symbols._253;
            case 254:
                return ACPI_Controls_Symbols._254;
            case 255:
                return ACPI_Controls_Symbols._255;
            case 256:
                return ACPI_Controls_Symbols._256;
            case 257:
                return ACPI_Controls_Symbols._257;
            case 258:
                return ACPI_Controls_Symbols._258;
            case 259:
                return ACPI_Controls_Symbols._259;
            case 260:
                return ACPI_Controls_Symbols._260;
            case 261:
                return ACPI_Controls_Symbols._261;
            case 262:
                return ACPI_Controls_Symbols._262;
            case 263:
                return ACPI_Controls_Symbols._263;
            case 264:
                return ACPI_Controls_Symbols._264;
            case 265:
                return ACPI_Controls_Symbols._265;
            case 266:
                return ACPI_Controls_Symbols._266;
            case 267:
                return ACPI_Controls_Symbols._267;
            case 268:
                return ACPI_Controls_Symbols._268;
            case 269:
                return ACPI_Controls_Symbols._269;
            case 270:
                return ACPI_Controls_Symbols._270;
            case 271:
                return ACPI_Controls_Symbols._271;
            case 272:
                return ACPI_Controls_Symbols._272;
            case 273:
                return ACPI_Controls_Symbols._273;
            case 274:
                return ACPI_Controls_Symbols._274;
            case 275:
                return ACPI_Controls_Symbols._275;
            case 276:
                return ACPI_Controls_Symbols._276;
            case 277:
                return ACPI_Controls_Symbols._277;
            case 278:
                return ACPI_Controls_Symbols._278;
            case 279:
                return ACPI_Controls_Symbols._279;
            case 280:
                return ACPI_Controls_Symbols._280;
            case 281:
                return ACPI_Controls_Symbols._281;
            case 282:
                return ACPI_Controls_Symbols._282;
            case 283:
                return ACPI_Controls_Symbols._283;
            case 284:
                return ACPI_Controls_Symbols._284;
            case 285:
                return ACPI_Controls_Symbols._285;
            case 286:
                return ACPI_Controls_Symbols._286;
            case 287:
                return ACPI_Controls_Symbols._287;
            case 288:
                return ACPI_Controls_Symbols._288;
            case 289:
                return ACPI_Controls_Symbols._289;
            case 290:
                return ACPI_Controls_Symbols._290;
            case 291:
                return ACPI_Controls_Symbols._291;
            case 292:
                return ACPI_Controls_Symbols._292;
            case 293:
                return ACPI_Controls_Symbols._293;
            case 294:
                return ACPI_Controls_Symbols._294;
            case 295:
                return ACPI_Controls_Symbols._295;
            case 296:
                return ACPI_Controls_Symbols._296;
            case 297:
                return ACPI_Controls_Symbols._297;
            case 298:
                return ACPI_Controls_Symbols._298;
            case 299:
                return ACPI_Controls_Symbols._299;
            case 300:
                return ACPI_Controls_Symbols._300;
            case 301:
                return ACPI_Controls_Symbols._301;
            case 302:
                return ACPI_Controls_Symbols._302;
            case 303:
                return ACPI_Controls_Symbols._303;
            case 304:
                return ACPI_Controls_Symbols._304;
            case 305:
                return ACPI_Controls_Symbols._305;
            case 306:
                return ACPI_Controls_Symbols._306;
            case 307:
                return ACPI_Controls_Symbols._307;
            case 308:
                return ACPI_Controls_Symbols._308;
            case 309:
                return ACPI_Controls_Symbols._309;
            case 310:
                return ACPI_Controls_Symbols._310;
            case 311:
                return ACPI_Controls_Symbols._311;
            case 312:
                return ACPI_Controls_Symbols._312;
            case 313:
                return ACPI_Controls_Symbols._313;
            case 314:
                return ACPI_Controls_Symbols._314;
            case 315:
                return ACPI_Controls_Symbols._315;
            case 316:
                return ACPI_Controls_Symbols._316;
            case 317:
                return ACPI_Controls_Symbols._317;
            case 318:
                return ACPI_Controls_Symbols._318;
            case 319:
                return ACPI_Controls_Symbols._319;
            case 320:
                return ACPI_Controls_Symbols._320;
            case 321:
                return ACPI_Controls_Symbols._321;
            case 322:
                return ACPI_Controls_Symbols._322;
            case 323:
                return ACPI_Controls_Symbols._323;
            case 324:
                return ACPI_Controls_Symbols._324;
            case 325:
                return ACPI_Controls_Symbols._325;
            // Covers every number without its own case, including 0.
            default:
                return ACPI_Controls_Symbols._0;
            }
        }

        /// <summary>
        /// After the base load, any difference between the status label's current height and the
        /// baseline recorded in add_status_label is applied to the row positions.
        /// </summary>
        protected override void OnLoad(EventArgs e) {
            base.OnLoad(e);
            adjust_status_height();
        }
    }
}
