/*
 * A fixed 656x480 battery view with a title, a stretched battery image and two child panels
 * stacked vertically. nhcRefresh passes to the status panel and then the detail panel, only while
 * the view is active and not already refreshing; Remove ends that.
 */
using System.Windows.Forms;
using System.Drawing;
using DORBEZO;

namespace TALVALIX
{
	public class BatteryPanel : Box
	{
		System.ComponentModel.IContainer
			components=null;
		TooltipPanel mainPanel;
		garvetraLabel titleLabel;
		TooltipPanel batteryImagePanel;
		BatteryStatusPanel statusPanel;
		BatteryInfo detailPanel;
		bool isActive=false;
		bool isRefreshing=false;
		//-------------------------------------------------------------
		protected override void Dispose(bool disposing)
		{
			if( disposing && (components != null) )
			{
				components.Dispose();
				components = null;
			}
			base.Dispose( disposing );
		}
		#region COMPONENT DESIGNER GENERATED SOURCE
		private void InitializeComponent()
		{
			mainPanel = new TooltipPanel();
			detailPanel = new BatteryInfo();
			statusPanel = new BatteryStatusPanel();
			titleLabel = new garvetraLabel();
			batteryImagePanel = new TooltipPanel();
			mainPanel.SuspendLayout();
			this.SuspendLayout();
			mainPanel.AutoScroll = true;
			mainPanel.Controls.Add(detailPanel);
			mainPanel.Controls.Add(statusPanel);
			mainPanel.Controls.Add(titleLabel);
			mainPanel.Controls.Add(batteryImagePanel);
			mainPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			mainPanel.Location = new System.Drawing.Point(0, 0);
			mainPanel.Size = new System.Drawing.Size(656, 480);
			mainPanel.TabIndex = 17;
			detailPanel.AutoSize = true;
			detailPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			detailPanel.BackColor = System.Drawing.Color.White;
			detailPanel.Location = new System.Drawing.Point(0, 212);
			detailPanel.MaximumSize = new System.Drawing.Size(480, 0);
			detailPanel.MinimumSize = new System.Drawing.Size(480, 0);
			detailPanel.Size = new System.Drawing.Size(480, 234);
			detailPanel.TabIndex = 17;
			statusPanel.AutoSize = true;
			statusPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			statusPanel.BackColor = System.Drawing.Color.White;
			statusPanel.VerticalOffset = 4;
			statusPanel.AttachedControl = detailPanel;
			statusPanel.Side = UserControlExt.AttachSide.Top;
			statusPanel.Location = new System.Drawing.Point(0, 38);
			statusPanel.MaximumSize = new System.Drawing.Size(480, 0);
			statusPanel.MinimumSize = new System.Drawing.Size(480, 0);
			statusPanel.Size = new System.Drawing.Size(480, 170);
			statusPanel.TabIndex = 16;
			titleLabel.AutoSize = true;
			titleLabel.Font = new System.Drawing.Font("Verdana", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			titleLabel.ForeColor = System.Drawing.Color.CornflowerBlue;
			titleLabel.Location = new System.Drawing.Point(0, 0);
			titleLabel.Size = new System.Drawing.Size(70, 18);
			titleLabel.TabIndex = 15;
			titleLabel.TextKey = "TEXT_BATTERY";
			batteryImagePanel.BackColor = System.Drawing.Color.White;
			batteryImagePanel.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			batteryImagePanel.Location = new System.Drawing.Point(480, 80);
			batteryImagePanel.Size = new System.Drawing.Size(150, 150);
			batteryImagePanel.TabIndex = 11;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.AutoScroll = true;
			this.Controls.Add(mainPanel);
			this.MaximumSize = new System.Drawing.Size(656, 480);
			this.MinimumSize = new System.Drawing.Size(656, 480);
			this.Size = new System.Drawing.Size(656, 480);
			mainPanel.ResumeLayout(false);
			mainPanel.PerformLayout();
			this.ResumeLayout(false);
		}
		#endregion
		public bool IsActive
		{get{return isActive;}}
		//--------------------------------------------
		public BatteryPanel()
		{
			InitializeComponent();
			batteryImagePanel.BackgroundImage=Main_talvaLixResource.battery2;
			isActive=true;
		}
		//-------------------------------------------------
		public override void Remove()
		{
			// Cleared before disposing, so any later nhcRefresh call does nothing.
			isActive=false;
			this.Dispose();
		}
		//-------------------------------------------------
		public override void nhcRefresh()
		{
			if (isActive)
			{
				if (!isRefreshing)
				{
					// Blocks a nested nhcRefresh from re-entering while the children update.
					isRefreshing=true;
					statusPanel.nhcRefresh();
					detailPanel.nhcRefresh();
					isRefreshing=false;
				}
			}
		}
	}
}
