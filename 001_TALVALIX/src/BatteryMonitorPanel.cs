/*
 * Links four fixed designer checkboxes to the battery items for charge percentage, full capacity,
 * discharge rate and discharge runtime. SetupCheckBox looks up each item by code, sets its tag and
 * checked state, and hooks the toggle handler. It disables or hides a box whose item is missing or
 * unavailable. When not restricted and at least one item is usable, BuildItems hands the boxes to
 * ControlStacker to arrange them. Toggling works as in the ACPI panel: update the item's state,
 * then SetLayout, then SyncMonitoringState.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using DORBEZO;

namespace TALVALIX
{
	public class BatteryMonitorPanel : Box
	{
		private const int NotMeasured = -1;

		private int separatorHeight = NotMeasured;

		public override bool ShowLabelLine
		{
			set
			{
				// Caches the designer height once so repeated calls never halve an already halved
				// size.
				if (separatorHeight == NotMeasured)
					separatorHeight = separatorLabel.MinimumSize.Height;

				var size = value ? new Size(separatorLabel.MinimumSize.Width, separatorHeight) : new Size(separatorLabel.MinimumSize.Width, separatorHeight / 2);

				separatorLabel.MinimumSize = size;
				separatorLabel.MaximumSize = size;

				separatorLabel.Visible = value;
			}

			get
			{
				return separatorLabel.Visible;
			}
		}

		public override bool ShouldSerializeShowLabelLine()
		{
			return false;
		}

		private bool hasContent;
		public bool HasContent
		{
			get
			{
				return hasContent;
			}
		}

		private MONITORING statusMonitoring;
		private bool restricted;

		public BatteryMonitorPanel(MONITORING status_monitoring, bool restricted)
		{
			InitializeComponent();
			statusMonitoring = status_monitoring;
			this.restricted = restricted;

			this.SuspendLayout();

			hasContent = BuildItems();

			this.ResumeLayout(false);
		}

		private bool BuildItems()
		{
			// Counts only items that were found and are not NotAvailable.
			var count = 0;

			SetupCheckBox(chargeCheckBox, DORBEZO.Definitions.style_data_ids.BATTERY_CHARGE_PERCENTAGE, ref count);
			SetupCheckBox(capacityCheckBox, DORBEZO.Definitions.style_data_ids.BATTERY_FULL_CAPACITY, ref count);
			SetupCheckBox(rateCheckBox, DORBEZO.Definitions.style_data_ids.BATTERY_DISCHARGE_RATE, ref count);
			SetupCheckBox(runtimeCheckBox, DORBEZO.Definitions.style_data_ids.BATTERY_DISCHARGE_RUNTIME, ref count);

			// In restricted mode boxes are disabled rather than hidden, so no restacking happens.
			if (restricted)
				return true;

			if (count == 0)
				return false;

			// Reached only when at least one battery item is usable.
			var stacker = new TALVALIX.ControlStacker(chargeCheckBox, capacityCheckBox, runtimeCheckBox, separatorLabel);
			stacker.AddIfVisible(chargeCheckBox);
			stacker.AddIfVisible(capacityCheckBox);
			stacker.AddIfVisible(rateCheckBox);
			stacker.AddIfVisible(runtimeCheckBox);
			stacker.ArrangeControls();

			return true;
		}

		private void SetupCheckBox(ControlCheckBox checkBox, DORBEZO.Definitions.style_data_ids itemType, ref int count)
		{
			int i;

			// Only the first item with a matching code is used.
			for (i = 0; i < statusMonitoring.MonitorItems.Count; ++i)
			{
				if (statusMonitoring.MonitorItems[i].code == itemType)
				{
					// An unavailable item is neither counted nor tagged, and the handler is not
					// hooked up.
					if (statusMonitoring.MonitorItems[i].State == DORBEZO.Monitoring.ItemState.NotAvailable)
					{
						if (restricted)
							checkBox.Enabled = false;
						else
							checkBox.Visible = false;

						return;
					}

					++count;
					checkBox.Tag = i;

					if (statusMonitoring.MonitorItems[i].State != DORBEZO.Monitoring.ItemState.Enabled)
					{
						checkBox.Checked = false;
					}
					else
					{
						checkBox.Checked = true;
					}

					checkBox.CheckedChanged += OnItemCheckedChanged;
					return;
				}
			}

			// No item has this code, so the box stays visible but disabled and uncounted.
			checkBox.Enabled = false;
		}

		private void OnItemCheckedChanged(object sender, System.EventArgs e)
		{
			ControlCheckBox checkBox;
			int index;

			checkBox = (ControlCheckBox)sender;

			// Boxes that never matched an item keep a null Tag.
			if (checkBox.Tag == null)
				return;

			index = (int)checkBox.Tag;

			if (!checkBox.Checked)
			{
				statusMonitoring.MonitorItems[index].State = DORBEZO.Monitoring.ItemState.Disabled;
			}
			else
			{
				statusMonitoring.MonitorItems[index].State = DORBEZO.Monitoring.ItemState.Enabled;
			}

			// The state is written into the item before SetLayout persists it.
			Backend.Connection.Accessors.LayoutState.SetLayout(statusMonitoring.MonitorItems[index], true, true);

			statusMonitoring.SyncMonitoringState();
		}

		#region Dispose

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
					components.Dispose();
			}

			base.Dispose(disposing);
		}
		#endregion

		#region Component Designer generated code

		private IContainer components;
		private ControlCheckBox runtimeCheckBox;
		private ControlCheckBox capacityCheckBox;
		private ControlCheckBox chargeCheckBox;
		private Label separatorLabel;
		private garvetraLabel titleLabel;
		private garvetraPictureBox statusPicture;
		private ControlCheckBox rateCheckBox;

		private void InitializeComponent()
		{
			this.runtimeCheckBox = new ControlCheckBox();
			this.capacityCheckBox = new ControlCheckBox();
			this.chargeCheckBox = new ControlCheckBox();
			this.titleLabel = new garvetraLabel();
			this.rateCheckBox = new ControlCheckBox();
			this.statusPicture = new garvetraPictureBox();
			this.separatorLabel = new Label();
			((System.ComponentModel.ISupportInitialize)(this.statusPicture)).BeginInit();
			this.SuspendLayout();
			// 
			// runtimeCheckBox
			// 
			this.runtimeCheckBox.AutoSize = true;
			this.runtimeCheckBox.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.runtimeCheckBox.ForeColor = System.Drawing.Color.DarkTurquoise;
			this.runtimeCheckBox.Location = new System.Drawing.Point(57, 79);
			this.runtimeCheckBox.Size = new System.Drawing.Size(79, 17);
			this.runtimeCheckBox.TabIndex = 264;
			this.runtimeCheckBox.MetaField = "BATTERY_RUNTIME";
			this.runtimeCheckBox.UseVisualStyleBackColor = true;
			// 
			// capacityCheckBox
			// 
			this.capacityCheckBox.AutoSize = true;
			this.capacityCheckBox.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.capacityCheckBox.ForeColor = System.Drawing.Color.DarkTurquoise;
			this.capacityCheckBox.Location = new System.Drawing.Point(57, 41);
			this.capacityCheckBox.Size = new System.Drawing.Size(82, 17);
			this.capacityCheckBox.TabIndex = 263;
			this.capacityCheckBox.MetaField = "TEXT_CAPACITY";
			this.capacityCheckBox.UseVisualStyleBackColor = true;
			// 
			// chargeCheckBox
			// 
			this.chargeCheckBox.AutoSize = true;
			this.chargeCheckBox.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.chargeCheckBox.ForeColor = System.Drawing.Color.DarkTurquoise;
			this.chargeCheckBox.Location = new System.Drawing.Point(57, 22);
			this.chargeCheckBox.Size = new System.Drawing.Size(72, 17);
			this.chargeCheckBox.TabIndex = 262;
			this.chargeCheckBox.MetaField = "BATTERY_CHARGE";
			this.chargeCheckBox.UseVisualStyleBackColor = true;
			// 
			// titleLabel
			// 
			this.titleLabel.AutoSize = true;
			this.titleLabel.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline);
			this.titleLabel.ForeColor = System.Drawing.Color.CornflowerBlue;
			this.titleLabel.Location = new System.Drawing.Point(54, 2);
			this.titleLabel.Size = new System.Drawing.Size(128, 13);
			this.titleLabel.TabIndex = 260;
			this.titleLabel.TextKey = "MONITORING_BATTERY_TITLE";
			// 
			// rateCheckBox
			// 
			this.rateCheckBox.AutoSize = true;
			this.rateCheckBox.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.rateCheckBox.ForeColor = System.Drawing.Color.DarkTurquoise;
			this.rateCheckBox.Location = new System.Drawing.Point(57, 60);
			this.rateCheckBox.Size = new System.Drawing.Size(377, 17);
			this.rateCheckBox.TabIndex = 270;
			this.rateCheckBox.MetaField = "BATTERY_RATE";
			this.rateCheckBox.UseVisualStyleBackColor = true;
			// 
			// statusPicture
			// 
			this.statusPicture.Image = global::TALVALIX.Battery_Images.battery_status;
			this.statusPicture.Location = new System.Drawing.Point(0, 0);
			this.statusPicture.Size = new System.Drawing.Size(42, 42);
			this.statusPicture.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
			this.statusPicture.TabIndex = 269;
			this.statusPicture.TabStop = false;
			this.statusPicture.ToolTipTextKey = "MONITORING_BATTERY_TITLE";
			// 
			// separatorLabel
			// 
			this.separatorLabel.AutoSize = true;
			this.separatorLabel.Image = global::TALVALIX.Main_Images.orange_line;
			this.separatorLabel.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.separatorLabel.Location = new System.Drawing.Point(58, 99);
			this.separatorLabel.MaximumSize = new System.Drawing.Size(230, 46);
			this.separatorLabel.MinimumSize = new System.Drawing.Size(230, 46);
			this.separatorLabel.Size = new System.Drawing.Size(230, 46);
			this.separatorLabel.TabIndex = 261;
			// 
			// BatteryMonitorPanel
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.AutoSize = true;
			this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.Controls.Add(this.rateCheckBox);
			this.Controls.Add(this.statusPicture);
			this.Controls.Add(this.runtimeCheckBox);
			this.Controls.Add(this.capacityCheckBox);
			this.Controls.Add(this.chargeCheckBox);
			this.Controls.Add(this.separatorLabel);
			this.Controls.Add(this.titleLabel);
			this.MaximumSize = new System.Drawing.Size(480, 0);
			this.MinimumSize = new System.Drawing.Size(480, 0);
			this.Size = new System.Drawing.Size(480, 145);
			((System.ComponentModel.ISupportInitialize)(this.statusPicture)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion
	}
}
