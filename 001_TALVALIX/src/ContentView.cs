/*
 * A fixed 656x480 view that places three auto-sizing panels and a 150x150 image inside a docked
 * scrolling panel, and tracks whether it is active so refreshes stop once it has been removed.
 */
using System.Drawing;
using System.Windows.Forms;

namespace TALVALIX
{
    public class ContentView : Box
    {
        
        
        private System.ComponentModel.IContainer components;
        
        private TooltipPanel mainPanel;
        
        private TooltipPanel imagePanel;
        
        private NhcProFeaturesPanel listPanel;
        
        private LicenceLinkPanel tablePanel;
        
        private KeyInfoPanel keyInfoPanel;
        
        private bool isActive;
        
        private bool isRefreshing;
        
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        
        /// <summary>
        /// Layout stays suspended while the child panels are configured and resumes once at the
        /// end.
        /// </summary>
        private void InitializeComponent()
        {
            mainPanel = new TooltipPanel();
            keyInfoPanel = new KeyInfoPanel();
            tablePanel = new LicenceLinkPanel();
            listPanel = new NhcProFeaturesPanel();
            imagePanel = new TooltipPanel();
            mainPanel.SuspendLayout();
            this.SuspendLayout();
            mainPanel.AutoScroll = true;
            mainPanel.Controls.Add(imagePanel);
            mainPanel.Controls.Add(keyInfoPanel);
            mainPanel.Controls.Add(tablePanel);
            mainPanel.Controls.Add(listPanel);
            mainPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            mainPanel.Location = new System.Drawing.Point(0, 0);
            mainPanel.Size = new System.Drawing.Size(656, 480);
            mainPanel.TabIndex = 17;
            this.keyInfoPanel.AutoSize = true;
            this.keyInfoPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.keyInfoPanel.Location = new System.Drawing.Point(0, 391);
            this.keyInfoPanel.MaximumSize = new System.Drawing.Size(622, 0);
            this.keyInfoPanel.MinimumSize = new System.Drawing.Size(622, 10);
            this.keyInfoPanel.Size = new System.Drawing.Size(622, 187);
            this.keyInfoPanel.TabIndex = 256;
            this.tablePanel.AutoSize = true;
            this.tablePanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tablePanel.VerticalOffset = 25;
            this.tablePanel.AttachedControl = this.keyInfoPanel;
            this.tablePanel.Side = UserControlExt.AttachSide.Bottom;
            this.tablePanel.Location = new System.Drawing.Point(0, 294);
            this.tablePanel.Size = new System.Drawing.Size(622, 72);
            this.tablePanel.TabIndex = 255;
            this.listPanel.AutoSize = true;
            this.listPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.listPanel.VerticalOffset = 25;
            this.listPanel.AttachedControl = this.tablePanel;
            this.listPanel.Side = UserControlExt.AttachSide.Bottom;
            this.listPanel.Location = new System.Drawing.Point(0, 0);
            this.listPanel.Size = new System.Drawing.Size(461, 269);
            this.listPanel.TabIndex = 254;
            this.imagePanel.BackColor = System.Drawing.Color.White;
            this.imagePanel.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.imagePanel.Location = new System.Drawing.Point(480, 80);
            this.imagePanel.Size = new System.Drawing.Size(150, 150);
            this.imagePanel.TabIndex = 11;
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
        
        public bool IsActive {
            get {
                return isActive;
            }
        }
        
        public ContentView()
        {
            InitializeComponent();
            // This runs after InitializeComponent, because imagePanel only exists once that has
            // run.
            imagePanel.BackgroundImage = Main_talvaLixResource.info2;
            isActive = true;
        }
        
        public override void Remove()
        {
            // The flag is cleared before disposing, so any later nhcRefresh call does nothing.
            isActive = false;
            base.Dispose();
        }
        
        public override void nhcRefresh()
        {
            // A refresh is skipped when the view has been removed or a refresh is already under
            // way.
            if (isActive && !isRefreshing) {
                isRefreshing = true;
                isRefreshing = false;
            }
        }
    }
}
