/*
 * Hosts a scrolling container that fills the control and holds a background image box plus three
 * stacked panels. progressPanel attaches to the top of licensePanel, which attaches to the top of
 * keyInfoPanel, each with a vertical offset of 35. The active flag is set in the constructor and
 * cleared by Remove.
 */
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
namespace TALVALIX {
    //nhc info window
    public class ScrollHostPanel : Box {
		private bool active;
		private bool refreshing;
		//objs
		private IContainer components = null;
		///// controls      ..................................
		private TooltipPanel scrollPanel;
		private TooltipPanel backgroundPanel;
		private NhcProRegisteredPanel progressPanel;
		private OverviewPanel licensePanel;
		private KeyInfoPanel keyInfoPanel;
		//boolean start ..
		public bool IsActive { get { return active; } }
		//constructor
		public ScrollHostPanel() {
			InitializeComponent();
			backgroundPanel.BackgroundImage = TALVALIX.Main_talvaLixResource.infob2;
			active = true;
		}
		//bye
		public override void Remove() {
			// Clearing the flag before disposing makes nhcRefresh skip its body for a removed
			// panel.
			active = false;
			base.Dispose();
		}
		//ref
		public override void nhcRefresh() {
            if (active) {
				if (!refreshing) {
					refreshing = true;
					refreshing = false;
                }
            }
		}
		//disposing all objects
		protected override void Dispose(bool disposing) {
			if (disposing) {
				if (components != null) components.Dispose();
			} base.Dispose(disposing);
		}
		//initialize info objects
		private void InitializeComponent() {
			this.scrollPanel = new TooltipPanel();
		    this.backgroundPanel = new TooltipPanel();
		    this.keyInfoPanel = new KeyInfoPanel();
		    this.licensePanel = new OverviewPanel();
		    this.progressPanel = new NhcProRegisteredPanel();
		    this.scrollPanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// LauncherInfo
			// 
			this.scrollPanel.AutoScroll = true;
			this.scrollPanel.Controls.Add(this.backgroundPanel);
			this.scrollPanel.Controls.Add(this.keyInfoPanel);
			this.scrollPanel.Controls.Add(this.licensePanel);
			this.scrollPanel.Controls.Add(this.progressPanel);
			this.scrollPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.scrollPanel.Location = new System.Drawing.Point(0, 0);
			this.scrollPanel.Size = new System.Drawing.Size(656, 480);
			this.scrollPanel.TabIndex = 17;
			// 
			// LauncherInfo_Background
			// 
			this.backgroundPanel.BackColor = System.Drawing.Color.White;
			this.backgroundPanel.BackgroundImageLayout
			= System.Windows.Forms.ImageLayout.Stretch;
			this.backgroundPanel.Location = new System.Drawing.Point(480, 80);
			this.backgroundPanel.Size = new System.Drawing.Size(150, 150);
			this.backgroundPanel.TabIndex = 11;
			// 
			// protect
			// 
			this.keyInfoPanel.AutoSize = true;
			this.keyInfoPanel.AutoSizeMode
			= System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.keyInfoPanel.Location = new System.Drawing.Point(0, 298);
			this.keyInfoPanel.MaximumSize = new System.Drawing.Size(622, 0);
			this.keyInfoPanel.MinimumSize = new System.Drawing.Size(622, 10);
			this.keyInfoPanel.Size = new System.Drawing.Size(622, 187);
			this.keyInfoPanel.TabIndex = 264;
			// 
			// hid_app_dir_buttons
			// 
			this.licensePanel.AutoSize = true;
			this.licensePanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.licensePanel.VerticalOffset=35;
			this.licensePanel.AttachedControl=keyInfoPanel;
			this.licensePanel.Side = UserControlExt.AttachSide.Top;
			this.licensePanel.Location = new System.Drawing.Point(0, 181);
			this.licensePanel.Size = new System.Drawing.Size(460, 82);
			this.licensePanel.TabIndex = 263;
			// 
			// Progressions
			//
			this.progressPanel.AutoSize = true;
			this.progressPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.progressPanel.VerticalOffset=35;
            this.progressPanel.AttachedControl=licensePanel;
			this.progressPanel.Side = UserControlExt.AttachSide.Top;
			this.progressPanel.Location = new System.Drawing.Point(0, 0);
			this.progressPanel.Size = new System.Drawing.Size(553, 146);
			this.progressPanel.TabIndex = 262;
			// 
			// LauncherInfo_content
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.AutoScroll = true;
			this.Controls.Add(this.scrollPanel);
			this.MaximumSize = new System.Drawing.Size(656, 480);
			this.MinimumSize = new System.Drawing.Size(656, 480);
			this.Size = new System.Drawing.Size(656, 480);
			this.scrollPanel.ResumeLayout(false);
		    this.scrollPanel.PerformLayout();
		    this.ResumeLayout(false);
		}
	}
}
