namespace TALVALIX
{
    public partial class BatteryStatusPanel
    {
        private garvetraLabel labelCapacityInfo;
        private ValueLabelBox valueCharge;
        private ValueLabelBox valueAcLine;
        private ValueLabelBox valueRuntime;
        private ValueLabelBox valueStatus;
        private garvetraPictureBox pictureBoxBattery;
        private garvetraLabel labelTitle;
        private garvetraPictureBox pictureBoxStatusIcon;
        private System.Windows.Forms.Label labelLine;
        private void InitializeComponent()
        {
            this.labelLine = new System.Windows.Forms.Label();
            this.pictureBoxStatusIcon = new garvetraPictureBox();
            this.labelCapacityInfo = new garvetraLabel();
            this.valueAcLine = new ValueLabelBox();
            this.valueRuntime = new ValueLabelBox();
            this.valueCharge = new ValueLabelBox();
            this.valueStatus = new ValueLabelBox();
            this.pictureBoxBattery = new garvetraPictureBox();
            this.labelTitle = new garvetraLabel();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxStatusIcon)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxBattery)).BeginInit();
            this.SuspendLayout();
            // labelLine
            this.labelLine.AutoSize = true;
            this.labelLine.Image = global::TALVALIX.Main_Images.orange_line;
            this.labelLine.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.labelLine.Location = new System.Drawing.Point(58, 124);
            this.labelLine.MaximumSize = new System.Drawing.Size(230, 46);
            this.labelLine.MinimumSize = new System.Drawing.Size(230, 46);
            this.labelLine.Size = new System.Drawing.Size(230, 46);
            this.labelLine.TabIndex = 236;
            // pictureBoxStatusIcon
            this.pictureBoxStatusIcon.Location = new System.Drawing.Point(55, 101);
            this.pictureBoxStatusIcon.Size = new System.Drawing.Size(42, 20);
            this.pictureBoxStatusIcon.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBoxStatusIcon.TabIndex = 229;
            this.pictureBoxStatusIcon.TabStop = false;
            this.pictureBoxStatusIcon.ToolTipTextKey = "BATTERY_ICON_CURRENT_STATUS";
            // labelCapacityInfo
            this.labelCapacityInfo.AutoSize = true;
            this.labelCapacityInfo.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelCapacityInfo.ForeColor = System.Drawing.Color.DeepSkyBlue;
            this.labelCapacityInfo.Location = new System.Drawing.Point(101, 104);
            this.labelCapacityInfo.Size = new System.Drawing.Size(27, 13);
            this.labelCapacityInfo.TabIndex = 237;
            this.labelCapacityInfo.TextKey = "TEXT_3_POINTS";
            this.labelCapacityInfo.TranslateText = false;
            // valueAcLine
            this.valueAcLine.AutoSize = true;
            this.valueAcLine.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.valueAcLine.FixedWidth = 180;
            this.valueAcLine.WidthText = "NHC_PARAMETER_STATUS_VALUE_DISTANCE";
            this.valueAcLine.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold);
            this.valueAcLine.Location = new System.Drawing.Point(54, 79);
            this.valueAcLine.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.valueAcLine.Size = new System.Drawing.Size(156, 13);
            this.valueAcLine.TabIndex = 235;
            this.valueAcLine.TextFormat = "BATTERY_AC_LINE_STATUS";
            this.valueAcLine.ValueDefault = "BATTERY_ONLINE";
            this.valueAcLine.UseDefaultValue = false;
            this.valueAcLine.ValueColors = new System.Drawing.Color[] {System.Drawing.Color.CornflowerBlue, System.Drawing.Color.OrangeRed};
            this.valueAcLine.ValueColorsMaxData = 1;
            // valueRuntime
            this.valueRuntime.AutoSize = true;
            this.valueRuntime.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.valueRuntime.FixedWidth = 180;
            this.valueRuntime.WidthText = "NHC_PARAMETER_STATUS_VALUE_DISTANCE";
            this.valueRuntime.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold);
            this.valueRuntime.Location = new System.Drawing.Point(54, 60);
            this.valueRuntime.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.valueRuntime.Size = new System.Drawing.Size(152, 13);
            this.valueRuntime.TabIndex = 234;
            this.valueRuntime.TextFormat = "BATTERY_RUNTIME";
            this.valueRuntime.ValueDefault = "TEXT_UNAVAILABLE";
            this.valueRuntime.UseDefaultValue = false;
            // valueCharge
            this.valueCharge.AutoSize = true;
            this.valueCharge.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.valueCharge.FixedWidth = 180;
            this.valueCharge.WidthText = "NHC_PARAMETER_STATUS_VALUE_DISTANCE";
            this.valueCharge.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold);
            this.valueCharge.Location = new System.Drawing.Point(54, 41);
            this.valueCharge.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.valueCharge.Size = new System.Drawing.Size(127, 13);
            this.valueCharge.TabIndex = 233;
            this.valueCharge.TextFormat = "BATTERY_CHARGE";
            this.valueCharge.ValueDefault = "TEXT_UNKNOWN";
            this.valueCharge.UseDefaultValue = false;
            this.valueCharge.ValueColors = new System.Drawing.Color[] {System.Drawing.Color.OrangeRed, System.Drawing.Color.HotPink, System.Drawing.Color.DeepSkyBlue, System.Drawing.Color.CornflowerBlue};
            this.valueCharge.ValueColorsCurrentData = 3;
            this.valueCharge.ValueColorsMaxData = 3;
            // valueStatus
            this.valueStatus.AutoSize = true;
            this.valueStatus.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.valueStatus.FixedWidth = 180;
            this.valueStatus.WidthText = "NHC_PARAMETER_STATUS_VALUE_DISTANCE";
            this.valueStatus.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold);
            this.valueStatus.Location = new System.Drawing.Point(54, 22);
            this.valueStatus.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.valueStatus.Size = new System.Drawing.Size(184, 13);
            this.valueStatus.TabIndex = 232;
            this.valueStatus.TextFormat = "TEXT_STATUS";
            this.valueStatus.ValueDefault = "BATTERY_NOT_AVAILABLE";
            this.valueStatus.UseDefaultValue = false;
            this.valueStatus.ValueColors = new System.Drawing.Color[] {System.Drawing.Color.OrangeRed, System.Drawing.Color.HotPink, System.Drawing.Color.DeepSkyBlue, System.Drawing.Color.CornflowerBlue};
            this.valueStatus.ValueColorsCurrentData = 3;
            this.valueStatus.ValueColorsMaxData = 3;
            // pictureBoxBattery
            this.pictureBoxBattery.Image = global::TALVALIX.Battery_Images.battery_status;
            this.pictureBoxBattery.Location = new System.Drawing.Point(0, 0);
            this.pictureBoxBattery.Size = new System.Drawing.Size(42, 42);
            this.pictureBoxBattery.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBoxBattery.TabIndex = 230;
            this.pictureBoxBattery.TabStop = false;
            this.pictureBoxBattery.ToolTipTextKey = "BATTERY_CURRENT_STATUS";
            // labelTitle
            this.labelTitle.AutoSize = true;
            this.labelTitle.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline);
            this.labelTitle.ForeColor = System.Drawing.Color.CornflowerBlue;
            this.labelTitle.Location = new System.Drawing.Point(54, 2);
            this.labelTitle.Size = new System.Drawing.Size(100, 13);
            this.labelTitle.TabIndex = 261;
            this.labelTitle.TextKey = "BATTERY_STATUS_TITLE";
            // BatteryStatusPanel
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.Controls.Add(this.labelTitle);
            this.Controls.Add(this.pictureBoxStatusIcon);
            this.Controls.Add(this.labelCapacityInfo);
            this.Controls.Add(this.labelLine);
            this.Controls.Add(this.valueAcLine);
            this.Controls.Add(this.valueRuntime);
            this.Controls.Add(this.valueCharge);
            this.Controls.Add(this.valueStatus);
            this.Controls.Add(this.pictureBoxBattery);
            this.MaximumSize = new System.Drawing.Size(480, 0);
            this.MinimumSize = new System.Drawing.Size(480, 0);
            this.Size = new System.Drawing.Size(480, 170);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxStatusIcon)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxBattery)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;
    }
}
