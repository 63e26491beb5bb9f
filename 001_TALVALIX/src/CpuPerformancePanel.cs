using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace TALVALIX
{
	public class CpuPerformancePanel : Box
	{
		private IContainer components = null;

		private ProcessorStatusPanel speedPanel;

		private VoltageWarningPanel voltageWarningPanel;

		private VoltageControlPanel voltageControlPanel;

		public CpuPerformancePanel()
		{
			InitializeComponent();
			// When voltage control is unavailable, the warning panel is hidden and dropped from
			// the chain, so speedPanel attaches directly to voltageControlPanel with offset 25
			// instead of linking through the warning panel, and the control panel switches to the
			// alternate title key.
			if (!CacheHub.DefinitionCache.FieldDefinition.Cpu.VoltageControlAvailable)
			{
				voltageWarningPanel.Visible = false;
				voltageWarningPanel.AttachedControl = null;
				speedPanel.ShowLabelLine = false;
				speedPanel.AttachedControl = voltageControlPanel;
				speedPanel.VerticalOffset = 25;
				voltageControlPanel.TextResourceKey = "CPU_CONTROL_TITLE_02";
			}
		}

		/// <summary>
		/// Only speedPanel is refreshed; the warning and voltage control panels are left untouched.
		/// </summary>
		public override void nhcRefresh()
		{
			speedPanel.nhcRefresh();
		}

		protected override void Dispose(bool disposing)
		{
			// components is never assigned in this class, so the null check stops Dispose from
			// failing, and base disposal runs either way.
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			speedPanel = new ProcessorStatusPanel();
			voltageWarningPanel = new VoltageWarningPanel();
			voltageControlPanel = new VoltageControlPanel();
			SuspendLayout();
			speedPanel.AutoSize = true;
			speedPanel.AutoSizeMode = AutoSizeMode.GrowAndShrink;
			speedPanel.BackColor = Color.White;
			speedPanel.AttachedControl = voltageWarningPanel;
			speedPanel.Side = UserControlExt.AttachSide.Top;
			speedPanel.Location = new Point(0, 0);
			speedPanel.MaximumSize = new Size(480, 0);
			speedPanel.MinimumSize = new Size(480, 0);
			speedPanel.Size = new Size(480, 198);
			speedPanel.TabIndex = 20;
			voltageWarningPanel.AutoSize = true;
			voltageWarningPanel.AutoSizeMode = AutoSizeMode.GrowAndShrink;
			voltageWarningPanel.BackColor = Color.White;
			voltageWarningPanel.VerticalOffset = 20;
			voltageWarningPanel.AttachedControl = voltageControlPanel;
			voltageWarningPanel.Side = UserControlExt.AttachSide.Top;
			voltageWarningPanel.Location = new Point(0, 198);
			voltageWarningPanel.Size = new Size(460, 59);
			voltageWarningPanel.TabIndex = 21;
			voltageControlPanel.StoreGlobally = true;
			voltageControlPanel.HeaderColor = Color.CornflowerBlue;
			voltageControlPanel.HeaderFont = new Font("Verdana", 8.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
			voltageControlPanel.Icon = global::TALVALIX.CPU_PerformanceControl_Images.flash;
			voltageControlPanel.Location = new Point(0, 277);
			voltageControlPanel.SettingsKey = "MultiplierAndVoltageControl";
			voltageControlPanel.UseSettings = true;
			voltageControlPanel.TabIndex = 22;
			voltageControlPanel.TextResourceKey = "CPU_CONTROL_TITLE";
			base.AutoScaleDimensions = new SizeF(6f, 13f);
			base.AutoScaleMode = AutoScaleMode.Font;
			base.AutoSize = true;
			base.AutoSizeMode = AutoSizeMode.GrowAndShrink;
			Controls.Add(voltageControlPanel);
			Controls.Add(voltageWarningPanel);
			Controls.Add(speedPanel);
			base.MaximumSize = new Size(630, 0);
			base.MinimumSize = new Size(630, 0);
			base.Size = new Size(630, 407);
			ResumeLayout(false);
			PerformLayout();
		}
	}
	/// <summary>
	/// A static notice made of a 48x48 icon, a bold title and an info label, with both texts taken
	/// from resource keys.
	/// </summary>
	public class VoltageWarningPanel : Box
	{
		private IContainer components = null;

		private garvetraLabel warningTitleLabel;

		private garvetraLabel warningInfoLabel;

		private garvetraPictureBox warningPictureBox;

		public VoltageWarningPanel()
		{
			InitializeComponent();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			warningTitleLabel = new garvetraLabel();
			warningInfoLabel = new garvetraLabel();
			warningPictureBox = new garvetraPictureBox();
			((System.ComponentModel.ISupportInitialize)warningPictureBox).BeginInit();
			SuspendLayout();
			warningTitleLabel.AutoSize = true;
			warningTitleLabel.OffsetY = 5;
			warningTitleLabel.AnchorControl = warningInfoLabel;
			warningTitleLabel.Placement = garvetraLabel.TooltipPlacement.Below;
			warningTitleLabel.Font = new Font("Verdana", 8.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
			warningTitleLabel.ForeColor = Color.RoyalBlue;
			warningTitleLabel.Location = new Point(54, 2);
			warningTitleLabel.MaximumSize = new Size(430, 0);
			warningTitleLabel.RightToLeft = RightToLeft.No;
			warningTitleLabel.Size = new Size(201, 13);
			warningTitleLabel.TabIndex = 24;
			warningTitleLabel.TextKey = "CPU_CONTROL_VOLTAGE_WARNING";
			warningInfoLabel.AutoSize = true;
			warningInfoLabel.Font = new Font("Verdana", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
			warningInfoLabel.ForeColor = Color.CornflowerBlue;
			warningInfoLabel.Location = new Point(54, 20);
			warningInfoLabel.MaximumSize = new Size(430, 0);
			warningInfoLabel.RightToLeft = RightToLeft.No;
			warningInfoLabel.Size = new Size(403, 39);
			warningInfoLabel.TabIndex = 25;
			warningInfoLabel.TextKey = "CPU_CONTROL_VOLTAGE_WARNING_INFO";
			warningPictureBox.Image = global::TALVALIX.CPU_PerformanceControl_Images.cpu_warning;
			warningPictureBox.Location = new Point(0, 0);
			warningPictureBox.Size = new Size(48, 48);
			warningPictureBox.SizeMode = PictureBoxSizeMode.AutoSize;
			warningPictureBox.TabIndex = 227;
			warningPictureBox.TabStop = false;
			warningPictureBox.ToolTipTextKey = "CPU_CONTROL_VOLTAGE_WARNING";
			base.AutoScaleDimensions = new SizeF(6f, 13f);
			base.AutoScaleMode = AutoScaleMode.Font;
			base.AutoSize = true;
			base.AutoSizeMode = AutoSizeMode.GrowAndShrink;
			Controls.Add(warningPictureBox);
			Controls.Add(warningInfoLabel);
			Controls.Add(warningTitleLabel);
			base.Size = new Size(460, 59);
			((System.ComponentModel.ISupportInitialize)warningPictureBox).EndInit();
			ResumeLayout(false);
			PerformLayout();
		}
	}
}
