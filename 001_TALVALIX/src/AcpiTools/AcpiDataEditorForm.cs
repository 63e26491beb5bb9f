using System;
using System.Drawing;
using System.Windows.Forms;

namespace TALVALIX
{
    /// <summary>The Object Explorer's data editor: the bytes of an operation region or a buffer, 16 a row.</summary>
    public class AcpiDataEditorForm : MainForm
    {
        private const int BytesPerRow = 16;

        private readonly AcpiTreeControl treeControl;
        private readonly NodeKind acpiType;
        private readonly int dataSize;
        private readonly string acpiName;
        private readonly Label[] valueLabels;
        private readonly AutoSizeContextMenuStrip editMenu = new AutoSizeContextMenuStrip();
        private readonly CheckBox hexadecimalBox = new CheckBox();
        private bool changed;

        public bool showHexadecimal;

        public AcpiDataEditorForm(AcpiTreeControl treeControl, NodeKind acpiType, int dataSize, string acpiName, Image acpiIcon)
        {
            this.treeControl = treeControl;
            this.acpiType = acpiType;
            this.dataSize = Math.Max(0, dataSize);
            this.acpiName = acpiName;
            showHexadecimal = treeControl != null && treeControl.HexMode;
            valueLabels = new Label[this.dataSize];

            Icon = ProgramHostForm.WindowIcon;
            Text = Translation.Translate("ACPI_OBJECT_EXPLORER_SHOW_DATA_EDITOR") + " - " + acpiName;
            StartPosition = FormStartPosition.CenterParent;
            FormBorderStyle = FormBorderStyle.SizableToolWindow;
            BackColor = Color.White;
            Font = new Font("Courier New", 9F);
            AutoScroll = true;

            var top = new FlowLayoutPanel { Dock = DockStyle.Top, Height = 30, Padding = new Padding(4) };
            var title = new Label { AutoSize = true, Text = acpiName + " (" + this.dataSize + " bytes)", Margin = new Padding(3, 5, 12, 0) };
            if (acpiIcon != null)
            {
                title.Image = acpiIcon;
                title.ImageAlign = ContentAlignment.MiddleLeft;
                title.Padding = new Padding(acpiIcon.Width + 2, 0, 0, 0);
            }
            hexadecimalBox.Text = Translation.Translate("ACPI_OBJECT_EXPLORER_SHOW_HEXADECIMAL");
            hexadecimalBox.AutoSize = true;
            hexadecimalBox.Checked = showHexadecimal;
            hexadecimalBox.CheckedChanged += (sender, e) => { showHexadecimal = hexadecimalBox.Checked; RefreshData(); };
            top.Controls.Add(title);
            top.Controls.Add(hexadecimalBox);

            var grid = new TableLayoutPanel { AutoSize = true, Location = new Point(4, 34), ColumnCount = BytesPerRow + 1 };
            for (int row = 0; row * BytesPerRow < this.dataSize; row++)
            {
                grid.Controls.Add(new Label { AutoSize = true, ForeColor = Color.Gray, Text = (row * BytesPerRow).ToString("X2") + ":", Margin = new Padding(3) }, 0, row);
                for (int column = 0; column < BytesPerRow && row * BytesPerRow + column < this.dataSize; column++)
                {
                    int position = row * BytesPerRow + column;
                    var label = new Label { AutoSize = true, Cursor = Cursors.Hand, ForeColor = Color.RoyalBlue, Margin = new Padding(3), Tag = position };
                    label.Click += OnValueClick;
                    valueLabels[position] = label;
                    grid.Controls.Add(label, column + 1, row);
                }
            }
            Controls.Add(grid);
            Controls.Add(top);
            ClientSize = new Size(Math.Max(560, grid.PreferredSize.Width + 24), Math.Min(520, grid.PreferredSize.Height + 48));
            RefreshData();
        }

        public void RefreshData()
        {
            for (int position = 0; position < dataSize; position++)
            {
                int value = 0;
                bool valid;
                if (acpiType == NodeKind.Buffer)
                {
                    byte b = 0;
                    valid = Backend.Connection.Accessors.ConfigStore.NativeConfig.ByteSlotStore.TryRead(acpiName, position, ref b);
                    value = b;
                }
                else
                    valid = Backend.Connection.Accessors.ConfigStore.NativeConfig.IntSlotStore.TryReadSlot(acpiName, ref value, 1, position, 8);
                valueLabels[position].Text = !valid ? "--" : showHexadecimal ? value.ToString("X2") : value.ToString().PadLeft(3);
            }
        }

        private void OnValueClick(object sender, EventArgs e)
        {
            var label = (Label)sender;
            int position = (int)label.Tag;
            var control = new AcpiValueControl(this, acpiType == NodeKind.Buffer ? NodeKind.Buffer : NodeKind.Field, position, acpiName, label, editMenu);
            int value = 0;
            if (acpiType == NodeKind.Buffer)
            {
                byte b = 0;
                Backend.Connection.Accessors.ConfigStore.NativeConfig.ByteSlotStore.TryRead(acpiName, position, ref b);
                value = b;
            }
            else
                Backend.Connection.Accessors.ConfigStore.NativeConfig.IntSlotStore.TryReadSlot(acpiName, ref value, 1, position, 8);
            control.ValueBox.HeaderText = "0x" + position.ToString("X2");
            control.ValueBox.Hexadecimal = showHexadecimal;
            control.ValueBox.Value = value;
            control.ValueBox.ValueSetClick += (s, a) => changed = true;
            editMenu.Items.Clear();
            editMenu.Items.Add(new HostedControlItem(control));
            editMenu.Show(label, new Point(0, label.Height));
        }

        /// <summary>Shows the written values in the explorer's tree.</summary>
        public void ApplyChanges()
        {
            if (changed && treeControl != null)
                treeControl.RefreshSelectedNode();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                editMenu.Dispose();
            base.Dispose(disposing);
        }
    }
}
