/*
 * Shows the profile catalog as a two-column table of names and icons, and lets the user rename,
 * reorder, add, delete and re-icon profiles from one shared context menu. Each edit changes the
 * in-memory Definition, sets Modified and rebuilds the table; nothing reaches the backend until
 * Apply. Two parallel lists of per-session Guids, savedIds and editIds, track which saved profiles
 * survive editing. Apply uses them to compact the store's slots for deleted profiles before
 * writing the catalog. Cancel reloads everything from the cache.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DORBEZO;

namespace TALVALIX {
    public class ProfileControl : ExpandableTable {
        public delegate bool EditCheckHandler();
        /// <summary>
        /// Replaceable check for whether editing is allowed; by default it requires an active
        /// backend connection and the visibility feature check.
        /// </summary>
        public static EditCheckHandler EditCheck = new EditCheckHandler(CanEdit);
        public delegate bool EditGateHandler();
        /// <summary>
        /// Bound to the EditCheck delegate instance that exists when the static fields are
        /// initialised, so assigning a new EditCheck later does not change what EditGate calls.
        /// </summary>
        public static EditGateHandler EditGate = new EditGateHandler(EditCheck.Invoke);

        /// <summary>
        /// Number of selectable icons; icon ids run 1..IconCount, matching the cases in
        /// GetIconTextKey.
        /// </summary>
        private const int IconCount = 16;
        private const int MaxProfiles = 32;
        /// <summary>
        /// Set by DeleteClick so that ApplyClick knows it must compact deleted slots in the store
        /// before saving.
        /// </summary>
        private bool profilesDeleted = false;
        private bool modified = false;
        /// <summary>
        /// The menuFrom flags are true while the context menu is open; they stop a second click
        /// from reopening it and keep the clicked control highlighted.
        /// </summary>
        private bool menuFromIcon = false;
        private bool menuFromName = false;
        /// <summary>
        /// The name label or icon panel whose menu is open; every menu-item handler reads the
        /// profile's position from its Tag.
        /// </summary>
        private Control menuSource = null;
        /// <summary>
        /// The hover Busy flags guard against re-entry when a hover handler runs while another one
        /// is already running.
        /// </summary>
        private bool iconHoverBusy = false;
        private TooltipPanel activeIcon = null;
        private bool nameHoverBusy = false;
        private garvetraLabel activeName = null;

        private System.Collections.Generic.List<TooltipPanel> iconPanels = new System.Collections.Generic.List<TooltipPanel>(0);
        private System.Collections.Generic.List<garvetraLabel> nameLabels = new System.Collections.Generic.List<garvetraLabel>(0);
        /// <summary>
        /// editIds runs parallel to Definition.Profiles in list order, not Position order, and
        /// holds one token per entry; savedIds holds the tokens as they were at the last load or
        /// save.
        /// </summary>
        private System.Collections.Generic.List<Guid> editIds = new System.Collections.Generic.List<Guid>(0);
        private System.Collections.Generic.List<Guid> savedIds = new System.Collections.Generic.List<Guid>(0);
        private ProfileDefinitions.ProfileCatalog Definition;


        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Panel panelBox;
        private TooltipButton buttonApply;
        private TooltipButton buttonCancel;
        private System.Windows.Forms.ContextMenuStrip contextMenuStripProfile;
        private LocalizedToolStripMenuItem tsmiIcon;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private LocalizedToolStripMenuItem tsmiProfileDelete;
        private LocalizedToolStripMenuItem tsmiMoveUp;
        private LocalizedToolStripMenuItem tsmiMoveDown;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private LocalizedToolStripMenuItem tsmiProfileNew;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private LocalizedToolStripMenuItem tsmiProfileRename;
        private LocalizedToolStripMenuItem tsmiProfileName;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;


        private bool Modified {
            get { return modified; }
            // Changes the buttons only when the value actually flips, so Apply and Cancel are
            // enabled exactly while unsaved edits exist.
            set {
                if (modified != value) {
                    modified = value;
                    if (!modified) {
                        buttonApply.Enabled = false;
                        buttonCancel.Enabled = false;
                    } else {
                        buttonCancel.Enabled = true;
                        buttonApply.Enabled = true;
                    }
                }
            }
        }


        public ProfileControl() {
            InitializeComponent();

            // Layout is suspended while the table's child controls are created so the control lays
            // out once at the end.
            this.SuspendLayout();
            InitializeProfiles();
            this.ResumeLayout();
        }

        private void InitializeProfiles() {
            // When editing is not allowed the control is only disabled: Definition stays null and
            // no handlers are wired. The click handlers check for a null Definition.
            if (!EditGate()) {
                this.Enabled = false;
            } else {
                this.Enabled = true;

                BuildIconMenu();

                LoadProfiles();
                BuildTable();
                WireEvents();
            }
        }

        private void LoadProfiles() {
            // Reassigning Definition from the cache discards any reference to edited data, which
            // is how CancelClick throws away changes.
            Definition = CacheHub.ConfigCache.ConfigDefinition;
            int c = Definition.ProfileCount;

            savedIds.Clear();
            editIds.Clear();

            // Fresh Guids are generated on every load, so tokens only identify entries within this
            // editing session; both lists start identical.
            for (int x = 0; x < c; x++) {
                savedIds.Add(Guid.NewGuid());
                editIds.Add(savedIds[x]);
            }
        }

        private void SaveProfiles() {
            // The catalog is written first and the cache reloaded afterwards, so later reads of
            // the cache see the saved state.
            Backend.Connection.Accessors.CounterStore.SetItem(Definition);

            CacheHub.ConfigCache.Reload();

            // savedIds now mirrors editIds, so the next deletion check compares against the
            // catalog that was just saved.
            int c = Definition.ProfileCount;
            savedIds.Clear();
            for (int x = 0; x < c; x++) {
                savedIds.Add(editIds[x]);
            }
        }

        private static bool CanEdit() {
            return Backend.Connection.IsActive && FeatureGate.checkVisibilityHandler();
        }



        /// <summary>
        /// Maps an icon id to its translation key. Ids outside 1..16 fall back to TEXT_DEFAULT, the
        /// same key used for id 1.
        /// </summary>
        public static string GetIconTextKey(int iconId) {
            switch (iconId) {
                case 16: return "TEXT_MUSHROOM";
                case 15: return "TEXT_ATOM";
                case 13: return "TEXT_PENGUIN";
                case 14: return "TEXT_DRAGON";
                case 11: return "TEXT_SNOWBALL";
                case 12: return "TEXT_FISH";
                case 10: return "TEXT_HEART";
                case 8: return "TEXT_MOVIE";
                case 9: return "TEXT_HEADSET";
                case 5: return "TEXT_INTERNET";
                case 6: return "TEXT_GAMES";
                case 7: return "TEXT_MUSIC";
                case 4: return "TEXT_FLASH";
                case 2: return "TEXT_BATTERY";
                case 3: return "TEXT_POWERLINE";
                case 1: return "TEXT_DEFAULT";
            }
            return "TEXT_DEFAULT";
        }

        private void BuildIconMenu() {
            // Menu entry at index x shows icon id x + 1; WireEvents stores x in each entry's Tag,
            // and IconItemClick adds the 1 back.
            LocalizedToolStripMenuItem[] a = new LocalizedToolStripMenuItem[IconCount];
            for (int x = 0; x < a.Length; x++) {
                int c = x + 1;
                a[x] = new LocalizedToolStripMenuItem();
                a[x].Image = Main_UC_Controller.GetImageById(c);
                a[x].LanguageKey = GetIconTextKey(c);
            }
            tsmiIcon.DropDownItems.AddRange(a);
        }

        /// <summary>
        /// Must run after BuildIconMenu, because it iterates the icon drop-down items that method
        /// added.
        /// </summary>
        private void WireEvents() {
            contextMenuStripProfile.Closed += new ToolStripDropDownClosedEventHandler(ContextMenuClosed);
            contextMenuStripProfile.Opening += new CancelEventHandler(ContextMenuOpening);
            for (int x = 0; x < tsmiIcon.DropDownItems.Count; x++) {
                tsmiIcon.DropDownItems[x].Click += new EventHandler(IconItemClick);
                tsmiIcon.DropDownItems[x].Tag = x;
            }
            buttonCancel.Click += new EventHandler(CancelClick);
            tsmiMoveDown.Click += new EventHandler(MoveDownClick);
            tsmiMoveUp.Click += new EventHandler(MoveUpClick);
            tsmiProfileRename.Click += new EventHandler(RenameClick);
            tsmiProfileNew.Click += new EventHandler(AddClick);
            tsmiProfileDelete.Click += new EventHandler(DeleteClick);
            buttonApply.Click += new EventHandler(ApplyClick);
        }

        private void BuildTable() {
            // The table needs exactly two columns (name, icon). Creating the controls relies on
            // that pairing: label at even cell x, icon at x + 1.
            if (Columns != 2) {
                Columns = 2;
                ColumnsDistancePercent = new int[] { 30, 70 };
            }

            ExpandableTable.Alignment[] alignments = new ExpandableTable.Alignment[Columns];
            alignments[0] = ExpandableTable.Alignment.Left;
            alignments[1] = ExpandableTable.Alignment.Center;
            ColumnAlignments = alignments;

            // Row 0 is the header row, so three profiles give four rows. With no profiles the
            // method returns before touching any cells.
            int rows = Definition.ProfileCount + 1;
            if (rows <= 1) {
                return;
            }
            RowCount = rows;
            CellTexts = new string[2];
            CellControls = new Control[RowCount * Columns];

            // Controls from an earlier build are disposed and the lists replaced, because every
            // edit calls this method again to recreate all rows.
            if (iconPanels.Count > 0) {
                for (int x = 0; x < iconPanels.Count; x++) {
                    iconPanels[x].Dispose();
                    iconPanels[x] = null;
                }
                iconPanels = new System.Collections.Generic.List<TooltipPanel>(0);
            }
            if (nameLabels.Count > 0) {
                for (int x = 0; x < nameLabels.Count; x++) {
                    nameLabels[x].Dispose();
                    nameLabels[x] = null;
                }
                nameLabels = new System.Collections.Generic.List<garvetraLabel>(0);
            }

            CellTexts[0] = Translation.Translate("PROFILE_NAME");
            CellTexts[1] = Translation.Translate("TEXT_ICON");

            this.SuspendLayout();
            int profile = 0;
            // Cells are stored row by row, so x starts at the first cell of row 1 and steps one
            // row at a time. With two columns and three profiles, x takes the values 2, 4 and 6,
            // and the icons go to 3, 5 and 7.
            for (int x = Columns; x < CellControls.Length; x += Columns) {
                garvetraLabel label = new garvetraLabel();
                nameLabels.Add(label);
                label.Text = Main_UC_Controller.GetProfileName(profile, Definition);
                label.AutoSize = true;
                label.ForeColor = Color.CornflowerBlue;
                label.Font = new Font(HeaderFont, FontStyle.Bold);
                // Tag holds { row index, cell index }. The menu handlers treat element 0 as the
                // profile's Position when they look up or move entries.
                label.Tag = new int[] { profile, x };
                label.Parent = this;
                label.Visible = true;
                label.BringToFront();
                CellControls[x] = label;
                label.MouseClick += new MouseEventHandler(NameMouseClick);
                label.MouseEnter += new EventHandler(NameMouseEnter);
                label.MouseLeave += new EventHandler(NameMouseLeave);

                TooltipPanel icon = new TooltipPanel();
                iconPanels.Add(icon);
                icon.Size = new Size(22, 22);
                icon.BackgroundImage = Main_UC_Controller.GetProfileImage(profile, Definition);
                icon.BackgroundImageLayout = ImageLayout.Center;
                icon.Tag = new int[] { profile, x + 1 };
                icon.Parent = this;
                icon.Visible = true;
                icon.BringToFront();
                CellControls[x + 1] = icon;
                icon.MouseClick += new MouseEventHandler(IconMouseClick);
                icon.MouseEnter += new EventHandler(IconMouseEnter);
                icon.MouseLeave += new EventHandler(IconMouseLeave);

                profile++;
            }

            // After the cells are built, the final split gives the name column 75 percent and the
            // icon column 25 percent.
            ColumnsDistancePercent = new int[] { 75, 25 };
            this.ResumeLayout();
            this.Refresh();
        }


        /// <summary>
        /// Opening marks the menu as active for both kinds of control, so while it is shown no icon
        /// or name click can open another one.
        /// </summary>
        private void ContextMenuOpening(object sender, CancelEventArgs e) {
            menuFromIcon = true;
            menuFromName = true;
        }

        /// <summary>
        /// Once the flags are cleared, calling the leave handlers removes the highlight that was
        /// kept on the clicked control while the menu was open.
        /// </summary>
        private void ContextMenuClosed(object sender, ToolStripDropDownClosedEventArgs e) {
            menuFromIcon = false;
            menuFromName = false;
            if (activeIcon != null) {
                IconMouseLeave(activeIcon, null);
            }
            if (activeName != null) {
                NameMouseLeave(activeName, null);
            }
        }

        /// <summary>
        /// Enables each menu action from the profile's place in the catalog. With two profiles,
        /// index 0 can move down only and index 1 can move up only. New stays enabled below
        /// MaxProfiles, and Delete needs more than one profile.
        /// </summary>
        private void ShowProfileMenu(int index, Control source) {
            menuSource = source;
            ProfileDefinitions.ProfileCatalog.ProfileEntry entry = Main_UC_Controller.FindProfileEntry(index, Definition);
            tsmiProfileName.DisplayText = "< " + entry.Name + " >";
            tsmiIcon.Image = Main_UC_Controller.GetImageById(entry.IconId);

            if (index != 0) {
                tsmiMoveUp.Enabled = true;
            } else {
                tsmiMoveUp.Enabled = false;
            }

            if (index == Definition.ProfileCount - 1) {
                tsmiMoveDown.Enabled = false;
            } else {
                tsmiMoveDown.Enabled = true;
            }

            if (Definition.ProfileCount < MaxProfiles) {
                tsmiProfileNew.Enabled = true;
            } else {
                tsmiProfileNew.Enabled = false;
            }
            if (Definition.ProfileCount > 1) {
                tsmiProfileDelete.Enabled = true;
            } else {
                tsmiProfileDelete.Enabled = false;
            }

            contextMenuStripProfile.Show(Cursor.Position);
        }

        /// <summary>
        /// Highlights the panel with a translucent fill and border; the BorderStyle check skips
        /// redundant repaints.
        /// </summary>
        private void IconMouseEnter(object sender, EventArgs e) {
            if (!iconHoverBusy) {
                iconHoverBusy = true;
                TooltipPanel panel = (TooltipPanel)sender;
                if (panel.BorderStyle != BorderStyle.FixedSingle) {
                    panel.BackColor = Color.FromArgb(50, SystemColors.Highlight);
                    panel.BorderColor = Color.FromArgb(150, SystemColors.Highlight);
                    panel.BorderStyle = BorderStyle.FixedSingle;
                    panel.Invalidate();
                }
                iconHoverBusy = false;
            }
        }

        private void IconMouseLeave(object sender, EventArgs e) {
            if (!iconHoverBusy) {
                iconHoverBusy = true;
                // The panel whose menu is open keeps its highlight while menuFromIcon is set; any
                // other panel is cleared as usual.
                if (sender != activeIcon || !menuFromIcon) {
                    TooltipPanel panel = (TooltipPanel)sender;
                    if (panel.BorderStyle != BorderStyle.None) {
                        panel.BorderStyle = BorderStyle.None;
                        panel.BackColor = this.BackColor;
                        panel.Invalidate();
                    }
                }
                iconHoverBusy = false;
            }
        }

        /// <summary>
        /// Both left and right clicks open the menu; activeIcon records the panel so that leave and
        /// close handling can find it.
        /// </summary>
        private void IconMouseClick(object sender, MouseEventArgs e) {
            if (e.Button == MouseButtons.Left || e.Button == MouseButtons.Right) {
                if (!menuFromIcon) {
                    if (Definition != null) {
                        menuFromIcon = true;
                        activeIcon = (TooltipPanel)sender;
                        int index = ((int[])activeIcon.Tag)[0];
                        ShowProfileMenu(index, activeIcon);
                    }
                }
            }
        }

        /// <summary>
        /// Hover feedback for names is an underline added on top of the bold font set in
        /// BuildTable.
        /// </summary>
        private void NameMouseEnter(object sender, EventArgs e) {
            if (!nameHoverBusy) {
                nameHoverBusy = true;
                garvetraLabel label = (garvetraLabel)sender;
                if (!label.Font.Underline) {
                    label.Font = new Font(label.Font, FontStyle.Bold | FontStyle.Underline);
                    label.Invalidate();
                }
                nameHoverBusy = false;
            }
        }

        private void NameMouseLeave(object sender, EventArgs e) {
            if (!nameHoverBusy) {
                nameHoverBusy = true;
                // Like IconMouseLeave: the label whose menu is open keeps its underline until the
                // menu closes.
                if (sender != activeName || !menuFromName) {
                    garvetraLabel label = (garvetraLabel)sender;
                    if (label.Font.Underline == true) {
                        label.Font = new Font(label.Font, FontStyle.Bold);
                        label.Invalidate();
                    }
                }
                nameHoverBusy = false;
            }
        }

        private void NameMouseClick(object sender, MouseEventArgs e) {
            if (e.Button == MouseButtons.Left || e.Button == MouseButtons.Right) {
                if (!menuFromName) {
                    if (Definition != null) {
                        menuFromName = true;
                        activeName = (garvetraLabel)sender;
                        int index = ((int[])activeName.Tag)[0];
                        ShowProfileMenu(index, activeName);
                    }
                }
            }
        }

        private void IconItemClick(object sender, EventArgs e) {
            // Converts the 0-based menu index stored in WireEvents back to an icon id; the entry
            // at index 0 sets icon 1.
            int iconId = (int)((LocalizedToolStripMenuItem)sender).Tag + 1;
            int position = ((int[])menuSource.Tag)[0];
            ProfileDefinitions.ProfileCatalog.ProfileEntry entry = Main_UC_Controller.FindProfileEntry(position, Definition);
            // Selecting the icon a profile already has changes nothing, so it neither marks the
            // control modified nor rebuilds the table.
            if (entry.IconId != iconId) {
                entry.IconId = iconId;
                Modified = true;
                BuildTable();
            }
        }

        private void MoveUpClick(object sender, EventArgs e) {
            int position = ((int[])menuSource.Tag)[0];
            SwapPosition(false, position);
            Modified = true;
            BuildTable();
        }

        private void MoveDownClick(object sender, EventArgs e) {
            int position = ((int[])menuSource.Tag)[0];
            SwapPosition(true, position);
            Modified = true;
            BuildTable();
        }

        /// <summary>
        /// Exchanges Position values with the neighbour. For example, moving position 2 down gives
        /// target 3: the entry at 2 becomes 3 and the entry at 3 becomes 2. The menu's enable rules
        /// keep target within 0..ProfileCount-1.
        /// </summary>
        private void SwapPosition(bool down, int position) {
            int sourceIndex = 0;
            int targetIndex = 0;
            int target;
            if (down) {
                target = position + 1;
            } else {
                target = position - 1;
            }
            // Entries are searched by Position because list order and display order differ after
            // additions and reorders.
            for (int x = 0; x < Definition.ProfileCount; x++) {
                if (Definition.Profiles[x].Position == position) {
                    sourceIndex = x;
                }
                if (Definition.Profiles[x].Position == target) {
                    targetIndex = x;
                }
            }
            Definition.Profiles[sourceIndex].Position = target;
            Definition.Profiles[targetIndex].Position = position;
        }

        private void RenameClick(object sender, EventArgs e) {
            int position = ((int[])menuSource.Tag)[0];
            ProfileDefinitions.ProfileCatalog.ProfileEntry entry = Main_UC_Controller.FindProfileEntry(position, Definition);
            InputBoxForm dialog = new InputBoxForm();
            dialog.Title = Translation.Translate("PROFILE_EDITOR");
            dialog.Prompt = Translation.Translate("PROFILE_ENTER_NEW_NAME");
            // Names must be at least three characters; the dialog opens modally, owned by the host
            // form.
            dialog.MinLength = 3;
            dialog.InputText = entry.Name;
            dialog.ShowDialog(ProgramHostForm.Instance);
            // Any result other than Ok leaves the name unchanged and does not mark the control
            // modified.
            if (dialog.Result == InputBoxForm.InputBoxResult.Ok) {
                entry.Name = dialog.InputText;
                Modified = true;
                BuildTable();
            }
        }

        /// <summary>
        /// Inserts directly after the clicked profile. With positions 0,1,2 and a click on 0,
        /// entries at 1 and 2 shift to 2 and 3, and the new entry takes 1.
        /// </summary>
        private void AddClick(object sender, EventArgs e) {
            if (Definition.ProfileCount < MaxProfiles) {
                int position = ((int[])menuSource.Tag)[0];
                List<int> shifted = new System.Collections.Generic.List<int>(0);
                for (int x = 0; x < Definition.ProfileCount; x++) {
                    if (Definition.Profiles[x].Position >= position + 1) {
                        shifted.Add(x);
                    }
                }
                for (int x = 0; x < shifted.Count; x++) {
                    Definition.Profiles[shifted[x]].Position = Definition.Profiles[shifted[x]].Position + 1;
                }
                ProfileDefinitions.ProfileCatalog.ProfileEntry entry = new ProfileDefinitions.ProfileCatalog.ProfileEntry();
                Definition.Profiles.Add(entry);
                Definition.ProfileCount = Definition.ProfileCount + 1;
                entry.Position = position + 1;
                // Name and icon come from the new list count. A fourth profile is named with the
                // translated word plus 4 and gets icon 4; counts above 16 are clamped to the last
                // icon.
                entry.Name = Translation.Translate("TEXT_PROFILE") + " " + Definition.Profiles.Count;
                entry.IconId = Definition.Profiles.Count;
                if (entry.IconId > IconCount) {
                    entry.IconId = IconCount;
                }
                // The new token is appended at the end because the entry was appended to the end
                // of Profiles; this keeps editIds parallel to that list. Its Guid never appears in
                // savedIds.
                editIds.Add(Guid.NewGuid());

                Modified = true;
                BuildTable();
            }
        }

        private void DeleteClick(object sender, EventArgs e) {
            if (Definition.ProfileCount > 1) {
                int position = ((int[])menuSource.Tag)[0];
                List<int> shifted = new System.Collections.Generic.List<int>(0);
                int removeIndex = -1;
                // One pass finds the list index to remove and collects every entry after it.
                // Deleting position 1 from 0,1,2 removes that entry and renumbers position 2 to 1.
                for (int x = 0; x < Definition.ProfileCount; x++) {
                    if (Definition.Profiles[x].Position == position) {
                        removeIndex = x;
                    }
                    if (Definition.Profiles[x].Position >= position + 1) {
                        shifted.Add(x);
                    }
                }
                for (int x = 0; x < shifted.Count; x++) {
                    Definition.Profiles[shifted[x]].Position = Definition.Profiles[shifted[x]].Position - 1;
                }
                Definition.Profiles.RemoveAt(removeIndex);

                Definition.ProfileCount = Definition.ProfileCount - 1;
                // The same list index is removed from editIds, so its saved token disappears and
                // RemoveDeletedProfiles can detect that the profile was deleted.
                editIds.RemoveAt(removeIndex);

                profilesDeleted = true;

                Modified = true;
                BuildTable();
            }
        }

        private void ApplyClick(object sender, EventArgs e) {
            // Slot compaction must happen before SaveProfiles, which reloads the cache and
            // overwrites savedIds; the comparison depends on both of those.
            if (profilesDeleted) {
                RemoveDeletedProfiles();
            }

            Modified = false;

            SaveProfiles();
            Backend.SecondaryConnection.Bridges.Hooks.ChangeHook.SetChange(ProfileDefinitions.ChangeKind.Profile);
            ProgramHostForm.Instance.BeginRequest(ProfileDefinitions.ChangeKind.Profile);
        }

        /// <summary>
        /// A saved profile whose token is missing from editIds was deleted. Slots are numbered from
        /// 1 by original list index.
        /// </summary>
        private void RemoveDeletedProfiles() {
            ProfileDefinitions.ProfileCatalog saved = CacheHub.ConfigCache.ConfigDefinition;

            uint oldCount = (uint)saved.ProfileCount;
            uint newCount = (uint)Definition.ProfileCount;

            System.Collections.Generic.List<uint> removed = new System.Collections.Generic.List<uint>(0);
            for (int x = 0; x < oldCount; x++) {
                bool found = false;
                for (int y = 0; y < newCount; y++) {
                    if (editIds[y] == savedIds[x]) {
                        found = true;
                        break;
                    }
                }
                if (!found) {
                    removed.Add((uint)(x + 1));
                }
            }

            // Removed slots are handled from highest to lowest, so shifting one slot does not
            // renumber the deleted slots still waiting to be handled. Example with four saved
            // profiles and slot 2 deleted: MoveProfile(3,2) and MoveProfile(4,3), then
            // SetFirstValue(4), after which the count drops to 3.
            removed.Sort();
            for (int y = removed.Count - 1; y >= 0; y--) {
                uint slot = removed[y];
                while (slot < oldCount) {
                    Backend.Connection.Accessors.CounterStore.MoveProfile(slot + 1u, slot);
                    slot++;
                }
                Backend.Connection.Accessors.CounterStore.SetFirstValue(oldCount);
                oldCount--;
            }
        }

        /// <summary>
        /// Discards edits by reloading Definition and generating fresh tokens; the deletion flag is
        /// cleared so Apply will not compact anything.
        /// </summary>
        private void CancelClick(object sender, EventArgs e) {
            profilesDeleted = false;
            LoadProfiles();
            Modified = false;
            BuildTable();
        }

        /// <summary>
        /// Disposes the designer container, which owns the context menu strip created with it.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Creates the Apply and Cancel buttons (both disabled until Modified is set) and the
        /// context menu with its items in display order. The control starts with one column, and
        /// BuildTable widens it to two.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            this.panelBox = new System.Windows.Forms.Panel();
            this.buttonCancel = new TooltipButton();
            this.buttonApply = new TooltipButton();
            this.contextMenuStripProfile = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tsmiProfileName = new LocalizedToolStripMenuItem();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmiMoveUp = new LocalizedToolStripMenuItem();
            this.tsmiMoveDown = new LocalizedToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmiProfileNew = new LocalizedToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmiProfileRename = new LocalizedToolStripMenuItem();
            this.tsmiIcon = new LocalizedToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmiProfileDelete = new LocalizedToolStripMenuItem();
            this.panelBox.SuspendLayout();
            this.contextMenuStripProfile.SuspendLayout();
            this.SuspendLayout();
            // panel_box
            this.panelBox.AutoSize = true;
            this.panelBox.Controls.Add(buttonCancel);
            this.panelBox.Controls.Add(buttonApply);
            this.panelBox.Location = new System.Drawing.Point(3, 29);
            this.panelBox.Name = "panel_box";
            this.panelBox.Size = new System.Drawing.Size(411, 42);
            this.panelBox.TabIndex = 7;
            // buttonCancel
            this.buttonCancel.Enabled = false;
            this.buttonCancel.Location = new System.Drawing.Point(298, 7);
            this.buttonCancel.Size = new System.Drawing.Size(110, 28);
            this.buttonCancel.TabIndex = 2;
            this.buttonCancel.TextKey = "TEXT_CANCEL";
            this.buttonCancel.UseVisualStyleBackColor = true;
            // buttonApply
            this.buttonApply.Enabled = false;
            this.buttonApply.Font = new Font("Verdana", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.buttonApply.Location = new System.Drawing.Point(177, 7);
            this.buttonApply.Size = new System.Drawing.Size(110, 28);
            this.buttonApply.TabIndex = 0;
            this.buttonApply.TextKey = "TEXT_APPLY";
            this.buttonApply.UseVisualStyleBackColor = true;
            // contextMenuStrip_profile
            this.contextMenuStripProfile.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiProfileName,
            this.toolStripSeparator4,
            this.tsmiMoveUp,
            this.tsmiMoveDown,
            this.toolStripSeparator3,
            this.tsmiProfileNew,
            this.toolStripSeparator2,
            this.tsmiProfileRename,
            this.tsmiIcon,
            this.toolStripSeparator1,
            this.tsmiProfileDelete});
            this.contextMenuStripProfile.Name = "contextMenuStrip_profile";
            this.contextMenuStripProfile.Size = new System.Drawing.Size(158, 182);
            // tsmiProfileName
            this.tsmiProfileName.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tsmiProfileName.Size = new System.Drawing.Size(157, 22);
            this.tsmiProfileName.DisplayText = ". . .";
            // toolStripSeparator4
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(154, 6);
            // tsmiMoveUp
            this.tsmiMoveUp.Size = new System.Drawing.Size(157, 22);
            this.tsmiMoveUp.LanguageKey = "PROFILE_MOVE_UP";
            // tsmiMoveDown
            this.tsmiMoveDown.Size = new System.Drawing.Size(157, 22);
            this.tsmiMoveDown.LanguageKey = "PROFILE_MOVE_DOWN";
            // toolStripSeparator3
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(154, 6);
            // tsmiProfileNew
            this.tsmiProfileNew.Size = new System.Drawing.Size(157, 22);
            this.tsmiProfileNew.LanguageKey = "PROFILE_ADD";
            // toolStripSeparator2
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(154, 6);
            // tsmiProfileRename
            this.tsmiProfileRename.Size = new System.Drawing.Size(157, 22);
            this.tsmiProfileRename.LanguageKey = "PROFILE_RENAME";
            // tsmiIcon
            this.tsmiIcon.Size = new System.Drawing.Size(157, 22);
            this.tsmiIcon.LanguageKey = "TEXT_ICON";
            // toolStripSeparator1
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(154, 6);
            // tsmiProfileDelete
            this.tsmiProfileDelete.Size = new System.Drawing.Size(157, 22);
            this.tsmiProfileDelete.LanguageKey = "PROFILE_DELETE";
            // ProfileControl
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Columns = 1;
            ColumnsDistancePercent = new int[] {
        100};
            this.Controls.Add(this.panelBox);
            PanelBox = this.panelBox;
            PanelBoxHight = 42;
            this.Size = new System.Drawing.Size(420, 74);
            this.Controls.SetChildIndex(this.panelBox, 0);
            this.panelBox.ResumeLayout(false);
            this.contextMenuStripProfile.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
