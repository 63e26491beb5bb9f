/*
 * Shows a small topmost, centred wait window with the application title, an image and a
 * please-wait label, all under the wait cursor. While the form is open, its timer calls
 * Application.DoEvents on every tick so that queued window messages get handled. Closing the form
 * stops the timer before the base close logic runs.
 */
using System;
using System.Windows.Forms;

namespace TALVALIX
{
    public class ClassGeneratorWaitForm : MainForm
    {
        private System.ComponentModel.IContainer components = null;

        private TooltipPanel tableLayoutProgressPanel;
        
        private garvetraLabel classgen_please_wait;

        private garvetraLabel classgen_label_0;

        private garvetraPictureBox pictureBox1;
        
        private System.Windows.Forms.Timer PROGRESS_LABEL_TIMER;

        public ClassGeneratorWaitForm()
        {
            InitializeComponent();

            this.Icon = ProgramHostForm.WindowIcon;

            this.Text = Translation.Translate("TEXT_PLEASE_WAIT");

            classgen_label_0.Text = Translation.AppTitle.Text;

            Windowing.WindowHost.ApplyWindowStyle(this.Handle, true);

            this.PROGRESS_LABEL_TIMER.Tick += new EventHandler(ProgressTimer_Tick);

            this.PROGRESS_LABEL_TIMER.Enabled = true;
        }

        private void ProgressTimer_Tick(object sender, EventArgs e)
        {
            // Processes pending window messages on the UI thread, so the form can repaint between
            // ticks.
            Application.DoEvents();
        }

        protected override void OnClosing ( System.ComponentModel.CancelEventArgs e )
        {
            // The timer is stopped first so that no tick reaches DoEvents while the form is
            // closing.
            PROGRESS_LABEL_TIMER.Enabled = false;

            base.OnClosing ( e );
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        #region component_designer_generated

        private void InitializeComponent()
        {
            tableLayoutProgressPanel = new TooltipPanel();
            classgen_label_0 = new garvetraLabel();
            pictureBox1 = new garvetraPictureBox();
            classgen_please_wait = new garvetraLabel();
            PROGRESS_LABEL_TIMER = new System.Windows.Forms.Timer();
            tableLayoutProgressPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)pictureBox1).BeginInit();
            SuspendLayout();
            
            tableLayoutProgressPanel.AutoSize = true;
            tableLayoutProgressPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            tableLayoutProgressPanel.Controls.Add(classgen_label_0);
            tableLayoutProgressPanel.Controls.Add(pictureBox1);
            tableLayoutProgressPanel.Controls.Add(classgen_please_wait);
            tableLayoutProgressPanel.Location = new System.Drawing.Point(0, 0);
            tableLayoutProgressPanel.Padding = new System.Windows.Forms.Padding(0, 0, 8, 8);
            tableLayoutProgressPanel.Size = new System.Drawing.Size(383, 53);
            tableLayoutProgressPanel.TabIndex = 10;
            tableLayoutProgressPanel.UseWaitCursor = true;

            classgen_label_0.AutoSize = true;
            classgen_label_0.Font = new System.Drawing.Font ( "Verdana", 8.25F,
                                                              System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline,
                                                              System.Drawing.GraphicsUnit.Point, ( ( byte ) ( 0 ) ) );
            classgen_label_0.ForeColor = System.Drawing.Color.CornflowerBlue;
            classgen_label_0.Location = new System.Drawing.Point(64, 10);
            classgen_label_0.Size = new System.Drawing.Size(27, 13);
            classgen_label_0.TabIndex = 13;
            classgen_label_0.Text = ". . .";
            classgen_label_0.UseWaitCursor = true;

            pictureBox1.Image = (System.Drawing.Image) (ACPI_Controls_Images.magic);
            pictureBox1.Location = new System.Drawing.Point(12, 14);
            pictureBox1.Size = new System.Drawing.Size(36, 28);
            pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            pictureBox1.TabIndex = 12;
            pictureBox1.TabStop = false;
            pictureBox1.ToolTipTextKey = "ACPI_CONTROL_SYSTEM_SETUP_INFO";
            pictureBox1.UseWaitCursor = true;

            classgen_please_wait.AutoSize = true;
            classgen_please_wait.Font = new System.Drawing.Font ( "Verdana", 8.25F,
                                                                  ( ( System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold))),
                                                                  System.Drawing.GraphicsUnit.Point, ( ( byte ) ( 0 ) ) );
            classgen_please_wait.ForeColor = System.Drawing.Color.Orange;
            classgen_please_wait.Location = new System.Drawing.Point(64, 30);
            classgen_please_wait.Size = new System.Drawing.Size(308, 13);
            classgen_please_wait.TabIndex = 10;
            classgen_please_wait.TextKey = "ACPI_CLASS_GENERATOR_PLEASE_WAIT";
            classgen_please_wait.UseWaitCursor = true;
            
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            AutoSize = true;
            AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            BackColor = System.Drawing.Color.White;
            ClientSize = new System.Drawing.Size(391, 60);
            Controls.Add(tableLayoutProgressPanel);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            ShowInTaskbar = false;
            StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            TopMost = true;
            UseWaitCursor = true;

            tableLayoutProgressPanel.ResumeLayout(false);
            tableLayoutProgressPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)pictureBox1).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion
    }
}
