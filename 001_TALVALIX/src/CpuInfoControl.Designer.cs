using System.Drawing;


namespace TALVALIX
{
	public partial class CpuInfoControl : Box
	{
		private System.ComponentModel.IContainer components;
		private TALVALIX.garvetraPictureBox iconPictureBox;
		private System.Windows.Forms.ContextMenuStrip contextMenu;
		private TALVALIX.LocalizedToolStripMenuItem copyMenuItem;
		private System.Windows.Forms.ToolStripSeparator menuSeparator;
		private TALVALIX.LocalizedToolStripMenuItem selectAllMenuItem;
		private TALVALIX.CollapsiblePanel advancedPanel;
		private TALVALIX.CodeEditor detailsEditor;
		private System.Windows.Forms.Label lineLabel;
		private TALVALIX.garvetraLabel titleLabel;
		private TALVALIX.ValueLabelBox nameRow;
		private TALVALIX.ValueLabelBox seriesRow;
		private TALVALIX.ValueLabelBox codenameRow;
		private TALVALIX.ValueLabelBox architectureRow;
		private TALVALIX.ValueLabelBox steppingRow;
		private TALVALIX.ValueLabelBox cacheRow;
		private TALVALIX.ValueLabelBox maximumClockRow;
		private TALVALIX.ValueLabelBox thermalDesignPowerRow;
		private TALVALIX.ValueLabelBox maximumTemperatureRow;
		private TALVALIX.ValueLabelBox busSpeedRow;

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
			components = new System.ComponentModel.Container();
			contextMenu = new System.Windows.Forms.ContextMenuStrip(components);
			menuSeparator = new System.Windows.Forms.ToolStripSeparator();
			titleLabel = new TALVALIX.garvetraLabel();
			nameRow = new TALVALIX.ValueLabelBox();
			seriesRow = new TALVALIX.ValueLabelBox();
			codenameRow = new TALVALIX.ValueLabelBox();
			architectureRow = new TALVALIX.ValueLabelBox();
			steppingRow = new TALVALIX.ValueLabelBox();
			cacheRow = new TALVALIX.ValueLabelBox();
			maximumClockRow = new TALVALIX.ValueLabelBox();
			thermalDesignPowerRow = new TALVALIX.ValueLabelBox();
			maximumTemperatureRow = new TALVALIX.ValueLabelBox();
			busSpeedRow = new TALVALIX.ValueLabelBox();
			lineLabel = new System.Windows.Forms.Label();
			iconPictureBox = new TALVALIX.garvetraPictureBox();
			advancedPanel = new TALVALIX.CollapsiblePanel();
			detailsEditor = new TALVALIX.CodeEditor();
			copyMenuItem = new TALVALIX.LocalizedToolStripMenuItem();
			selectAllMenuItem = new TALVALIX.LocalizedToolStripMenuItem();
			this.contextMenu.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.iconPictureBox)).BeginInit();
			this.advancedPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.detailsEditor)).BeginInit();
			this.SuspendLayout();
			// 
			// contextMenu
			// 
			this.contextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.copyMenuItem,
			this.menuSeparator,
			this.selectAllMenuItem});
			this.contextMenu.Name = "contextMenuStrip_cpuinfo";
			this.contextMenu.Size = new System.Drawing.Size(168, 54);
			// 
			// menuSeparator
			// 
			this.menuSeparator.Name = "toolStripSeparator9";
			this.menuSeparator.Size = new System.Drawing.Size(164, 6);
			// 
			// titleLabel
			// 
			this.titleLabel.AutoSize = true;
			this.titleLabel.Font = new System.Drawing.Font("Verdana", 8.25F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline))));
			this.titleLabel.ForeColor = System.Drawing.Color.CornflowerBlue;
			this.titleLabel.Location = new System.Drawing.Point(54, 2);
			this.titleLabel.Size = new System.Drawing.Size(154, 13);
			this.titleLabel.TabIndex = 277;
			this.titleLabel.TextKey = "CPU_CONTROL_PROCESSOR_INFO";
			// 
			// nameRow
			// 
			this.nameRow.AutoSize = true;
			this.nameRow.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.nameRow.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold);
			this.nameRow.Location = new System.Drawing.Point(54, 25);
			this.nameRow.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
			this.nameRow.Size = new System.Drawing.Size(67, 13);
			this.nameRow.TabIndex = 278;
			this.nameRow.TextFormat = "TEXT_NAME";
			this.nameRow.ToolTipTextFormat = "CPU_INFO_NAME_TOOLTIP";
			this.nameRow.Value = "0";
			this.nameRow.Visible = false;
			// 
			// seriesRow
			// 
			this.seriesRow.AutoSize = true;
			this.seriesRow.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.seriesRow.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold);
			this.seriesRow.Location = new System.Drawing.Point(54, 44);
			this.seriesRow.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
			this.seriesRow.Size = new System.Drawing.Size(71, 13);
			this.seriesRow.TabIndex = 279;
			this.seriesRow.TextFormat = "TEXT_SERIES";
			this.seriesRow.ToolTipTextFormat = "CPU_INFO_SERIES_TOOLTIP";
			this.seriesRow.Value = "0";
			this.seriesRow.Visible = false;
			// 
			// codenameRow
			// 
			this.codenameRow.AutoSize = true;
			this.codenameRow.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.codenameRow.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold);
			this.codenameRow.Location = new System.Drawing.Point(54, 63);
			this.codenameRow.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
			this.codenameRow.Size = new System.Drawing.Size(98, 13);
			this.codenameRow.TabIndex = 280;
			this.codenameRow.TextFormat = "TEXT_CODENAME";
			this.codenameRow.ToolTipTextFormat = "CPU_INFO_CODENAME_TOOLTIP";
			this.codenameRow.Value = "0";
			this.codenameRow.Visible = false;
			// 
			// architectureRow
			// 
			this.architectureRow.AutoSize = true;
			this.architectureRow.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.architectureRow.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold);
			this.architectureRow.Location = new System.Drawing.Point(54, 101);
			this.architectureRow.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
			this.architectureRow.Size = new System.Drawing.Size(111, 13);
			this.architectureRow.TabIndex = 281;
			this.architectureRow.TextFormat = "TEXT_ARCHITECTURE";
			this.architectureRow.ToolTipTextFormat = "CPU_INFO_ARCHITECTURE_TOOLTIP";
			this.architectureRow.Value = "0";
			this.architectureRow.Visible = false;
			// 
			// steppingRow
			// 
			this.steppingRow.AutoSize = true;
			this.steppingRow.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.steppingRow.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold);
			this.steppingRow.Location = new System.Drawing.Point(54, 82);
			this.steppingRow.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
			this.steppingRow.Size = new System.Drawing.Size(87, 13);
			this.steppingRow.TabIndex = 282;
			this.steppingRow.TextFormat = "TEXT_STEPPING";
			this.steppingRow.ToolTipTextFormat = "CPU_INFO_STEPPING_TOOLTIP";
			this.steppingRow.Value = "0";
			this.steppingRow.Visible = false;
			// 
			// cacheRow
			// 
			this.cacheRow.AutoSize = true;
			this.cacheRow.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.cacheRow.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold);
			this.cacheRow.Location = new System.Drawing.Point(54, 120);
			this.cacheRow.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
			this.cacheRow.Size = new System.Drawing.Size(69, 13);
			this.cacheRow.TabIndex = 283;
			this.cacheRow.TextFormat = "TEXT_CACHE";
			this.cacheRow.ToolTipTextFormat = "CPU_INFO_CACHE_TOOLTIP";
			this.cacheRow.Value = "0";
			this.cacheRow.Visible = false;
			// 
			// maximumClockRow
			// 
			this.maximumClockRow.AutoSize = true;
			this.maximumClockRow.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.maximumClockRow.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold);
			this.maximumClockRow.Location = new System.Drawing.Point(54, 158);
			this.maximumClockRow.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
			this.maximumClockRow.Size = new System.Drawing.Size(131, 13);
			this.maximumClockRow.TabIndex = 284;
			this.maximumClockRow.TextFormat = "CPU_INFO_MAXIMUM_CLOCK";
			this.maximumClockRow.ToolTipTextFormat = "CPU_INFO_MAXIMUM_CLOCK_TOOLTIP";
			this.maximumClockRow.Value = "0";
			this.maximumClockRow.Visible = false;
			// 
			// thermalDesignPowerRow
			// 
			this.thermalDesignPowerRow.AutoSize = true;
			this.thermalDesignPowerRow.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.thermalDesignPowerRow.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold);
			this.thermalDesignPowerRow.Location = new System.Drawing.Point(54, 177);
			this.thermalDesignPowerRow.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
			this.thermalDesignPowerRow.Size = new System.Drawing.Size(525, 13);
			this.thermalDesignPowerRow.TabIndex = 285;
			this.thermalDesignPowerRow.TextFormat = "CPU_INFO_THERMAL_DESIGN_POWER";
			this.thermalDesignPowerRow.ToolTipTextFormat = "CPU_INFO_THERMAL_DESIGN_POWER_TOOLTIP";
			this.thermalDesignPowerRow.Value = "0";
			this.thermalDesignPowerRow.Visible = false;
			// 
			// maximumTemperatureRow
			// 
			this.maximumTemperatureRow.AutoSize = true;
			this.maximumTemperatureRow.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.maximumTemperatureRow.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold);
			this.maximumTemperatureRow.Location = new System.Drawing.Point(54, 197);
			this.maximumTemperatureRow.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
			this.maximumTemperatureRow.Size = new System.Drawing.Size(181, 13);
			this.maximumTemperatureRow.TabIndex = 286;
			this.maximumTemperatureRow.TextFormat = "CPU_INFO_MAXIMUM_TEMPERATURE";
			this.maximumTemperatureRow.ToolTipTextFormat = "CPU_INFO_MAXIMUM_TEMPERATURE_TOOLTIP";
			this.maximumTemperatureRow.Value = "0";
			this.maximumTemperatureRow.Visible = false;
			// 
			// busSpeedRow
			// 
			this.busSpeedRow.AutoSize = true;
			this.busSpeedRow.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.busSpeedRow.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold);
			this.busSpeedRow.Location = new System.Drawing.Point(54, 139);
			this.busSpeedRow.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
			this.busSpeedRow.Size = new System.Drawing.Size(97, 13);
			this.busSpeedRow.TabIndex = 287;
			this.busSpeedRow.TextFormat = "CPU_INFO_BUS_SPEED";
			this.busSpeedRow.ToolTipTextFormat = "CPU_INFO_BUS_SPEED_TOOLTIP";
			this.busSpeedRow.Value = "0";
			this.busSpeedRow.Visible = false;
			// 
			// lineLabel
			// 
			this.lineLabel.AutoSize = true;
			this.lineLabel.Image = global::TALVALIX.Main_Images.orange_line;
			this.lineLabel.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.lineLabel.Location = new System.Drawing.Point(58, 426);
			this.lineLabel.MaximumSize = new System.Drawing.Size(230, 46);
			this.lineLabel.MinimumSize = new System.Drawing.Size(230, 46);
			this.lineLabel.Name = "label_line";
			this.lineLabel.Size = new System.Drawing.Size(230, 46);
			this.lineLabel.TabIndex = 276;
			// 
			// iconPictureBox
			// 
			this.iconPictureBox.Image = global::TALVALIX.CPU_Control_Images.cpu_info;
			this.iconPictureBox.Location = new System.Drawing.Point(0, 0);
			this.iconPictureBox.Size = new System.Drawing.Size(48, 48);
			this.iconPictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
			this.iconPictureBox.TabIndex = 225;
			this.iconPictureBox.TabStop = false;
			this.iconPictureBox.ToolTipTextKey = "CPU_CONTROL_PROCESSOR_INFO";
			// 
			// advancedPanel
			// 
			this.advancedPanel.Controls.Add(this.detailsEditor);
			this.advancedPanel.HorizontalOffset = 1;
			this.advancedPanel.VerticalOffset = 5;
			this.advancedPanel.AttachedControl = this.lineLabel;
			this.advancedPanel.Side = global::TALVALIX.UserControlExt.AttachSide.Bottom;
			this.advancedPanel.ExpandedSize = 201;
			this.advancedPanel.HeaderColor = System.Drawing.Color.CornflowerBlue;
			this.advancedPanel.HeaderFont = new System.Drawing.Font("Verdana", 8.25F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold))), System.Drawing.GraphicsUnit.Point, 0);
			this.advancedPanel.Icon = global::TALVALIX.CPU_Control_Images.cpu_advanced;
			this.advancedPanel.Location = new System.Drawing.Point(57, 220);
			this.advancedPanel.SettingsKey = "ProcessorInfo";
			this.advancedPanel.UseSettings = true;
			this.advancedPanel.Size = new System.Drawing.Size(540, 201);
			this.advancedPanel.TabIndex = 248;
			this.advancedPanel.TextResourceKey = "CPU_INFO_ADVANCED";
			// 
			// detailsEditor
			// 
			this.detailsEditor.ContextMenuStrip = this.contextMenu;
			this.detailsEditor.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.detailsEditor.IsReadOnly = true;
			this.detailsEditor.Location = new System.Drawing.Point(9, 34);
			this.detailsEditor.Margins.Margin1.Width = 0;
			this.detailsEditor.Size = new System.Drawing.Size(526, 162);
			this.detailsEditor.Styles.BraceBad.FontName = "Verdana";
			this.detailsEditor.Styles.BraceLight.FontName = "Verdana";
			this.detailsEditor.Styles.ControlChar.FontName = "Verdana";
			this.detailsEditor.Styles.Default.BackColor = System.Drawing.Color.White;
			this.detailsEditor.Styles.Default.FontName = "Verdana";
			this.detailsEditor.Styles.IndentGuide.FontName = "Verdana";
			this.detailsEditor.Styles.LastPredefined.FontName = "Verdana";
			this.detailsEditor.Styles.LineNumber.FontName = "Verdana";
			this.detailsEditor.Styles.Max.FontName = "Verdana";
			this.detailsEditor.TabIndex = 248;
			// 
			// copyMenuItem
			// 
			this.copyMenuItem.Image = global::TALVALIX.ACPI_ObjectExplorer_Images.copy;
			this.copyMenuItem.Size = new System.Drawing.Size(167, 22);
			this.copyMenuItem.LanguageKey = "TEXT_COPY";
			this.copyMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.C)));
			// 
			// selectAllMenuItem
			// 
			this.selectAllMenuItem.Image = global::TALVALIX.ACPI_ObjectExplorer_Images.select_all;
			this.selectAllMenuItem.Size = new System.Drawing.Size(167, 22);
			this.selectAllMenuItem.LanguageKey = "TEXT_SELECT_ALL";
			this.selectAllMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.A)));
			// 
			// CpuInfoControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.AutoSize = true;
			this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.Controls.Add(this.busSpeedRow);
			this.Controls.Add(this.maximumTemperatureRow);
			this.Controls.Add(this.thermalDesignPowerRow);
			this.Controls.Add(this.maximumClockRow);
			this.Controls.Add(this.cacheRow);
			this.Controls.Add(this.steppingRow);
			this.Controls.Add(this.architectureRow);
			this.Controls.Add(this.codenameRow);
			this.Controls.Add(this.seriesRow);
			this.Controls.Add(this.titleLabel);
			this.Controls.Add(this.nameRow);
			this.Controls.Add(this.lineLabel);
			this.Controls.Add(this.iconPictureBox);
			this.Controls.Add(this.advancedPanel);
			this.MaximumSize = new System.Drawing.Size(630, 0);
			this.MinimumSize = new System.Drawing.Size(630, 0);
			this.Size = new System.Drawing.Size(630, 472);
			this.contextMenu.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.iconPictureBox)).EndInit();
			this.advancedPanel.ResumeLayout(false);
			this.advancedPanel.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.detailsEditor)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
	}
}
