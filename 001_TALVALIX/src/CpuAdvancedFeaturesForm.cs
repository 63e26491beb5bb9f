/*
 * Shows a fixed-width 480-pixel panel with a heading, an icon and a link, and opens the CPUID
 * details window when the icon or the link is clicked. The constructor must build the child
 * controls before their Click events are wired.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace TALVALIX
{
    
    public class CpuAdvancedFeaturesForm : Box
    {
        private IContainer components = null;
        private garvetraLabel lbl_Heading;
        private garvetraTooltip bloodyControl1;
        private garvetraPictureBox pic_CpuID;

        public CpuAdvancedFeaturesForm()
        {
            InitializeComponent();
            // This must run after InitializeComponent, because the controls it subscribes to are
            // null until then.
            HookEvents();
        }
        private void HookEvents()
        {
            bloodyControl1.Click += bloodyControl1_Click;
            pic_CpuID.Click += pic_CpuID_Click;
        }
        private void bloodyControl1_Click(object sender, System.EventArgs e)
        {
            ShowCpuidForm();
        }
        private void pic_CpuID_Click(object sender, System.EventArgs e)
        {
            ShowCpuidForm();
        }
        private void ShowCpuidForm()
        {
            // If the window is already active, it is brought forward rather than opened a second
            // time.
            if (CpuidForm.FormHelper.IsActive)
            {
                Windowing.WindowHost.Activate(CpuidForm.FormHelper.BoundForm);
                return;
            }
            CpuidForm form = new CpuidForm(this);
            form.Show(this);
            form.BringToFront();
        }

       protected override void Dispose(bool disposing)
        {
            // InitializeComponent never assigns components, so it stays null here unless set
            // elsewhere.
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }
        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.lbl_Heading = new garvetraLabel();
            this.bloodyControl1 = new global::TALVALIX.garvetraTooltip();
            this.pic_CpuID = new global::TALVALIX.garvetraPictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.pic_CpuID)).BeginInit();
            this.SuspendLayout();
            lbl_Heading.AutoSize = true;
            lbl_Heading.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            lbl_Heading.ForeColor = System.Drawing.Color.DarkTurquoise;
            lbl_Heading.Location = new System.Drawing.Point(54, 2);
            lbl_Heading.MaximumSize = new System.Drawing.Size(420, 0);
            lbl_Heading.RightToLeft = System.Windows.Forms.RightToLeft.No;
            lbl_Heading.Size = new System.Drawing.Size(305, 13);
            lbl_Heading.TabIndex = 229;
            lbl_Heading.TextKey = "CPU_ADVANCED_FEATURES";
            // 
            // bloodyControl1
            // 
            this.bloodyControl1.AutoSize = true;
            this.bloodyControl1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.bloodyControl1.OffsetX = 5;
            this.bloodyControl1.Font = new System.Drawing.Font("Verdana", 8.25F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline))), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bloodyControl1.ForeColor = System.Drawing.Color.DodgerBlue;
            // 
            // bloodyControl1.Label
            // 
            this.bloodyControl1.Label.AutoSize = true;
            this.bloodyControl1.Label.Cursor = System.Windows.Forms.Cursors.Hand;
            this.bloodyControl1.Label.Location = new System.Drawing.Point(20, 1);
            this.bloodyControl1.Label.Margin = new System.Windows.Forms.Padding(0);
            this.bloodyControl1.Label.Size = new System.Drawing.Size(133, 13);
            this.bloodyControl1.Label.TabIndex = 1;
            this.bloodyControl1.Label.TextKey = "CPU_ADVANCED_FEATURES_SHOW_DETAILS";
            this.bloodyControl1.Location = new System.Drawing.Point(58, 25);
            this.bloodyControl1.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.bloodyControl1.Padding = new System.Windows.Forms.Padding(2);
            // 
            // bloodyControl1.PictureBox
            // 
            this.bloodyControl1.PictureBox.Cursor = System.Windows.Forms.Cursors.Hand;
            this.bloodyControl1.PictureBox.OffsetX = 2;
            this.bloodyControl1.PictureBox.OffsetY = -1;
            this.bloodyControl1.PictureBox.AnchorControl = this.bloodyControl1.Label;
            this.bloodyControl1.PictureBox.Image = Info_Images.ArrowSeaGreen;
            this.bloodyControl1.PictureBox.Location = new System.Drawing.Point(2, 2);
            this.bloodyControl1.PictureBox.Margin = new System.Windows.Forms.Padding(0);
            this.bloodyControl1.PictureBox.Size = new System.Drawing.Size(16, 16);
            this.bloodyControl1.PictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.bloodyControl1.PictureBox.TabIndex = 0;
            this.bloodyControl1.PictureBox.TabStop = false;
            this.bloodyControl1.Size = new System.Drawing.Size(155, 20);
            this.bloodyControl1.TabIndex = 276;
            // 
            // pic_CpuID
            // 
            this.pic_CpuID.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pic_CpuID.Image = CPU_Control_Images.cpu_id;
            this.pic_CpuID.Location = new System.Drawing.Point(0, 0);
            this.pic_CpuID.Size = new System.Drawing.Size(48, 48);
            this.pic_CpuID.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pic_CpuID.TabIndex = 228;
            this.pic_CpuID.TabStop = false;
            this.pic_CpuID.ToolTipTextKey = "CPU_ADVANCED_FEATURES_SHOW_DETAILS";
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.Controls.Add(this.bloodyControl1);
            this.Controls.Add(this.lbl_Heading);
            this.Controls.Add(this.pic_CpuID);
            this.MaximumSize = new System.Drawing.Size(480, 0);
            this.MinimumSize = new System.Drawing.Size(480, 0);
            this.Size = new System.Drawing.Size(480, 51);
            ((System.ComponentModel.ISupportInitialize)(this.pic_CpuID)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
