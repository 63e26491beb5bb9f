namespace TALVALIX
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using System.Xml.Serialization;
    
    
    public partial class garvetraMethodEditor : MainForm
    {

        private IContainer components;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private ToolStripTextButton ContextMenuStrip1_Cut;
        private ToolStripTextButton ContextMenuStrip1_Copy;
        private ToolStripTextButton ContextMenuStrip1_Paste;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private ToolStripTextButton ContextMenuStrip1_Undo;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private ToolStripTextButton ContextMenuStrip1_Redo;
        private System.Windows.Forms.MenuStrip menuStrip1;
        private LocalizedToolStripMenuItem menuitem_file;
        private LocalizedToolStripMenuItem menuItem_file_print;
        private LocalizedToolStripMenuItem menuItem_file_printPreview;
        private LocalizedToolStripMenuItem menuItem_file_exit;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private LocalizedToolStripMenuItem menuItem_edit;
        private LocalizedToolStripMenuItem menuItem_edit_cut;
        private LocalizedToolStripMenuItem menuItem_edit_copy;
        private LocalizedToolStripMenuItem menuItem_edit_paste;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator11;
        private LocalizedToolStripMenuItem menuItem_edit_undo;
        private LocalizedToolStripMenuItem menuItem_edit_redo;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator12;
        private LocalizedToolStripMenuItem menuItem_edit_selectAll;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator13;
        private LocalizedToolStripMenuItem menuItem_edit_commentLine;
        private LocalizedToolStripMenuItem menuItem_edit_unCommentLine;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator14;
        private LocalizedToolStripMenuItem menuItem_edit_findAndReplace;
        private LocalizedToolStripMenuItem menuItem_edit_gotoLine;
        private LocalizedToolStripMenuItem menuitem_compile;
        private LocalizedToolStripMenuItem menuItem_compile_compile;
        private LocalizedToolStripMenuItem menuItem_tools;
        private LocalizedToolStripMenuItem menuItem_tools_showAmlCompressor;
        private HelpMenuItem menuItem_help;
        private LocalizedToolStripMenuItem contextMenuStripEdit_cut;
        private LocalizedToolStripMenuItem contextMenuStripEdit_copy;
        private LocalizedToolStripMenuItem contextMenuStripEdit_paste;
        private LocalizedToolStripMenuItem contextMenuStripEdit_undo;
        private LocalizedToolStripMenuItem contextMenuStripEdit_redo;
        private LocalizedToolStripMenuItem contextMenuStripEdit_selectAll;
        private LocalizedToolStripMenuItem contextMenuStripEdit_commentLine;
        private LocalizedToolStripMenuItem contextMenuStripEdit_unCommentLine;
        private LocalizedToolStripMenuItem contextMenuStripEdit_findAndReplace;
        private LocalizedToolStripMenuItem contextMenuStripEdit_gotoLine;
        private System.Windows.Forms.SplitContainer splitContainer;
        private System.Windows.Forms.ImageList imageList2;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ContextMenuStrip contextMenuStripEdit;
        private System.Windows.Forms.TabControl tabControl;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.ColumnHeader columnHeader3;
        private FlickerFreeListView listViewErrors;
        private System.Windows.Forms.TabPage tabPage3;
        private TooltipPanel panelEditor;
        private FoldingEditor textEditor1;
        private FlickerFreeListView listViewWarnings;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator6;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator7;
        private ToolStripTextButton ContextMenuStrip1_Commentline;
        private ToolStripTextButton ContextMenuStrip1_Uncommentline;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator9;
        private ToolStripTextButton ContextMenuStrip1_FindAndReplace;
        private ToolStripTextButton ContextMenuStrip1_GotoLine;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator10;
        private ToolStripTextButton ContextMenuStrip1_Compile;
        private CodeEditor browser;
        private System.Windows.Forms.ColumnHeader columnHeader5;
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
            this.components = new System.ComponentModel.Container();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.ContextMenuStrip1_Cut = new ToolStripTextButton();
            this.ContextMenuStrip1_Copy = new ToolStripTextButton();
            this.ContextMenuStrip1_Paste = new ToolStripTextButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.ContextMenuStrip1_Undo = new ToolStripTextButton();
            this.ContextMenuStrip1_Redo = new ToolStripTextButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.ContextMenuStrip1_Commentline = new ToolStripTextButton();
            this.ContextMenuStrip1_Uncommentline = new ToolStripTextButton();
            this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
            this.ContextMenuStrip1_FindAndReplace = new ToolStripTextButton();
            this.ContextMenuStrip1_GotoLine = new ToolStripTextButton();
            this.toolStripSeparator10 = new System.Windows.Forms.ToolStripSeparator();
            this.ContextMenuStrip1_Compile = new ToolStripTextButton();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.menuitem_file = new LocalizedToolStripMenuItem();
            this.menuItem_file_print = new LocalizedToolStripMenuItem();
            this.menuItem_file_printPreview = new LocalizedToolStripMenuItem();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.menuItem_file_exit = new LocalizedToolStripMenuItem();
            this.menuItem_edit = new LocalizedToolStripMenuItem();
            this.menuItem_edit_cut = new LocalizedToolStripMenuItem();
            this.menuItem_edit_copy = new LocalizedToolStripMenuItem();
            this.menuItem_edit_paste = new LocalizedToolStripMenuItem();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.menuItem_edit_undo = new LocalizedToolStripMenuItem();
            this.menuItem_edit_redo = new LocalizedToolStripMenuItem();
            this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.menuItem_edit_selectAll = new LocalizedToolStripMenuItem();
            this.toolStripSeparator9 = new System.Windows.Forms.ToolStripSeparator();
            this.menuItem_edit_commentLine = new LocalizedToolStripMenuItem();
            this.menuItem_edit_unCommentLine = new LocalizedToolStripMenuItem();
            this.toolStripSeparator14 = new System.Windows.Forms.ToolStripSeparator();
            this.menuItem_edit_findAndReplace = new LocalizedToolStripMenuItem();
            this.menuItem_edit_gotoLine = new LocalizedToolStripMenuItem();
            this.menuitem_compile = new LocalizedToolStripMenuItem();
            this.menuItem_compile_compile = new LocalizedToolStripMenuItem();
            this.menuItem_tools = new LocalizedToolStripMenuItem();
            this.menuItem_tools_showAmlCompressor = new LocalizedToolStripMenuItem();
            this.menuItem_help = new HelpMenuItem();
            this.contextMenuStripEdit = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.contextMenuStripEdit_cut = new LocalizedToolStripMenuItem();
            this.contextMenuStripEdit_copy = new LocalizedToolStripMenuItem();
            this.contextMenuStripEdit_paste = new LocalizedToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.contextMenuStripEdit_undo = new LocalizedToolStripMenuItem();
            this.contextMenuStripEdit_redo = new LocalizedToolStripMenuItem();
            this.toolStripSeparator11 = new System.Windows.Forms.ToolStripSeparator();
            this.contextMenuStripEdit_selectAll = new LocalizedToolStripMenuItem();
            this.toolStripSeparator12 = new System.Windows.Forms.ToolStripSeparator();
            this.contextMenuStripEdit_commentLine = new LocalizedToolStripMenuItem();
            this.contextMenuStripEdit_unCommentLine = new LocalizedToolStripMenuItem();
            this.toolStripSeparator13 = new System.Windows.Forms.ToolStripSeparator();
            this.contextMenuStripEdit_findAndReplace = new LocalizedToolStripMenuItem();
            this.contextMenuStripEdit_gotoLine = new LocalizedToolStripMenuItem();
            this.imageList2 = new System.Windows.Forms.ImageList(this.components);
            this.splitContainer = new System.Windows.Forms.SplitContainer();
            this.panelEditor = new TooltipPanel();
            this.textEditor1 = new FoldingEditor();
            this.tabControl = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.listViewErrors = new FlickerFreeListView();
            this.columnHeader5 = new System.Windows.Forms.ColumnHeader();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.listViewWarnings = new FlickerFreeListView();
            this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.browser = new CodeEditor();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.toolStrip1.SuspendLayout();
            this.menuStrip1.SuspendLayout();
            this.contextMenuStripEdit.SuspendLayout();
            this.splitContainer.Panel1.SuspendLayout();
            this.splitContainer.Panel2.SuspendLayout();
            this.splitContainer.SuspendLayout();
            this.panelEditor.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.textEditor1)).BeginInit();
            this.tabControl.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.tabPage3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.browser)).BeginInit();
            this.SuspendLayout();
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ContextMenuStrip1_Cut,
            this.ContextMenuStrip1_Copy,
            this.ContextMenuStrip1_Paste,
            this.toolStripSeparator1,
            this.ContextMenuStrip1_Undo,
            this.ContextMenuStrip1_Redo,
            this.toolStripSeparator2,
            this.ContextMenuStrip1_Commentline,
            this.ContextMenuStrip1_Uncommentline,
            this.toolStripSeparator7,
            this.ContextMenuStrip1_FindAndReplace,
            this.ContextMenuStrip1_GotoLine,
            this.toolStripSeparator10,
            this.ContextMenuStrip1_Compile});
            this.toolStrip1.Location = new System.Drawing.Point(0, 24);
            this.toolStrip1.Size = new System.Drawing.Size(942, 25);
            this.toolStrip1.TabIndex = 1;
            this.toolStrip1.Text = "toolStrip1";
            this.ContextMenuStrip1_Cut.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.ContextMenuStrip1_Cut.Image = global::TALVALIX.ACPI_ObjectExplorer_Images.cut;
            this.ContextMenuStrip1_Cut.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ContextMenuStrip1_Cut.Size = new System.Drawing.Size(23, 22);
            this.ContextMenuStrip1_Cut.TextKey = "TEXT_CUT_SHORTCUT";
            this.ContextMenuStrip1_Cut.ToolTipKey = "TEXT_CUT_SHORTCUT";
            this.ContextMenuStrip1_Copy.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.ContextMenuStrip1_Copy.Image = global::TALVALIX.ACPI_ObjectExplorer_Images.copy;
            this.ContextMenuStrip1_Copy.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ContextMenuStrip1_Copy.Size = new System.Drawing.Size(23, 22);
            this.ContextMenuStrip1_Copy.TextKey = "TEXT_COPY_SHORTCUT";
            this.ContextMenuStrip1_Copy.ToolTipKey = "TEXT_COPY_SHORTCUT";
            this.ContextMenuStrip1_Paste.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.ContextMenuStrip1_Paste.Image = global::TALVALIX.ACPI_ObjectExplorer_Images.paste;
            this.ContextMenuStrip1_Paste.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ContextMenuStrip1_Paste.Size = new System.Drawing.Size(23, 22);
            this.ContextMenuStrip1_Paste.TextKey = "TEXT_PASTE_SHORTCUT";
            this.ContextMenuStrip1_Paste.ToolTipKey = "TEXT_PASTE_SHORTCUT";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
            this.ContextMenuStrip1_Undo.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.ContextMenuStrip1_Undo.Image = global::TALVALIX.ACPI_ObjectExplorer_Images.undo;
            this.ContextMenuStrip1_Undo.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ContextMenuStrip1_Undo.Size = new System.Drawing.Size(23, 22);
            this.ContextMenuStrip1_Undo.TextKey = "TEXT_UNDO_SHORTCUT";
            this.ContextMenuStrip1_Undo.ToolTipKey = "TEXT_UNDO_SHORTCUT";
            this.ContextMenuStrip1_Redo.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.ContextMenuStrip1_Redo.Image = global::TALVALIX.ACPI_ObjectExplorer_Images.redo;
            this.ContextMenuStrip1_Redo.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ContextMenuStrip1_Redo.Size = new System.Drawing.Size(23, 22);
            this.ContextMenuStrip1_Redo.TextKey = "TEXT_REDO_SHORTCUT";
            this.ContextMenuStrip1_Redo.ToolTipKey = "TEXT_REDO_SHORTCUT";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 25);
            this.ContextMenuStrip1_Commentline.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.ContextMenuStrip1_Commentline.Image = global::TALVALIX.ACPI_ObjectExplorer_Images.comment_line;
            this.ContextMenuStrip1_Commentline.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ContextMenuStrip1_Commentline.Size = new System.Drawing.Size(23, 22);
            this.ContextMenuStrip1_Commentline.TextKey = "ACPI_CLASS_EDITOR_COMMENT_LINE";
            this.ContextMenuStrip1_Commentline.ToolTipKey = "ACPI_CLASS_EDITOR_COMMENT_LINE";
            this.ContextMenuStrip1_Uncommentline.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.ContextMenuStrip1_Uncommentline.Image = global::TALVALIX.ACPI_ObjectExplorer_Images.uncomment_line;
            this.ContextMenuStrip1_Uncommentline.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ContextMenuStrip1_Uncommentline.Size = new System.Drawing.Size(23, 22);
            this.ContextMenuStrip1_Uncommentline.TextKey = "ACPI_CLASS_EDITOR_UNCOMMENT_LINE";
            this.ContextMenuStrip1_Uncommentline.ToolTipKey = "ACPI_CLASS_EDITOR_UNCOMMENT_LINE";
            this.toolStripSeparator7.Size = new System.Drawing.Size(6, 25);
            this.ContextMenuStrip1_FindAndReplace.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.ContextMenuStrip1_FindAndReplace.Image = global::TALVALIX.ACPI_ObjectExplorer_Images.search;
            this.ContextMenuStrip1_FindAndReplace.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ContextMenuStrip1_FindAndReplace.Size = new System.Drawing.Size(23, 22);
            this.ContextMenuStrip1_FindAndReplace.TextKey = "ACPI_CLASS_EDITOR_FIND_AND_REPLACE_SHORTCUT";
            this.ContextMenuStrip1_FindAndReplace.ToolTipKey = "ACPI_CLASS_EDITOR_FIND_AND_REPLACE_SHORTCUT";
            this.ContextMenuStrip1_GotoLine.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.ContextMenuStrip1_GotoLine.Image = global::TALVALIX.ACPI_ObjectExplorer_Images.goto_line;
            this.ContextMenuStrip1_GotoLine.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ContextMenuStrip1_GotoLine.Size = new System.Drawing.Size(23, 22);
            this.ContextMenuStrip1_GotoLine.TextKey = "ACPI_CLASS_EDITOR_GOTO_LINE_SHORTCUT";
            this.ContextMenuStrip1_GotoLine.ToolTipKey = "ACPI_CLASS_EDITOR_GOTO_LINE_SHORTCUT";
            this.toolStripSeparator10.Margin = new System.Windows.Forms.Padding(7, 0, 11, 0);
            this.toolStripSeparator10.Size = new System.Drawing.Size(6, 25);
            this.ContextMenuStrip1_Compile.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.ContextMenuStrip1_Compile.Image = global::TALVALIX.ACPI_ObjectExplorer_Icons.compile;
            this.ContextMenuStrip1_Compile.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ContextMenuStrip1_Compile.Size = new System.Drawing.Size(23, 22);
            this.ContextMenuStrip1_Compile.TextKey = "ACPI_CLASS_COMPILE_SOURCE_CODE_SHORTCUT";
            this.ContextMenuStrip1_Compile.ToolTipKey = "ACPI_CLASS_COMPILE_SOURCE_CODE_SHORTCUT";
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuitem_file,
            this.menuItem_edit,
            this.menuitem_compile,
            this.menuItem_tools,
            this.menuItem_help});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Size = new System.Drawing.Size(942, 24);
            this.menuStrip1.TabIndex = 3;
            this.menuStrip1.Text = "menuStrip1";
            this.menuitem_file.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuItem_file_print,
            this.menuItem_file_printPreview,
            this.toolStripSeparator4,
            this.menuItem_file_exit});
            this.menuitem_file.Size = new System.Drawing.Size(37, 20);
            this.menuitem_file.LanguageKey = "TEXT_FILE";
            this.menuItem_file_print.Image = global::TALVALIX.ACPI_ObjectExplorer_Images.print;
            this.menuItem_file_print.ShortcutKeys = (System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.P);
            this.menuItem_file_print.Size = new System.Drawing.Size(152, 22);
            this.menuItem_file_print.LanguageKey = "TEXT_PRINT_";
            this.menuItem_file_printPreview.Image = global::TALVALIX.ACPI_ObjectExplorer_Images.print_preview;
            this.menuItem_file_printPreview.Size = new System.Drawing.Size(152, 22);
            this.menuItem_file_printPreview.LanguageKey = "TEXT_PRINT_PREVIEW_";
            this.toolStripSeparator4.Size = new System.Drawing.Size(149, 6);
            this.menuItem_file_exit.Image = global::TALVALIX.ACPI_ObjectExplorer_Images.exit;
            this.menuItem_file_exit.Size = new System.Drawing.Size(152, 22);
            this.menuItem_file_exit.LanguageKey = "TEXT_EXIT";
            this.menuItem_edit.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuItem_edit_cut,
            this.menuItem_edit_copy,
            this.menuItem_edit_paste,
            this.toolStripSeparator5,
            this.menuItem_edit_undo,
            this.menuItem_edit_redo,
            this.toolStripSeparator6,
            this.menuItem_edit_selectAll,
            this.toolStripSeparator9,
            this.menuItem_edit_commentLine,
            this.menuItem_edit_unCommentLine,
            this.toolStripSeparator14,
            this.menuItem_edit_findAndReplace,
            this.menuItem_edit_gotoLine});
            this.menuItem_edit.Size = new System.Drawing.Size(39, 20);
            this.menuItem_edit.LanguageKey = "TEXT_EDIT";
            this.menuItem_edit_cut.Image = global::TALVALIX.ACPI_ObjectExplorer_Images.cut;
            this.menuItem_edit_cut.ShortcutKeys = (System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.X);
            this.menuItem_edit_cut.Size = new System.Drawing.Size(245, 22);
            this.menuItem_edit_cut.LanguageKey = "TEXT_CUT";
            this.menuItem_edit_copy.Image = global::TALVALIX.ACPI_ObjectExplorer_Images.copy;
            this.menuItem_edit_copy.ShortcutKeys = (System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.C);
            this.menuItem_edit_copy.Size = new System.Drawing.Size(245, 22);
            this.menuItem_edit_copy.LanguageKey = "TEXT_COPY";
            this.menuItem_edit_paste.Image = global::TALVALIX.ACPI_ObjectExplorer_Images.paste;
            this.menuItem_edit_paste.ShortcutKeys = (System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.V);
            this.menuItem_edit_paste.Size = new System.Drawing.Size(245, 22);
            this.menuItem_edit_paste.LanguageKey = "TEXT_PASTE";
            this.toolStripSeparator5.Size = new System.Drawing.Size(242, 6);
            this.menuItem_edit_undo.Image = global::TALVALIX.ACPI_ObjectExplorer_Images.undo;
            this.menuItem_edit_undo.ShortcutKeys = (System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Z);
            this.menuItem_edit_undo.Size = new System.Drawing.Size(245, 22);
            this.menuItem_edit_undo.LanguageKey = "TEXT_UNDO";
            this.menuItem_edit_redo.Image = global::TALVALIX.ACPI_ObjectExplorer_Images.redo;
            this.menuItem_edit_redo.ShortcutKeys = (System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Y);
            this.menuItem_edit_redo.Size = new System.Drawing.Size(245, 22);
            this.menuItem_edit_redo.LanguageKey = "TEXT_REDO";
            this.toolStripSeparator6.Size = new System.Drawing.Size(242, 6);
            this.menuItem_edit_selectAll.Image = global::TALVALIX.ACPI_ObjectExplorer_Images.select_all;
            this.menuItem_edit_selectAll.ShortcutKeys = (System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.A);
            this.menuItem_edit_selectAll.Size = new System.Drawing.Size(245, 22);
            this.menuItem_edit_selectAll.LanguageKey = "TEXT_SELECT_ALL";
            this.toolStripSeparator9.Size = new System.Drawing.Size(242, 6);
            this.menuItem_edit_commentLine.Image = global::TALVALIX.ACPI_ObjectExplorer_Images.comment_line;
            this.menuItem_edit_commentLine.Size = new System.Drawing.Size(245, 22);
            this.menuItem_edit_commentLine.LanguageKey = "ACPI_CLASS_EDITOR_COMMENT_LINE";
            this.menuItem_edit_unCommentLine.Image = global::TALVALIX.ACPI_ObjectExplorer_Images.uncomment_line;
            this.menuItem_edit_unCommentLine.Size = new System.Drawing.Size(245, 22);
            this.menuItem_edit_unCommentLine.LanguageKey = "ACPI_CLASS_EDITOR_UNCOMMENT_LINE";
            this.toolStripSeparator14.Size = new System.Drawing.Size(242, 6);
            this.menuItem_edit_findAndReplace.Image = global::TALVALIX.ACPI_ObjectExplorer_Images.search;
            this.menuItem_edit_findAndReplace.ShortcutKeys = (System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.F);
            this.menuItem_edit_findAndReplace.Size = new System.Drawing.Size(245, 22);
            this.menuItem_edit_findAndReplace.LanguageKey = "ACPI_CLASS_EDITOR_FIND_AND_REPLACE";
            this.menuItem_edit_gotoLine.Image = global::TALVALIX.ACPI_ObjectExplorer_Images.goto_line;
            this.menuItem_edit_gotoLine.ShortcutKeys = (System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.G);
            this.menuItem_edit_gotoLine.Size = new System.Drawing.Size(245, 22);
            this.menuItem_edit_gotoLine.LanguageKey = "ACPI_CLASS_EDITOR_GOTO_LINE";
            this.menuitem_compile.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuItem_compile_compile});
            this.menuitem_compile.Size = new System.Drawing.Size(64, 20);
            this.menuitem_compile.LanguageKey = "TEXT_COMPILE";
            this.menuItem_compile_compile.Image = global::TALVALIX.ACPI_ObjectExplorer_Icons.compile;
            this.menuItem_compile_compile.ShortcutKeys = System.Windows.Forms.Keys.F6;
            this.menuItem_compile_compile.Size = new System.Drawing.Size(205, 22);
            this.menuItem_compile_compile.LanguageKey = "ACPI_CLASS_COMPILE_SOURCE_CODE";
            this.menuItem_tools.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuItem_tools_showAmlCompressor});
            this.menuItem_tools.Size = new System.Drawing.Size(48, 20);
            this.menuItem_tools.LanguageKey = "TEXT_TOOLS";
            this.menuItem_tools_showAmlCompressor.Image = global::TALVALIX.ACPI_ObjectExplorer_Images.zip;
            this.menuItem_tools_showAmlCompressor.Size = new System.Drawing.Size(267, 22);
            this.menuItem_tools_showAmlCompressor.LanguageKey = "ACPI_AML_METHOD_DECOMPRESSOR_SHOW";
            this.menuItem_help.Size = new System.Drawing.Size(44, 20);
            this.contextMenuStripEdit.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.contextMenuStripEdit_cut,
            this.contextMenuStripEdit_copy,
            this.contextMenuStripEdit_paste,
            this.toolStripSeparator3,
            this.contextMenuStripEdit_undo,
            this.contextMenuStripEdit_redo,
            this.toolStripSeparator11,
            this.contextMenuStripEdit_selectAll,
            this.toolStripSeparator12,
            this.contextMenuStripEdit_commentLine,
            this.contextMenuStripEdit_unCommentLine,
            this.toolStripSeparator13,
            this.contextMenuStripEdit_findAndReplace,
            this.contextMenuStripEdit_gotoLine});
            this.contextMenuStripEdit.Size = new System.Drawing.Size(246, 270);
            this.contextMenuStripEdit_cut.Image = global::TALVALIX.ACPI_ObjectExplorer_Images.cut;
            this.contextMenuStripEdit_cut.ShortcutKeys = (System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.X);
            this.contextMenuStripEdit_cut.Size = new System.Drawing.Size(245, 22);
            this.contextMenuStripEdit_cut.LanguageKey = "TEXT_CUT";
            this.contextMenuStripEdit_copy.Image = global::TALVALIX.ACPI_ObjectExplorer_Images.copy;
            this.contextMenuStripEdit_copy.ShortcutKeys = (System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.C);
            this.contextMenuStripEdit_copy.Size = new System.Drawing.Size(245, 22);
            this.contextMenuStripEdit_copy.LanguageKey = "TEXT_COPY";
            this.contextMenuStripEdit_paste.Image = global::TALVALIX.ACPI_ObjectExplorer_Images.paste;
            this.contextMenuStripEdit_paste.ShortcutKeys = (System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.V);
            this.contextMenuStripEdit_paste.Size = new System.Drawing.Size(245, 22);
            this.contextMenuStripEdit_paste.LanguageKey = "TEXT_PASTE";
            this.toolStripSeparator3.Size = new System.Drawing.Size(242, 6);
            this.contextMenuStripEdit_undo.Image = global::TALVALIX.ACPI_ObjectExplorer_Images.undo;
            this.contextMenuStripEdit_undo.ShortcutKeys = (System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Z);
            this.contextMenuStripEdit_undo.Size = new System.Drawing.Size(245, 22);
            this.contextMenuStripEdit_undo.LanguageKey = "TEXT_UNDO";
            this.contextMenuStripEdit_redo.Image = global::TALVALIX.ACPI_ObjectExplorer_Images.redo;
            this.contextMenuStripEdit_redo.ShortcutKeys = (System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Y);
            this.contextMenuStripEdit_redo.Size = new System.Drawing.Size(245, 22);
            this.contextMenuStripEdit_redo.LanguageKey = "TEXT_REDO";
            this.toolStripSeparator11.Size = new System.Drawing.Size(242, 6);
            this.contextMenuStripEdit_selectAll.Image = global::TALVALIX.ACPI_ObjectExplorer_Images.select_all;
            this.contextMenuStripEdit_selectAll.ShortcutKeys = (System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.A);
            this.contextMenuStripEdit_selectAll.Size = new System.Drawing.Size(245, 22);
            this.contextMenuStripEdit_selectAll.LanguageKey = "TEXT_SELECT_ALL";
            this.toolStripSeparator12.Size = new System.Drawing.Size(242, 6);
            this.contextMenuStripEdit_commentLine.Image = global::TALVALIX.ACPI_ObjectExplorer_Images.comment_line;
            this.contextMenuStripEdit_commentLine.Size = new System.Drawing.Size(245, 22);
            this.contextMenuStripEdit_commentLine.LanguageKey = "ACPI_CLASS_EDITOR_COMMENT_LINE";
            this.contextMenuStripEdit_unCommentLine.Image = global::TALVALIX.ACPI_ObjectExplorer_Images.uncomment_line;
            this.contextMenuStripEdit_unCommentLine.Size = new System.Drawing.Size(245, 22);
            this.contextMenuStripEdit_unCommentLine.LanguageKey = "ACPI_CLASS_EDITOR_UNCOMMENT_LINE";
            this.toolStripSeparator13.Size = new System.Drawing.Size(242, 6);
            this.contextMenuStripEdit_findAndReplace.Image = global::TALVALIX.ACPI_ObjectExplorer_Images.search;
            this.contextMenuStripEdit_findAndReplace.ShortcutKeys = (System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.F);
            this.contextMenuStripEdit_findAndReplace.Size = new System.Drawing.Size(245, 22);
            this.contextMenuStripEdit_findAndReplace.LanguageKey = "ACPI_CLASS_EDITOR_FIND_AND_REPLACE";
            this.contextMenuStripEdit_gotoLine.Image = global::TALVALIX.ACPI_ObjectExplorer_Images.goto_line;
            this.contextMenuStripEdit_gotoLine.ShortcutKeys = (System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.G);
            this.contextMenuStripEdit_gotoLine.Size = new System.Drawing.Size(245, 22);
            this.contextMenuStripEdit_gotoLine.LanguageKey = "ACPI_CLASS_EDITOR_GOTO_LINE";
            this.imageList2.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            this.imageList2.ImageSize = new System.Drawing.Size(16, 16);
            this.imageList2.TransparentColor = System.Drawing.Color.Transparent;
            this.splitContainer.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.splitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer.Location = new System.Drawing.Point(0, 49);
            this.splitContainer.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.splitContainer.Panel1.Controls.Add(this.panelEditor);
            this.splitContainer.Panel2.Controls.Add(this.tabControl);
            this.splitContainer.Size = new System.Drawing.Size(942, 617);
            this.splitContainer.SplitterDistance = 490;
            this.splitContainer.TabIndex = 0;
            this.panelEditor.BackColor = System.Drawing.Color.White;
            this.panelEditor.Controls.Add(this.textEditor1);
            this.panelEditor.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelEditor.Location = new System.Drawing.Point(0, 0);
            this.panelEditor.Padding = new System.Windows.Forms.Padding(2);
            this.panelEditor.Size = new System.Drawing.Size(938, 486);
            this.panelEditor.TabIndex = 0;
            this.textEditor1.ConfigurationManager.Language = "aml";
            this.textEditor1.ContextMenuStrip = this.contextMenuStripEdit;
            this.textEditor1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textEditor1.DocumentName = "garvetraMethodEditor";
            this.textEditor1.Folding.Flags = (ScintillaNet.FoldFlag)(0x20 | 0x80);
            this.textEditor1.Folding.FoldComment = true;
            this.textEditor1.Folding.FoldOnOpen = false;
            this.textEditor1.Folding.FoldPreprocessor = true;
            this.textEditor1.Font = new System.Drawing.Font("Courier New", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textEditor1.Indentation.BackspaceUnindents = true;
            this.textEditor1.Indentation.TabIndents = false;
            this.textEditor1.Indentation.TabWidth = 4;
            this.textEditor1.Indentation.UseTabs = false;
            this.textEditor1.IsBraceMatching = true;
            this.textEditor1.Location = new System.Drawing.Point(2, 2);
            this.textEditor1.Margins.Margin0.Width = 24;
            this.textEditor1.Margins.Margin1.IsMarkerMargin = false;
            this.textEditor1.Margins.Margin1.Width = 0;
            this.textEditor1.Margins.Margin2.Width = 12;
            this.textEditor1.Margins.Margin3.Width = 12;
            this.textEditor1.Printing.PageSettings.FontMagnification = ((short)(-4));
            this.textEditor1.Printing.PageSettings.Margins = new System.Drawing.Printing.Margins(10, 10, 10, 10);
            this.textEditor1.Selection.BackColorUnfocused = System.Drawing.SystemColors.Highlight;
            this.textEditor1.Size = new System.Drawing.Size(934, 482);
            this.textEditor1.Styles.BraceBad.FontName = "Verdana";
            this.textEditor1.Styles.BraceLight.FontName = "Verdana";
            this.textEditor1.Styles.ControlChar.FontName = "Verdana";
            this.textEditor1.Styles.Default.FontName = "Verdana";
            this.textEditor1.Styles.IndentGuide.FontName = "Verdana";
            this.textEditor1.Styles.LastPredefined.FontName = "Verdana";
            this.textEditor1.Styles.LineNumber.FontName = "Verdana";
            this.textEditor1.Styles.Max.FontName = "Verdana";
            this.textEditor1.TabIndex = 7;
            this.tabControl.Controls.Add(this.tabPage1);
            this.tabControl.Controls.Add(this.tabPage2);
            this.tabControl.Controls.Add(this.tabPage3);
            this.tabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl.ImageList = this.imageList2;
            this.tabControl.Location = new System.Drawing.Point(0, 0);
            this.tabControl.SelectedIndex = 0;
            this.tabControl.Size = new System.Drawing.Size(938, 119);
            this.tabControl.TabIndex = 1;
            this.tabPage1.Controls.Add(this.listViewErrors);
            this.tabPage1.ImageIndex = 0;
            this.tabPage1.Location = new System.Drawing.Point(4, 23);
            this.tabPage1.Padding = new System.Windows.Forms.Padding(0, 6, 0, 0);
            this.tabPage1.Size = new System.Drawing.Size(930, 92);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "tabPage1";
            this.tabPage1.UseVisualStyleBackColor = true;
            this.listViewErrors.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.listViewErrors.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader5});
            this.listViewErrors.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listViewErrors.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.listViewErrors.ForeColor = System.Drawing.Color.Red;
            this.listViewErrors.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.listViewErrors.Location = new System.Drawing.Point(0, 6);
            this.listViewErrors.MultiSelect = false;
            this.listViewErrors.Size = new System.Drawing.Size(930, 86);
            this.listViewErrors.TabIndex = 8;
            this.listViewErrors.UseCompatibleStateImageBehavior = false;
            this.listViewErrors.View = System.Windows.Forms.View.Details;
            this.columnHeader5.Width = 10;
            this.tabPage2.Controls.Add(this.listViewWarnings);
            this.tabPage2.ImageIndex = 1;
            this.tabPage2.Location = new System.Drawing.Point(4, 23);
            this.tabPage2.Padding = new System.Windows.Forms.Padding(0, 6, 0, 0);
            this.tabPage2.Size = new System.Drawing.Size(930, 92);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "tabPage2";
            this.tabPage2.UseVisualStyleBackColor = true;
            this.listViewWarnings.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.listViewWarnings.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader3});
            this.listViewWarnings.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listViewWarnings.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.listViewWarnings.ForeColor = System.Drawing.Color.Orange;
            this.listViewWarnings.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.listViewWarnings.Location = new System.Drawing.Point(0, 6);
            this.listViewWarnings.MultiSelect = false;
            this.listViewWarnings.Size = new System.Drawing.Size(930, 86);
            this.listViewWarnings.TabIndex = 9;
            this.listViewWarnings.UseCompatibleStateImageBehavior = false;
            this.listViewWarnings.View = System.Windows.Forms.View.Details;
            this.columnHeader3.Text = "";
            this.columnHeader3.Width = 10;
            this.tabPage3.Controls.Add(this.browser);
            this.tabPage3.ImageIndex = 2;
            this.tabPage3.Location = new System.Drawing.Point(4, 23);
            this.tabPage3.Padding = new System.Windows.Forms.Padding(0, 6, 0, 0);
            this.tabPage3.Size = new System.Drawing.Size(930, 92);
            this.tabPage3.TabIndex = 2;
            this.tabPage3.Text = "tabPage3";
            this.tabPage3.UseVisualStyleBackColor = true;
            this.browser.ContextMenuStrip = this.contextMenuStrip1;
            this.browser.Dock = System.Windows.Forms.DockStyle.Fill;
            this.browser.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.browser.IsReadOnly = true;
            this.browser.Location = new System.Drawing.Point(0, 6);
            this.browser.Margins.Margin1.Width = 0;
            this.browser.Size = new System.Drawing.Size(930, 86);
            this.browser.Styles.BraceBad.FontName = "Verdana";
            this.browser.Styles.BraceLight.FontName = "Verdana";
            this.browser.Styles.ControlChar.FontName = "Verdana";
            this.browser.Styles.Default.FontName = "Verdana";
            this.browser.Styles.IndentGuide.FontName = "Verdana";
            this.browser.Styles.LastPredefined.FontName = "Verdana";
            this.browser.Styles.LineNumber.FontName = "Verdana";
            this.browser.Styles.Max.FontName = "Verdana";
            this.browser.TabIndex = 1;
            this.contextMenuStrip1.Size = new System.Drawing.Size(61, 4);
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(942, 666);
            this.Controls.Add(this.splitContainer);
            this.Controls.Add(this.toolStrip1);
            this.Controls.Add(this.menuStrip1);
            this.MainMenuStrip = this.menuStrip1;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "garvetraMethodEditor";
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.contextMenuStripEdit.ResumeLayout(false);
            this.splitContainer.Panel1.ResumeLayout(false);
            this.splitContainer.Panel2.ResumeLayout(false);
            this.splitContainer.ResumeLayout(false);
            this.panelEditor.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.textEditor1)).EndInit();
            this.tabControl.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage2.ResumeLayout(false);
            this.tabPage3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.browser)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
