/*
 * Groups a profile action drop list with an info icon and an info label, and chains their
 * placement through AnchorControl: the icon anchors to the drop list and the label anchors to the
 * icon.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace TALVALIX;

public class PowerSupplyChangeControl : Box
{
    private IContainer components;
    private nhcProfileActionlDropList actionDropList;
    private garvetraLabel infoLabel;
    private garvetraPictureBox infoIcon;

    public PowerSupplyChangeControl()
    {
        InitializeComponent();
    }

    public override void nhcRefresh()
    {
        // Refreshing reloads only the drop list, and the icon and label keep what was set at
        // construction.
        actionDropList.Reload();
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
        {
            components.Dispose();
        }

        base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
        infoLabel = new garvetraLabel();
        infoIcon = new garvetraPictureBox();
        actionDropList = new nhcProfileActionlDropList();
        ((ISupportInitialize)infoIcon).BeginInit();
        this.SuspendLayout();
        infoLabel.AutoSize = true;
        infoLabel.OffsetY = 6;
        infoLabel.AnchorControl = infoIcon;
        infoLabel.Placement = garvetraLabel.TooltipPlacement.Below;
        infoLabel.Font = new Font("Arial", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
        infoLabel.ForeColor = Color.LightSkyBlue;
        infoLabel.Location = new Point(0, 0);
        infoLabel.MaximumSize = new Size(460, 0);
        infoLabel.Size = new Size(438, 28);
        infoLabel.TabIndex = 28;
        infoLabel.TextKey = "PROFILE_POWER_SUPPLY_INFO";
        infoIcon.Cursor = Cursors.Default;
        infoIcon.OffsetX = 8;
        infoIcon.OffsetY = 2;
        infoIcon.AnchorControl = actionDropList;
        infoIcon.Image = Profile_Images.profile_power2;
        infoIcon.Location = new Point(0, 34);
        infoIcon.Size = new Size(32, 32);
        infoIcon.TabIndex = 35;
        infoIcon.TabStop = false;
        infoIcon.ToolTipTextKey = "PROFILE_POWER_SUPPLY_INFO";
        actionDropList.VerticalOffset = 20;
        actionDropList.Side = UserControlExt.AttachSide.Bottom;
        actionDropList.ExpandedSize = 126;
        actionDropList.HeaderColor = Color.CornflowerBlue;
        actionDropList.HeaderFont = new Font("Verdana", 8.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
        actionDropList.Location = new Point(40, 36);
        actionDropList.Margin = new Padding(0);
        actionDropList.SettingsKey = "ProfilePowerSupplyChange";
        actionDropList.RightToLeft = RightToLeft.No;
        actionDropList.UseSettings = true;
        actionDropList.Size = new Size(420, 126);
        actionDropList.TabIndex = 27;
        actionDropList.TextResourceKey = "PROFILE_POWER_SUPPLY_CHANGE";
        AutoScaleDimensions = new SizeF(6f, 13f);
        AutoScaleMode = AutoScaleMode.Font;
        AutoSize = true;
        AutoSizeMode = AutoSizeMode.GrowAndShrink;
        base.Controls.Add(infoIcon);
        base.Controls.Add(actionDropList);
        base.Controls.Add(infoLabel);
        Size = new Size(460, 162);
        ((ISupportInitialize)infoIcon).EndInit();
        this.ResumeLayout(false);
        this.PerformLayout();
    }
}
