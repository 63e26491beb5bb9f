/*
 * Shows a fixed 656x480 page with a bold title saying the feature is not available in this beta,
 * plus a white image panel on the right that stretches its icon.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace TALVALIX;

public class BetaNotAvailablePage : Box
{
    private IContainer components;
    private TooltipPanel contentPanel;
    private garvetraLabel titleLabel;
    private TooltipPanel imagePanel;
    private bool isActive;
    private bool refreshing;

    public BetaNotAvailablePage()
    {
        InitializeComponent();
        imagePanel.BackgroundImage = Main_talvaLixResource.options_icons2;
        isActive = true;
    }

    public bool IsActive
    {
        get { return isActive; }
    }

    public override void Remove()
    {
        // Clearing the flag before disposing makes any later nhcRefresh call do nothing.
        isActive = false;
        base.Dispose();
    }

    public override void nhcRefresh()
    {
        if (isActive)
        {
            // Returns early if a refresh is already under way, so a refresh cannot re-enter
            // itself.
            if (refreshing)
            {
                return;
            }

            refreshing = true;
            refreshing = false;
        }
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
        titleLabel = new garvetraLabel();
        imagePanel = new TooltipPanel();
        contentPanel.SuspendLayout();
        this.SuspendLayout();
        contentPanel.AutoScroll = true;
        contentPanel.Controls.Add(titleLabel);
        contentPanel.Controls.Add(imagePanel);
        contentPanel.Dock = DockStyle.Fill;
        contentPanel.Location = new Point(0, 0);
        contentPanel.Size = new Size(656, 480);
        contentPanel.TabIndex = 17;
        titleLabel.AutoSize = true;
        titleLabel.Font = new Font("Verdana", 11.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
        titleLabel.ForeColor = Color.CornflowerBlue;
        titleLabel.Location = new Point(0, 0);
        titleLabel.Size = new Size(280, 18);
        titleLabel.TabIndex = 15;
        titleLabel.Text = "Not available in this beta version.";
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
