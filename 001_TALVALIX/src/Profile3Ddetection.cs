/*
 * Builds a settings box that pairs a profile choice with an info icon and a caption, plus a class
 * of static CPU image accessors. Profile3Ddetection hosts a ProfileOptionPanel, anchors the
 * picture box to that panel and anchors the caption below the picture box, so each position
 * follows the control before it in that chain. When ProfileOptionPanel is built, it runs
 * RefreshState, which asks a static delegate chain whether the feature is available. If it is not,
 * the panel shows one placeholder entry and is disabled. Otherwise it fills the combo box from the
 * cached profile catalog and only then wires its event handlers.
 */
namespace TALVALIX
{
    using DORBEZO;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// Only creates and arranges the three child controls; its own size grows and shrinks with them
    /// through AutoSize.
    /// </summary>
    public class Profile3Ddetection : Box
    {
        private IContainer components;
        private ProfileOptionPanel addProfileSelector1;
        private garvetraLabel tooltipController1;
        private garvetraPictureBox pictureBox1;

        public Profile3Ddetection()
        {
            this.InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.addProfileSelector1 = new ProfileOptionPanel();
            this.tooltipController1 = new garvetraLabel();
            this.pictureBox1 = new garvetraPictureBox();
            ((ISupportInitialize) this.pictureBox1).BeginInit();
            base.SuspendLayout();
            this.addProfileSelector1.VerticalOffset = 20;
            this.addProfileSelector1.Side = UserControlExt.AttachSide.Top;
            this.addProfileSelector1.ExpandedSize = 94;
            this.addProfileSelector1.HeaderColor = Color.CornflowerBlue;
            this.addProfileSelector1.HeaderFont = new Font("Verdana", 8.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.addProfileSelector1.Location = new Point(40, 0x16);
            this.addProfileSelector1.Margin = new Padding(0);
            this.addProfileSelector1.SettingsKey = "Profile3Ddetection";
            this.addProfileSelector1.RightToLeft = RightToLeft.No;
            this.addProfileSelector1.UseSettings = true;
            this.addProfileSelector1.Size = new Size(420, 0x5e);
            this.addProfileSelector1.TabIndex = 30;
            this.addProfileSelector1.TextResourceKey = "PROFILE_3D_SOFTWARE_DETECTION";
            this.tooltipController1.AutoSize = true;
            this.tooltipController1.OffsetY = 6;
            this.tooltipController1.AnchorControl = this.pictureBox1;
            this.tooltipController1.Placement = garvetraLabel.TooltipPlacement.Below;
            this.tooltipController1.Font = new Font("Arial", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.tooltipController1.ForeColor = Color.LightSkyBlue;
            this.tooltipController1.Location = new Point(0, 0);
            this.tooltipController1.MaximumSize = new Size(460, 0);
            this.tooltipController1.Size = new Size(0x1a7, 14);
            this.tooltipController1.TabIndex = 0x1f;
            this.tooltipController1.TextKey = "PROFILE_3D_DETECTION_INFO";
            this.pictureBox1.Cursor = Cursors.Default;
            this.pictureBox1.OffsetX = 8;
            this.pictureBox1.OffsetY = 2;
            this.pictureBox1.AnchorControl = this.addProfileSelector1;
            this.pictureBox1.Image = Profile_Images.profile_3d2;
            this.pictureBox1.Location = new Point(0, 0x14);
            this.pictureBox1.Size = new Size(0x20, 0x20);
            this.pictureBox1.TabIndex = 0x25;
            this.pictureBox1.TabStop = false;
            this.pictureBox1.ToolTipTextKey = "PROFILE_3D_DETECTION_INFO";
            base.AutoScaleDimensions = new SizeF(6f, 13f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.AutoSize = true;
            base.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            base.Controls.Add(this.pictureBox1);
            base.Controls.Add(this.addProfileSelector1);
            base.Controls.Add(this.tooltipController1);
            base.Size = new Size(460, 0x74);
            ((ISupportInitialize) this.pictureBox1).EndInit();
            base.ResumeLayout(false);
            base.PerformLayout();
        }
    }

    public partial class ProfileOptionPanel : CollapsiblePanel
    {
        /// <summary>
        /// Static initializers run in textual order, so this must stay above supportCheck, which
        /// reads it during its own initialization.
        /// </summary>
        public static ProfileOptionPanel.SupportProbe supportProbe = new ProfileOptionPanel.SupportProbe(IsSupported);
        /// <summary>
        /// Binds to the delegate instance held in supportProbe at type initialization; assigning a
        /// new supportProbe later does not change what supportCheck calls.
        /// </summary>
        public static ProfileOptionPanel.SupportCheck supportCheck = new ProfileOptionPanel.SupportCheck(supportProbe.Invoke);

        private int lastSelectedIndex;
        private ProfileDefinitions.ProfileCatalog profileCatalog;
        private IContainer components;
        private ControlCheckBox profileCheckBox;
        private TooltipComboBox profileComboBox;

        public delegate bool SupportProbe();

        public delegate bool SupportCheck();

        public ProfileOptionPanel()
        {
            this.InitializeComponent();
            base.SuspendLayout();
            // Layout is suspended around RefreshState so that adding items and toggling Enabled
            // cause a single layout pass.
            this.RefreshState();
            base.ResumeLayout();
        }

        public void RefreshState()
        {
            if (!supportCheck.Invoke())
            {
                this.profileComboBox.Items.Add(Translation.Translate("PROFILE_NOT_AVAILABLE"));
                this.profileComboBox.SelectedIndex = 0;
                base.Enabled = false;
                return;
            }
            base.Enabled = true;
            // Handlers are attached after LoadProfiles, so setting the first index and the
            // unchecked state during loading does not raise them.
            this.LoadProfiles();
            this.AttachEvents();
        }

        private void AttachEvents()
        {
            this.profileCheckBox.CheckedChanged += new EventHandler(this.ProfileCheckBox_CheckedChanged);
            this.profileComboBox.SelectedIndexChanged += new EventHandler(this.ProfileComboBox_SelectedIndexChanged);
        }

        /// <summary>
        /// Only records the new index in lastSelectedIndex; nothing else reacts to the selection
        /// here.
        /// </summary>
        private void ProfileComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.profileComboBox.SelectedIndex != this.lastSelectedIndex)
            {
                int selectedIndex = this.profileComboBox.SelectedIndex;
                this.lastSelectedIndex = selectedIndex;
            }
        }

        private void ProfileCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            if (this.profileCheckBox.Checked)
            {
                this.profileComboBox.Enabled = true;
            }
            else
            {
                this.profileComboBox.Enabled = false;
            }
        }

        /// <summary>
        /// Fills parallel arrays of names and icons, one per catalog entry, so item i in the combo
        /// box pairs with image i in the list.
        /// </summary>
        private void LoadProfiles()
        {
            this.profileCatalog = CacheHub.ConfigCache.ConfigDefinition;
            string[] names = new string[this.profileCatalog.ProfileCount];
            ImageList images = new ImageList();
            images.ColorDepth = ColorDepth.Depth32Bit;
            for (int i = 0; i < this.profileCatalog.ProfileCount; i++)
            {
                ProfileDefinitions.ProfileCatalog.ProfileEntry entry = Main_UC_Controller.FindProfileEntry(i, this.profileCatalog);
                names[i] = entry.Name;
                Image image = Main_UC_Controller.GetImageById(entry.IconId);
                images.Images.Add(image);
            }
            this.profileComboBox.Items.AddRange(names);
            this.profileComboBox.ItemImages = images;
            // Selecting index 0 needs at least one entry; with a ProfileCount of zero the combo
            // box has no item 0.
            this.profileComboBox.SelectedIndex = 0;
            this.lastSelectedIndex = this.profileComboBox.SelectedIndex;
            // The checkbox starts unchecked, so the combo box starts disabled until the user
            // checks it and the CheckedChanged handler enables it.
            this.profileCheckBox.Checked = false;
            if (this.profileCheckBox.Checked)
            {
                this.profileComboBox.Enabled = true;
            }
            else
            {
                this.profileComboBox.Enabled = false;
            }
        }

        /// <summary>
        /// Forwards to FeatureGate's display handler; the result decides between the placeholder
        /// state and the full profile list in RefreshState.
        /// </summary>
        private static bool IsSupported()
        {
            return FeatureGate.checkDisplayHandler.Invoke();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.profileComboBox = new TooltipComboBox();
            this.profileCheckBox = new ControlCheckBox();
            base.SuspendLayout();
            this.profileComboBox.AutoWidth = true;
            this.profileComboBox.DrawMode = DrawMode.OwnerDrawVariable;
            this.profileComboBox.DropDownListHeight = 525;
            this.profileComboBox.Font = new Font("Verdana", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.profileComboBox.ForeColor = Color.CornflowerBlue;
            this.profileComboBox.FormattingEnabled = true;
            this.profileComboBox.IntegralHeight = false;
            this.profileComboBox.Location = new Point(28, 60);
            this.profileComboBox.ShowImages = true;
            this.profileComboBox.Size = new Size(121, 22);
            this.profileComboBox.TabIndex = 2;
            this.profileCheckBox.AutoSize = true;
            this.profileCheckBox.Font = new Font("Verdana", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.profileCheckBox.ForeColor = Color.CornflowerBlue;
            this.profileCheckBox.Location = new Point(8, 37);
            this.profileCheckBox.Size = new Size(303, 17);
            this.profileCheckBox.TabIndex = 1;
            this.profileCheckBox.PureText = "Set this profile when 2D/3D software is detected";
            this.profileCheckBox.UseVisualStyleBackColor = true;
            base.AutoScaleDimensions = new SizeF(6f, 13f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.Controls.Add(this.profileComboBox);
            base.Controls.Add(this.profileCheckBox);
            base.ExpandedSize = 91;
            base.Size = new Size(460, 91);
            base.Controls.SetChildIndex(this.profileCheckBox, 0);
            base.Controls.SetChildIndex(this.profileComboBox, 0);
            base.ResumeLayout(false);
            base.PerformLayout();
        }
    }

    /// <summary>
    /// Exposes two bitmaps from Main_talvaLixResource through static read-only properties;
    /// instances carry no state.
    /// </summary>
    public class CpuResources
    {
        public static Bitmap Cpu2Image
        {
            get
            {
                return Main_talvaLixResource.cpu2;
            }
        }

        public static Bitmap CpuControlImage
        {
            get
            {
                return Main_talvaLixResource.cpu_control2;
            }
        }

        public CpuResources()
        {
        }
    }
}
