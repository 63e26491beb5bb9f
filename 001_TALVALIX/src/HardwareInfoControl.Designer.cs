namespace TALVALIX
{
	partial class HardwareInfoControl
	{
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null) components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.descriptionLabel = new garvetraLabel();
            this.wmiPictureBox = new garvetraPictureBox();
            this.wmiContainerPanel = new CollapsiblePanel();
            this.hardwareInfoPanel = new HardwareInfo();
            ((System.ComponentModel.ISupportInitialize)(this.wmiPictureBox)).BeginInit();
            this.wmiContainerPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // descriptionLabel
            // 
            this.descriptionLabel.AutoSize = true;
            this.descriptionLabel.OffsetY = 8;
            this.descriptionLabel.AnchorControl = this.wmiPictureBox;
            this.descriptionLabel.Placement = garvetraLabel.TooltipPlacement.Below;
            this.descriptionLabel.Font = new System.Drawing.Font("Arial", 8.25F);
            this.descriptionLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(251)))), ((int)(((byte)(195)))), ((int)(((byte)(97)))));
            this.descriptionLabel.Location = new System.Drawing.Point(0, 0);
            this.descriptionLabel.MaximumSize = new System.Drawing.Size(630, 0);
            this.descriptionLabel.Size = new System.Drawing.Size(576, 14);
            this.descriptionLabel.TabIndex = 31;
            this.descriptionLabel.TextKey = "HARDWARE_INFO_FROM_WINDOWS_DESCRIPTION";
            // 
            // wmiPictureBox
            // 
            this.wmiPictureBox.Cursor = System.Windows.Forms.Cursors.Hand;
            this.wmiPictureBox.OffsetX = 8;
            this.wmiPictureBox.AnchorControl = this.wmiContainerPanel;
            this.wmiPictureBox.Image = ((System.Drawing.Image)(Hardware_Info_Images.WMI));
            this.wmiPictureBox.Location = new System.Drawing.Point(0, 22);
            this.wmiPictureBox.Size = new System.Drawing.Size(32, 32);
            this.wmiPictureBox.TabIndex = 21;
            this.wmiPictureBox.TabStop = false;
            this.wmiPictureBox.ToolTipTextKey = "HARDWARE_INFO_SHOW_WMI_WINDOW";
            // 
            // wmiContainerPanel
            // 
            this.wmiContainerPanel.Controls.Add(this.hardwareInfoPanel);
            this.wmiContainerPanel.ExpandedSize = 105;
            this.wmiContainerPanel.HeaderColor = System.Drawing.Color.Orange;
            this.wmiContainerPanel.HeaderFont = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold);
            this.wmiContainerPanel.Icon = Hardware_Info_Images.WMI_small;
            this.wmiContainerPanel.Location = new System.Drawing.Point(40, 22);
            this.wmiContainerPanel.SettingsKey = "HardwareInfoWMI";
            this.wmiContainerPanel.UseSettings = true;
            this.wmiContainerPanel.Size = new System.Drawing.Size(590, 105);
            this.wmiContainerPanel.TabIndex = 30;
            this.wmiContainerPanel.TextResourceKey = "HARDWARE_INFO_FROM_WINDOWS";
            // 
            // hardwareInfoPanel
            // 
            this.hardwareInfoPanel.BackColor = System.Drawing.SystemColors.Window;
            this.hardwareInfoPanel.Location = new System.Drawing.Point(13, 40);
            this.hardwareInfoPanel.Size = new System.Drawing.Size(565, 50);
            this.hardwareInfoPanel.TabIndex = 22;
            // 
            // HardwareInfoControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.Controls.Add(this.descriptionLabel);
            this.Controls.Add(this.wmiContainerPanel);
            this.Controls.Add(this.wmiPictureBox);
            this.MaximumSize = new System.Drawing.Size(630, 0);
            this.MinimumSize = new System.Drawing.Size(630, 0);
            this.Size = new System.Drawing.Size(630, 130);
            ((System.ComponentModel.ISupportInitialize)(this.wmiPictureBox)).EndInit();
            this.wmiContainerPanel.ResumeLayout(false);
            this.wmiContainerPanel.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

		}

		private garvetraLabel descriptionLabel;

        private garvetraPictureBox wmiPictureBox;
	    private CollapsiblePanel wmiContainerPanel;
	    private HardwareInfo hardwareInfoPanel;
        #endregion
	}
}
