/*
 * A fixed-width (480 px) Box panel that shows a locked image, an underlined title and an info
 * label, each text taken from a localization key, above an orange line image. It has no behaviour
 * beyond building these controls.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DORBEZO;

namespace TALVALIX
{
    /// <summary>
    /// Free version restriction notice control.
    /// </summary>
    
    public class MonitoringCoreControlAlertMaximumTemperature : Box
    {
        private IContainer components;

        private Label insLINE;

        private garvetraLabel insSUB_TITLE;

        private garvetraLabel insFREE_VERSION_INFO;

        private garvetraPictureBox insIMAGE;

        public MonitoringCoreControlAlertMaximumTemperature()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// The info label is anchored to insLINE with Below placement and a 4 px X offset, so
        /// insLINE is created before the label is configured.
        /// </summary>
        private void InitializeComponent()
        {
            this.insSUB_TITLE = new garvetraLabel();
            this.insIMAGE = new garvetraPictureBox();
            this.insLINE = new System.Windows.Forms.Label();
            this.insFREE_VERSION_INFO = new garvetraLabel();
            ((System.ComponentModel.ISupportInitialize)(this.insIMAGE)).BeginInit();
            this.SuspendLayout();
            // 
            // insSUB_TITLE
            // 
            this.insSUB_TITLE.AutoSize = true;
            this.insSUB_TITLE.Font = new System.Drawing.Font("Verdana", 8.25F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline))));
            this.insSUB_TITLE.ForeColor = System.Drawing.Color.CornflowerBlue;
            this.insSUB_TITLE.Location = new System.Drawing.Point(54, 2);
            this.insSUB_TITLE.Size = new System.Drawing.Size(164, 13);
            this.insSUB_TITLE.TabIndex = 253;
            this.insSUB_TITLE.TextKey = "MONITORING_FREE_VERSION_RESTRICTION";
            // 
            // insIMAGE
            // 
            this.insIMAGE.Image = ((System.Drawing.Image)(Status_Monitoring_Images.monitoring_locked));
            this.insIMAGE.Location = new System.Drawing.Point(0, 0);
            this.insIMAGE.Size = new System.Drawing.Size(48, 48);
            this.insIMAGE.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.insIMAGE.TabIndex = 252;
            this.insIMAGE.TabStop = false;
            this.insIMAGE.ToolTipTextKey = "MONITORING_FREE_VERSION_RESTRICTION";
            // 
            // insLINE
            // 
            this.insLINE.AutoSize = true;
            this.insLINE.Image = global::TALVALIX.Main_Images.orange_line;
            this.insLINE.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.insLINE.Location = new System.Drawing.Point(58, 61);
            this.insLINE.MaximumSize = new System.Drawing.Size(230, 46);
            this.insLINE.MinimumSize = new System.Drawing.Size(230, 46);
            this.insLINE.Size = new System.Drawing.Size(230, 46);
            this.insLINE.TabIndex = 254;
            // 
            // insFREE_VERSION_INFO
            // 
            this.insFREE_VERSION_INFO.AutoSize = true;
            this.insFREE_VERSION_INFO.OffsetX = 4;
            this.insFREE_VERSION_INFO.AnchorControl = this.insLINE;
            this.insFREE_VERSION_INFO.Placement = garvetraLabel.TooltipPlacement.Below;
            this.insFREE_VERSION_INFO.Font = new System.Drawing.Font("Verdana", 8.25F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold))), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.insFREE_VERSION_INFO.ForeColor = System.Drawing.Color.DarkTurquoise;
            this.insFREE_VERSION_INFO.Location = new System.Drawing.Point(54, 22);
            this.insFREE_VERSION_INFO.MaximumSize = new System.Drawing.Size(400, 0);
            this.insFREE_VERSION_INFO.Size = new System.Drawing.Size(399, 39);
            this.insFREE_VERSION_INFO.TabIndex = 255;
            this.insFREE_VERSION_INFO.TextKey = "MONITORING_FREE_VERSION_RESTRICTION_INFO";
            // 
            // MonitoringCoreControlAlertMaximumTemperature
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.Controls.Add(this.insFREE_VERSION_INFO);
            this.Controls.Add(this.insLINE);
            this.Controls.Add(this.insSUB_TITLE);
            this.Controls.Add(this.insIMAGE);
            this.MaximumSize = new System.Drawing.Size(480, 0);
            this.MinimumSize = new System.Drawing.Size(480, 0);
            this.Size = new System.Drawing.Size(480, 107);
            ((System.ComponentModel.ISupportInitialize)(this.insIMAGE)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
