/*
 * Shows a hardware-info view in a window with menu and toolbar commands to refresh or save it.
 * Toolbar buttons forward to the same handlers as the menu items. Refresh re-runs the view's
 * DisplayInfo. Save asks for a file name and passes the view's RTF, HTML or plain text, chosen by
 * the dialog's filter index, to TextStore.SetNames.
 */
namespace TALVALIX
{
	using System;
	using System.IO;
	using System.Drawing;
	using System.Windows.Forms;
	using System.ComponentModel;

	using TextStore = Backend.Connection.Accessors.Storage.ResultStore.TextStore;

	public class InfoWindow : MainForm
	{

		public static FormBinder Helper = new FormBinder ();
		
		#region Constructor

		public InfoWindow (Control owner)
		{
			Helper.Attach (this, owner, true);
			InitializeComponent ();
			base.Icon = ProgramHostForm.WindowIcon;
			base.Text = Translation.Translate ("HARDWARE_INFO_FROM_WINDOWS");

			// Replaces the designer's untranslated filter; the save switch assumes the translated
			// filter still lists RTF, HTML and text in that order.
			saveFileDialog1.Filter = Translation.Translate ("HARDWARE_INFO_SAVE_FILE_FILTER");
		}
		#endregion

		protected override void OnClosing(CancelEventArgs e)
		{
			base.OnClosing (e);
		}			

		void ExitToolStripMenuItemClick(object sender, EventArgs e)
		{
			Close();
		}
	
		void ToolStripButton1Click(object sender, EventArgs e)
		{
			RefreshToolStripMenuItemClick(null, null);
		}		
		void RefreshToolStripMenuItemClick(object sender, EventArgs e)
		{
			wmi_info_window1.DisplayInfo();
		}		
		void SaveToolStripMenuItemClick(object sender, EventArgs e)
		{
		 	SaveToolStripButtonClick(null, null);
		}

		void SaveToolStripButtonClick(object sender, EventArgs e)
		{
			string text;
			// Drops the extension left from the previous save so the dialog suggests only the base
			// name, since the chosen format decides the extension.
			saveFileDialog1.FileName = Path.GetFileNameWithoutExtension(saveFileDialog1.FileName);
			// The dialog opens on the desktop each time, not in the last folder used.
			saveFileDialog1.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory);
			
			if (saveFileDialog1.ShowDialog() == DialogResult.OK) {
				// FilterIndex is 1-based; any index other than 1, 2 or 3 writes nothing.
				switch (saveFileDialog1.FilterIndex) {
					case 1:
						// Forces the extension to match the chosen format even if the user typed
						// another, e.g. report.txt saved under filter 1 becomes report.rtf.
						saveFileDialog1.FileName = Path.ChangeExtension(saveFileDialog1.FileName, "rtf");
						TextStore.SetNames(saveFileDialog1.FileName, wmi_info_window1.GetRtf());
						break;
					case 2:
						saveFileDialog1.FileName = Path.ChangeExtension(saveFileDialog1.FileName, "html");
						text = wmi_info_window1.GetHtml();
						TextStore.SetNames(saveFileDialog1.FileName, text);
						break;
					case 3:
						saveFileDialog1.FileName = Path.ChangeExtension(saveFileDialog1.FileName, "txt");
						text = wmi_info_window1.GetText();
						TextStore.SetNames(saveFileDialog1.FileName, text);
						break;

				}			
				
			}

		}
		protected override void Dispose(bool disposing)
		{
			if (disposing) {
				if (components != null) {
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
		
		#region Windows Forms Designer generated code
		
		MenuStrip menuStrip1;
		HardwareInfo wmi_info_window1;
		SaveFileDialog saveFileDialog1;
		IContainer components;
		private TooltipPanel wmi_DataGrid_Container;
		private LocalizedToolStripMenuItem fileToolStripMenuItem;
		private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
		private LocalizedToolStripMenuItem toolStripMenuItem2;
		private LocalizedToolStripMenuItem toolStripMenuItem3;
		private LocalizedToolStripMenuItem refreshToolStripMenuItem;
		private LocalizedToolStripMenuItem RefreshToolStripMenuItem;
		private HelpMenuItem windowsToolStripMenuItem;
		private System.Windows.Forms.ToolStrip toolStrip1;
		private ToolStripTextButton SaveToolStripButton;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
		private ToolStripTextButton toolStripButton1;
		void InitializeComponent()
		{
			this.menuStrip1 = new System.Windows.Forms.MenuStrip();
			this.fileToolStripMenuItem = new TALVALIX.LocalizedToolStripMenuItem();
			this.toolStripMenuItem2 = new TALVALIX.LocalizedToolStripMenuItem();
			this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
			this.toolStripMenuItem3 = new TALVALIX.LocalizedToolStripMenuItem();
			this.refreshToolStripMenuItem = new TALVALIX.LocalizedToolStripMenuItem();
			this.RefreshToolStripMenuItem = new TALVALIX.LocalizedToolStripMenuItem();
			this.windowsToolStripMenuItem = new TALVALIX.HelpMenuItem();
			this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.toolStrip1 = new System.Windows.Forms.ToolStrip();
			this.SaveToolStripButton = new TALVALIX.ToolStripTextButton();
			this.toolStripButton1 = new TALVALIX.ToolStripTextButton();
			this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
			this.wmi_DataGrid_Container = new TALVALIX.TooltipPanel();
			this.wmi_info_window1 = new TALVALIX.HardwareInfo();
			this.menuStrip1.SuspendLayout();
			this.toolStrip1.SuspendLayout();
			this.wmi_DataGrid_Container.SuspendLayout();
			this.SuspendLayout();
			// 
			// menuStrip1
			// 
			this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
									this.fileToolStripMenuItem,
									this.refreshToolStripMenuItem,
									this.windowsToolStripMenuItem});
			this.menuStrip1.Location = new System.Drawing.Point(0, 0);
			this.menuStrip1.Size = new System.Drawing.Size(812, 24);
			this.menuStrip1.TabIndex = 4;
			this.menuStrip1.Text = "menuStrip1";
			// 
			// fileToolStripMenuItem
			// 
			this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
									this.toolStripMenuItem2,
									this.toolStripMenuItem1,
									this.toolStripMenuItem3});
			this.fileToolStripMenuItem.Size = new System.Drawing.Size(37, 20);
			this.fileToolStripMenuItem.LanguageKey = "TEXT_FILE";
			// 
			// toolStripMenuItem2
			// 
			this.toolStripMenuItem2.Image = (System.Drawing.Image)(global::TALVALIX.ACPI_ObjectExplorer_Images.save);
			this.toolStripMenuItem2.ShortcutKeys = Keys.S | Keys.Control;
			this.toolStripMenuItem2.Size = new System.Drawing.Size(152, 22);
			this.toolStripMenuItem2.LanguageKey = "TEXT_SAVE";
			this.toolStripMenuItem2.Click += new System.EventHandler(this.SaveToolStripButtonClick);
			// 
			// toolStripMenuItem1
			// 
			this.toolStripMenuItem1.Size = new System.Drawing.Size(149, 6);
			// 
			// toolStripMenuItem3
			// 
			this.toolStripMenuItem3.Image = (System.Drawing.Image)(global::TALVALIX.ACPI_ObjectExplorer_Images.exit);
			this.toolStripMenuItem3.Size = new System.Drawing.Size(152, 22);
			this.toolStripMenuItem3.LanguageKey = "TEXT_EXIT";
			this.toolStripMenuItem3.Click += new System.EventHandler(this.ExitToolStripMenuItemClick);
			// 
			// refreshToolStripMenuItem
			// 
			this.refreshToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
									this.RefreshToolStripMenuItem});
			this.refreshToolStripMenuItem.Size = new System.Drawing.Size(58, 20);
			this.refreshToolStripMenuItem.LanguageKey = "TEXT_REFRESH";
			// 
			// RefreshToolStripMenuItem
			// 
			this.RefreshToolStripMenuItem.Image = (System.Drawing.Image)(global::TALVALIX.Hardware_Info_Images.WMI_small);
			this.RefreshToolStripMenuItem.ShortcutKeys = Keys.R | Keys.Control;
			this.RefreshToolStripMenuItem.Size = new System.Drawing.Size(154, 22);
			this.RefreshToolStripMenuItem.LanguageKey = "TEXT_REFRESH";
			this.RefreshToolStripMenuItem.Click += new System.EventHandler(this.RefreshToolStripMenuItemClick);
			// 
			// windowsToolStripMenuItem
			// 
			this.windowsToolStripMenuItem.Size = new System.Drawing.Size(44, 20);
			// 
			// toolStripSeparator1
			// 
			this.toolStripSeparator1.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
			this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
			// 
			// toolStrip1
			// 
			this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
									this.SaveToolStripButton,
									this.toolStripSeparator1,
									this.toolStripButton1});
			this.toolStrip1.Location = new System.Drawing.Point(0, 24);
			this.toolStrip1.Size = new System.Drawing.Size(812, 25);
			this.toolStrip1.TabIndex = 5;
			this.toolStrip1.Text = "toolStrip1";
			// 
			// SaveToolStripButton
			// 
			this.SaveToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.SaveToolStripButton.Image = (System.Drawing.Image)(global::TALVALIX.ACPI_ObjectExplorer_Images.save);
			this.SaveToolStripButton.ImageTransparentColor = Color.Magenta;
			this.SaveToolStripButton.Size = new System.Drawing.Size(23, 22);
			this.SaveToolStripButton.TextKey = "TEXT_SAVE_SHORTCUT";
			this.SaveToolStripButton.Click += new System.EventHandler(this.SaveToolStripMenuItemClick);
			// 
			// toolStripButton1
			// 
			this.toolStripButton1.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolStripButton1.Image = (System.Drawing.Image)(global::TALVALIX.Hardware_Info_Images.WMI_small);
			this.toolStripButton1.ImageTransparentColor = Color.Magenta;
			this.toolStripButton1.Size = new System.Drawing.Size(23, 22);
			this.toolStripButton1.TextKey = "TEXT_REFRESH_SHORTCUT";
			this.toolStripButton1.Click += new System.EventHandler(this.ToolStripButton1Click);
			// 
			// saveFileDialog1
			// 
			this.saveFileDialog1.FileName = "InfoWMI";
			this.saveFileDialog1.Filter = "*.rtf|*.rtf|*.html|*.html|*.txt|*.txt";
			// 
			// wmi_DataGrid_Container
			// 
			this.wmi_DataGrid_Container.AutoScroll = true;
			this.wmi_DataGrid_Container.Controls.Add(this.wmi_info_window1);
			this.wmi_DataGrid_Container.Dock = System.Windows.Forms.DockStyle.Fill;
			this.wmi_DataGrid_Container.Location = new System.Drawing.Point(0, 49);
			this.wmi_DataGrid_Container.Size = new System.Drawing.Size(812, 557);
			this.wmi_DataGrid_Container.TabIndex = 6;
			// 
			// wmi_info_window1
			// 
			this.wmi_info_window1.BackColor = System.Drawing.SystemColors.Window;
			this.wmi_info_window1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.wmi_info_window1.Location = new System.Drawing.Point(0, 0);
			this.wmi_info_window1.Size = new System.Drawing.Size(812, 557);
			this.wmi_info_window1.TabIndex = 7;
			// 
			// InfoWindow
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(812, 606);
			this.Controls.Add(this.wmi_DataGrid_Container);
			this.Controls.Add(this.toolStrip1);
			this.Controls.Add(this.menuStrip1);
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "DMI_Info_Window";

			this.menuStrip1.ResumeLayout(false);
			this.menuStrip1.PerformLayout();
			this.toolStrip1.ResumeLayout(false);
			this.toolStrip1.PerformLayout();
			this.wmi_DataGrid_Container.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion
	}
}
