/*
 * Shows a fixed 656×480 page holding a "Not available in this beta version." label and a stretched
 * SMART hard-disk picture inside a docked, scrolling panel. The constructor builds the controls,
 * sets the picture and raises _ControlStatus; Remove lowers it and disposes the panel. nhcRefresh
 * checks that flag and then _TimerStatus before its body, and nhcStatus exposes the flag so
 * callers can tell whether the panel is still live.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DORBEZO;

namespace TALVALIX
{
    public class SmartHardDiskPanel : Box
    {
        private System.ComponentModel.IContainer components;
        private TooltipPanel Scroll_Panel;
        private garvetraLabel SetNothingYet;
        private TooltipPanel nhcPanel1;
        private bool _ControlStatus = false;
        private bool _TimerStatus;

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
            this.Scroll_Panel = new TALVALIX.TooltipPanel();
            this.SetNothingYet = new TALVALIX.garvetraLabel();
            this.nhcPanel1 = new TALVALIX.TooltipPanel();
            this.Scroll_Panel.SuspendLayout();
            this.SuspendLayout();
            // 
            // Scroll_Panel
            // 
            this.Scroll_Panel.AutoScroll = true;
            this.Scroll_Panel.Controls.Add(this.SetNothingYet);
            this.Scroll_Panel.Controls.Add(this.nhcPanel1);
            this.Scroll_Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Scroll_Panel.Location = new System.Drawing.Point(0, 0);
            this.Scroll_Panel.Size = new System.Drawing.Size(656, 480);
            this.Scroll_Panel.TabIndex = 17;
            // 
            // SetNothingYet
            // 
            this.SetNothingYet.AutoSize = true;
            this.SetNothingYet.Font = new System.Drawing.Font("Verdana", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.SetNothingYet.ForeColor = System.Drawing.Color.CornflowerBlue;
            this.SetNothingYet.Location = new System.Drawing.Point(0, 0);
            this.SetNothingYet.Size = new System.Drawing.Size(280, 18);
            this.SetNothingYet.TabIndex = 15;
            this.SetNothingYet.Text = "Not available in this beta version.";
            // 
            // nhcPanel1
            // 
            this.nhcPanel1.BackColor = System.Drawing.Color.White;
            this.nhcPanel1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.nhcPanel1.Location = new System.Drawing.Point(480, 80);
            this.nhcPanel1.Size = new System.Drawing.Size(150, 150);
            this.nhcPanel1.TabIndex = 11;
            // 
            // SmartHardDiskPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.Controls.Add(this.Scroll_Panel);
            this.MaximumSize = new System.Drawing.Size(656, 480);
            this.MinimumSize = new System.Drawing.Size(656, 480);
            this.Size = new System.Drawing.Size(656, 480);
            this.Scroll_Panel.ResumeLayout(false);
            this.Scroll_Panel.PerformLayout();
            this.ResumeLayout(false);

        }

        /// <summary>
        /// True from the end of construction until Remove is called.
        /// </summary>
        public bool nhcStatus
        {
            get
            {
                return _ControlStatus;
            }
        }

        #region RefreshProcess
        public SmartHardDiskPanel()
        {
            InitializeComponent();
            // Assigned after InitializeComponent, since nhcPanel1 is created there.
            nhcPanel1.BackgroundImage = Main_talvaLixResource.harddisk_smart2;
            _ControlStatus = true;
        }
        #endregion

        public override void Remove()
        {
            // Lowered before Dispose so a later nhcRefresh on this instance does nothing.
            _ControlStatus = false;
            base.Dispose();
        }

        #region RefreshProcess
        public override void nhcRefresh()
        {
            if (_ControlStatus == true)
            {
                if (_TimerStatus == false)
                {
                    _TimerStatus = true;

                    _TimerStatus = false;
                }
            }
            return;
        }
        #endregion


    }
}
