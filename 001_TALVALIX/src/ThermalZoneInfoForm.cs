/*
 * Hosts the thermal zone window: a menu strip, a toolbar and a scrolling panel that holds one
 * ThermalZoneView, which does all the reading and formatting of data. The constructor attaches the
 * form through the shared WindowHelper and builds the controls. It then replaces the caption and
 * save filter with translated text and finally sets is_init. Refresh from the menu, the toolbar
 * button or Ctrl+R all go through UpdateTZData, which forwards to ThermalZoneView.RefreshData and
 * drops nested calls. Save from the menu, the button or Ctrl+S asks the view for RTF, HTML or text
 * according to the chosen filter entry. It then passes that text, with the file name, to
 * ResultStore.TextStore.SetNames.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.ComponentModel;

namespace TALVALIX
{
	/// <summary>
	/// Thermal zone window
	/// </summary>
	public class ThermalZoneInfoForm
        : MainForm
	{
        /// <summary>
        /// Gate for UpdateTZData: it is true from the end of the constructor until OnClosing
        /// starts, so a refresh during construction or after closing begins does nothing.
        /// </summary>
        bool is_init;
        /// <summary>
        /// Reentrancy flag: it is true only while UpdateTZData is inside info_Control.RefreshData,
        /// so a refresh that starts while another is running returns at once.
        /// </summary>
        bool on_Click_Refresh_menu;

        /// <summary>
        /// Released by Dispose when disposing is true and the container is not null.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.MenuStrip info_TZ_AppMenuStrip;
        private LocalizedToolStripMenuItem fileToolStripMenuParent;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuSeparator;
        private LocalizedToolStripMenuItem exitToolStripMenuItem;
        private LocalizedToolStripMenuItem refreshToolStripMenuParent;
        private LocalizedToolStripMenuItem refreshToolStripMenuItem;
        private LocalizedToolStripMenuItem saveToolStripMenuItem;
        private ToolStripTextButton saveToolStripButton;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStrip info_TZ_ToolStrip;
        private ToolStripTextButton refreshToolStripButton;
        /// <summary>
        /// Auto-scrolling, fill-docked host for info_Control; it takes the client area left below
        /// the menu strip and toolbar.
        /// </summary>
        private TooltipPanel _panel;
        /// <summary>
        /// The view that owns the thermal zone list; every refresh and every export goes through
        /// it.
        /// </summary>
        private ThermalZoneView info_Control;
        /// <summary>
        /// Kept for the whole life of the form, so the last file name and filter index carry over
        /// to the next save.
        /// </summary>
        private System.Windows.Forms.SaveFileDialog sfd_ThermalZoneInfo;
        private HelpMenuItem helpMenuItem;

        /// <summary>
        /// True once the window has been set up and until it closes.
        ///</summary>
        public bool IsInitialized
        {
            get { return is_init; }
        }

        /// <summary>
        /// Thermal zone window initializer.
        ///</summary>
        public ThermalZoneInfoForm(Control owner)
        {
            // Registers this form with the static WindowHelper, which every ThermalZoneInfoForm
            // shares, before any control is built.
            WindowHelper.Attach(this, owner, true);

            // Must run before the next lines, because they write to sfd_ThermalZoneInfo, which is
            // created here; the fixed caption and filter set inside are replaced just below.
            Initialization_and_set_layout();

            this.Icon = ProgramHostForm.WindowIcon;
            this.Text = Translation.Translate("ACPI_TZ_INFO");
            // The translated filter replaces the fixed three-entry one; the save switch reads
            // entries 1, 2 and 3 as RTF, HTML and text, so the translation has to keep that order.
            sfd_ThermalZoneInfo.Filter = Translation.Translate("HARDWARE_INFO_SAVE_FILE_FILTER");

            // Set last, so UpdateTZData does nothing until the whole window is built.
            is_init = true;
        }

        /// <summary>
        /// Refresh thermal zone data.
        ///</summary>
        public void UpdateTZData()
        {

            // Does nothing before construction ends or once closing has begun.
            if (is_init)
            {
                // A refresh requested while one is still running is dropped, not queued.
                if (on_Click_Refresh_menu)
                    return;

                on_Click_Refresh_menu = true;
                //Refresh thermal zone window.
                info_Control.RefreshData();

                // Cleared only after RefreshData returns, so the guard covers the whole update.
                on_Click_Refresh_menu = false;
            }
        }

        protected override void OnClosing(CancelEventArgs e)
        {
            // Cleared before base.OnClosing raises the Closing event, so refreshes are ignored
            // from here on, even if a handler then cancels the close.
            is_init = false;
            base.OnClosing(e);
        }

        /// <summary>
        /// Close thermal zone window.
        ///</summary>
        private void Exit_Click_Object(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Refresh ThermalZone data.
        ///</summary>
        private void ToolStripButtonRefresh_Click(object sender, EventArgs e)
        {
            // Uses the menu's handler; that handler ignores its arguments, so null is passed.
            refreshToolStripMenuItem_Click(null, null);
        }
        /// <summary>
        /// Save thermal zone object info.
        ///</summary>
        private void ToolStripButtonSave_Click(object sender, EventArgs e)
        {
            // Runs the same save routine as the File menu; sender and e are not read there, so
            // null is passed.
            saveThermalZoneObjectsToolStripMenuItem_Click(null, null);
        }

        /// <summary>
        /// The File menu item, the toolbar button and Ctrl+S all end here; if the dialog is
        /// cancelled, nothing is requested from the view.
        /// </summary>
        private void saveThermalZoneObjectsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Strips the folder and extension kept from the last save so the dialog shows only the
            // title, e.g. a previous ...\InfoTZ.rtf comes back as InfoTZ; the matching extension
            // is added again once the format is known.
            sfd_ThermalZoneInfo.FileName = Path.GetFileNameWithoutExtension(sfd_ThermalZoneInfo.FileName); //set only the title name.
            // Every save starts on the desktop, because the line above dropped the folder of the
            // last choice.
            sfd_ThermalZoneInfo.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory);

            // Any result other than OK, such as Cancel, leaves without touching the view.
            if (sfd_ThermalZoneInfo.ShowDialog() != DialogResult.OK)
                return;

            //Determine the file format
            int f = sfd_ThermalZoneInfo.FilterIndex;

            // FilterIndex is 1-based; an index other than 1, 2 or 3 matches no case, so nothing is
            // passed on.
            switch (f)
            {
                case 1:
                    {
                        // Forces the extension to match the chosen format whatever the user typed,
                        // e.g. report.txt saved with filter entry 1 becomes report.rtf.
                        sfd_ThermalZoneInfo.FileName = Path.ChangeExtension(sfd_ThermalZoneInfo.FileName, "rtf"); //change only the file extension
                        string rtf_text = info_Control.Get_rtf_info();
                        // The view returns an empty string when it cannot build the RTF, so empty
                        // text can still reach SetNames.
                        Backend.Connection.Accessors.Storage.ResultStore.TextStore.SetNames(sfd_ThermalZoneInfo.FileName, rtf_text);
                        break;
                    }
                case 2:
                    {
                        // HTML entry: same steps, with the view's HTML output.
                        sfd_ThermalZoneInfo.FileName = Path.ChangeExtension(sfd_ThermalZoneInfo.FileName, "html");
                        string _text = info_Control.Get_html_info();
                        Backend.Connection.Accessors.Storage.ResultStore.TextStore.SetNames(sfd_ThermalZoneInfo.FileName, _text);
                        break;
                    }
                case 3:
                    {
                        // Text entry: same steps, with the plain list text.
                        sfd_ThermalZoneInfo.FileName = Path.ChangeExtension(sfd_ThermalZoneInfo.FileName, "txt");
                        string text = info_Control.Get_list_view_info();
                        Backend.Connection.Accessors.Storage.ResultStore.TextStore.SetNames(sfd_ThermalZoneInfo.FileName, text);
                        break;
                    }
            }
        }

        private void refreshToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Both refresh entry points end in UpdateTZData, so its init and reentrancy guards
            // cover each of them.
            UpdateTZData();
        }

        protected override void Dispose(bool disposing)
        {
            // The container is released only on an explicit Dispose, not from the finalizer path,
            // and only if it exists.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the menu, toolbar, dialog and view in one pass, with layout suspended on the
        /// strips, the panel and the form, so nothing is laid out until every control has its final
        /// settings.
        /// </summary>
        private void Initialization_and_set_layout()
        {
            info_TZ_AppMenuStrip = new System.Windows.Forms.MenuStrip();
            fileToolStripMenuParent = new LocalizedToolStripMenuItem();
            saveToolStripMenuItem = new LocalizedToolStripMenuItem();
            toolStripMenuSeparator = new ToolStripSeparator();
            exitToolStripMenuItem = new LocalizedToolStripMenuItem();
            refreshToolStripMenuParent = new LocalizedToolStripMenuItem();
            refreshToolStripMenuItem = new LocalizedToolStripMenuItem();
            helpMenuItem = new HelpMenuItem();
            toolStripSeparator1 = new ToolStripSeparator();
            info_TZ_ToolStrip = new System.Windows.Forms.ToolStrip();
            saveToolStripButton = new ToolStripTextButton();
            refreshToolStripButton = new ToolStripTextButton();
            sfd_ThermalZoneInfo = new System.Windows.Forms.SaveFileDialog();
            _panel = new TooltipPanel();
           
            // The view's constructor runs here; it reads the thermal zones and fills its list
            // before the window is shown.
            info_Control = new ThermalZoneView();

            //Main menu and menu strip list.
            //************************************************************************

            this.info_TZ_AppMenuStrip.SuspendLayout();
            this.info_TZ_ToolStrip.SuspendLayout();

            this._panel.SuspendLayout();
            this.SuspendLayout();

            // 
            // info_TZ_AppMenuStrip
            // 
            System.Windows.Forms.ToolStripItemCollection items = info_TZ_AppMenuStrip.Items;
            // Top-level menu order: File, Refresh, Help.
            System.Windows.Forms.ToolStripItem[] mainMenuItems = new System.Windows.Forms.ToolStripItem[] {
				this.fileToolStripMenuParent,
				this.refreshToolStripMenuParent,
				this.helpMenuItem};
            items.AddRange(mainMenuItems);
            this.info_TZ_AppMenuStrip.Location = new System.Drawing.Point(0, 0);
            this.info_TZ_AppMenuStrip.Size = new System.Drawing.Size(567, 24);
            this.info_TZ_AppMenuStrip.TabIndex = 4;
            this.info_TZ_AppMenuStrip.Text = "menuStrip1";
            //
            // fileToolStripMenuParent
            // 
            this.fileToolStripMenuParent.DropDownItems.AddRange(new ToolStripItem[] {
				this.saveToolStripMenuItem,
				this.toolStripMenuSeparator,
				this.exitToolStripMenuItem});
            this.fileToolStripMenuParent.Size = new System.Drawing.Size(37, 20);
            this.fileToolStripMenuParent.LanguageKey = "TEXT_FILE";
            // 
            // saveToolStripMenuItem
            // 
            this.saveToolStripMenuItem.Image = ACPI_ObjectExplorer_Images.save;
            // Ctrl+S fires the same handler as the toolbar save button.
            this.saveToolStripMenuItem.ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.S;
            this.saveToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.saveToolStripMenuItem.LanguageKey = "TEXT_SAVE";
            this.saveToolStripMenuItem.Click += new System.EventHandler(this.saveThermalZoneObjectsToolStripMenuItem_Click);
            // 
            // toolStripMenuSeparator
            // 
            this.toolStripMenuSeparator.Size = new System.Drawing.Size(149, 6);
            // 
            // exitToolStripMenuItem
            // 
            this.exitToolStripMenuItem.Image = ACPI_ObjectExplorer_Images.exit;
            this.exitToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.exitToolStripMenuItem.LanguageKey = "TEXT_EXIT";
            this.exitToolStripMenuItem.Click += new System.EventHandler(this.Exit_Click_Object);
            //
            // refreshToolStripMenuParent
            //
            this.refreshToolStripMenuParent.DropDownItems.AddRange(new ToolStripItem[] {
				this.refreshToolStripMenuItem});
            this.refreshToolStripMenuParent.Size = new System.Drawing.Size(58, 20);
            this.refreshToolStripMenuParent.LanguageKey = "TEXT_REFRESH";
            // 
            // refreshToolStripMenuItem
            // 
            this.refreshToolStripMenuItem.Image = Hardware_Info_Images.TZ_small;
            // Ctrl+R fires the same handler as the toolbar refresh button.
            this.refreshToolStripMenuItem.ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.R;
            this.refreshToolStripMenuItem.Size = new System.Drawing.Size(154, 22);
            this.refreshToolStripMenuItem.LanguageKey = "TEXT_REFRESH";
            this.refreshToolStripMenuItem.Click += new System.EventHandler(this.refreshToolStripMenuItem_Click);
            // 
            // helpMenuItem
            // 
            this.helpMenuItem.Size = new System.Drawing.Size(44, 20);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
            //

            this.info_TZ_ToolStrip.Items.AddRange(new ToolStripItem[] {
            this.saveToolStripButton,
            this.toolStripSeparator1,
            this.refreshToolStripButton});

            // info_TZ_ToolStrip
            // 
            this.info_TZ_ToolStrip.Location = new System.Drawing.Point(0, 24);
            this.info_TZ_ToolStrip.Size = new System.Drawing.Size(567, 25);
            this.info_TZ_ToolStrip.TabIndex = 5;
            this.info_TZ_ToolStrip.Text = "toolStrip1";
            // 
            // saveToolStripButton
            // 
            this.saveToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.saveToolStripButton.Image = ACPI_ObjectExplorer_Images.save;
            this.saveToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.saveToolStripButton.Size = new System.Drawing.Size(23, 22);
            this.saveToolStripButton.TextKey = "TEXT_SAVE_SHORTCUT";
            // The tooltip names the Ctrl+S shortcut that is set on the File menu's save item.
            this.saveToolStripButton.ToolTipKey = "Save (Ctrl+S)";
            this.saveToolStripButton.Click += new System.EventHandler(this.ToolStripButtonSave_Click);
            // 
            // refreshToolStripButton
            // 
            this.refreshToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.refreshToolStripButton.Image = Hardware_Info_Images.TZ_small;
            this.refreshToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.refreshToolStripButton.Size = new System.Drawing.Size(23, 22);
            this.refreshToolStripButton.TextKey = "TEXT_REFRESH_SHORTCUT";
            this.refreshToolStripButton.ToolTipKey = "Refresh (Ctrl+R)";
            this.refreshToolStripButton.Click += new System.EventHandler(this.ToolStripButtonRefresh_Click);
            //
            // sfd_ThermalZoneInfo
            // 
            this.sfd_ThermalZoneInfo.FileName = "InfoTZ";
            // A fixed filter that the constructor replaces with the translated one; its order, RTF
            // then HTML then text, is what FilterIndex 1 to 3 mean in the save switch.
            this.sfd_ThermalZoneInfo.Filter = "RTF File *.rtf|*.rtf|HTML File *.html|*.html|Text File *.txt|*.txt";
            //
            // _panel
            // 
            this._panel.AutoScroll = true;
            // The view sits inside the auto-scrolling panel, and both are fill-docked.
            this._panel.Controls.Add(this.info_Control);
            this._panel.Dock = System.Windows.Forms.DockStyle.Fill;
            // Dock Fill overrides these values; they only describe the starting area: y = 24 menu
            // + 25 toolbar = 49, and height 606 - 49 = 557.
            this._panel.Location = new System.Drawing.Point(0, 49);
            this._panel.Size = new System.Drawing.Size(567, 557);
            this._panel.TabIndex = 6;
            // info_Control
            // 
            this.info_Control.BackColor = System.Drawing.SystemColors.Window;
            this.info_Control.Dock = System.Windows.Forms.DockStyle.Fill;
            this.info_Control.Location = new System.Drawing.Point(0, 0);
            this.info_Control.Size = new System.Drawing.Size(567, 557);
            this.info_Control.TabIndex = 7;

            // 
            // ThermalZoneInfoForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            // 606 = 24 menu strip + 25 toolbar + 557 panel.
            this.ClientSize = new System.Drawing.Size(567, 606);

            // Add order drives docking: the menu strip, added last, docks first at the top, the
            // toolbar docks under it, and the fill panel, added first, takes what is left.
            this.Controls.Add(this._panel);
            this.Controls.Add(this.info_TZ_ToolStrip);
            this.Controls.Add(this.info_TZ_AppMenuStrip);
            this.StartPosition = FormStartPosition.CenterScreen;
            // Placeholder caption; the constructor sets the translated title after this method
            // returns.
            this.Text = "ThermalZone_Info_Window";
           
            // Inner strips and the panel resume before the form, and then the form lays itself out
            // once.
            this.info_TZ_AppMenuStrip.ResumeLayout(false);
            this.info_TZ_AppMenuStrip.PerformLayout();
            this.info_TZ_ToolStrip.ResumeLayout(false);
            this.info_TZ_ToolStrip.PerformLayout();
            this._panel.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Static, so one FormBinder is shared by every instance; it exists before any constructor
        /// calls Attach.
        /// </summary>
        public static FormBinder WindowHelper = new FormBinder();
	}
}
