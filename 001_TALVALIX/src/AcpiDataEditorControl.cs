/*
 * Hosts an edit button and a ". . ." label that is positioned relative to that button. The
 * constructor stores a tree control, node kind, data size, name and icon. A click passes these to
 * a modal AcpiDataEditorForm, then calls ApplyChanges on that form and disposes it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace TALVALIX
{
    public class AcpiDataEditorControl : UserControl
    {
        private System.ComponentModel.IContainer components;

        private AcpiTreeControl treeControl;
        private NodeKind acpiType;
        private int dataSize;
        private string acpiName;
        private Image acpiIcon;
        private TooltipButton editButton;
        public garvetraLabel EllipsisLabel;

        /// <summary>
        /// The arguments are only stored here. They are not read until the button is clicked.
        /// </summary>
        public AcpiDataEditorControl(AcpiTreeControl _soure_code_tree_list_view, NodeKind _acpi_type, int _data_size, string _acpi_name, Image _acpi_icon)
        {
            this.treeControl = _soure_code_tree_list_view;
            this.acpiType = _acpi_type;
            this.dataSize = _data_size;
            this.acpiName = _acpi_name;
            this.acpiIcon = _acpi_icon;

            InitializeComponent();
        }

        private void OnEditButtonClick(object sender, EventArgs e)
        {
            var editor = new AcpiDataEditorForm(this.treeControl, this.acpiType, this.dataSize, this.acpiName, this.acpiIcon);
            editor.ShowDialog();

            // ShowDialog's result is not checked, so ApplyChanges runs however the dialog was
            // closed.
            editor.ApplyChanges();
            // A form shown with ShowDialog is not disposed when it closes, so it is disposed
            // explicitly here.
            editor.Dispose();
            editor = null;
        }

        protected override void Dispose(bool disposing)
        {
            // InitializeComponent never assigns components, so it stays null unless set elsewhere.
            if (disposing && components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.editButton = new TooltipButton();
            this.EllipsisLabel = new garvetraLabel();

            this.SuspendLayout();

            //
            // editButton
            //
            this.editButton.AutoSize = true;
            this.editButton.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.editButton.Location = new Point(37, 0);
            this.editButton.Margin = new Padding(0);
            this.editButton.Size = new Size(100, 23);
            this.editButton.TabIndex = 0;
            this.editButton.TextKey = "ACPI_OBJECT_EXPLORER_SHOW_DATA_EDITOR";
            this.editButton.UseVisualStyleBackColor = true;
            this.editButton.Click += this.OnEditButtonClick;

            // 
            // EllipsisLabel
            // 
            this.EllipsisLabel.AutoSize = true;
            this.EllipsisLabel.OffsetX = 15;
            this.EllipsisLabel.OffsetY = -5;
            this.EllipsisLabel.AnchorControl = this.editButton;
            this.EllipsisLabel.Location = new System.Drawing.Point(0, 5);
            this.EllipsisLabel.Margin = new System.Windows.Forms.Padding(0);
            this.EllipsisLabel.Size = new System.Drawing.Size(22, 13);
            this.EllipsisLabel.TabIndex = 0;
            this.EllipsisLabel.Text = ". . .";

            // 
            // AcpiDataEditorControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.BackColor = Color.Transparent;
            this.Controls.Add(this.editButton);
            this.Controls.Add(this.EllipsisLabel);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Size = new System.Drawing.Size(137, 23);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion 
    }
}
