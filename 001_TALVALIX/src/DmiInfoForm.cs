/*
 * A window that shows hardware info read from the BIOS through a HardwareInfoView, with menu and
 * toolbar commands to reload it or save it to a file. The menu items pass on to the toolbar
 * handlers, so each action has a single implementation. Saving asks for a path and writes the
 * view's text in RTF, HTML or plain-text form, based on the filter the user picked.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using ScintillaNet;
using System.IO;
using System.Text;
namespace TALVALIX
{
	public class DmiInfoForm : MainForm
	{
		public DmiInfoForm(Control owner)
		{
		   // The form is attached to its owner through the shared binder before its controls are
		   // built.
		   FormHelpers.Attach((Form)this, owner, true);
		   InitializeComponent();
			this.Icon = ProgramHostForm.WindowIcon;
			this.Text = Translation.Translate("HARDWARE_INFO_FROM_BIOS");
			// This translated filter replaces the one set in InitializeComponent. The save switch
			// expects the same order: RTF, HTML, text.
			saveFileDialog1.Filter=Translation.Translate("HARDWARE_INFO_SAVE_FILE_FILTER");
		}
		#region Events Handlers
		private void quitToolStripMenuItem_Click(object sender, EventArgs e)
		{
			Close();
		}
		private void refreshToolStripMenuItem_Click(object sender, EventArgs e)
		{
			toolStripButtonRefresh_Click(null,null);
		}
		private void toolStripButtonRefresh_Click(object sender, EventArgs e)
		{
			m_dmi_content.LoadHardwareInfo();
		}
		private void saveToolStripMenuItem_Click(object sender, EventArgs e)
		{
			toolStripButtonSave_Click(null, null);
		}
		private void toolStripButtonSave_Click(object sender, EventArgs e)
		{
			// The last name loses its extension, because the chosen filter decides which extension
			// is added back.
			saveFileDialog1.FileName=Path.GetFileNameWithoutExtension(saveFileDialog1.FileName);
			saveFileDialog1.InitialDirectory=Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory);
			if(saveFileDialog1.ShowDialog()!=DialogResult.OK)
				return;
			// FilterIndex counts from 1, and ChangeExtension forces the extension to match the
			// format written. Any other index writes nothing.
			switch(saveFileDialog1.FilterIndex)
			{
				case 3:
					saveFileDialog1.FileName=Path.ChangeExtension(saveFileDialog1.FileName,"txt");
					Backend.Connection.Accessors.Storage.ResultStore.TextStore.SetNames(saveFileDialog1.FileName,m_dmi_content.m_GetText());
				return;
				case 2:
					saveFileDialog1.FileName=Path.ChangeExtension(saveFileDialog1.FileName,"html");
					Backend.Connection.Accessors.Storage.ResultStore.TextStore.SetNames(saveFileDialog1.FileName,m_dmi_content.m_GetHTML());
				break;
				case 1:
					saveFileDialog1.FileName=Path.ChangeExtension(saveFileDialog1.FileName,"rtf");
					Backend.Connection.Accessors.Storage.ResultStore.TextStore.SetNames(saveFileDialog1.FileName,m_dmi_content.m_GetRTF());
				break;
			}
		}
		#endregion
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
		#region from Designer code
		private System.ComponentModel.IContainer components = null;
		private MenuStrip menuStrip1;
		private LocalizedToolStripMenuItem fileToolStripMenuItem;
		private ToolStripSeparator toolStripSeparator1;
		private LocalizedToolStripMenuItem quitToolStripMenuItem;
		private LocalizedToolStripMenuItem refreshToolStripMenu;
		private LocalizedToolStripMenuItem refreshToolStripMenuItem;
		private LocalizedToolStripMenuItem saveToolStripMenuItem;
		private ToolStripTextButton toolStripButtonSave;
		private ToolStripSeparator toolStripSeparator2;
		private ToolStrip toolStrip1;
		private ToolStripTextButton toolStripButtonRefresh;
		private TooltipPanel panelContent;
		private HardwareInfoView m_dmi_content;
		private SaveFileDialog saveFileDialog1;
		private HelpMenuItem helpToolStripMenuItem;
		private void InitializeComponent()
		{
			this.menuStrip1 = new MenuStrip();
			this.fileToolStripMenuItem = new LocalizedToolStripMenuItem();
			this.saveToolStripMenuItem = new LocalizedToolStripMenuItem();
			this.toolStripSeparator1 = new ToolStripSeparator();
			this.quitToolStripMenuItem = new LocalizedToolStripMenuItem();
			this.refreshToolStripMenu = new LocalizedToolStripMenuItem();
			this.refreshToolStripMenuItem = new LocalizedToolStripMenuItem();
			this.helpToolStripMenuItem = new HelpMenuItem();
			this.toolStripSeparator2 = new ToolStripSeparator();
			this.toolStrip1 = new ToolStrip();
			this.toolStripButtonSave = new ToolStripTextButton();
			this.toolStripButtonRefresh = new ToolStripTextButton();
			this.saveFileDialog1 = new SaveFileDialog();
			this.panelContent = new TooltipPanel();
			this.m_dmi_content = new HardwareInfoView();
			this.menuStrip1.SuspendLayout();
			this.toolStrip1.SuspendLayout();
			this.panelContent.SuspendLayout();
			this.SuspendLayout();
			this.menuStrip1.Items.AddRange(new ToolStripItem[] {
				this.fileToolStripMenuItem,
				this.refreshToolStripMenu,
				this.helpToolStripMenuItem});
			this.menuStrip1.Location = new System.Drawing.Point(0, 0);
			this.menuStrip1.Size = new System.Drawing.Size(812, 24);
			this.menuStrip1.TabIndex = 4;
			this.menuStrip1.Text = "menuStrip1";
			this.fileToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
				this.saveToolStripMenuItem,
				this.toolStripSeparator1,
				this.quitToolStripMenuItem});
			this.fileToolStripMenuItem.Size = new System.Drawing.Size(37, 20);
			this.fileToolStripMenuItem.LanguageKey = "TEXT_FILE";
			this.saveToolStripMenuItem.Image = ACPI_ObjectExplorer_Images.save;
			this.saveToolStripMenuItem.ShortcutKeys = Keys.Control | Keys.S;
			this.saveToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
			this.saveToolStripMenuItem.LanguageKey = "TEXT_SAVE";
			this.saveToolStripMenuItem.Click += new System.EventHandler(this.saveToolStripMenuItem_Click);
			this.toolStripSeparator1.Size = new System.Drawing.Size(149, 6);
			this.quitToolStripMenuItem.Image = ACPI_ObjectExplorer_Images.exit;
			this.quitToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
			this.quitToolStripMenuItem.LanguageKey = "TEXT_EXIT";
			this.quitToolStripMenuItem.Click += new System.EventHandler(this.quitToolStripMenuItem_Click);
			this.refreshToolStripMenu.DropDownItems.AddRange(new ToolStripItem[] {
				this.refreshToolStripMenuItem});
			this.refreshToolStripMenu.Size = new System.Drawing.Size(58, 20);
			this.refreshToolStripMenu.LanguageKey = "TEXT_REFRESH";
			this.refreshToolStripMenuItem.Image = Hardware_Info_Images.DMI_small;
			this.refreshToolStripMenuItem.ShortcutKeys = Keys.Control | Keys.R;
			this.refreshToolStripMenuItem.Size = new System.Drawing.Size(154, 22);
			this.refreshToolStripMenuItem.LanguageKey = "TEXT_REFRESH";
			this.refreshToolStripMenuItem.Click += new System.EventHandler(this.refreshToolStripMenuItem_Click);
			this.helpToolStripMenuItem.Size = new System.Drawing.Size(44, 20);
			this.toolStripSeparator2.Margin = new Padding(3, 0, 3, 0);
			this.toolStripSeparator2.Size = new System.Drawing.Size(6, 25);
			this.toolStrip1.Items.AddRange(new ToolStripItem[] {
				this.toolStripButtonSave,
				this.toolStripSeparator2,
				this.toolStripButtonRefresh});
			this.toolStrip1.Location = new System.Drawing.Point(0, 24);
			this.toolStrip1.Size = new System.Drawing.Size(812, 25);
			this.toolStrip1.TabIndex = 5;
			this.toolStrip1.Text = "toolStrip1";
			this.toolStripButtonSave.DisplayStyle = ToolStripItemDisplayStyle.Image;
			this.toolStripButtonSave.Image = ACPI_ObjectExplorer_Images.save;
			this.toolStripButtonSave.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripButtonSave.Size = new System.Drawing.Size(23, 22);
			this.toolStripButtonSave.TextKey = "TEXT_SAVE_SHORTCUT";
			this.toolStripButtonSave.Click += new System.EventHandler(this.toolStripButtonSave_Click);
			this.toolStripButtonRefresh.DisplayStyle = ToolStripItemDisplayStyle.Image;
			this.toolStripButtonRefresh.Image = Hardware_Info_Images.DMI_small;
			this.toolStripButtonRefresh.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripButtonRefresh.Size = new System.Drawing.Size(23, 22);
			this.toolStripButtonRefresh.TextKey = "TEXT_REFRESH_SHORTCUT";
			this.toolStripButtonRefresh.Click += new System.EventHandler(this.toolStripButtonRefresh_Click);
			this.saveFileDialog1.FileName = "InfoDMI";
			this.saveFileDialog1.Filter = "RTF File *.rtf|*.rtf|HTML File *.html|*.html|Text File *.txt|*.txt";
			this.panelContent.AutoScroll = true;
			this.panelContent.Controls.Add(this.m_dmi_content);
			this.panelContent.Dock = DockStyle.Fill;
			this.panelContent.Location = new System.Drawing.Point(0, 49);
			this.panelContent.Size = new System.Drawing.Size(812, 557);
			this.panelContent.TabIndex = 6;
			this.m_dmi_content.BackColor = System.Drawing.SystemColors.Window;
			this.m_dmi_content.Dock = DockStyle.Fill;
			this.m_dmi_content.Location = new System.Drawing.Point(0, 0);
			this.m_dmi_content.Size = new System.Drawing.Size(812, 557);
			this.m_dmi_content.TabIndex = 7;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(812, 606);
			this.Controls.Add(this.panelContent);
			this.Controls.Add(this.toolStrip1);
			this.Controls.Add(this.menuStrip1);
			this.StartPosition = FormStartPosition.CenterScreen;
			this.Text = "DMI_Info_Window";
			this.menuStrip1.ResumeLayout(false);
			this.menuStrip1.PerformLayout();
			this.toolStrip1.ResumeLayout(false);
			this.toolStrip1.PerformLayout();
			this.panelContent.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion
		/// <summary>
		/// A single static binder is shared by every instance of this form.
		/// </summary>
		public static FormBinder FormHelpers = new FormBinder();
	}
}
