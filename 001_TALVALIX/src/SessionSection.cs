using System;
using System.Drawing;
using System.Windows.Forms;
using DORBEZO;

namespace TALVALIX
{
    /// <summary>Status page section of the ACPI control system's setup; shown when a setup is chosen.</summary>
    public class SessionSection : Box
    {
        private const int LineHeightUnset = -1;
        private int lineHeight = LineHeightUnset;
        private bool isValid;
        private System.ComponentModel.IContainer components;

        public SessionSection()
        {
            InitializeComponent();
            nhcRefresh();
        }

        /// <summary>A setup of the ACPI control system is chosen.</summary>
        public bool IsValid
        {
            get { return isValid; }
        }

        public override bool ShowLabelLine
        {
            get { return labelLine.Visible; }
            set
            {
                if (lineHeight == LineHeightUnset)
                    lineHeight = labelLine.MinimumSize.Height;
                Size size = new Size(labelLine.MinimumSize.Width, value ? lineHeight : lineHeight / 2);
                labelLine.MinimumSize = size;
                labelLine.MaximumSize = size;
                labelLine.Visible = value;
            }
        }

        public override bool ShouldSerializeShowLabelLine()
        {
            return false;
        }

        public override void nhcRefresh()
        {
            string[] names = Backend.Connection.Accessors.ConfigStore.SessionState.GetNames();
            isValid = names != null && !string.IsNullOrEmpty(names[0]);
            if (!isValid)
                return;
            manufacturerValue.Value = names[0];
            productValue.Value = names[1] ?? "";
            fileValue.Value = names[2] ?? "";
            classValue.Value = names[3] ?? "";
            Definitions.ClassTable.ClassEntry[] entries = Backend.Connection.Accessors.ConfigStore.SessionState.GetEntries();
            classesValue.Value = (entries == null ? 0 : entries.Length).ToString();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.titleLabel = new TALVALIX.garvetraLabel();
            this.statusPicture = new TALVALIX.garvetraPictureBox();
            this.labelLine = new System.Windows.Forms.Label();
            this.manufacturerValue = CreateValue("TEXT_MANUFACTURER", 22);
            this.productValue = CreateValue("TEXT_PRODUCT", 41);
            this.fileValue = CreateValue("TEXT_FILE", 60);
            this.classValue = CreateValue("TEXT_CLASS", 79);
            this.classesValue = CreateValue("ACPI_CONTROL_SYSTEM_CLASSES", 98);
            ((System.ComponentModel.ISupportInitialize)(this.statusPicture)).BeginInit();
            this.SuspendLayout();
            // 
            // titleLabel
            // 
            this.titleLabel.AutoSize = true;
            this.titleLabel.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline);
            this.titleLabel.ForeColor = System.Drawing.Color.CornflowerBlue;
            this.titleLabel.Location = new System.Drawing.Point(54, 2);
            this.titleLabel.Size = new System.Drawing.Size(160, 13);
            this.titleLabel.TextKey = "ACPI_CONTROL_SYSTEM_STATUS";
            // 
            // statusPicture
            // 
            this.statusPicture.Image = global::TALVALIX.Status_Images.icecube;
            this.statusPicture.Location = new System.Drawing.Point(0, 0);
            this.statusPicture.Size = new System.Drawing.Size(48, 40);
            this.statusPicture.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.statusPicture.TabStop = false;
            this.statusPicture.ToolTipTextKey = "ACPI_CONTROL_SYSTEM_STATUS";
            // 
            // labelLine
            // 
            this.labelLine.AutoSize = true;
            this.labelLine.Image = global::TALVALIX.Main_Images.orange_line;
            this.labelLine.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.labelLine.Location = new System.Drawing.Point(58, 114);
            this.labelLine.MaximumSize = new System.Drawing.Size(230, 46);
            this.labelLine.MinimumSize = new System.Drawing.Size(230, 46);
            this.labelLine.Size = new System.Drawing.Size(230, 46);
            // 
            // SessionSection
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.Controls.Add(this.classesValue);
            this.Controls.Add(this.classValue);
            this.Controls.Add(this.fileValue);
            this.Controls.Add(this.productValue);
            this.Controls.Add(this.manufacturerValue);
            this.Controls.Add(this.titleLabel);
            this.Controls.Add(this.labelLine);
            this.Controls.Add(this.statusPicture);
            this.MaximumSize = new System.Drawing.Size(480, 0);
            this.MinimumSize = new System.Drawing.Size(480, 0);
            this.Size = new System.Drawing.Size(480, 160);
            ((System.ComponentModel.ISupportInitialize)(this.statusPicture)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private static ValueLabelBox CreateValue(string textKey, int top)
        {
            ValueLabelBox value = new TALVALIX.ValueLabelBox();
            value.AutoSize = true;
            value.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            value.FixedWidth = 180;
            value.WidthText = "NHC_PARAMETER_STATUS_VALUE_DISTANCE";
            value.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold);
            value.Location = new System.Drawing.Point(55, top);
            value.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            value.TextFormat = textKey;
            value.Value = "";
            value.ValueColors = new System.Drawing.Color[] {
                System.Drawing.Color.OrangeRed,
                System.Drawing.Color.HotPink,
                System.Drawing.Color.DeepSkyBlue,
                System.Drawing.Color.CornflowerBlue};
            value.ValueColorsCurrentData = 3u;
            value.ValueColorsMaxData = 3u;
            return value;
        }

        private garvetraLabel titleLabel;
        private garvetraPictureBox statusPicture;
        private Label labelLine;
        private ValueLabelBox manufacturerValue;
        private ValueLabelBox productValue;
        private ValueLabelBox fileValue;
        private ValueLabelBox classValue;
        private ValueLabelBox classesValue;
    }
}
