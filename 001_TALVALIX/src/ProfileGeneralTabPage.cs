/*
 * Builds the general profile options page from a title, an image and three option controls. The
 * option controls are chained through AttachedControl, each with a 25-pixel VerticalOffset. At
 * construction, the title gets a not-available suffix when the feature gate's visibility check
 * returns false. A refresh is passed on only while the page is active and not already refreshing.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace TALVALIX;

public class ProfileGeneralTabPage : Box
{
    public static AvailabilityCheck AvailabilityCheckValue = new AvailabilityCheck(IsFeatureVisible);
    /// <summary>
    /// Binds to the check delegate's Invoke as it stands during static initialization, so a call
    /// runs AvailabilityCheckValue, then IsFeatureVisible, then the FeatureGate relay. Reassigning
    /// AvailabilityCheckValue afterwards does not change what this query calls.
    /// </summary>
    public static AvailabilityQuery AvailabilityQueryValue = new AvailabilityQuery(AvailabilityCheckValue.Invoke);

    private bool isActive;
    private bool refreshing;
    private IContainer components;
    private TooltipPanel contentPanel;
    private garvetraLabel titleLabel;
    private TooltipPanel imagePanel;
    private PowerSupplyChangeControl powerSupplyControl;
    private ProfileSwitchControl switchControl;
    private Profile3Ddetection optionControl;

    public delegate bool AvailabilityCheck();

    public delegate bool AvailabilityQuery();

    public ProfileGeneralTabPage()
    {
        InitializeComponent();
        imagePanel.BackgroundImage = Main_talvaLixResource.profiles2;
        // Availability is read once, per construction, and the title is not updated if it later
        // changes.
        if (!AvailabilityQueryValue.Invoke())
        {
            titleLabel.Text = titleLabel.Text + "  " + Translation.Translate("PROFILE_NOT_AVAILABLE");
        }

        isActive = true;
    }

    public bool IsActive
    {
        get { return isActive; }
    }

    public override void Remove()
    {
        isActive = false;
        base.Dispose();
    }

    public override void nhcRefresh()
    {
        if (isActive)
        {
            if (refreshing)
            {
                return;
            }

            refreshing = true;
            // Only the power supply control is refreshed here, and the switch and 3D detection
            // controls are left as they are.
            powerSupplyControl.nhcRefresh();
            refreshing = false;
        }
    }

    private static bool IsFeatureVisible()
    {
        return FeatureGate.checkVisibilityRelayHandler.Invoke();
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
        contentPanel = new TooltipPanel();
        optionControl = new Profile3Ddetection();
        switchControl = new ProfileSwitchControl();
        powerSupplyControl = new PowerSupplyChangeControl();
        titleLabel = new garvetraLabel();
        imagePanel = new TooltipPanel();
        contentPanel.SuspendLayout();
        this.SuspendLayout();
        contentPanel.AutoScroll = true;
        contentPanel.Controls.Add(optionControl);
        contentPanel.Controls.Add(switchControl);
        contentPanel.Controls.Add(powerSupplyControl);
        contentPanel.Controls.Add(titleLabel);
        contentPanel.Controls.Add(imagePanel);
        contentPanel.Dock = DockStyle.Fill;
        contentPanel.Location = new Point(0, 0);
        contentPanel.Size = new Size(656, 480);
        contentPanel.TabIndex = 17;
        optionControl.AutoSize = true;
        optionControl.AutoSizeMode = AutoSizeMode.GrowAndShrink;
        optionControl.BackColor = Color.White;
        optionControl.Location = new Point(0, 212);
        optionControl.Size = new Size(460, 55);
        optionControl.TabIndex = 18;
        switchControl.AutoSize = true;
        switchControl.AutoSizeMode = AutoSizeMode.GrowAndShrink;
        switchControl.BackColor = Color.White;
        switchControl.VerticalOffset = 25;
        switchControl.AttachedControl = optionControl;
        switchControl.Side = UserControlExt.AttachSide.Bottom;
        switchControl.Location = new Point(0, 132);
        switchControl.Size = new Size(460, 55);
        switchControl.TabIndex = 17;
        powerSupplyControl.AutoSize = true;
        powerSupplyControl.AutoSizeMode = AutoSizeMode.GrowAndShrink;
        powerSupplyControl.BackColor = Color.White;
        powerSupplyControl.VerticalOffset = 25;
        powerSupplyControl.AttachedControl = switchControl;
        powerSupplyControl.Side = UserControlExt.AttachSide.Bottom;
        powerSupplyControl.Location = new Point(0, 38);
        powerSupplyControl.Size = new Size(460, 69);
        powerSupplyControl.TabIndex = 16;
        titleLabel.AutoSize = true;
        titleLabel.OffsetY = 20;
        titleLabel.Placement = garvetraLabel.TooltipPlacement.Below;
        titleLabel.Font = new Font("Verdana", 11.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
        titleLabel.ForeColor = Color.CornflowerBlue;
        titleLabel.Location = new Point(0, 0);
        titleLabel.Size = new Size(128, 18);
        titleLabel.TabIndex = 15;
        titleLabel.TranslateText = false;
        titleLabel.TextKey = "PROFILE_OPTIONS";
        titleLabel.ShowTooltip = false;
        imagePanel.BackColor = Color.White;
        imagePanel.BackgroundImageLayout = ImageLayout.Stretch;
        imagePanel.Location = new Point(480, 80);
        imagePanel.Size = new Size(150, 150);
        imagePanel.TabIndex = 11;
        AutoScaleDimensions = new SizeF(6f, 13f);
        AutoScaleMode = AutoScaleMode.Font;
        AutoScroll = true;
        base.Controls.Add(contentPanel);
        MaximumSize = new Size(656, 480);
        MinimumSize = new Size(656, 480);
        Size = new Size(656, 480);
        contentPanel.ResumeLayout(false);
        contentPanel.PerformLayout();
        this.ResumeLayout(false);
    }
}
