/*
 * Runs a Scintilla-based XML editor window in one of two modes, with one shared set of open, save,
 * print, edit, find and fold commands. The menu bar, context menu and toolbar each route to the
 * same few methods, and the editor's TextChanged event keeps the undo and redo controls in step.
 * Loading reads a local file, clears the undo history and restores saved fold state, falling back
 * to a default collapse. Saving writes the editor's raw text through the backend text store, but
 * only after a confirmation asked once per mode and remembered in static flags that every instance
 * shares. Fold state is saved before each load, after each successful save and on closing.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.IO;
using ScintillaNet;

namespace TALVALIX
{
	//==========================================================================================================
	public class XmlEditorForm : MainForm
	{
		/// <summary>
		/// Shared by every instance; the constructor attaches each new form to its owner through it
		/// before any controls exist.
		/// </summary>
		public static FormBinder Utilities    = new FormBinder ();
        /// <summary>
        /// Static, so once the user answers Yes for a standard-mode save, no standard-mode editor
        /// opened later in the process asks again.
        /// </summary>
        private static Boolean configSaveConfirmed = false;
        /// <summary>
        /// The advanced-mode counterpart of configSaveConfirmed, kept apart so confirming one mode
        /// never skips the other mode's question.
        /// </summary>
        private static Boolean featuresSaveConfirmed = false;

        private const string ConfigEditorStateFile = "ProcessorConfigEditor.dat";
        private const string FeaturesEditorStateFile = "ProcessorFeaturesEditor.dat";


		//--------------------------------------------------------------------------------------------------------
		protected override void Dispose(Boolean disposing)
		{
			// components holds the context menu, so disposing it here also releases that menu
			// before the base form cleans up.
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		
		#region Windows Form Designer generated code
		
		//------------------------------------------------------------------------------------------------------------
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();

			this.toolStrip = new System.Windows.Forms.ToolStrip();
			this.openToolButton = new ToolStripTextButton();
			this.saveToolButton = new ToolStripTextButton();
			this.toolSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.cutToolButton = new ToolStripTextButton();
			this.copyToolButton = new ToolStripTextButton();
			this.pasteToolButton = new ToolStripTextButton();
			this.toolSeparator2 = new System.Windows.Forms.ToolStripSeparator();
			this.undoToolButton = new ToolStripTextButton();
			this.redoToolButton = new ToolStripTextButton();
			this.toolSeparator3 = new System.Windows.Forms.ToolStripSeparator();
			this.findToolButton = new ToolStripTextButton();
			this.gotoLineToolButton = new ToolStripTextButton();
			this.toolSeparator4 = new System.Windows.Forms.ToolStripSeparator();
			this.collapseToolButton = new ToolStripTextButton();
			this.expandToolButton = new ToolStripTextButton();
			this.menuStrip = new System.Windows.Forms.MenuStrip();
			this.fileMenuItem = new LocalizedToolStripMenuItem();
			this.openMenuItem = new LocalizedToolStripMenuItem();
			this.fileSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.saveMenuItem = new LocalizedToolStripMenuItem();
			this.saveAsMenuItem = new LocalizedToolStripMenuItem();
			this.fileSeparator2 = new System.Windows.Forms.ToolStripSeparator();
			this.printMenuItem = new LocalizedToolStripMenuItem();
			this.printPreviewMenuItem = new LocalizedToolStripMenuItem();
			this.fileSeparator3 = new System.Windows.Forms.ToolStripSeparator();
			this.exitMenuItem = new LocalizedToolStripMenuItem();
			this.editMenuItem = new LocalizedToolStripMenuItem();
			this.cutMenuItem = new LocalizedToolStripMenuItem();
			this.copyMenuItem = new LocalizedToolStripMenuItem();
			this.pasteMenuItem = new LocalizedToolStripMenuItem();
			this.editSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.undoMenuItem = new LocalizedToolStripMenuItem();
			this.redoMenuItem = new LocalizedToolStripMenuItem();
			this.editSeparator2 = new System.Windows.Forms.ToolStripSeparator();
			this.selectAllMenuItem = new LocalizedToolStripMenuItem();
			this.editSeparator3 = new System.Windows.Forms.ToolStripSeparator();
			this.findMenuItem = new LocalizedToolStripMenuItem();
			this.gotoLineMenuItem = new LocalizedToolStripMenuItem();
			this.editSeparator4 = new System.Windows.Forms.ToolStripSeparator();
			this.collapseMenuItem = new LocalizedToolStripMenuItem();
			this.expandMenuItem = new LocalizedToolStripMenuItem();
			this.helpMenuItem = new HelpMenuItem ();
			this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
			this.saveFileDialog = new System.Windows.Forms.SaveFileDialog();
			this.contextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.cutContextItem = new LocalizedToolStripMenuItem();
			this.copyContextItem = new LocalizedToolStripMenuItem();
			this.pasteContextItem = new LocalizedToolStripMenuItem();
			this.contextSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.undoContextItem = new LocalizedToolStripMenuItem();
			this.redoContextItem = new LocalizedToolStripMenuItem();
			this.contextSeparator2 = new System.Windows.Forms.ToolStripSeparator();
			this.selectAllContextItem = new LocalizedToolStripMenuItem();
			this.contextSeparator3 = new System.Windows.Forms.ToolStripSeparator();
			this.findContextItem = new LocalizedToolStripMenuItem();
			this.gotoLineContextItem = new LocalizedToolStripMenuItem();
			this.contextSeparator4 = new System.Windows.Forms.ToolStripSeparator();
			this.collapseContextItem = new LocalizedToolStripMenuItem();
			this.expandContextItem = new LocalizedToolStripMenuItem();
			this.editorPanel = new System.Windows.Forms.Panel();
			this.editor = new FoldingEditor();

			this.toolStrip.SuspendLayout();
			this.menuStrip.SuspendLayout();
			this.contextMenu.SuspendLayout();
			this.editorPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.editor)).BeginInit();
			this.SuspendLayout();
				

			//
			// toolStrip
			//
			this.toolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] 
				{
				this.openToolButton,
				this.saveToolButton,
				this.toolSeparator1,
				this.cutToolButton,
				this.copyToolButton,
				this.pasteToolButton,
				this.toolSeparator2,
				this.undoToolButton,
				this.redoToolButton,
				this.toolSeparator3,
				this.findToolButton,
				this.gotoLineToolButton,
				this.toolSeparator4,
				this.collapseToolButton,
				this.expandToolButton});
			this.toolStrip.Location = new System.Drawing.Point(0, 24);
			this.toolStrip.Size = new System.Drawing.Size(942, 25);
			this.toolStrip.TabIndex = 1;
			this.toolStrip.Text = "toolStrip1";
			//
			// openToolButton
			//
			this.openToolButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.openToolButton.Image = ((System.Drawing.Image)(ACPI_ObjectExplorer_Images.open));
			this.openToolButton.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.openToolButton.Size = new System.Drawing.Size(23, 22);
			this.openToolButton.TextKey = "TEXT_OPEN_SHORTCUT";
			//
			// saveToolButton
			//
			this.saveToolButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.saveToolButton.Image = ((System.Drawing.Image)(ACPI_ObjectExplorer_Images.save));
			this.saveToolButton.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.saveToolButton.Size = new System.Drawing.Size(23, 22);
			this.saveToolButton.TextKey = "TEXT_SAVE_SHORTCUT";
			//
			// toolSeparator1
			//
			this.toolSeparator1.Size = new System.Drawing.Size(6, 25);
			//
			// cutToolButton
			//
			this.cutToolButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.cutToolButton.Image = ((System.Drawing.Image)(ACPI_ObjectExplorer_Images.cut));
			this.cutToolButton.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.cutToolButton.Size = new System.Drawing.Size(23, 22);
			this.cutToolButton.TextKey = "TEXT_CUT_SHORTCUT";
			//
			// copyToolButton
			//
			this.copyToolButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.copyToolButton.Image = ((System.Drawing.Image)(ACPI_ObjectExplorer_Images.copy));
			this.copyToolButton.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.copyToolButton.Size = new System.Drawing.Size(23, 22);
			this.copyToolButton.TextKey = "TEXT_COPY_SHORTCUT";
			//
			// pasteToolButton
			//
			this.pasteToolButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.pasteToolButton.Image = ((System.Drawing.Image)(ACPI_ObjectExplorer_Images.paste));
			this.pasteToolButton.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.pasteToolButton.Size = new System.Drawing.Size(23, 22);
			this.pasteToolButton.TextKey = "TEXT_PASTE_SHORTCUT";
			//
			// toolSeparator2
			//
			this.toolSeparator2.Size = new System.Drawing.Size(6, 25);
			//
			// undoToolButton
			//
			this.undoToolButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.undoToolButton.Image = ((System.Drawing.Image)(ACPI_ObjectExplorer_Images.undo));
			this.undoToolButton.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.undoToolButton.Size = new System.Drawing.Size(23, 22);
			this.undoToolButton.TextKey = "TEXT_UNDO_SHORTCUT";
			//
			// redoToolButton
			//
			this.redoToolButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.redoToolButton.Image = ((System.Drawing.Image)(ACPI_ObjectExplorer_Images.redo));
			this.redoToolButton.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.redoToolButton.Size = new System.Drawing.Size(23, 22);
			this.redoToolButton.TextKey = "TEXT_REDO_SHORTCUT";
			//
			// toolSeparator3
			//
			this.toolSeparator3.Size = new System.Drawing.Size(6, 25);
			//
			// findToolButton
			//
			this.findToolButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.findToolButton.Image = ((System.Drawing.Image)(ACPI_ObjectExplorer_Images.search));
			this.findToolButton.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.findToolButton.Size = new System.Drawing.Size(23, 22);
			this.findToolButton.TextKey = "ACPI_CLASS_EDITOR_FIND_AND_REPLACE_SHORTCUT";
			//
			// gotoLineToolButton
			//
			this.gotoLineToolButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.gotoLineToolButton.Image = ((System.Drawing.Image)(ACPI_ObjectExplorer_Images.goto_line));
			this.gotoLineToolButton.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.gotoLineToolButton.Size = new System.Drawing.Size(23, 22);
			this.gotoLineToolButton.TextKey = "ACPI_CLASS_EDITOR_GOTO_LINE_SHORTCUT";
			//
			// toolSeparator4
			//
			this.toolSeparator4.Size = new System.Drawing.Size(6, 25);
			//
			// collapseToolButton
			//
			this.collapseToolButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.collapseToolButton.Image = ((System.Drawing.Image)(ACPI_ObjectExplorer_Images.book_close));
			this.collapseToolButton.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.collapseToolButton.Size = new System.Drawing.Size(23, 22);
			this.collapseToolButton.TextKey = "CPU_CONTROL_XML_EDITOR_COLLAPSE_BLOCK_SHORTCUT";
			//
			// expandToolButton
			//
			this.expandToolButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.expandToolButton.Image = ((System.Drawing.Image)(ACPI_ObjectExplorer_Images.book_open));
			this.expandToolButton.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.expandToolButton.Size = new System.Drawing.Size(23, 22);
			this.expandToolButton.TextKey = "CPU_CONTROL_XML_EDITOR_EXPAND_BLOCK_SHORTCUT";
			//
			// menuStrip
			//
			this.menuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.fileMenuItem,
				this.editMenuItem,
				this.helpMenuItem});
			this.menuStrip.Location = new System.Drawing.Point(0, 0);
			this.menuStrip.Size = new System.Drawing.Size(942, 24);
			this.menuStrip.TabIndex = 3;
			this.menuStrip.Text = "menuStrip1";
			//
			// fileMenuItem
			//
			this.fileMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] 
				{              
				this.openMenuItem,
				this.fileSeparator1,
				this.saveMenuItem,
				this.saveAsMenuItem,
				this.fileSeparator2,
				this.printMenuItem,
				this.printPreviewMenuItem,
				this.fileSeparator3,
				this.exitMenuItem});
			this.fileMenuItem.Size = new System.Drawing.Size(37, 20);
			this.fileMenuItem.LanguageKey = "TEXT_FILE";
			//
			// openMenuItem
			//
			this.openMenuItem.Image = ((System.Drawing.Image)(ACPI_ObjectExplorer_Images.open));
			this.openMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.O)));
			this.openMenuItem.Size = new System.Drawing.Size(155, 22);
			this.openMenuItem.LanguageKey = "TEXT_OPEN_";
			//
			// fileSeparator1
			//
			this.fileSeparator1.Size = new System.Drawing.Size(152, 6);
			//
			// saveMenuItem
			//
			this.saveMenuItem.Image = ((System.Drawing.Image)(ACPI_ObjectExplorer_Images.save));
			this.saveMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.S)));
			this.saveMenuItem.Size = new System.Drawing.Size(155, 22);
			this.saveMenuItem.LanguageKey = "TEXT_SAVE";
			//
			// saveAsMenuItem
			//
			this.saveAsMenuItem.Size = new System.Drawing.Size(155, 22);
			this.saveAsMenuItem.LanguageKey = "TEXT_SAVE_AS_";
			//
			// fileSeparator2
			//
			this.fileSeparator2.Size = new System.Drawing.Size(152, 6);
			//
			// printMenuItem
			//
			this.printMenuItem.Image = ((System.Drawing.Image)(ACPI_ObjectExplorer_Images.print));
			this.printMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.P)));
			this.printMenuItem.Size = new System.Drawing.Size(155, 22);
			this.printMenuItem.LanguageKey = "TEXT_PRINT_";
			//
			// printPreviewMenuItem
			//
			this.printPreviewMenuItem.Image = ((System.Drawing.Image)(ACPI_ObjectExplorer_Images.print_preview));
			this.printPreviewMenuItem.Size = new System.Drawing.Size(155, 22);
			this.printPreviewMenuItem.LanguageKey = "TEXT_PRINT_PREVIEW_";
			//
			// fileSeparator3
			//
			this.fileSeparator3.Size = new System.Drawing.Size(152, 6);
			//
			// exitMenuItem
			//
			this.exitMenuItem.Image = ((System.Drawing.Image)(ACPI_ObjectExplorer_Images.exit));
			this.exitMenuItem.Size = new System.Drawing.Size(155, 22);
			this.exitMenuItem.LanguageKey = "TEXT_EXIT";
			//
			// editMenuItem
			//
			this.editMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.cutMenuItem,
				this.copyMenuItem,
				this.pasteMenuItem,
				this.editSeparator1,
				this.undoMenuItem,
				this.redoMenuItem,
				this.editSeparator2,
				this.selectAllMenuItem,
				this.editSeparator3,
				this.findMenuItem,
				this.gotoLineMenuItem,
				this.editSeparator4,
				this.collapseMenuItem,
				this.expandMenuItem});
			this.editMenuItem.Size = new System.Drawing.Size(39, 20);
			this.editMenuItem.LanguageKey = "TEXT_EDIT";
			//
			// cutMenuItem
			//
			this.cutMenuItem.Image = ((System.Drawing.Image)(ACPI_ObjectExplorer_Images.cut));
			this.cutMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.X)));
			this.cutMenuItem.Size = new System.Drawing.Size(292, 22);
			this.cutMenuItem.LanguageKey = "TEXT_CUT";
			//
			// copyMenuItem
			//
			this.copyMenuItem.Image = ((System.Drawing.Image)(ACPI_ObjectExplorer_Images.copy));
			this.copyMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.C)));
			this.copyMenuItem.Size = new System.Drawing.Size(292, 22);
			this.copyMenuItem.LanguageKey = "TEXT_COPY";
			//
			// pasteMenuItem
			//
			this.pasteMenuItem.Image = ((System.Drawing.Image)(ACPI_ObjectExplorer_Images.paste));
			this.pasteMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.V)));
			this.pasteMenuItem.Size = new System.Drawing.Size(292, 22);
			this.pasteMenuItem.LanguageKey = "TEXT_PASTE";
			//
			// editSeparator1
			//
			this.editSeparator1.Size = new System.Drawing.Size(289, 6);
			//
			// undoMenuItem
			//
			this.undoMenuItem.Image = ((System.Drawing.Image)(ACPI_ObjectExplorer_Images.undo));
			this.undoMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Z)));
			this.undoMenuItem.Size = new System.Drawing.Size(292, 22);
			this.undoMenuItem.LanguageKey = "TEXT_UNDO";
			//
			// redoMenuItem
			//
			this.redoMenuItem.Image = ((System.Drawing.Image)(ACPI_ObjectExplorer_Images.redo));
			this.redoMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Y)));
			this.redoMenuItem.Size = new System.Drawing.Size(292, 22);
			this.redoMenuItem.LanguageKey = "TEXT_REDO";
			//
			// editSeparator2
			//
			this.editSeparator2.Size = new System.Drawing.Size(289, 6);
			//
			// selectAllMenuItem
			//
			this.selectAllMenuItem.Image = ((System.Drawing.Image)(ACPI_ObjectExplorer_Images.select_all));
			this.selectAllMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.A)));
			this.selectAllMenuItem.Size = new System.Drawing.Size(292, 22);
			this.selectAllMenuItem.LanguageKey = "TEXT_SELECT_ALL";
			//
			// editSeparator3
			//
			this.editSeparator3.Size = new System.Drawing.Size(289, 6);
			//
			// findMenuItem
			//
			this.findMenuItem.Image = ((System.Drawing.Image)(ACPI_ObjectExplorer_Images.search));
			this.findMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.F)));
			this.findMenuItem.Size = new System.Drawing.Size(292, 22);
			this.findMenuItem.LanguageKey = "ACPI_CLASS_EDITOR_FIND_AND_REPLACE";
			//
			// gotoLineMenuItem
			//
			this.gotoLineMenuItem.Image = ((System.Drawing.Image)(ACPI_ObjectExplorer_Images.goto_line));
			this.gotoLineMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.G)));
			this.gotoLineMenuItem.Size = new System.Drawing.Size(292, 22);
			this.gotoLineMenuItem.LanguageKey = "ACPI_CLASS_EDITOR_GOTO_LINE";
			//
			// editSeparator4
			//
			this.editSeparator4.Size = new System.Drawing.Size(289, 6);
			//
			// collapseMenuItem
			//
			this.collapseMenuItem.Image = ((System.Drawing.Image)(ACPI_ObjectExplorer_Images.book_close));
			this.collapseMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)(((System.Windows.Forms.Keys.Alt | System.Windows.Forms.Keys.Control)
				| System.Windows.Forms.Keys.C)));
			this.collapseMenuItem.Size = new System.Drawing.Size(292, 22);
			this.collapseMenuItem.LanguageKey = "CPU_CONTROL_XML_EDITOR_COLLAPSE_BLOCK";
			//
			// expandMenuItem
			//
			this.expandMenuItem.Image = ((System.Drawing.Image)(ACPI_ObjectExplorer_Images.book_open));
			this.expandMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)(((System.Windows.Forms.Keys.Alt | System.Windows.Forms.Keys.Control)
				| System.Windows.Forms.Keys.E)));
			this.expandMenuItem.Size = new System.Drawing.Size(292, 22);
			this.expandMenuItem.LanguageKey = "CPU_CONTROL_XML_EDITOR_EXPAND_BLOCK";
			//
			// helpMenuItem
			//
			this.helpMenuItem.Size = new System.Drawing.Size(44, 20);
			//
			// openFileDialog
			//
			this.openFileDialog.FileName = "openFileDialog1";
			this.openFileDialog.Filter = "*.xml|*xml|*.*|*.*";
			//
			// saveFileDialog
			//
			this.saveFileDialog.Filter = "*.xml|*.xml|*.*|*.*";
			//
			// contextMenu
			//
			this.contextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.cutContextItem,
				this.copyContextItem,
				this.pasteContextItem,
				this.contextSeparator1,
				this.undoContextItem,
				this.redoContextItem,
				this.contextSeparator2,
				this.selectAllContextItem,
				this.contextSeparator3,
				this.findContextItem,
				this.gotoLineContextItem,
				this.contextSeparator4,
				this.collapseContextItem,
				this.expandContextItem});
			this.contextMenu.Size = new System.Drawing.Size(293, 248);
			//
			// cutContextItem
			//
			this.cutContextItem.Image = ((System.Drawing.Image)(ACPI_ObjectExplorer_Images.cut));
			this.cutContextItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.X)));
			this.cutContextItem.Size = new System.Drawing.Size(292, 22);
			this.cutContextItem.LanguageKey = "TEXT_CUT";
			//
			// copyContextItem
			//
			this.copyContextItem.Image = ((System.Drawing.Image)(ACPI_ObjectExplorer_Images.copy));
			this.copyContextItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.C)));
			this.copyContextItem.Size = new System.Drawing.Size(292, 22);
			this.copyContextItem.LanguageKey = "TEXT_COPY";
			//
			// pasteContextItem
			//
			this.pasteContextItem.Image = ((System.Drawing.Image)(ACPI_ObjectExplorer_Images.paste));
			this.pasteContextItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.V)));
			this.pasteContextItem.Size = new System.Drawing.Size(292, 22);
			this.pasteContextItem.LanguageKey = "TEXT_PASTE";
			//
			// contextSeparator1
			//
			this.contextSeparator1.Size = new System.Drawing.Size(289, 6);
			//
			// undoContextItem
			//
			this.undoContextItem.Image = ((System.Drawing.Image)(ACPI_ObjectExplorer_Images.undo));
			this.undoContextItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Z)));
			this.undoContextItem.Size = new System.Drawing.Size(292, 22);
			this.undoContextItem.LanguageKey = "TEXT_UNDO";
			//
			// redoContextItem
			//
			this.redoContextItem.Image = ((System.Drawing.Image)(ACPI_ObjectExplorer_Images.redo));
			this.redoContextItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Y)));
			this.redoContextItem.Size = new System.Drawing.Size(292, 22);
			this.redoContextItem.LanguageKey = "TEXT_REDO";
			//
			// contextSeparator2
			//
			this.contextSeparator2.Size = new System.Drawing.Size(289, 6);
			//
			// selectAllContextItem
			//
			this.selectAllContextItem.Image = ((System.Drawing.Image)(ACPI_ObjectExplorer_Images.select_all));
			this.selectAllContextItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.A)));
			this.selectAllContextItem.Size = new System.Drawing.Size(292, 22);
			this.selectAllContextItem.LanguageKey = "TEXT_SELECT_ALL";
			//
			// contextSeparator3
			//
			this.contextSeparator3.Size = new System.Drawing.Size(289, 6);
			//
			// findContextItem
			//
			this.findContextItem.Image = ((System.Drawing.Image)(ACPI_ObjectExplorer_Images.search));
			this.findContextItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.F)));
			this.findContextItem.Size = new System.Drawing.Size(292, 22);
			this.findContextItem.LanguageKey = "ACPI_CLASS_EDITOR_FIND_AND_REPLACE";
			//
			// gotoLineContextItem
			//
			this.gotoLineContextItem.Image = ((System.Drawing.Image)(ACPI_ObjectExplorer_Images.goto_line));
			this.gotoLineContextItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.G)));
			this.gotoLineContextItem.Size = new System.Drawing.Size(292, 22);
			this.gotoLineContextItem.LanguageKey = "ACPI_CLASS_EDITOR_GOTO_LINE";
			//
			// contextSeparator4
			//
			this.contextSeparator4.Size = new System.Drawing.Size(289, 6);
			//
			// collapseContextItem
			//
			this.collapseContextItem.Image = ((System.Drawing.Image)(ACPI_ObjectExplorer_Images.book_close));
			this.collapseContextItem.ShortcutKeys = ((System.Windows.Forms.Keys)(((System.Windows.Forms.Keys.Alt | System.Windows.Forms.Keys.Control) 
				| System.Windows.Forms.Keys.C)));
			this.collapseContextItem.Size = new System.Drawing.Size(292, 22);
			this.collapseContextItem.LanguageKey = "CPU_CONTROL_XML_EDITOR_COLLAPSE_BLOCK";
			//
			// expandContextItem
			//
			this.expandContextItem.Image = ((System.Drawing.Image)(ACPI_ObjectExplorer_Images.book_open));
			this.expandContextItem.ShortcutKeys = ((System.Windows.Forms.Keys)(((System.Windows.Forms.Keys.Alt | System.Windows.Forms.Keys.Control) 
				| System.Windows.Forms.Keys.E)));
			this.expandContextItem.Size = new System.Drawing.Size(292, 22);
			this.expandContextItem.LanguageKey = "CPU_CONTROL_XML_EDITOR_EXPAND_BLOCK";
			//
			// editorPanel
			//
			this.editorPanel.BackColor = System.Drawing.Color.White;
			this.editorPanel.Controls.Add(this.editor);
			this.editorPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.editorPanel.Location = new System.Drawing.Point(0, 49);
			this.editorPanel.Padding = new System.Windows.Forms.Padding(2);
			this.editorPanel.Size = new System.Drawing.Size(942, 617);
			this.editorPanel.TabIndex = 4;
			//
			// editor
			//
			this.editor.ConfigurationManager.Language = "xml";
			this.editor.ContextMenuStrip = this.contextMenu;
			this.editor.Dock = System.Windows.Forms.DockStyle.Fill;
			this.editor.Folding.Flags = ((ScintillaNet.FoldFlag)(160));
			this.editor.Folding.FoldComment = true;
			this.editor.Folding.FoldOnOpen = false;
			this.editor.Folding.FoldPreprocessor = true;
			this.editor.Font = new System.Drawing.Font("Courier New", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.editor.Indentation.BackspaceUnindents = true;
			this.editor.Indentation.TabIndents = false;
			this.editor.Indentation.TabWidth = 4;
			this.editor.Indentation.UseTabs = false;
			this.editor.IsBraceMatching = true;
			this.editor.Location = new System.Drawing.Point(2, 2);

			this.editor.Margins.Margin0.Width = 24;
			this.editor.Margins.Margin1.IsMarkerMargin = false;
			this.editor.Margins.Margin1.Width = 0;
			this.editor.Margins.Margin2.IsMarkerMargin = true;
			this.editor.Margins.Margin2.Width = 12;
			this.editor.Margins.Margin3.Width = 12;
			this.editor.Printing.PageSettings.FontMagnification = -4;
			this.editor.Printing.PageSettings.Margins = new System.Drawing.Printing.Margins(10, 10, 10, 10);
			this.editor.Selection.BackColorUnfocused = System.Drawing.SystemColors.Highlight;
			this.editor.Size = new System.Drawing.Size(938, 613);
			this.editor.Styles.BraceBad.FontName = "Verdana";
			this.editor.Styles.BraceLight.FontName = "Verdana";
			this.editor.Styles.ControlChar.FontName = "Verdana";
			this.editor.Styles.Default.FontName = "Verdana";
			this.editor.Styles.IndentGuide.FontName = "Verdana";
			this.editor.Styles.LastPredefined.FontName = "Verdana";
			this.editor.Styles.LineNumber.FontName = "Verdana";
			this.editor.Styles.Max.FontName = "Verdana";
			this.editor.TabIndex = 8;
			//
			// XmlEditorForm
			//
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(942, 666);

			this.Controls.Add(this.editorPanel);
			this.Controls.Add(this.toolStrip);
			this.Controls.Add(this.menuStrip);
			this.MainMenuStrip = this.menuStrip;
			this.StartPosition = FormStartPosition.CenterScreen;
			this.Text = "xmlEditor";

			this.toolStrip.ResumeLayout(false);
			this.toolStrip.PerformLayout();
			this.menuStrip.ResumeLayout(false);
			this.menuStrip.PerformLayout();
			this.contextMenu.ResumeLayout(false);
			this.editorPanel.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.editor)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		
		/// <summary>
		/// Created first in InitializeComponent and passed to the context menu's constructor, which
		/// makes Dispose responsible for that menu.
		/// </summary>
		private System.ComponentModel.IContainer   components;
		private System.Windows.Forms.ToolStrip toolStrip;
		private ToolStripTextButton undoToolButton;
		private ToolStripTextButton redoToolButton;
		private ToolStripTextButton cutToolButton;
		private ToolStripTextButton copyToolButton;
		private ToolStripTextButton pasteToolButton;
		private System.Windows.Forms.ToolStripSeparator toolSeparator2;
		private System.Windows.Forms.ToolStripSeparator toolSeparator1;
		private System.Windows.Forms.ToolStripSeparator toolSeparator3;
		private System.Windows.Forms.MenuStrip menuStrip;
		private LocalizedToolStripMenuItem fileMenuItem;
		private LocalizedToolStripMenuItem openMenuItem;
		private System.Windows.Forms.ToolStripSeparator fileSeparator1;
		private LocalizedToolStripMenuItem saveMenuItem;
		private ToolStripTextButton openToolButton;
		private ToolStripTextButton saveToolButton;
		private System.Windows.Forms.ToolStripSeparator fileSeparator2;
		private LocalizedToolStripMenuItem exitMenuItem;
		private LocalizedToolStripMenuItem printMenuItem;
		private LocalizedToolStripMenuItem printPreviewMenuItem;
		private System.Windows.Forms.ToolStripSeparator fileSeparator3;
		private System.Windows.Forms.OpenFileDialog openFileDialog;
		private System.Windows.Forms.SaveFileDialog saveFileDialog;
		private LocalizedToolStripMenuItem saveAsMenuItem;
		private System.Windows.Forms.ContextMenuStrip contextMenu;
		private LocalizedToolStripMenuItem cutContextItem;
		private LocalizedToolStripMenuItem copyContextItem;
		private LocalizedToolStripMenuItem pasteContextItem;
		private System.Windows.Forms.ToolStripSeparator contextSeparator1;
		private LocalizedToolStripMenuItem undoContextItem;
		private LocalizedToolStripMenuItem redoContextItem;
		private System.Windows.Forms.ToolStripSeparator contextSeparator2;
		private LocalizedToolStripMenuItem selectAllContextItem;
		private LocalizedToolStripMenuItem editMenuItem;
		private LocalizedToolStripMenuItem cutMenuItem;
		private LocalizedToolStripMenuItem copyMenuItem;
		private LocalizedToolStripMenuItem pasteMenuItem;
		private System.Windows.Forms.ToolStripSeparator editSeparator1;
		private LocalizedToolStripMenuItem undoMenuItem;
		private LocalizedToolStripMenuItem redoMenuItem;
		private System.Windows.Forms.ToolStripSeparator editSeparator2;
        private LocalizedToolStripMenuItem selectAllMenuItem;
		private System.Windows.Forms.ToolStripSeparator contextSeparator3;
		private ToolStripTextButton gotoLineToolButton;
		private System.Windows.Forms.ToolStripSeparator editSeparator3;
		private ToolStripTextButton findToolButton;
		private LocalizedToolStripMenuItem findMenuItem;
		private LocalizedToolStripMenuItem findContextItem;
		private LocalizedToolStripMenuItem gotoLineMenuItem;
		private LocalizedToolStripMenuItem gotoLineContextItem;
		private System.Windows.Forms.ToolStripSeparator toolSeparator4;
		private System.Windows.Forms.ToolStripSeparator editSeparator4;
		private System.Windows.Forms.ToolStripSeparator contextSeparator4;
		private LocalizedToolStripMenuItem collapseContextItem;
		private LocalizedToolStripMenuItem expandContextItem;
		private ToolStripTextButton collapseToolButton;
		private ToolStripTextButton expandToolButton;
		private LocalizedToolStripMenuItem collapseMenuItem;
		private LocalizedToolStripMenuItem expandMenuItem;
		private System.Windows.Forms.Panel editorPanel;
		/// <summary>
		/// The one text surface that every command acts on; its context menu is wired to
		/// contextMenu, and fold save and restore go through its methods.
		/// </summary>
		private FoldingEditor editor;
		private HelpMenuItem helpMenuItem;
		#endregion
		
		//-----------------------------------------------------------------------------------------------------------------------
		private string          _fileName;
		/// <summary>
		/// Setting this property does more than store the path: it retitles the window, names the
		/// print job and gives the editor the bare file name.
		/// </summary>
		private string         CurrentFile
		{
			get {return this._fileName;}
			set
			{
				this._fileName               = value;
				// The title always starts from the standard-mode key plus the full path in
				// brackets, replacing the mode-specific title the constructor set.
				this.Text           = Translation.Translate("CPU_CONTROL_XML_EDITOR") + "  [" + this._fileName + "]";
				this.editor.Printing.PrintDocument.DocumentName = this._fileName;
				// Path.GetFileName strips the folders, so "C:\cfg\cpu.xml" gives the editor
				// "cpu.xml", while printing keeps the full path.
				this.editor.DocumentName          = Path.GetFileName(value);
			}
		}
		//===================================================================================================================
		public enum EditorType
		{
			/// <summary>
			/// Picks the save confirmation: Standard goes through ConfirmConfigSave, and any other
			/// value through ConfirmFeaturesSave and the advanced title.
			/// </summary>
			Standard,
            Advanced,
		}


		//-------------------------------------------------------------------------------------------------------------------
		private bool				foldStateLoaded;
		/// <summary>
		/// Fixed by the constructor and read by both the title choice and ConfirmSave.
		/// </summary>
		private XmlEditorForm.EditorType    editorType;
		//-------------------------------------------------------------------------------------------------------------------
		/// <summary>
		/// Конструктор
		/// </summary>
		/// <param name="_editor_type"></param>
		/// <param name="owner"></param>
        public XmlEditorForm(XmlEditorForm.EditorType _editor_type, Control owner)
		{
			Utilities.Attach(this, owner, true);
			
			this.editorType         = _editor_type;
			
			// Must run before Icon, Text and InitializeEvents, because every control those steps
			// touch is created here.
			InitializeComponent       ();
			
			this.Icon                    = ProgramHostForm.WindowIcon;

            // Any mode other than Standard gets the advanced-features title, which matches the
            // ConfirmSave split.
            if (this.editorType != XmlEditorForm.EditorType.Standard)
            {
                this.Text = Translation.Translate("CPU_ADVANCED_FEATURES_XML_EDITOR");
            }
			else
			{
				this.Text                = Translation.Translate("CPU_CONTROL_XML_EDITOR");
			}
			InitializeEvents               ();

            // Replaces the designer's 942x666 client size with the primary screen's working area
            // less 100 pixels each way, so a 1920x1040 area gives a 1820x940 window.
            var screen = Screen.PrimaryScreen.WorkingArea;
			
            this.Height = screen.Height - 100;
            this.Width = screen.Width - 100;
		}
		//------------------------------------------------------------------------------------------------------------
		private void            InitializeEvents       ()
		{
			// Undo and redo availability only changes when the text does, so this is the sole
			// trigger for UpdateUndoRedoButtons.
			editor.TextChanged += new EventHandler<EventArgs>(
					new Action<object, EventArgs>
						(
							delegate(object sender, EventArgs e)
							{
								UpdateUndoRedoButtons            ();
							}
						)
				);
			
			// All four wiring methods only add Click handlers and depend on InitializeComponent
			// having already created the items.
			InitializeFileMenu         ();
			InitializeEditMenu          ();
			InitializeContextMenu          ();
			InitializeToolbar   ();
		}
		//----------------------------------------------------------------------------------------------------------------------
		private void InitializeFileMenu             ()
		{
			// Open, Save and Save As share LoadFile, SaveFile and SaveFileAs with the toolbar, so
			// a change to their behaviour reaches both places.
			this.openMenuItem.Click            += new EventHandler(new Action<object, EventArgs>(
					delegate(object sender, EventArgs e)
						{
						    this.LoadFile         ();
						}));
			saveMenuItem.Click           += new EventHandler(new Action<object, EventArgs>(
					delegate(object sender, EventArgs e)
						{
						    this.SaveFile         ();
						}));
			saveAsMenuItem.Click      += new EventHandler(new Action<object, EventArgs>(
					delegate(object sender, EventArgs e)
						{
						    this.SaveFileAs      ();
						}));
			printMenuItem.Click          += new EventHandler(new Action<object, EventArgs>(
					delegate(object sender, EventArgs e)
						{
						    this.editor.Printing.Print      ();
						}));
			printPreviewMenuItem.Click   += new EventHandler(new Action<object, EventArgs>(
					delegate(object sender, EventArgs e)
						{
						    this.editor.Printing.PrintPreview();
						}));
			exitMenuItem.Click          += new EventHandler(new Action<object, EventArgs>(
					delegate(object sender, EventArgs e)
						{
						    this.CloseEditor         ();
						}));
		}
		//-----------------------------------------------------------------------------------------------------------------------
		private void InitializeEditMenu          ()
		{
			// The Edit menu, the context menu and the toolbar each wire the same actions
			// separately, so a new or changed command must be added in all three methods.
			this.cutMenuItem.Click   += new EventHandler(
					new Action<object, EventArgs>
						(
							delegate(object sender, EventArgs e)
							{
								this.editor.Cut        ();
							}
						)
				);
			copyMenuItem.Click  += new EventHandler(
					new Action<object, EventArgs>
						(
							delegate(object sender, EventArgs e)
							{
								this.editor.Copy       ();
							}
						)
				);
			pasteMenuItem.Click += new EventHandler(
					new Action<object, EventArgs>
						(
							delegate(object sender, EventArgs e)
							{
								this.editor.Paste      ();
							}
						)
				);
			undoMenuItem.Click += new EventHandler(
					new Action<object, EventArgs>
						(
							delegate(object sender, EventArgs e)
							{
								this.editor.UndoRedo.Undo       ();
							}
						)
				);
			redoMenuItem.Click += new EventHandler(
					new Action<object, EventArgs>
						(
							delegate(object sender, EventArgs e)
							{
								this.editor.UndoRedo.Redo       ();
							}
						)
				);
			selectAllMenuItem.Click  += new EventHandler(
					new Action<object, EventArgs>
						(
							delegate(object sender, EventArgs e)
							{
								this.editor.Selection.SelectAll      ();
							}
						)
				);
			findMenuItem.Click += new EventHandler(
					new Action<object, EventArgs>
						(
						    delegate(object sender, EventArgs e)
						    {
						        FindReplaceHelper.ShowFindReplace(editor);
						    }
						)
				);
			gotoLineMenuItem.Click += new EventHandler(
					new Action<object, EventArgs>
						(
						    delegate(object sender, EventArgs e)
						    {
						        GotoLineDialog.ShowGotoLine(editor);
						    }
						)
				);
			collapseMenuItem.Click += new EventHandler(
					new Action<object, EventArgs>
						(
							delegate(object sender, EventArgs e)
							{
								this.CollapseBlocks         ();
							}
						)
				);
			expandMenuItem.Click += new EventHandler(
					new Action<object, EventArgs>
						(
							delegate(object sender, EventArgs e)
							{
								this.ExpandBlocks         ();
							}
						)
				);
		}
		//---------------------------------------------------------------------------------------------------------------------
		private void InitializeContextMenu           ()
		{
			// Mirrors the Edit menu item for item; the designer also gives these entries the same
			// shortcut keys as the menu.
			cutContextItem.Click   += new EventHandler(
					new Action<object, EventArgs>
						(
							delegate(object sender, EventArgs e)
							{
								this.editor.Cut        ();
							}
						)
				);
			copyContextItem.Click  += new EventHandler(
					new Action<object, EventArgs>
						(
							delegate(object sender, EventArgs e)
							{
								this.editor.Copy       ();
							}
						)
				);
			pasteContextItem.Click += new EventHandler(
					new Action<object, EventArgs>
						(
							delegate(object sender, EventArgs e)
							{
								this.editor.Paste      ();
							}
						)
				);
			undoContextItem.Click += new EventHandler(
					new Action<object, EventArgs>
						(
							delegate(object sender, EventArgs e)
							{
								this.editor.UndoRedo.Undo       ();
							}
						)
				);
			redoContextItem.Click  += new EventHandler(
					new Action<object, EventArgs>
						(
							delegate(object sender, EventArgs e)
							{
								this.editor.UndoRedo.Redo       ();
							}
						)
				);
			selectAllContextItem.Click  += new EventHandler(
					new Action<object, EventArgs>
						(
							delegate(object sender, EventArgs e)
							{
								this.editor.Selection.SelectAll      ();
							}
						)
				);
			findContextItem.Click  += new EventHandler(
					new Action<object, EventArgs>
						(
						    delegate(object sender, EventArgs e)
						    {
						        FindReplaceHelper.ShowFindReplace(editor);
						    }
						)
				);
			gotoLineContextItem.Click += new EventHandler(
					new Action<object, EventArgs>
						(
						    delegate(object sender, EventArgs e)
						    {
						        GotoLineDialog.ShowGotoLine(editor);
						    }
						)
				);
			collapseContextItem.Click += new EventHandler(
					new Action<object, EventArgs>
						(
							delegate(object sender, EventArgs e)
							{
								this.CollapseBlocks         ();
							}
						)
				);
			expandContextItem.Click += new EventHandler(
					new Action<object, EventArgs>
						(
							delegate(object sender, EventArgs e)
							{
								this.ExpandBlocks         ();
							}
						)
				);
		}
		//-------------------------------------------------------------------------------------------------------------------
		private void InitializeToolbar() 
		{
			// The toolbar has no Save As, Select All, print or exit buttons; everything else calls
			// the same targets as the menus.
			openToolButton.Click  += new EventHandler(
					new Action<object, EventArgs>
						(
							delegate(object sender, EventArgs e)
							{
								this.LoadFile         ();
							}
						)
				);
			saveToolButton.Click      += new EventHandler(
					new Action<object, EventArgs>
						(
							delegate(object sender, EventArgs e)
							{
								this.SaveFile         ();
							}
						)
				);
			cutToolButton.Click       += new EventHandler(
					new Action<object, EventArgs>
						(
							delegate(object sender, EventArgs e)
							{
								this.editor.Cut        ();
							}
						)
				);
			copyToolButton.Click      += new EventHandler(
					new Action<object, EventArgs>
						(
							delegate(object sender, EventArgs e)
							{
								this.editor.Copy       ();
							}
						)
				);
			pasteToolButton.Click     += new EventHandler(
					new Action<object, EventArgs>
						(
							delegate(object sender, EventArgs e)
							{
								this.editor.Paste      ();
							}
						)
				);
			undoToolButton.Click      += new EventHandler(
					new Action<object, EventArgs>
						(
							delegate(object sender, EventArgs e)
							{
								this.editor.UndoRedo.Undo       ();
							}
						)
				);
			redoToolButton.Click      += new EventHandler(
					new Action<object, EventArgs>
						(
							delegate(object sender, EventArgs e)
							{
								this.editor.UndoRedo.Redo       ();
							}
						)
				);
			findToolButton.Click      += new EventHandler(
					new Action<object, EventArgs>
						(
						    delegate(object sender, EventArgs e)
						    {
						        FindReplaceHelper.ShowFindReplace(editor);
						    }
						)
				);
			gotoLineToolButton.Click      += new EventHandler(
					new Action<object, EventArgs>
						(
						    delegate(object sender, EventArgs e)
						    {
						        GotoLineDialog.ShowGotoLine(editor);
						    }
						)
				);
			collapseToolButton.Click   += new EventHandler(
					new Action<object, EventArgs>
						(
							delegate(object sender, EventArgs e)
							{
								this.CollapseBlocks         ();
							}
						)
				);
			expandToolButton.Click      += new EventHandler(
					new Action<object, EventArgs>
						(
							delegate(object sender, EventArgs e)
							{
								this.ExpandBlocks         ();
							}
						)
				);
		}
		//-------------------------------------------------------------------------------------------------------------------
		protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
		{
			// Fold state is written before the base class raises Closing, so it is saved even if a
			// handler then cancels the close.
			this.editor.SaveFoldState      ();
			base.OnClosing(e);
		}
		//-------------------------------------------------------------------------------------------------------------------
		public void OpenFile(string a)
		{
		    // The caller's path goes straight to the loader with external set to true; a path that
		    // does not exist is silently ignored.
		    this.LoadFile(a, true);
		}

        private void LoadFile()
        {
            // Seeds the dialog with the current path so it opens at the file being edited; the
            // checks that follow return quietly on Cancel or an empty selection.
            this.openFileDialog.FileName = this.CurrentFile;

            if (this.openFileDialog.ShowDialog() != DialogResult.OK)
                return;

            if (this.openFileDialog.FileNames == null)
                return;

            if (this.openFileDialog.FileNames.Length == 0)
                return;

            if (this.openFileDialog.FileNames[0] == null)
                return;

            this.LoadFile(this.openFileDialog.FileNames[0], false);
        }

        private void LoadFile(string fileName, bool external)
        {
            // A missing file leaves the editor, title and undo history untouched and shows no
            // message.
            if (File.Exists(fileName))
            {
                try
                {
                    // Saves the folds of the document about to be replaced, before its text is
                    // overwritten.
                    this.editor.SaveFoldState();
                    this.editor.Text = File.ReadAllText(fileName);
                    // Clearing the undo buffer stops Undo from stepping back into the previous
                    // file, and resetting Modified marks the fresh text as unchanged.
                    this.editor.UndoRedo.EmptyUndoBuffer();
                    this.editor.Modified = false;
                    // Set before RestoreFoldState, so by then the setter has already given the
                    // editor the new document name.
                    this.CurrentFile = fileName;
                    this.RestoreFoldState();

                }
                catch (Exception ex)
                {
                    // Shown literally rather than as a resource key; if the read throws, the
                    // earlier steps leave the old text and name in place.
                    Translation.Messages.ShowError(ex.Message, Translation.Messages.TextMode.Literal);
                }
            }
        }

	    private bool SaveFile()
	    {
	        // Without a current path, for example before any file is opened, saving turns into
	        // Save As and its dialog.
	        if (!string.IsNullOrEmpty(this.CurrentFile))
	            return this.SaveFile(this.CurrentFile);

	        return this.SaveFileAs();
	    }

	    private bool SaveFile(string fileName)
	    {
	        // A declined confirmation writes nothing and returns false, which the callers of
	        // SaveFileAs and SaveFile pass on.
	        if (this.ConfirmSave())
	        {
	            this.editor.GetUtf8ByteCount();
	            // Writes through the backend text store, not the local file system, passing the
	            // range 0 to Length - 1; for 10 characters of raw text that is 0 and 9.
	            var saved = Backend.Connection.Accessors.Storage.ResultStore.TextStore.SetBlob(fileName, 0, this.editor.RawText.Length - 1, this.editor.RawText);

	            // Fold state is saved only when the store reports success.
	            if (saved)
	                this.editor.SaveFoldState();

	            this.editor.Modified = false;
	            return saved;
	        }
        
	        return false;
	    }

	    private bool SaveFileAs()
        {
            // Cancelling the dialog leaves CurrentFile unchanged and returns false; on OK the new
            // path is adopted before the save is attempted.
            if (this.saveFileDialog.ShowDialog() == DialogResult.OK)
            {
                this.CurrentFile = saveFileDialog.FileName; 
                return this.SaveFile(this.CurrentFile);
            }

            return false;
        }

        private bool ConfirmSave()
        {
            // Standard mode uses the configuration question and flag, and every other mode uses
            // the features pair.
            if (this.editorType == XmlEditorForm.EditorType.Standard)
                return this.ConfirmConfigSave();
            else
                return this.ConfirmFeaturesSave();
        }

        private bool ConfirmConfigSave()
        {
            // Skips the dialog entirely once any instance has recorded a Yes in this process.
            if (configSaveConfirmed)
                return true;

            // Only a Yes answer is remembered; any other answer returns false, and the question
            // comes back on the next save.
            var result = Translation.Messages.ShowInfo("CPU_CONTROL_XML_EDITOR_SAVE_QUESTION", Translation.Messages.TextMode.ResourceKey, Translation.ButtonSet.YesNo, Translation.MessageIcon.Question, Translation.DefaultButton.Button2);
            if (result == Translation.DialogResult2.Yes)
            {
                configSaveConfirmed = true;
                return true;
            }

            return false;
        }

        private bool ConfirmFeaturesSave()
	    {
            // Works like ConfirmConfigSave but with its own resource key and its own static flag.
            if (featuresSaveConfirmed)
                return true;

	        var result = Translation.Messages.ShowInfo("CPU_ADVANCED_FEATURES_XML_EDITOR_QUESTION", Translation.Messages.TextMode.ResourceKey, Translation.ButtonSet.YesNo, Translation.MessageIcon.Question, Translation.DefaultButton.Button2);
	        if (result == Translation.DialogResult2.Yes)
	        {
	            featuresSaveConfirmed = true;
	            return true;
	        }

	        return false;
	    }

		private void CloseEditor                ()
		{
			Close();
		}

        //-------------------------------------------------------------------------------------------------------------------------
        private void CollapseBlocks() 
        {
            // First applies a fold state through the editor, then collapses the child blocks of
            // the first line containing the Identification tag.
            this.editor.ApplyFoldState(2);
            this.ToggleChildFolds("<Identification>");
        }
        //-------------------------------------------------------------------------------------------------------------------------
        private void ExpandBlocks() 
        {
            this.editor.ExpandAllFolds();
        }
        //------------------------------------------------------------------------------------------------------------------
        private void ToggleChildFolds(string tag)
        {
            // Scans from the top and handles only the first line that matches according to
            // TextUtils.Contains; later matches are never reached.
            for (var i = 0; i < this.editor.Lines.Count; i++)
            {
                if (TextUtils.Contains(this.editor.Lines[i].Text, tag))
                {
                    var id = this.editor.Lines[i];
                    var last = id.GetLastFoldChild();

                    // A line with no fold children, or whose last fold child is itself, has
                    // nothing to collapse, so the whole method stops.
                    if (last == null || id.Number == last.Number)
                        return;

                    // Walks only the lines inside the matched block, up to and including its last
                    // fold child.
                    for (var j = i + 1; j <= last.Number; j++)
                    {
                        var it = this.editor.Lines[j];
                        var last_of_it = it.GetLastFoldChild();
                        if (last_of_it == null)
                            continue;

                        if (it.Number == last_of_it.Number)
                            continue;

                        // Toggles each direct child block that spans more than one line; one-line
                        // or non-folding lines are skipped.
                        it.ToggleFoldExpanded();
                        j = last_of_it.Number;
                    }

                    // Stops after the first matching block, even if the tag appears again further
                    // down.
                    return;
                }
            }
        }
        //-------------------------------------------------------------------------------------------------------------
        private void UpdateUndoRedoButtons                    ()
        {
            // Compares against the toolbar button so the Enabled properties are written only when
            // availability actually changes.
            if (this.undoToolButton.Enabled != this.editor.UndoRedo.CanUndo)
            {
                this.undoToolButton.Enabled = this.editor.UndoRedo.CanUndo;
                // The context item follows the toolbar button; the Edit menu's Undo and Redo items
                // are not touched here.
                this.undoContextItem.Enabled = this.editor.UndoRedo.CanUndo;
            }

            if (this.redoToolButton.Enabled != this.editor.UndoRedo.CanRedo)
            {
                this.redoToolButton.Enabled = this.editor.UndoRedo.CanRedo;
                this.redoContextItem.Enabled = this.editor.UndoRedo.CanRedo;
            }
        }
        //--------------------------------------------------------------------------------------------------------------
        private bool RestoreFoldState()
        {
            // When the editor has no saved fold state for this document, CollapseBlocks supplies
            // the default folding.
            var result = this.editor.LoadFoldState();

            if (!result)
                this.CollapseBlocks();

            // Records whether saved state was found, as opposed to the default collapse being
            // applied.
            foldStateLoaded = result;
            return result;
        }
    }
}
