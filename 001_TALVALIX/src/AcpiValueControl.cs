/*
 * Edits a single byte, from 0 to 255, of an ACPI Buffer or Field node at a fixed position, through
 * a DecimalPicker placed inside a context menu strip. Committing a value writes it through the
 * backend config store, refreshes the editor form, and marks the value label and this control as
 * changed. Committing or cancelling closes the owning menu strip. The control can also describe
 * the same write as settings for the code generator.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace TALVALIX
{
    /// <summary>
    /// user control for uint8 editing
    /// </summary>
    public class AcpiValueControl : UserControl
    {
       public DecimalPicker ValueBox;
       private IContainer components;
       /// <summary>
       /// Owning editor: refreshed after each write and asked whether positions are shown in
       /// hexadecimal.
       /// </summary>
       private AcpiDataEditorForm dataEditor;

       private void InitializeComponent()
       {
            this.ValueBox = new DecimalPicker();
            this.SuspendLayout();
            //  ValueBox
            this.ValueBox.AutoSize = true;
            this.ValueBox.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.ValueBox.DefaultValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.ValueBox.Increment = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.ValueBox.Location = new System.Drawing.Point(0, 0);
            this.ValueBox.Margin = new System.Windows.Forms.Padding(0);
            this.ValueBox.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
            this.ValueBox.Minimum = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.ValueBox.Size = new System.Drawing.Size(47, 20);
            this.ValueBox.TabIndex = 1;
            this.ValueBox.HeaderText = "Text";
            this.ValueBox.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            //  AcpiValueControl
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.ValueBox);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Size = new System.Drawing.Size(47, 20);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Fields are assigned before InitializeComponent, and ValueBox handlers are attached after
        /// it, because ValueBox only exists once InitializeComponent has run.
        /// </summary>
        public AcpiValueControl(AcpiDataEditorForm _data_editor, NodeKind _acpi_type, int _position, string _acpi_name, Label _value_label, AutoSizeContextMenuStrip _context_menu_strip)
        {
            dataEditor = _data_editor;
            acpiType = _acpi_type;
            position = _position;
            acpiName = _acpi_name;
            valueLabel = _value_label;
            contextMenuStrip = _context_menu_strip;
            InitializeComponent();
            // Delegates run in subscription order, so the write happens before the menu strip is
            // closed.
            ValueBox.ValueSetClick += new EventHandler(ValueBox_ValueCommitted);
            ValueBox.ValueSetClick += new EventHandler(ValueBox_Accepted);
            ValueBox.ValueCancelClick += new EventHandler(ValueBox_Cancelled);
            ValueBox.Load += new EventHandler(ValueBox_Load);
        }

        private NodeKind acpiType;
        private int position;
        private string acpiName;
        private Label valueLabel;
        private AutoSizeContextMenuStrip contextMenuStrip;

        private void ValueBox_ValueCommitted(object sender, EventArgs e)
        {
            // The picker's range of 0 to 255, set in InitializeComponent, keeps this cast to byte
            // from overflowing.
            byte _i = (byte)ValueBox.Value;

            if (acpiType == NodeKind.Buffer)
            {
                // A Buffer node gets the byte at index position; any node kind other than Buffer
                // or Field writes nothing but is still refreshed and marked.
                Backend.Connection.Accessors.ConfigStore.NativeConfig.ByteSlotStore.Write(acpiName, position, _i);
            }
            else if (acpiType == NodeKind.Field)
            {
                Backend.Connection.Accessors.ConfigStore.NativeConfig.IntSlotStore.WriteByOffset(acpiName, _i, 1, position, 8);
            }

            // The editor is refreshed so that its view shows the value just written.
            dataEditor.RefreshData();

            // The red label and bold font flag the value as changed; the style check avoids
            // building a new Font on every commit.
            valueLabel.ForeColor = System.Drawing.Color.Red;
            if (Font.Style != FontStyle.Bold)
            {
                Font = new Font(Font, FontStyle.Bold);
            }
        }

        private void ValueBox_Cancelled(Object sender, EventArgs e)
        {
            contextMenuStrip.Close();
        }

        private void ValueBox_Accepted(Object sender, EventArgs e)
        {
            contextMenuStrip.Close();
        }

        private void ValueBox_Load(Object sender, EventArgs e)
        {
            // Resize is hooked only after the picker loads, so the strip is not asked to resize
            // its items before that.
            ValueBox.Resize += new EventHandler(ValueBox_Resize);
        }

        private void ValueBox_Resize(Object sender, EventArgs e)
        {
            contextMenuStrip.ResizeItems();
        }

        /// <summary>
        /// Returns null for node kinds other than Buffer and Field, so callers must check the
        /// result.
        /// </summary>
        public NhcCodeGenerator.ClassSettings BuildMethodDefinition
        {
            get
            {
                NhcCodeGenerator.AcpiObjectType _acpi_type;
                if (acpiType == NodeKind.Buffer)
                {
                    _acpi_type = NhcCodeGenerator.AcpiObjectType.Buffer;
                }
                else if (acpiType == NodeKind.Field)
                {
                    _acpi_type = NhcCodeGenerator.AcpiObjectType.Field;
                }
                else
                {
                    return null;
                }
                NhcCodeGenerator.ClassSettings _acl = new NhcCodeGenerator.ClassSettings(acpiName, _acpi_type);
                _acl.Range = new NhcCodeGenerator.ClassSettings.InputRange();
                _acl.Range.Minimum = 0;
                _acl.Range.Maximum = 0xFF;
                // The range value is the current picker value, which always lies within the 0 to
                // 0xFF range set above.
                _acl.Range.Value = (int)(ValueBox.Value);

                string _position_string;
                if (dataEditor.showHexadecimal)
                {
                    // The position is written as at least two hex digits, so position 10 becomes
                    // "0x0A".
                    _position_string = "0x" + String.Format("{0,0:X2}", position);
                }
                else
                {
                    _position_string = position.ToString();
                }

                if (acpiType == NodeKind.Buffer)
                {
                    // The node name is placed inside a quoted string literal in the generated
                    // line, and '@' is left in the text as written.
                    _acl.Range.WriteLines.Add("return ACPI.BUFFER.Write(\"" + acpiName + "\", " + _position_string + ", (byte)@);");
                }
                else if (acpiType == NodeKind.Field)
                {
                    _acl.Range.WriteLines.Add("return ACPI.FIELD.WriteByOffset(\"" + acpiName + "\", @, " + _position_string + ", 8);");
                }
                else
                {
                    return null;
                }
                return _acl;
            }
        }
    }
}
