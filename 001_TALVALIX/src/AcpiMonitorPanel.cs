/*
 * Builds one checkbox for each monitor item whose code is FLAG_RECORD, taking its text and group
 * header from the class entry that the item's ఊ field indexes in the session state. The designer's
 * groupLabel and itemCheckBox serve the first item. Each later item gets new controls that copy
 * their style and are stacked below the previous control, with a new header only when the group
 * changes. Ticking a box writes Enabled or Disabled back into its item, then calls SetLayout and
 * SyncMonitoringState. HasContent tells the caller whether any item was added, and it is always
 * true in restricted mode once entries exist.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace TALVALIX
{
	public class AcpiMonitorPanel : Box
	{
		private const int NotMeasured = -1;

		/// <summary>
		/// Holds the designer height of the separator, read on the first set. Without it, hiding
		/// twice would halve an already halved height (46 to 23, then 11).
		/// </summary>
		private int separatorHeight = NotMeasured;

		public override bool ShowLabelLine
		{
			set
			{
				if (separatorHeight == NotMeasured)
					separatorHeight = separatorLabel.MinimumSize.Height;

				// A hidden line keeps half the original height as spacing, so it takes 23 px
				// instead of 46.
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

		/// <summary>
		/// Returning false stops the designer from writing ShowLabelLine into generated code.
		/// </summary>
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

		public AcpiMonitorPanel(MONITORING status_monitoring, bool restricted)
		{
			InitializeComponent();
			statusMonitoring = status_monitoring;
			this.restricted = restricted;

			// Layout is suspended while BuildItems adds controls, and ResumeLayout(false) skips an
			// immediate relayout.
			this.SuspendLayout();

			hasContent = BuildItems();

			this.ResumeLayout(false);
		}

		private bool BuildItems()
		{
			var entries = Backend.Connection.Accessors.ConfigStore.SessionState.GetEntries();

			// Returns false even in restricted mode, because that check comes later.
			if (entries == null)
				return false;

			var count = 0;
			var lastGroup = -1;
			Control lastControl = null;

			for (var i = 0; i < statusMonitoring.MonitorItems.Count; ++i)
			{
				if (statusMonitoring.MonitorItems[i].code == DORBEZO.Definitions.style_data_ids.FLAG_RECORD)
				{
					// entryIndex and subIndex are used without range checks.
					var entryIndex = statusMonitoring.MonitorItems[i].ఊ;
					var subIndex = statusMonitoring.MonitorItems[i].ఋ;

					AddItem(i, entries[entryIndex], subIndex, ref count, ref lastGroup, ref lastControl);
				}
			}

			// Puts the separator 20 px left of the last control and 2 px below it. With no items
			// it keeps its designer position.
			if (lastControl != null)
				separatorLabel.Location = new System.Drawing.Point(lastControl.Left - 20, lastControl.Bottom + 2);

			if (restricted)
				return true;

			return count != 0;
		}

		/// <summary>
		/// count is incremented before the check, so count == 1 marks the first item. That item
		/// fills the designer controls and creates nothing new.
		/// </summary>
		private void AddItem(int itemIndex, DORBEZO.Definitions.ClassTable.ClassEntry entry, int subIndex, ref int count, ref int lastGroup, ref Control lastControl)
		{
			++count;

			if (count == 1)
			{
				lastGroup = entry.Group;
				groupLabel.Label.Text = entry.Definition.Description;
				groupLabel.PictureBox.Image = meter.GetIcon(entry.Definition.Icon);

				itemCheckBox.PureText = entry.Definition.Elements[subIndex].Description;
				itemCheckBox.Tag = itemIndex;

				if (restricted)
				{
					itemCheckBox.Enabled = false;
				}
				else
				{
					if (statusMonitoring.MonitorItems[itemIndex].State == DORBEZO.Monitoring.ItemState.Enabled)
						itemCheckBox.Checked = true;
					else
						itemCheckBox.Checked = false;
				}

				itemCheckBox.CheckedChanged += OnItemCheckedChanged;
				lastControl = itemCheckBox;
				return;
			}

			// Only the previous group is compared, so a group that comes back later gets a second
			// header.
			if (entry.Group != lastGroup)
			{
				lastGroup = entry.Group;

				var group = new garvetraTooltip();
				group.AutoSize = groupLabel.AutoSize;
				group.AutoSizeMode = groupLabel.AutoSizeMode;
				group.Font = groupLabel.Font;
				group.ForeColor = groupLabel.ForeColor;
				group.Locked = groupLabel.Locked;
				// The step is the designer gap between checkbox and header, 41 - 20 = 21 px below
				// the last control.
				group.Top = lastControl.Top + (itemCheckBox.Top - groupLabel.Top);
				group.Left = groupLabel.Left;
				group.Label.Text = entry.Definition.Description;
				group.PictureBox.Image = meter.GetIcon(entry.Definition.Icon);

				this.Controls.Add(group);
				lastControl = group;
			}

			var checkBox = new ControlCheckBox();
			checkBox.Font = itemCheckBox.Font;
			checkBox.ForeColor = itemCheckBox.ForeColor;
			checkBox.AutoSize = itemCheckBox.AutoSize;
			checkBox.UseVisualStyleBackColor = itemCheckBox.UseVisualStyleBackColor;

			checkBox.Top = lastControl.Top + (itemCheckBox.Top - groupLabel.Top);
			checkBox.Left = itemCheckBox.Left;
			checkBox.PureText = entry.Definition.Elements[subIndex].Description;
			checkBox.Tag = itemIndex;

			if (restricted)
			{
				checkBox.Enabled = false;
			}
			else
			{
				if (statusMonitoring.MonitorItems[itemIndex].State == DORBEZO.Monitoring.ItemState.Enabled)
					checkBox.Checked = true;
				else
					checkBox.Checked = false;
			}

			checkBox.CheckedChanged += OnItemCheckedChanged;
			this.Controls.Add(checkBox);
			lastControl = checkBox;
		}

		private void OnItemCheckedChanged(object sender, EventArgs e)
		{
			var checkBox = (ControlCheckBox)sender;

			// Tag is the item's index in MonitorItems, set when the box was filled.
			if (checkBox.Tag != null)
			{
				var index = (int)checkBox.Tag;

				if (checkBox.Checked)
				{
					statusMonitoring.MonitorItems[index].State = DORBEZO.Monitoring.ItemState.Enabled;
				}
				else
				{
					statusMonitoring.MonitorItems[index].State = DORBEZO.Monitoring.ItemState.Disabled;
				}

				// The item's state is changed before SetLayout and SyncMonitoringState see it.
				Backend.Connection.Accessors.LayoutState.SetLayout(statusMonitoring.MonitorItems[index], true, true);
				statusMonitoring.SyncMonitoringState();
			}
		}

		#region Dispose

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
				components.Dispose();

			base.Dispose(disposing);
		}
		#endregion

		#region Component Designer generated code

		private IContainer components;
		private garvetraPictureBox statusPicture;
		private Label separatorLabel;
		private garvetraLabel titleLabel;
		private ControlCheckBox itemCheckBox;
		private garvetraTooltip groupLabel;

		private void InitializeComponent()
		{
			this.groupLabel = new garvetraTooltip();
			this.itemCheckBox = new ControlCheckBox();
			this.titleLabel = new garvetraLabel();
			this.statusPicture = new garvetraPictureBox();
			this.separatorLabel = new Label();
			((System.ComponentModel.ISupportInitialize)(this.statusPicture)).BeginInit();
			this.SuspendLayout();
			// 
			// groupLabel
			// 
			this.groupLabel.AutoSize = true;
			this.groupLabel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.groupLabel.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold);
			this.groupLabel.ForeColor = System.Drawing.Color.DarkTurquoise;
			this.groupLabel.Label.AutoSize = true;
			this.groupLabel.Label.Cursor = System.Windows.Forms.Cursors.Default;
			this.groupLabel.Label.Location = new System.Drawing.Point(21, 3);
			this.groupLabel.Label.Margin = new System.Windows.Forms.Padding(0);
			this.groupLabel.Label.Size = new System.Drawing.Size(73, 13);
			this.groupLabel.Label.TabIndex = 1;
			this.groupLabel.Label.Text = "nhcLabel1";
			this.groupLabel.Location = new System.Drawing.Point(54, 20);
			this.groupLabel.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
			this.groupLabel.Padding = new System.Windows.Forms.Padding(2);
			this.groupLabel.PictureBox.Cursor = System.Windows.Forms.Cursors.Default;
			this.groupLabel.PictureBox.OffsetX = 2;
			this.groupLabel.PictureBox.OffsetY = 1;
			this.groupLabel.PictureBox.AnchorControl = this.groupLabel.Label;
			this.groupLabel.PictureBox.Image = global::TALVALIX.ACPI_Controls_Images.bug;
			this.groupLabel.PictureBox.Location = new System.Drawing.Point(3, 2);
			this.groupLabel.PictureBox.Margin = new System.Windows.Forms.Padding(0);
			this.groupLabel.PictureBox.Size = new System.Drawing.Size(16, 16);
			this.groupLabel.PictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
			this.groupLabel.PictureBox.TabIndex = 0;
			this.groupLabel.PictureBox.TabStop = false;
			this.groupLabel.Locked = true;
			this.groupLabel.Size = new System.Drawing.Size(96, 20);
			this.groupLabel.TabIndex = 275;
			// 
			// itemCheckBox
			// 
			this.itemCheckBox.AutoSize = true;
			this.itemCheckBox.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.itemCheckBox.ForeColor = System.Drawing.Color.DarkTurquoise;
			this.itemCheckBox.Location = new System.Drawing.Point(78, 41);
			this.itemCheckBox.Size = new System.Drawing.Size(34, 17);
			this.itemCheckBox.TabIndex = 273;
			this.itemCheckBox.PureText = "1";
			this.itemCheckBox.UseVisualStyleBackColor = true;
			// 
			// titleLabel
			// 
			this.titleLabel.AutoSize = true;
			this.titleLabel.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline);
			this.titleLabel.ForeColor = System.Drawing.Color.CornflowerBlue;
			this.titleLabel.Location = new System.Drawing.Point(54, 2);
			this.titleLabel.Size = new System.Drawing.Size(111, 13);
			this.titleLabel.TabIndex = 270;
			this.titleLabel.TextKey = "MONITORING_ACPI_TITLE";
			// 
			// statusPicture
			// 
			this.statusPicture.Image = global::TALVALIX.Status_Images.icecube;
			this.statusPicture.Location = new System.Drawing.Point(0, 0);
			this.statusPicture.Size = new System.Drawing.Size(48, 40);
			this.statusPicture.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
			this.statusPicture.TabIndex = 272;
			this.statusPicture.TabStop = false;
			this.statusPicture.ToolTipTextKey = "MONITORING_ACPI_TITLE";
			// 
			// separatorLabel
			// 
			this.separatorLabel.AutoSize = true;
			this.separatorLabel.Image = global::TALVALIX.Main_Images.orange_line;
			this.separatorLabel.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.separatorLabel.Location = new System.Drawing.Point(58, 61);
			this.separatorLabel.MaximumSize = new System.Drawing.Size(230, 46);
			this.separatorLabel.MinimumSize = new System.Drawing.Size(230, 46);
			this.separatorLabel.Size = new System.Drawing.Size(230, 46);
			this.separatorLabel.TabIndex = 271;
			// 
			// AcpiMonitorPanel
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.AutoSize = true;
			this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.Controls.Add(this.groupLabel);
			this.Controls.Add(this.itemCheckBox);
			this.Controls.Add(this.statusPicture);
			this.Controls.Add(this.separatorLabel);
			this.Controls.Add(this.titleLabel);
			this.MaximumSize = new System.Drawing.Size(480, 0);
			this.MinimumSize = new System.Drawing.Size(480, 0);
			this.Size = new System.Drawing.Size(480, 107);
			((System.ComponentModel.ISupportInitialize)(this.statusPicture)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion
	}
}
