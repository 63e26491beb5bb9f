using System.Drawing;
using System.Windows.Forms;

namespace TALVALIX;

/// <summary>The profiles section of the profile options page (edited in the profile editor).</summary>
public class ProfileSwitchControl : Box
{
    private garvetraLabel infoLabel;
    private garvetraPictureBox infoIcon;
    private ProfileControl profileControl;

    public ProfileSwitchControl()
    {
        InitializeComponent();
    }

    private void InitializeComponent()
    {
        infoLabel = new garvetraLabel();
        infoIcon = new garvetraPictureBox();
        profileControl = new ProfileControl();
        this.SuspendLayout();
        infoLabel.AutoSize = true;
        infoLabel.Font = new Font("Arial", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
        infoLabel.ForeColor = Color.LightSkyBlue;
        infoLabel.Location = new Point(0, 0);
        infoLabel.MaximumSize = new Size(460, 0);
        infoLabel.TextKey = "PROFILE_EDITOR_INFO";
        infoIcon.Image = Main_Profile_Images.profile_default;
        infoIcon.Location = new Point(8, 28);
        infoIcon.Size = new Size(16, 16);
        infoIcon.SizeMode = PictureBoxSizeMode.StretchImage;
        infoIcon.TabStop = false;
        infoIcon.ToolTipTextKey = "PROFILE_EDITOR";
        profileControl.HeaderColor = Color.CornflowerBlue;
        profileControl.HeaderFont = new Font("Verdana", 8.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
        profileControl.TextResourceKey = "PROFILE_EDITOR";
        profileControl.Location = new Point(40, 24);
        profileControl.Size = new Size(420, 74);
        AutoScaleDimensions = new SizeF(6f, 13f);
        AutoScaleMode = AutoScaleMode.Font;
        base.Controls.Add(infoIcon);
        base.Controls.Add(profileControl);
        base.Controls.Add(infoLabel);
        Size = new Size(460, 98);
        this.ResumeLayout(false);
        this.PerformLayout();
    }
}
