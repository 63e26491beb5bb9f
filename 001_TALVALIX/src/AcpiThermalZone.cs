/*
 * Hosts a collapsible thermal-zone section: a zone list, a button that opens or focuses a separate
 * zone info window, and a combo box for picking which zone carries the CPU temperature. The
 * constructor sizes the layout from the zone lines, fills the combo box from the stored selection
 * and visibility flags, and wires the button. The combo box's change handler writes the chosen
 * zone index back to the same config entry. nhcRefresh pushes new data into the list and the open
 * info window.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
namespace TALVALIX
{
	public class AcpiThermalZone : Box
	{
		public bool expanded{get {return m_bExpanded;}}
		public AcpiThermalZone()
		{
			InitializeComponent();
			SuspendLayout();
				LanguageChange();
			ResumeLayout();
			initEvents();
			// The resizer is created only after LanguageChange has changed the panel's
			// ExpandedSize, so it sees the final size.
			m_localexpander = new DropDownResizer(this.m_ExpandPanel,this.m_TZ,this.m_ExpandPanel.Location.X, false);
			m_bExpanded = true;
		}
		protected override void OnLoad(EventArgs e) 
		{
            base.OnLoad(e);
			// The layout is refreshed after the base load has run.
			m_localexpander.UpdateLayout();
		}
		public override void nhcRefresh()
		{
			// m_bRunning keeps a second call from starting while a refresh is under way; nothing
			// is refreshed while collapsed.
			if (m_bExpanded && !m_bRunning)
			{
			   m_bRunning = true;
			   this.m_TZ.RefreshData();
			   if (ThermalZoneInfoForm.WindowHelper.IsActive)
			   {
				  ThermalZoneInfoForm t_window = (ThermalZoneInfoForm)ThermalZoneInfoForm.WindowHelper.BoundForm;
				  t_window.UpdateTZData();
			   }
			   m_bRunning = false;
			}
		}
		private void LanguageChange()
		{
			// The list, the panel and the combo box all grow or move by the same height, so the
			// combo box stays below the list.
			if (m_TZ.copiedLines.Count > 0)
			{
				int height = m_TZ.list_view_size();
				this.m_TZ.Height += height;
				this.m_ExpandPanel.ExpandedSize  += height;
				this.m_ThermalWithCpuTemp.Top += height;
				if (Backend.Connection.Accessors.ConfigStore.ListState.HasItems)
					changeCpuZone();
				else
					disableCpuZone();
			}
			else
				disableCpuZone();
		}
		
		private void initEvents()
		{
			m_ExpandButton.Click += new System.EventHandler(this.m_ExpandButton_Click);
		}
		#region Events Handlers
		/// <summary>
		/// Only one info window is used: if one is already bound it is brought forward; otherwise a
		/// new one is shown with this control as its owner.
		/// </summary>
		private void m_ExpandButton_Click(object sender, System.EventArgs e)
		{
			if (ThermalZoneInfoForm.WindowHelper.IsActive)
				Windowing.WindowHost.Activate(ThermalZoneInfoForm.WindowHelper.BoundForm);
			else
			{
				ThermalZoneInfoForm t_window = new ThermalZoneInfoForm(this);
				t_window.Show(this);
				t_window.BringToFront();
			}
		}
		#endregion
		#region make CPU zone comboBox
		/* private methods*/
			private void disableCpuZone()
			{
				// The combo box is left disabled, holding one translated item that is selected.
				this.m_ThermalWithCpuTemp.Enabled = false;
				this.m_ThermalWithCpuTemp.Items = new string[]{Translation.Translate("ACPI_TZ_CPU_TEMP_NONE")};
				this.m_ThermalWithCpuTemp.SelectedIndex = 0;
			}
			private void changeCpuZone()
			{
				// The stored Count is the index of the chosen zone in copiedLines, and Flags holds
				// one visibility flag per line. Hidden lines are left out of the combo box, so
				// selIndex counts only the visible lines before that index. Example: flags [true,
				// false, true] with index 2 gives items [line0, line2] and selIndex 1. If the
				// chosen line is hidden and no visible line follows it, the combo box is disabled.
				int index = Backend.Connection.Accessors.ConfigStore.ListState.Count;
				if (index < m_TZ.copiedLines.Count)
				{
					var sel = Backend.Connection.Accessors.ConfigStore.ListState.Flags;
					if (sel == null || sel.Count != m_TZ.copiedLines.Count)
					{
						disableCpuZone();
						return;
					}
					
				   var tmp = new List<String>(0);
					int i = 0;
					int selIndex = 0;
					while (i < sel.Count)
					{
						if (i == index) selIndex = tmp.Count;
						if (!sel[i]) { i++; continue; } //! user wants to hide the thermal zone
						tmp.Add(m_TZ.copiedLines[i]);
						i++;
					}
					if (selIndex >= tmp.Count)
					{
						disableCpuZone();
						return;
					}
					this.m_ThermalWithCpuTemp.Items = tmp.ToArray();
					this.m_ThermalWithCpuTemp.SelectedIndex = selIndex;
					this.m_ThermalWithCpuTemp.DefaultIndex = selIndex;
					this.m_ThermalWithCpuTemp.ShowDefaultButton = true;
					// The handler is attached only on this path, so a disabled combo box saves no
					// choice.
					this.m_ThermalWithCpuTemp.ValueChanged += new EventHandler(m_ThermalWithCpuTemp_SelectIndexChanged);
				}
				else
				   disableCpuZone();
				return;
			}
		   private void m_ThermalWithCpuTemp_SelectIndexChanged(object sender, EventArgs e)
		   {
				int index = 0;
				// The chosen text is mapped back to its index in copiedLines; if lines repeat, the
				// first match is stored, and nothing is stored when there is no match.
				string selected_item = m_ThermalWithCpuTemp.SelectedItem;
			while (index < m_TZ.copiedLines.Count)
			{
				if (selected_item != m_TZ.copiedLines[index]) { index++; continue; }
				Backend.Connection.Accessors.ConfigStore.ListState.Count = index;
				break;
			}
			return;
		   }
		#endregion
		#region Dispose
		protected override void Dispose(bool disposing)
		{
			if(disposing && (components != null)) components.Dispose();
			base.Dispose(disposing);
		}
		#region windows from components
		private System.ComponentModel.IContainer components = null;
		#endregion
		#endregion
		#region Fields
		private bool m_bExpanded;
		private bool m_bRunning;
		private DropDownResizer m_localexpander;
		#endregion
		#region from Designer code
		private garvetraLabel m_TZ_Description;
		private CollapsiblePanel m_ExpandPanel;
		private ThermalZoneView m_TZ;
		private LinkComboBox m_ThermalWithCpuTemp;
		private garvetraPictureBox m_ExpandButton;
		private void InitializeComponent()
		{
			this.m_TZ_Description = new garvetraLabel();
			this.m_ExpandButton = new garvetraPictureBox();
			this.m_ExpandPanel = new CollapsiblePanel();
			this.m_TZ = new ThermalZoneView();
			this.m_ThermalWithCpuTemp = new LinkComboBox();
			((System.ComponentModel.ISupportInitialize)(this.m_ExpandButton)).BeginInit();
			this.m_ExpandPanel.SuspendLayout();
			this.SuspendLayout();
			this.m_TZ_Description.AutoSize = true;
			this.m_TZ_Description.OffsetY = 8;
			this.m_TZ_Description.AnchorControl = this.m_ExpandButton;
			this.m_TZ_Description.Placement = garvetraLabel.TooltipPlacement.Below;
			this.m_TZ_Description.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.m_TZ_Description.ForeColor = System.Drawing.Color.LightSkyBlue;
			this.m_TZ_Description.Location = new System.Drawing.Point(0, 0);
			this.m_TZ_Description.MaximumSize = new System.Drawing.Size(630, 0);
			this.m_TZ_Description.Size = new System.Drawing.Size(478, 14);
			this.m_TZ_Description.TabIndex = 29;
			this.m_TZ_Description.TextKey = "ACPI_TZ_DESCRIPTION";
			this.m_ExpandButton.Cursor = System.Windows.Forms.Cursors.Hand;
			this.m_ExpandButton.OffsetX = 8;
			this.m_ExpandButton.AnchorControl = this.m_ExpandPanel;
			this.m_ExpandButton.Image = Hardware_Info_Images.TZ;
			this.m_ExpandButton.Location = new System.Drawing.Point(0, 22);
			this.m_ExpandButton.Size = new System.Drawing.Size(32, 32);
			this.m_ExpandButton.TabIndex = 30;
			this.m_ExpandButton.TabStop = false;
			this.m_ExpandButton.ToolTipTextKey = "HARDWARE_INFO_SHOW_TZ_WINDOW";
			this.m_ExpandPanel.Controls.Add(this.m_TZ);
			this.m_ExpandPanel.Controls.Add(this.m_ThermalWithCpuTemp);
			this.m_ExpandPanel.ExpandedSize = 125;
			this.m_ExpandPanel.HeaderColor = System.Drawing.Color.CornflowerBlue;
			this.m_ExpandPanel.HeaderFont = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.m_ExpandPanel.Icon = Hardware_Info_Images.TZ_small;
			this.m_ExpandPanel.Location = new System.Drawing.Point(40, 22);
			this.m_ExpandPanel.SettingsKey = "HardwareInfoThermalZone";
			this.m_ExpandPanel.UseSettings = true;
			this.m_ExpandPanel.Size = new System.Drawing.Size(590, 125);
			this.m_ExpandPanel.TabIndex = 28;
			this.m_ExpandPanel.TextResourceKey = "ACPI_TZ_INFO";
			this.m_TZ.BackColor = System.Drawing.SystemColors.Window;
			this.m_TZ.Location = new System.Drawing.Point(13, 40);
			this.m_TZ.Size = new System.Drawing.Size(565, 50);
			this.m_TZ.TabIndex = 22;
			this.m_ThermalWithCpuTemp.AutoSize = true;
			this.m_ThermalWithCpuTemp.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.m_ThermalWithCpuTemp.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.m_ThermalWithCpuTemp.Location = new System.Drawing.Point(13, 96);
			this.m_ThermalWithCpuTemp.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
			this.m_ThermalWithCpuTemp.Size = new System.Drawing.Size(279, 20);
			this.m_ThermalWithCpuTemp.Items = new string[0];
			this.m_ThermalWithCpuTemp.TranslateItems = false;
			this.m_ThermalWithCpuTemp.TabIndex = 23;
			this.m_ThermalWithCpuTemp.TextKey = "ACPI_TZ_WITH_CPU_TEMP";
			this.m_ThermalWithCpuTemp.AllowInput = false;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.AutoSize = true;
			this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.Controls.Add(this.m_ExpandPanel);
			this.Controls.Add(this.m_TZ_Description);
			this.Controls.Add(this.m_ExpandButton);
			this.MaximumSize = new System.Drawing.Size(630, 0);
			this.MinimumSize = new System.Drawing.Size(630, 0);
			this.Size = new System.Drawing.Size(630, 150);
			((System.ComponentModel.ISupportInitialize)(this.m_ExpandButton)).EndInit();
			this.m_ExpandPanel.ResumeLayout(false);
			this.m_ExpandPanel.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion
	}
}
