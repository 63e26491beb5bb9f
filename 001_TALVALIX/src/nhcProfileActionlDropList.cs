using System.Drawing;
using System.Windows.Forms;
using DORBEZO;

namespace TALVALIX;

/// <summary>The profiles to use on AC and on battery (power supply change option); disabled while unlicensed.</summary>
public class nhcProfileActionlDropList : CollapsiblePanel
{
    private garvetraLabel acLabel;
    private garvetraLabel batteryLabel;
    private TooltipComboBox acComboBox;
    private TooltipComboBox batteryComboBox;

    public nhcProfileActionlDropList()
    {
        InitializeComponent();
        Reload();
    }

    /// <summary>Fills both lists again (the page calls it on every refresh); the chosen profiles stay chosen.</summary>
    public void Reload()
    {
        int acIndex = acComboBox.SelectedIndex;
        int batteryIndex = batteryComboBox.SelectedIndex;
        acComboBox.Items.Clear();
        batteryComboBox.Items.Clear();
        if (!ProfileOptionPanel.supportCheck.Invoke())
        {
            acComboBox.Items.Add(Translation.Translate("PROFILE_NOT_AVAILABLE"));
            batteryComboBox.Items.Add(Translation.Translate("PROFILE_NOT_AVAILABLE"));
            acComboBox.SelectedIndex = 0;
            batteryComboBox.SelectedIndex = 0;
            base.Enabled = false;
            return;
        }
        base.Enabled = true;
        ProfileDefinitions.ProfileCatalog catalog = CacheHub.ConfigCache.ConfigDefinition;
        ImageList images = new ImageList();
        images.ColorDepth = ColorDepth.Depth32Bit;
        for (int i = 0; i < catalog.ProfileCount; i++)
        {
            ProfileDefinitions.ProfileCatalog.ProfileEntry entry = Main_UC_Controller.FindProfileEntry(i, catalog);
            acComboBox.Items.Add(entry.Name);
            batteryComboBox.Items.Add(entry.Name);
            images.Images.Add(Main_UC_Controller.GetImageById(entry.IconId));
        }
        acComboBox.ItemImages = images;
        batteryComboBox.ItemImages = images;
        acComboBox.SelectedIndex = acIndex >= 0 && acIndex < catalog.ProfileCount ? acIndex : 0;
        batteryComboBox.SelectedIndex = batteryIndex >= 0 && batteryIndex < catalog.ProfileCount ? batteryIndex : 0;
    }

    private void InitializeComponent()
    {
        acLabel = new garvetraLabel();
        batteryLabel = new garvetraLabel();
        acComboBox = new TooltipComboBox();
        batteryComboBox = new TooltipComboBox();
        base.SuspendLayout();
        acLabel.AutoSize = true;
        acLabel.Font = new Font("Verdana", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
        acLabel.ForeColor = Color.CornflowerBlue;
        acLabel.Location = new Point(8, 37);
        acLabel.TextKey = "TEXT_POWERLINE";
        acComboBox.AutoWidth = true;
        acComboBox.DrawMode = DrawMode.OwnerDrawVariable;
        acComboBox.Font = new Font("Verdana", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
        acComboBox.ForeColor = Color.CornflowerBlue;
        acComboBox.Location = new Point(28, 55);
        acComboBox.ShowImages = true;
        acComboBox.Size = new Size(121, 22);
        batteryLabel.AutoSize = true;
        batteryLabel.Font = acLabel.Font;
        batteryLabel.ForeColor = Color.CornflowerBlue;
        batteryLabel.Location = new Point(8, 81);
        batteryLabel.TextKey = "TEXT_BATTERY";
        batteryComboBox.AutoWidth = true;
        batteryComboBox.DrawMode = DrawMode.OwnerDrawVariable;
        batteryComboBox.Font = acComboBox.Font;
        batteryComboBox.ForeColor = Color.CornflowerBlue;
        batteryComboBox.Location = new Point(28, 99);
        batteryComboBox.ShowImages = true;
        batteryComboBox.Size = new Size(121, 22);
        base.Controls.Add(acLabel);
        base.Controls.Add(acComboBox);
        base.Controls.Add(batteryLabel);
        base.Controls.Add(batteryComboBox);
        base.ExpandedSize = 126;
        base.Size = new Size(420, 126);
        base.Controls.SetChildIndex(acLabel, 0);
        base.Controls.SetChildIndex(acComboBox, 0);
        base.Controls.SetChildIndex(batteryLabel, 0);
        base.Controls.SetChildIndex(batteryComboBox, 0);
        base.ResumeLayout(false);
        base.PerformLayout();
    }
}
