/*
 * Runs a two-part toolbar: the left part picks the active profile from a catalog, and the right
 * part picks a save option. Both selections are read from and written to
 * Backend.Connection.Accessors.CounterStore. Profile_init must be called first. It asks
 * EnabledHandler whether profiles are available, then either loads both combos and attaches the
 * event handlers or locks them behind a single placeholder item. The change handlers compare
 * against profile_old_index and profile_save_old_index, so they only act on real changes. Reload
 * rebuilds the profile list with the handlers detached.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DORBEZO;
namespace TALVALIX
{
    public partial class Main_UC_Controller : UserControl
    {
        #region designer
        private System.ComponentModel.IContainer components;
        private TooltipLabel pnl_profile_init_setting;
        private TooltipPanel profile_current_view;
        private TooltipLabel pnl_profile_save_setting;
        private TooltipPanel profile_save_view;
        private LinkComboBox profile_Save_view_NComboTheme;
        private LinkComboBox profile_current_view_NComboTheme;

        /// <summary>
        /// With disposing true, components is released before the base class; on the finalizer path
        /// (disposing false) only the base runs.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out two 322x38 panels side by side in a 656x38 control, the init panel at x 0 and
        /// the save panel at x 334. Each panel holds a 16x16 icon at (9,13) and a locked,
        /// auto-sizing combo at (31,11). Layout is suspended so every property applies before one
        /// layout pass. The save combo's item order (CURRENT, ALL, NOT) must match the icons added
        /// in LoadSaveOption and the ProfileSaveOption values its handler casts to.
        /// </summary>
        private void InitializeComponent()
        {
            pnl_profile_save_setting = new TooltipLabel();
            profile_Save_view_NComboTheme = new LinkComboBox();
            profile_save_view = new TooltipPanel();
            pnl_profile_init_setting = new TooltipLabel();
            profile_current_view_NComboTheme = new LinkComboBox();
            profile_current_view = new TooltipPanel();
            pnl_profile_save_setting.SuspendLayout();
            pnl_profile_init_setting.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnl_profile_save_setting
            // 
            pnl_profile_save_setting.Controls.Add(profile_Save_view_NComboTheme);
            pnl_profile_save_setting.Controls.Add(profile_save_view);
            pnl_profile_save_setting.Font = new Font("Arial", 8.25f, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
            pnl_profile_save_setting.ForeColor = Color.Orange;
            pnl_profile_save_setting.Location = new Point(334, 0);
            pnl_profile_save_setting.RightToLeft = RightToLeft.Yes;
            pnl_profile_save_setting.Size = new Size(322, 38);
            pnl_profile_save_setting.TabIndex = 5;
            pnl_profile_save_setting.TabStop = false;
            pnl_profile_save_setting.TextKey = "PROFILE_SAVE_OPTION";
            // 
            // profile_Save_view_NComboTheme
            // 
            profile_Save_view_NComboTheme.AutoSize = true;
            profile_Save_view_NComboTheme.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            profile_Save_view_NComboTheme.Location = new Point(31, 11);
            profile_Save_view_NComboTheme.Locked = true;
            profile_Save_view_NComboTheme.RightToLeft = RightToLeft.No;
            profile_Save_view_NComboTheme.Size = new Size(3, 21);
            profile_Save_view_NComboTheme.Items = new string[] { "PROFILE_SAVE_CURRENT", "PROFILE_SAVE_ALL", "PROFILE_SAVE_NOT" };
            profile_Save_view_NComboTheme.TabIndex = 2;
            profile_Save_view_NComboTheme.ToolTipText = "";
            profile_Save_view_NComboTheme.Separator = "";
            profile_Save_view_NComboTheme.Caption = null;
            // 
            // profile_save_view
            // 
            profile_save_view.BackgroundImage = (Image)Main_Profile_Images.profile_save_current;
            profile_save_view.BackgroundImageLayout = ImageLayout.Stretch;
            profile_save_view.Location = new Point(9, 13);
            profile_save_view.RightToLeft = RightToLeft.No;
            profile_save_view.Size = new Size(16, 16);
            profile_save_view.TabIndex = 1;
            profile_save_view.Tooltips = "PROFILE_SAVE_OPTION";
            // 
            // pnl_profile_init_setting
            // 
            pnl_profile_init_setting.Controls.Add(profile_current_view_NComboTheme);
            pnl_profile_init_setting.Controls.Add(profile_current_view);
            pnl_profile_init_setting.Font = new Font("Arial", 8.25f, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
            pnl_profile_init_setting.ForeColor = Color.Orange;
            pnl_profile_init_setting.Location = new Point(0, 0);
            pnl_profile_init_setting.RightToLeft = RightToLeft.Yes;
            pnl_profile_init_setting.Size = new Size(322, 38);
            pnl_profile_init_setting.TabIndex = 4;
            pnl_profile_init_setting.TabStop = false;
            pnl_profile_init_setting.TextKey = "PROFILE_CURRENT";
            // 
            // profile_current_view_NComboTheme
            // 
            profile_current_view_NComboTheme.AutoSize = true;
            profile_current_view_NComboTheme.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            profile_current_view_NComboTheme.Location = new Point(31, 11);
            profile_current_view_NComboTheme.Locked = true;
            profile_current_view_NComboTheme.RightToLeft = RightToLeft.No;
            profile_current_view_NComboTheme.Size = new Size(3, 21);
            profile_current_view_NComboTheme.TabIndex = 3;
            profile_current_view_NComboTheme.ToolTipText = "";
            profile_current_view_NComboTheme.Separator = "";
            profile_current_view_NComboTheme.Caption = null;
            // 
            // profile_current_view
            // 
            profile_current_view.BackgroundImage = (Image)Main_Profile_Images.profile_default;
            profile_current_view.BackgroundImageLayout = ImageLayout.Stretch;
            profile_current_view.Location = new Point(9, 13);
            profile_current_view.RightToLeft = RightToLeft.No;
            profile_current_view.Size = new Size(16, 16);
            profile_current_view.TabIndex = 1;
            profile_current_view.Tooltips = "PROFILE_CURRENT";
            // 
            // Main_UC_Controller
            // 
            this.AutoScaleDimensions = new SizeF(6f, 13f);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(pnl_profile_save_setting);
            this.Controls.Add(pnl_profile_init_setting);
            this.DoubleBuffered = true;
            this.Size = new Size(656, 38);
            pnl_profile_save_setting.ResumeLayout(false);
            pnl_profile_save_setting.PerformLayout();
            pnl_profile_init_setting.ResumeLayout(false);
            pnl_profile_init_setting.PerformLayout();
            this.ResumeLayout(false);
        }
        #endregion

        MainView mdv;
        int selected_index;
        /// <summary>
        /// Last profile index pushed to the backend, or loaded from it; the handler skips events
        /// that leave the selection at this value.
        /// </summary>
        int profile_old_index;
        /// <summary>
        /// Last save-option index applied; plays the same role for the save combo as
        /// profile_old_index.
        /// </summary>
        int profile_save_old_index;
        /// <summary>
        /// Catalog from the config cache, set by LoadProfiles and read by the profile handler to
        /// pick the icon.
        /// </summary>
        ProfileDefinitions.ProfileCatalog profile_catalog;

        public int SelectedIndex { get { return selected_index; } }

        public Main_UC_Controller()
        {
            // Only builds the controls; both combos stay locked with no handlers until
            // Profile_init runs.
            InitializeComponent();
        }

        // Mono moves this bar with its parent's scaling but leaves it the size the parent designed: scale that too.
        protected override void ScaleControl(SizeF factor, BoundsSpecified specified)
        {
            // Only a Location-only request is widened to All, so both position and size follow the
            // parent's factor; other requests pass through unchanged.
            base.ScaleControl(factor, specified == BoundsSpecified.Location ? BoundsSpecified.All : specified);
        }

        #region Delegate
        public delegate bool ConditionCheck();
        public delegate bool ConditionProxy();
        public static ConditionCheck EnabledCheck = new ConditionCheck(IsProfileAvailable);
        /// <summary>
        /// EnabledHandler wraps the EnabledCheck instance that existed at type initialisation, so
        /// assigning a new EnabledCheck later does not change what EnabledHandler calls; replace
        /// EnabledHandler itself to change the gate.
        /// </summary>
        public static ConditionProxy EnabledHandler = new ConditionProxy(EnabledCheck.Invoke);

        private static bool IsProfileAvailable()
        {
            // Evaluated on every call rather than cached, so the answer can differ between
            // Profile_init calls.
            return FeatureGate.checkVisibilityHandler.Invoke();
        }
        #endregion

        #region method Profile_init(MainView vd_)
        public void Profile_init(MainView vd_)
        {
            mdv = vd_;
            if (EnabledHandler.Invoke())
            {
                // The combos are unlocked before loading. Events are attached only after both
                // combos hold their stored selections, so loading does not run the change
                // handlers.
                profile_current_view_NComboTheme.Locked = false;
                profile_Save_view_NComboTheme.Locked = false;
                LoadProfiles();
                LoadSaveOption();
                AttachEvents();
                return;
            }
            // Unavailable path: each combo shows one placeholder item and stays locked, no
            // handlers are attached, and SelectProfile returns early because of Locked.
            profile_current_view_NComboTheme.Locked = true;
            profile_current_view_NComboTheme.Items = new string[] { "PROFILE_NOT_AVAILABLE" };
            profile_current_view_NComboTheme.SelectedIndex = 0;
            profile_Save_view_NComboTheme.Locked = true;
            profile_Save_view_NComboTheme.Items = new string[] { "PROFILE_NOT_AVAILABLE" };
            profile_Save_view_NComboTheme.SelectedIndex = 0;
        }
        #endregion

        public void Reload()
        {
            // Detaching keeps the reload from firing the profile handler, and AttachEvents reruns
            // both resize handlers. The save option is not reloaded here.
            DetachEvents();
            LoadProfiles();
            AttachEvents();
        }

        public void SelectProfile(int index)
        {
            // Guard examples: with three items, index 3 or -1 is ignored, and so is the index
            // already selected.
            if (profile_current_view_NComboTheme == null)
                return;
            if (profile_current_view_NComboTheme.Locked)
                return;
            if (profile_current_view_NComboTheme.Items == null)
                return;
            if (index < 0 || index >= profile_current_view_NComboTheme.Items.Length)
                return;
            if (profile_current_view_NComboTheme.SelectedIndex == index)
                return;
            profile_current_view_NComboTheme.SelectedIndex = index;
            // The direct call applies the change even if setting SelectedIndex raised no
            // ValueChanged; if it did, the handler already updated profile_old_index, so this run
            // does nothing.
            profile_current_view_NComboTheme_NSelectIndexChanged(null, null);
        }

        private void AttachEvents()
        {
            profile_current_view_NComboTheme.ValueChanged += new EventHandler(profile_current_view_NComboTheme_NSelectIndexChanged);
            profile_Save_view_NComboTheme.ValueChanged += new EventHandler(profile_Save_view_NComboTheme_NSelectIndexChanged);
            profile_current_view_NComboTheme.Resize += new EventHandler(profile_current_view_NComboTheme_Resize);
            profile_Save_view_NComboTheme.Resize += new EventHandler(profile_Save_view_NComboTheme_Resize);
            // The resize handlers are called once directly so the panels fit the combos' current
            // widths without waiting for a Resize event.
            profile_current_view_NComboTheme_Resize(null, null);
            profile_Save_view_NComboTheme_Resize(null, null);
        }

        private void DetachEvents()
        {
            // Removing a freshly created EventHandler works because delegates compare equal by
            // target and method.
            profile_current_view_NComboTheme.ValueChanged -= new EventHandler(profile_current_view_NComboTheme_NSelectIndexChanged);
            profile_Save_view_NComboTheme.ValueChanged -= new EventHandler(profile_Save_view_NComboTheme_NSelectIndexChanged);
            profile_current_view_NComboTheme.Resize -= new EventHandler(profile_current_view_NComboTheme_Resize);
            profile_Save_view_NComboTheme.Resize -= new EventHandler(profile_Save_view_NComboTheme_Resize);
        }

        private void profile_current_view_NComboTheme_NSelectIndexChanged(object sender, EventArgs e)
        {
            if (profile_current_view_NComboTheme.SelectedIndex != profile_old_index)
            {
                int index = profile_current_view_NComboTheme.SelectedIndex;
                // The new level is stored, the change is flagged to ChangeHook, the old index and
                // icon are updated, and then ProgramHostForm handles the Profile request.
                // profile_old_index changes only after the two backend calls return.
                Backend.Connection.Accessors.CounterStore.SetLevel(index);
                Backend.SecondaryConnection.Bridges.Hooks.ChangeHook.SetChange(ProfileDefinitions.ChangeKind.Profile);
                profile_old_index = index;
                profile_current_view.BackgroundImage = GetProfileImage(index, profile_catalog);
                ProgramHostForm.Instance.HandleRequest(ProfileDefinitions.ChangeKind.Profile);
            }
        }

        private void profile_Save_view_NComboTheme_NSelectIndexChanged(object sender, EventArgs e)
        {
            if (profile_save_old_index != profile_Save_view_NComboTheme.SelectedIndex)
            {
                profile_save_old_index = profile_Save_view_NComboTheme.SelectedIndex;
                // The combo index is cast straight to the enum, so index 0, 1 and 2 rely on the
                // item order set in InitializeComponent.
                ProfileDefinitions.ProfileSaveOption option = (ProfileDefinitions.ProfileSaveOption)profile_Save_view_NComboTheme.SelectedIndex;
                Backend.Connection.Accessors.CounterStore.SetSaveOption(option);
                ShowSaveOptionImage(option);
            }
        }

        private void profile_current_view_NComboTheme_Resize(object sender, EventArgs e)
        {
            // `left` holds the width the init panel needs to show the whole combo. Example: combo
            // Left 31, width 300 and no padding give 331, which exceeds 322 by 9. The init panel
            // becomes 331 wide, and the save panel moves from 334 to 343 and shrinks to 313, so
            // its right edge stays at 656. Panels only grow here; they never shrink back.
            int left = profile_current_view_NComboTheme.Width + profile_current_view_NComboTheme.Left + pnl_profile_init_setting.Padding.Left + pnl_profile_init_setting.Padding.Right;
            if (pnl_profile_init_setting.Width < left)
            {
                int diff = left - pnl_profile_init_setting.Width;
                pnl_profile_init_setting.Width = left;
                pnl_profile_save_setting.Left += diff;
                pnl_profile_save_setting.Width -= diff;
            }
        }

        private void profile_Save_view_NComboTheme_Resize(object sender, EventArgs e)
        {
            // Mirror case: the save panel grows leftwards and the init panel gives up the width.
            // Example: a need of 330 against 322 gives diff 8, the save panel's Left goes from 334
            // to 326, and the init panel goes from 322 to 314.
            int left = profile_Save_view_NComboTheme.Width + profile_Save_view_NComboTheme.Left + pnl_profile_save_setting.Padding.Left + pnl_profile_save_setting.Padding.Right;
            if (pnl_profile_save_setting.Width < left)
            {
                int diff = left - pnl_profile_save_setting.Width;
                pnl_profile_save_setting.Width = left;
                pnl_profile_save_setting.Left -= diff;
                pnl_profile_init_setting.Width -= diff;
            }
        }

        private void LoadProfiles()
        {
            profile_catalog = CacheHub.ConfigCache.ConfigDefinition;
            string[] names = new string[profile_catalog.ProfileCount];
            ImageList images = new ImageList();
            images.ColorDepth = ColorDepth.Depth32Bit;
            // Slot i takes the entry whose Position equals i, so combo index equals Position
            // rather than array order. With Profiles [{Position 1}, {Position 0}], item 0 is the
            // second entry.
            for (int i = 0; i < profile_catalog.ProfileCount; i++)
            {
                ProfileDefinitions.ProfileCatalog.ProfileEntry entry = FindProfileEntry(i, profile_catalog);
                names[i] = entry.Name;
                images.Images.Add(GetImageById(entry.IconId));
            }
            profile_current_view_NComboTheme.Sorted = false;
            profile_current_view_NComboTheme.Items = names;
            // Each call builds a new ImageList, so the one from the previous load is disposed
            // before it is replaced.
            if (profile_current_view_NComboTheme.Icons != null)
            {
                profile_current_view_NComboTheme.Icons.Dispose();
                profile_current_view_NComboTheme.Icons = null;
            }
            profile_current_view_NComboTheme.Icons = images;
            profile_current_view_NComboTheme.SelectedIndex = Backend.Connection.Accessors.CounterStore.GetLevel();
            // Setting the old index to the loaded selection means a later event with the same
            // index does nothing.
            profile_old_index = profile_current_view_NComboTheme.SelectedIndex;
            profile_current_view.BackgroundImage = GetProfileImage(profile_current_view_NComboTheme.SelectedIndex, profile_catalog);
        }

        private void LoadSaveOption()
        {
            ProfileDefinitions.ProfileSaveOption option = Backend.Connection.Accessors.CounterStore.GetSaveOption();
            profile_Save_view_NComboTheme.SelectedIndex = (int)option;
            profile_save_old_index = profile_Save_view_NComboTheme.SelectedIndex;
            ShowSaveOptionImage(option);
            ImageList images = new ImageList();
            images.ColorDepth = ColorDepth.Depth32Bit;
            // Icons are added in the same order as the combo items: current, all, not.
            images.Images.Add((Image)Main_Profile_Images.profile_save_current);
            images.Images.Add((Image)Main_Profile_Images.profile_save_all);
            images.Images.Add((Image)Main_Profile_Images.profile_save_not);
            profile_Save_view_NComboTheme.Icons = images;
        }

        private void ShowSaveOptionImage(ProfileDefinitions.ProfileSaveOption option)
        {
            // Values other than these three leave the icon as it was.
            switch (option)
            {
                case ProfileDefinitions.ProfileSaveOption.Profile_Save_Not:
                    profile_save_view.Image = null;
                    profile_save_view.BackgroundImage = (Image)Main_Profile_Images.profile_save_not;
                    break;
                case ProfileDefinitions.ProfileSaveOption.Profile_Save_All:
                    profile_save_view.BackgroundImage = (Image)Main_Profile_Images.profile_save_all;
                    break;
                case ProfileDefinitions.ProfileSaveOption.Profile_Save_Current:
                    profile_save_view.BackgroundImage = (Image)Main_Profile_Images.profile_save_current;
                    break;
            }
        }

        public static ProfileDefinitions.ProfileCatalog.ProfileEntry FindProfileEntry(int id, ProfileDefinitions.ProfileCatalog catalog)
        {
            // Linear search by Position, not by array index; it returns null when no entry
            // matches.
            for (int i = 0; i < catalog.ProfileCount; i++)
            {
                if (catalog.Profiles[i].Position == id)
                    return catalog.Profiles[i];
            }
            return null;
        }

        public static string GetProfileName(int id, ProfileDefinitions.ProfileCatalog catalog)
        {
            for (int i = 0; i < catalog.ProfileCount; i++)
            {
                if (catalog.Profiles[i].Position == id)
                    return catalog.Profiles[i].Name;
            }
            return null;
        }

        public static Image GetProfileImage(int id, ProfileDefinitions.ProfileCatalog catalog)
        {
            int imageId = 0;
            // If no entry matches, imageId stays 0, and GetImageById(0) returns profile_default.
            for (int i = 0; i < catalog.ProfileCount; i++)
            {
                if (catalog.Profiles[i].Position == id)
                {
                    imageId = catalog.Profiles[i].IconId;
                    break;
                }
            }
            return GetImageById(imageId);
        }

        public static Image GetImageById(int imageId)
        {
            Image image = null;
            // Ids 2 through 16 each map to one resource; anything else, including 0, 1 and
            // negative ids, gets profile_default.
            switch (imageId)
            {
                case 16:
                    image = Main_Profile_Images.profile_mushroom;
                    break;
                case 15:
                    image = Main_Profile_Images.profile_atom;
                    break;
                case 14:
                    image = Main_Profile_Images.profile_dragon;
                    break;
                case 13:
                    image = Main_Profile_Images.profile_penguin;
                    break;
                case 12:
                    image = Main_Profile_Images.profile_fish;
                    break;
                case 11:
                    image = Main_Profile_Images.profile_snowball;
                    break;
                case 10:
                    image = Main_Profile_Images.profile_heart;
                    break;
                case 9:
                    image = Main_Profile_Images.profile_headset;
                    break;
                case 8:
                    image = Main_Profile_Images.profile_movie;
                    break;
                case 7:
                    image = Main_Profile_Images.profile_music;
                    break;
                case 6:
                    image = Main_Profile_Images.profile_games;
                    break;
                case 5:
                    image = Main_Profile_Images.profile_internet;
                    break;
                case 4:
                    image = Main_Profile_Images.profile_flash;
                    break;
                case 3:
                    image = Main_Profile_Images.profile_power_line;
                    break;
                case 2:
                    image = Main_Profile_Images.profile_battery;
                    break;
                default:
                    image = Main_Profile_Images.profile_default;
                    break;
            }
            return image;
        }
    }
}
