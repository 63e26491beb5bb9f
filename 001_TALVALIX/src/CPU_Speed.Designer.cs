namespace TALVALIX
{
	partial class CPU_Speed
	{
		private System.ComponentModel.IContainer components = null;
		private TooltipPanel loadDefaultButton;
		private TooltipPanel lockButton;
		private garvetraPictureBox planInfoPicture;
		private TooltipComboBox planComboBox;
		private garvetraLabel titleLabel;
		private garvetraPictureBox logoPicture;
		private System.Windows.Forms.Label linkLineLabel;
		private CollapsiblePanel batteryPanel;
		private TransparentPanel batteryOverlay;
		private CollapsiblePanel onlinePanel;
		private TransparentPanel onlineOverlay;
		private ProcessorSettingsPanel batterySettings;
		private ProcessorSettingsPanel onlineSettings;
		private TooltipPanel profileLinkIcon;
		private TooltipPanel profileLinkPanel;
		private LinkComboBox profileLink;
		private TooltipPanel profileImage;
		
		/// <summary>
		/// Disposes resources used by the control.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
		
		private void InitializeComponent()
		{
			this.lockButton = new TooltipPanel();
			this.planComboBox = new TooltipComboBox();
			this.planInfoPicture = new garvetraPictureBox();
			this.titleLabel = new garvetraLabel();
			this.profileLinkPanel = new TooltipPanel();
			this.profileImage = new TooltipPanel();
			this.profileLink = new LinkComboBox();
			this.profileLinkIcon = new TooltipPanel();
			this.linkLineLabel = new System.Windows.Forms.Label();
			this.batteryPanel = new CollapsiblePanel();
			this.batteryOverlay = new TransparentPanel();
			this.batterySettings = new ProcessorSettingsPanel();
			this.onlinePanel = new CollapsiblePanel();
			this.onlineOverlay = new TransparentPanel();
			this.onlineSettings = new ProcessorSettingsPanel();
			this.loadDefaultButton = new TooltipPanel();
			this.logoPicture = new garvetraPictureBox();
			((System.ComponentModel.ISupportInitialize)(this.planInfoPicture)).BeginInit();
			this.profileLinkPanel.SuspendLayout();
			this.batteryPanel.SuspendLayout();
			this.onlinePanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.logoPicture)).BeginInit();
			this.SuspendLayout();
			// 
			// lockButton
			// 
			this.lockButton.BorderColor = System.Drawing.Color.CornflowerBlue;
			this.lockButton.Cursor = System.Windows.Forms.Cursors.Hand;
			this.lockButton.FlatBorder = true;
			this.lockButton.Location = new System.Drawing.Point(22, 58);
			this.lockButton.HoverBackColor = System.Drawing.Color.Lavender;
			this.lockButton.Size = new System.Drawing.Size(26, 26);
			this.lockButton.TabIndex = 294;
			this.lockButton.RoundedCorners = true;
			this.lockButton.HoverEnabled = true;
			// 
			// planComboBox
			// 
			this.planComboBox.HorizontalOffset = 10;
			this.planComboBox.VerticalOffset = 2;
			this.planComboBox.TooltipControl = this.planInfoPicture;
			this.planComboBox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
			this.planComboBox.DropDownListHeight = 497;
			this.planComboBox.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.planComboBox.ForeColor = System.Drawing.Color.CornflowerBlue;
			this.planComboBox.IntegralHeight = false;
			this.planComboBox.Location = new System.Drawing.Point(55, 22);
			this.planComboBox.Size = new System.Drawing.Size(240, 22);
			this.planComboBox.TabIndex = 292;
			// 
			// planInfoPicture
			// 
			this.planInfoPicture.Image = CPU_Speed_Images.message2;
			this.planInfoPicture.Location = new System.Drawing.Point(305, 24);
			this.planInfoPicture.Size = new System.Drawing.Size(18, 18);
			this.planInfoPicture.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
			this.planInfoPicture.TabIndex = 293;
			this.planInfoPicture.TabStop = false;
			// 
			// titleLabel
			// 
			this.titleLabel.AutoSize = true;
			this.titleLabel.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.titleLabel.ForeColor = System.Drawing.Color.CornflowerBlue;
			this.titleLabel.Location = new System.Drawing.Point(54, 2);
			this.titleLabel.MaximumSize = new System.Drawing.Size(400, 0);
			this.titleLabel.Size = new System.Drawing.Size(130, 13);
			this.titleLabel.TabIndex = 291;
			this.titleLabel.TextKey = "POWER_PLAN_CONTROL";
			// 
			// profileLinkPanel
			// 
			this.profileLinkPanel.AutoSize = true;
			this.profileLinkPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.profileLinkPanel.BorderColor = System.Drawing.Color.CornflowerBlue;
			this.profileLinkPanel.Controls.Add(this.profileImage);
			this.profileLinkPanel.Controls.Add(this.profileLink);
			this.profileLinkPanel.Cursor = System.Windows.Forms.Cursors.Default;
			this.profileLinkPanel.FlatBorder = true;
			this.profileLinkPanel.HorizontalOffset = 7;
			this.profileLinkPanel.TargetControl = this.profileLinkIcon;
			this.profileLinkPanel.Placement = TooltipPanel.TooltipPlacement.Right;
			this.profileLinkPanel.Location = new System.Drawing.Point(55, 494);
			this.profileLinkPanel.MinimumSize = new System.Drawing.Size(0, 26);
			this.profileLinkPanel.Size = new System.Drawing.Size(121, 26);
			this.profileLinkPanel.TabIndex = 301;
			this.profileLinkPanel.RoundedCorners = true;
			// 
			// profileImage
			// 
			this.profileImage.BackgroundImage = Main_Profile_Images.profile_default;
			this.profileImage.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.profileImage.Location = new System.Drawing.Point(7, 5);
			this.profileImage.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.profileImage.Size = new System.Drawing.Size(16, 16);
			this.profileImage.TabIndex = 302;
			this.profileImage.Tooltips = "PROFILE_CURRENT";
			// 
			// profileLink
			// 
			this.profileLink.AutoSize = true;
			this.profileLink.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.profileLink.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.profileLink.Location = new System.Drawing.Point(28, 2);
			this.profileLink.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
			this.profileLink.Size = new System.Drawing.Size(89, 20);
			this.profileLink.TabIndex = 0;
			this.profileLink.TextKey = "CPU_SPEED_WIN7_PROFILE_LINK";
			// 
			// profileLinkIcon
			// 
			this.profileLinkIcon.BorderColor = System.Drawing.Color.CornflowerBlue;
			this.profileLinkIcon.Cursor = System.Windows.Forms.Cursors.Default;
			this.profileLinkIcon.FlatBorder = true;
			this.profileLinkIcon.Image = CPU_Speed_Images.link;
			this.profileLinkIcon.HorizontalOffset = 36;
			this.profileLinkIcon.VerticalOffset = 1;
			this.profileLinkIcon.TargetControl = this.linkLineLabel;
			this.profileLinkIcon.Placement = TooltipPanel.TooltipPlacement.Below;
			this.profileLinkIcon.Location = new System.Drawing.Point(22, 494);
			this.profileLinkIcon.Size = new System.Drawing.Size(26, 26);
			this.profileLinkIcon.TabIndex = 300;
			this.profileLinkIcon.Tooltips = "CPU_SPEED_WIN7_PROFILE_LINK_TOOLTIP";
			this.profileLinkIcon.RoundedCorners = true;
			// 
			// linkLineLabel
			// 
			this.linkLineLabel.AutoSize = true;
			this.linkLineLabel.Image = Main_Images.orange_line;
			this.linkLineLabel.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.linkLineLabel.Location = new System.Drawing.Point(58, 521);
			this.linkLineLabel.MaximumSize = new System.Drawing.Size(230, 46);
			this.linkLineLabel.MinimumSize = new System.Drawing.Size(230, 46);
			this.linkLineLabel.Size = new System.Drawing.Size(230, 46);
			this.linkLineLabel.TabIndex = 296;
			// 
			// batteryPanel
			// 
			this.batteryPanel.Controls.Add(this.batteryOverlay);
			this.batteryPanel.Controls.Add(this.batterySettings);
			this.batteryPanel.VerticalOffset = 8;
			this.batteryPanel.AttachedControl = this.profileLinkPanel;
			this.batteryPanel.Side = UserControlExt.AttachSide.Top;
			this.batteryPanel.ExpandedSize = 210;
			this.batteryPanel.HeaderColor = System.Drawing.Color.CornflowerBlue;
			this.batteryPanel.HeaderFont = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.batteryPanel.Icon = CPU_Speed_Images.battery_16x16;
			this.batteryPanel.Location = new System.Drawing.Point(55, 276);
			this.batteryPanel.SettingsKey = "ProcessorControlBattery";
			this.batteryPanel.UseSettings = true;
			this.batteryPanel.Size = new System.Drawing.Size(380, 210);
			this.batteryPanel.TabIndex = 299;
			this.batteryPanel.TextResourceKey = "CPU_SPEED_VISTA_CONTROL_BATTERY";
			// 
			// batteryOverlay
			// 
			this.batteryOverlay.BackColor = System.Drawing.Color.White;
			this.batteryOverlay.Location = new System.Drawing.Point(300, 33);
			this.batteryOverlay.Size = new System.Drawing.Size(45, 45);
			this.batteryOverlay.TabIndex = 292;
			// 
			// batterySettings
			// 
			this.batterySettings.OnAcPower = false;
			this.batterySettings.AutoSize = true;
			this.batterySettings.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.batterySettings.Location = new System.Drawing.Point(7, 33);
			this.batterySettings.Size = new System.Drawing.Size(367, 169);
			this.batterySettings.TabIndex = 293;
			// 
			// onlinePanel
			// 
			this.onlinePanel.Controls.Add(this.onlineOverlay);
			this.onlinePanel.Controls.Add(this.onlineSettings);
			this.onlinePanel.VerticalOffset = 8;
			this.onlinePanel.AttachedControl = this.batteryPanel;
			this.onlinePanel.Side = UserControlExt.AttachSide.Top;
			this.onlinePanel.ExpandedSize = 210;
			this.onlinePanel.HeaderColor = System.Drawing.Color.CornflowerBlue;
			this.onlinePanel.HeaderFont = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.onlinePanel.Icon = CPU_Speed_Images.plug_16x16;
			this.onlinePanel.Location = new System.Drawing.Point(55, 58);
			this.onlinePanel.SettingsKey = "ProcessorControlOnline";
			this.onlinePanel.UseSettings = true;
			this.onlinePanel.Size = new System.Drawing.Size(380, 210);
			this.onlinePanel.TabIndex = 298;
			this.onlinePanel.TextResourceKey = "CPU_SPEED_VISTA_CONTROL_ONLINE";
			// 
			// onlineOverlay
			// 
			this.onlineOverlay.BackColor = System.Drawing.Color.White;
			this.onlineOverlay.Location = new System.Drawing.Point(300, 33);
			this.onlineOverlay.Size = new System.Drawing.Size(45, 45);
			this.onlineOverlay.TabIndex = 7;
			// 
			// onlineSettings
			// 
			this.onlineSettings.OnAcPower = true;
			this.onlineSettings.AutoSize = true;
			this.onlineSettings.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.onlineSettings.Location = new System.Drawing.Point(7, 33);
			this.onlineSettings.Size = new System.Drawing.Size(367, 169);
			this.onlineSettings.TabIndex = 8;
			// 
			// loadDefaultButton
			// 
			this.loadDefaultButton.BorderColor = System.Drawing.Color.CornflowerBlue;
			this.loadDefaultButton.Cursor = System.Windows.Forms.Cursors.Hand;
			this.loadDefaultButton.FlatBorder = true;
			this.loadDefaultButton.Image = CPU_Speed_Images.load_default;
			this.loadDefaultButton.Location = new System.Drawing.Point(22, 92);
			this.loadDefaultButton.HoverBackColor = System.Drawing.Color.Lavender;
			this.loadDefaultButton.Size = new System.Drawing.Size(26, 26);
			this.loadDefaultButton.TabIndex = 295;
			this.loadDefaultButton.Tooltips = "CPU_SPEED_VISTA_LOAD_DEFAULT_TOOLTIP";
			this.loadDefaultButton.RoundedCorners = true;
			this.loadDefaultButton.HoverEnabled = true;
			// 
			// logoPicture
			// 
			this.logoPicture.Image = CPU_Speed_Images.nhc_leopard;
			this.logoPicture.Location = new System.Drawing.Point(0, 0);
			this.logoPicture.Size = new System.Drawing.Size(48, 48);
			this.logoPicture.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
			this.logoPicture.TabIndex = 290;
			this.logoPicture.TabStop = false;
			this.logoPicture.ToolTipTextKey = "POWER_PLAN_CONTROL";
			// 
			// CPU_Speed
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.AutoSize = true;
			this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.Controls.Add(this.profileLinkPanel);
			this.Controls.Add(this.profileLinkIcon);
			this.Controls.Add(this.batteryPanel);
			this.Controls.Add(this.onlinePanel);
			this.Controls.Add(this.linkLineLabel);
			this.Controls.Add(this.loadDefaultButton);
			this.Controls.Add(this.lockButton);
			this.Controls.Add(this.planInfoPicture);
			this.Controls.Add(this.planComboBox);
			this.Controls.Add(this.titleLabel);
			this.Controls.Add(this.logoPicture);
			this.MaximumSize = new System.Drawing.Size(630, 0);
			this.MinimumSize = new System.Drawing.Size(480, 0);
			this.Size = new System.Drawing.Size(480, 567);
			((System.ComponentModel.ISupportInitialize)(this.planInfoPicture)).EndInit();
			this.profileLinkPanel.ResumeLayout(false);
			this.profileLinkPanel.PerformLayout();
			this.batteryPanel.ResumeLayout(false);
			this.batteryPanel.PerformLayout();
			this.onlinePanel.ResumeLayout(false);
			this.onlinePanel.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.logoPicture)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
