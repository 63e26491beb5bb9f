using System.Drawing;
using System.Windows.Forms;

namespace TALVALIX
{
    /// <summary>The licence panel of the info pages; collapsed while NHC Pro is registered.</summary>
    public class OverviewPanel : UserControlExt
    {
        private garvetraPictureBox licenceImage;
        private garvetraLabel titleLabel;
        private garvetraLabel textLabel;
        private LicenceLinkPanel licenceLink;

        public OverviewPanel()
        {
            InitializeComponent();
            titleLabel.TextKey = "ABOUT_LICENCE_TITLE";
            textLabel.TextKey = "ABOUT_LICENCE_TEXT";
            licenceImage.ToolTipTextKey = titleLabel.TextKey;
        }

        public bool Collapsed
        {
            get { return InfoPanel.LicenseGate(); }
        }

        private void InitializeComponent()
        {
            licenceImage = new garvetraPictureBox();
            titleLabel = new garvetraLabel();
            textLabel = new garvetraLabel();
            licenceLink = new LicenceLinkPanel();
            ((System.ComponentModel.ISupportInitialize)licenceImage).BeginInit();
            SuspendLayout();
            licenceImage.Image = Info_Images.form_blue_edit;
            licenceImage.Location = new Point(0, 0);
            licenceImage.Size = new Size(48, 40);
            licenceImage.SizeMode = PictureBoxSizeMode.AutoSize;
            licenceImage.TabStop = false;
            titleLabel.AutoSize = true;
            titleLabel.OffsetY = 7;
            titleLabel.AnchorControl = textLabel;
            titleLabel.Placement = garvetraLabel.TooltipPlacement.Below;
            titleLabel.Font = new Font("Verdana", 8.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
            titleLabel.ForeColor = Color.CornflowerBlue;
            titleLabel.Location = new Point(54, 0);
            titleLabel.MaximumSize = new Size(400, 0);
            titleLabel.Text = ". . .";
            textLabel.AutoSize = true;
            textLabel.OffsetX = -4;
            textLabel.OffsetY = 5;
            textLabel.AnchorControl = licenceLink;
            textLabel.Placement = garvetraLabel.TooltipPlacement.Below;
            textLabel.Font = new Font("Verdana", 8.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
            textLabel.ForeColor = Color.MediumTurquoise;
            textLabel.Location = new Point(54, 20);
            textLabel.Text = ". . .";
            licenceLink.Location = new Point(50, 38);
            AutoScaleDimensions = new SizeF(6f, 13f);
            AutoScaleMode = AutoScaleMode.Font;
            AutoSize = true;
            AutoSizeMode = AutoSizeMode.GrowAndShrink;
            Controls.Add(licenceLink);
            Controls.Add(textLabel);
            Controls.Add(titleLabel);
            Controls.Add(licenceImage);
            MinimumSize = new Size(460, 65);
            Size = new Size(460, 82);
            ((System.ComponentModel.ISupportInitialize)licenceImage).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
