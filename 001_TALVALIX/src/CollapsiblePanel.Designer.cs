using System.ComponentModel;
using System.Windows.Forms;

namespace TALVALIX
{
    partial class CollapsiblePanel
    {
        private IContainer components;

        private TransparentPanel headerPanel;
        private PictureBox pictureBox1;
        private Timer timer1;
        private PictureBox pictureBoxImage;
        private Label label1;


        // The Dispose method is used by the designer. We're overriding the base class's
        // Dispose method to get rid of the 'components', which include the designer
        // stuff and whatever else we put in there. Get rid of the components, then
        // get rid of yourself by calling the base class's Dispose method.
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }

        // InitializeComponent is called within our constructor, and is where
        // the UI components get hooked up together.
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.pictureBoxImage = new System.Windows.Forms.PictureBox();
            this.label1 = new System.Windows.Forms.Label();
            this.headerPanel = new TransparentPanel();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxImage)).BeginInit();
            this.SuspendLayout();
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pictureBox1.Location = new System.Drawing.Point(429, 3);
            this.pictureBox1.Size = new System.Drawing.Size(10, 10);
            this.pictureBox1.TabIndex = 3;
            this.pictureBox1.TabStop = false;
            // 
            // pictureBoxImage
            // 
            this.pictureBoxImage.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pictureBoxImage.Location = new System.Drawing.Point(3, 3);
            this.pictureBoxImage.Size = new System.Drawing.Size(16, 16);
            this.pictureBoxImage.TabIndex = 4;
            this.pictureBoxImage.TabStop = false;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(25, 5);
            this.label1.Size = new System.Drawing.Size(22, 13);
            this.label1.TabIndex = 5;
            this.label1.Text = ". . .";
            // 
            // headerPanel
            // 
            this.headerPanel.Location = new System.Drawing.Point(359, 114);
            this.headerPanel.Size = new System.Drawing.Size(80, 33);
            this.headerPanel.TabIndex = 2;
            // 
            // CollapsiblePanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(label1);
            this.Controls.Add(pictureBox1);
            this.Controls.Add(this.headerPanel);
            this.Controls.Add(this.pictureBoxImage);
            this.DoubleBuffered = true;
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxImage)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

    }
}
