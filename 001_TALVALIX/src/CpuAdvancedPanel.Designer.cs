using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;

namespace TALVALIX
{
    partial class CpuAdvancedPanel
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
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
            this.containerPanel = new TooltipPanel();
            this.cpuImagePanel = new TooltipPanel();
            this.advancedFeaturesPanel = new CpuAdvancedFeaturesForm();
            this.featuresTablePanel = new CpuInfoControl();
            this.detailsPanel = new CpuControlScreen();
            this.titleLabel = new garvetraLabel();
            this.clockPanel = new CpuClockPanel();
            this.containerPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // containerPanel
            // 
            this.containerPanel.AutoScroll = true;
            this.containerPanel.Controls.Add(this.cpuImagePanel);
            this.containerPanel.Controls.Add(this.advancedFeaturesPanel);
            this.containerPanel.Controls.Add(this.featuresTablePanel);
            this.containerPanel.Controls.Add(this.detailsPanel);
            this.containerPanel.Controls.Add(this.titleLabel);
            this.containerPanel.Controls.Add(this.clockPanel);
            this.containerPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.containerPanel.Location = new System.Drawing.Point(0, 0);
            this.containerPanel.Size = new System.Drawing.Size(656, 480);
            this.containerPanel.TabIndex = 17;
            // 
            // cpuImagePanel
            // 
            this.cpuImagePanel.BackColor = System.Drawing.Color.White;
            this.cpuImagePanel.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.cpuImagePanel.Location = new System.Drawing.Point(480, 80);
            this.cpuImagePanel.Size = new System.Drawing.Size(150, 150);
            this.cpuImagePanel.TabIndex = 11;
            // 
            // advancedFeaturesPanel
            // 
            this.advancedFeaturesPanel.AutoSize = true;
            this.advancedFeaturesPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.advancedFeaturesPanel.BackColor = System.Drawing.Color.White;
            this.advancedFeaturesPanel.Side = UserControlExt.AttachSide.Top | UserControlExt.AttachSide.Left;
            this.advancedFeaturesPanel.Location = new System.Drawing.Point(0, 575);
            this.advancedFeaturesPanel.MaximumSize = new System.Drawing.Size(480, 0);
            this.advancedFeaturesPanel.MinimumSize = new System.Drawing.Size(480, 0);
            this.advancedFeaturesPanel.Padding = new System.Windows.Forms.Padding(0, 0, 0, 20);
            this.advancedFeaturesPanel.Size = new System.Drawing.Size(480, 71);
            this.advancedFeaturesPanel.TabIndex = 19;
            // 
            // featuresTablePanel
            // 
            this.featuresTablePanel.AutoSize = true;
            this.featuresTablePanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.featuresTablePanel.BackColor = System.Drawing.Color.White;
            this.featuresTablePanel.AttachedControl = this.advancedFeaturesPanel;
            this.featuresTablePanel.Side = UserControlExt.AttachSide.Top | UserControlExt.AttachSide.Left;
            this.featuresTablePanel.Location = new System.Drawing.Point(0, 278);
            this.featuresTablePanel.MaximumSize = new System.Drawing.Size(630, 0);
            this.featuresTablePanel.MinimumSize = new System.Drawing.Size(630, 0);
            this.featuresTablePanel.Size = new System.Drawing.Size(630, 297);
            this.featuresTablePanel.TabIndex = 18;
            // 
            // detailsPanel
            // 
            this.detailsPanel.AutoSize = true;
            this.detailsPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.detailsPanel.BackColor = System.Drawing.Color.White;
            this.detailsPanel.AttachedControl = this.featuresTablePanel;
            this.detailsPanel.Side = UserControlExt.AttachSide.Top | UserControlExt.AttachSide.Left;
            this.detailsPanel.Location = new System.Drawing.Point(0, 126);
            this.detailsPanel.MaximumSize = new System.Drawing.Size(630, 0);
            this.detailsPanel.MinimumSize = new System.Drawing.Size(630, 0);
            this.detailsPanel.Size = new System.Drawing.Size(630, 152);
            this.detailsPanel.TabIndex = 17;
            // 
            // titleLabel
            // 
            this.titleLabel.AutoSize = true;
            this.titleLabel.Font = new System.Drawing.Font("Verdana", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.titleLabel.ForeColor = System.Drawing.Color.CornflowerBlue;
            this.titleLabel.Location = new System.Drawing.Point(0, 0);
            this.titleLabel.Size = new System.Drawing.Size(230, 18);
            this.titleLabel.TabIndex = 15;
            this.titleLabel.TextKey = "CPU_ADVANCED_TITLE";
            // 
            // clockPanel
            // 
            this.clockPanel.AutoSize = true;
            this.clockPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.clockPanel.BackColor = System.Drawing.Color.White;
            this.clockPanel.AttachedControl = this.detailsPanel;
            this.clockPanel.Side = UserControlExt.AttachSide.Top | UserControlExt.AttachSide.Left;
            this.clockPanel.Location = new System.Drawing.Point(0, 38);
            this.clockPanel.MaximumSize = new System.Drawing.Size(630, 0);
            this.clockPanel.MinimumSize = new System.Drawing.Size(630, 0);
            this.clockPanel.Size = new System.Drawing.Size(630, 88);
            this.clockPanel.TabIndex = 20;
            // 
            // CpuAdvancedPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.Controls.Add(this.containerPanel);
            this.MaximumSize = new System.Drawing.Size(656, 480);
            this.MinimumSize = new System.Drawing.Size(656, 480);
            this.Size = new System.Drawing.Size(656, 480);
            this.containerPanel.ResumeLayout(false);
            this.containerPanel.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion

        private TooltipPanel containerPanel;
        private garvetraLabel titleLabel;
        private TooltipPanel cpuImagePanel;
        private CpuInfoControl featuresTablePanel;
        private CpuControlScreen detailsPanel;
        private CpuAdvancedFeaturesForm advancedFeaturesPanel;
        private CpuClockPanel clockPanel;
    }
}
