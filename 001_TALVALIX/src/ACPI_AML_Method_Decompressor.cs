/*
 * Provides a window that holds C# text in a folding Scintilla editor and extracts compressed
 * source strings from it. Either decompress button runs DecompressSourceCode, which walks the
 * editor line by line. It skips comments and counts braces, and at three open braces it hands the
 * line to CheckIdentifier to pull out the quoted value of a "public static string SourceCode ="
 * declaration. Each value goes through CommentParser.Decompress, and the results are joined under
 * a translated header. Once the user confirms, the joined text is left in decompressedSource and
 * the form closes. The other methods wire menu, popup and toolbar commands to the editor, keep the
 * undo/redo buttons in step, and fold or unfold #region blocks.
 */
using ScintillaNet;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

namespace TALVALIX
{
    /// <summary>
    /// decompressedSource is the only public result; it holds text only when the user accepted a
    /// decompression before the form closed, and null otherwise.
    /// </summary>
    public class ACPI_AML_Method_Decompressor : MainForm
    {
        /// <summary>
        /// Owns the context menu strip, which is created with this container, and is disposed in
        /// Dispose.
        /// </summary>
        private IContainer components;
        private MenuStrip ACPI_AML_Method_Decompressor_menuStrip;
        private LocalizedToolStripMenuItem ToolStripMenuItem_File;
        private LocalizedToolStripMenuItem ToolStripMenuItem_Exit;
        private LocalizedToolStripMenuItem ToolStripMenuItem_Edit;
        private LocalizedToolStripMenuItem ToolStripMenuItem_Cut_Text;
        private LocalizedToolStripMenuItem ToolStripMenuItem_Copy_Text;
        private LocalizedToolStripMenuItem ToolStripMenuItem_Paste_Text;
        private ToolStripSeparator ToolStripSeparator_Edit1;
        private LocalizedToolStripMenuItem ToolStripMenuItem_Undo_Text;
        private LocalizedToolStripMenuItem ToolStripMenuItem_Redo_Text;
        private ToolStripSeparator ToolStripSeparator_Edit2;
        private LocalizedToolStripMenuItem ToolStripMenuItem_SelectAll_Text;
        private ToolStripSeparator ToolStripSeparator_Edit3;
        private LocalizedToolStripMenuItem ToolStripMenuItem_CommentLine;
        private LocalizedToolStripMenuItem ToolStripMenuItem_UncommentLine;
        private ToolStripSeparator ToolStripSeparator_Edit4;
        private LocalizedToolStripMenuItem ToolStripMenuItem_FindAndReplace;
        private LocalizedToolStripMenuItem ToolStripMenuItem_GotoLine;
        private ToolStripSeparator ToolStripSeparator_Edit5;
        private LocalizedToolStripMenuItem ToolStripMenuItem_CollapseAllRegions;
        private LocalizedToolStripMenuItem ToolStripMenuItem_ExpandAllRegions;
        private ContextMenuStrip ACPI_AML_Method_GlobalObjects_contextMenuStrip;
        private LocalizedToolStripMenuItem ToolStripMenuItem_Cut_Text_Popup;
        private LocalizedToolStripMenuItem ToolStripMenuItem_Copy_Text_Popup;
        private LocalizedToolStripMenuItem ToolStripMenuItem_Paste_Text_Popup;
        private ToolStripSeparator ToolStripSeparator_Popup1;
        private LocalizedToolStripMenuItem ToolStripMenuItem_Undo_Text_Popup;
        private LocalizedToolStripMenuItem ToolStripMenuItem_Redo_Text_Popup;
        private ToolStripSeparator ToolStripSeparator_Popup2;
        private LocalizedToolStripMenuItem ToolStripMenuItem_SelectAll_Text_Popup;
        private ToolStripSeparator ToolStripSeparator_Popup3;
        private LocalizedToolStripMenuItem ToolStripMenuItem_CommentLine_Popup;
        private LocalizedToolStripMenuItem ToolStripMenuItem_UncommentLine_Popup;
        private ToolStripSeparator ToolStripSeparator_Popup4;
        private LocalizedToolStripMenuItem ToolStripMenuItem_FindAndReplace_Popup;
        private LocalizedToolStripMenuItem ToolStripMenuItem_GotoLine_Popup;
        private ToolStripSeparator ToolStripSeparator_Popup5;
        private LocalizedToolStripMenuItem ToolStripMenuItem_CollapseAllRegions_Popup;
        private LocalizedToolStripMenuItem ToolStripMenuItem_ExpandAllRegions_Popup;
        private ToolStrip ACPI_AML_Method_Decompressor_toolStrip;
        private ToolStripTextButton ToolStripButton_Cut;
        private ToolStripTextButton ToolStripButton_Copy;
        private ToolStripTextButton ToolStripButton_Paste;
        private ToolStripSeparator ToolStripSeparator_Tool1;
        private ToolStripTextButton ToolStripButton_Undo;
        private ToolStripTextButton ToolStripButton_Redo;
        private ToolStripSeparator ToolStripSeparator_Tool2;
        private ToolStripTextButton ToolStripButton_CommentLine;
        private ToolStripTextButton ToolStripButton_UncommentLine;
        private ToolStripSeparator ToolStripSeparator_Tool3;
        private ToolStripTextButton ToolStripButton_SaveFile;
        private ToolStripTextButton ToolStripButton_GotoLine;
        private ToolStripSeparator ToolStripSeparator_Tool4;
        private ToolStripTextButton ToolStripButton_CollapseAllRegions;
        private ToolStripTextButton ToolStripButton_ExpandAllRegions;
        private SplitContainer SplitContainer_Main;
        /// <summary>
        /// Both this button and toolStripButton_decompress call the same DecompressSourceCode
        /// handler.
        /// </summary>
        private TooltipButton Button_Decompress;
        private TooltipPanel TooltipPanel_Decompress;
        private ToolStripSeparator ToolStripSeparator_Tool5;
        private ToolStripTextButton toolStripButton_decompress;
        private TooltipPanel TooltipPanel_Editor;
        /// <summary>
        /// Its Lines collection is the input to decompression, region folding and the undo/redo
        /// state checks.
        /// </summary>
        private FoldingEditor ACPI_AML_Method_Decompressor_scintilla;
        private HelpMenuItem ToolStripMenuItem_Help;

        /// <summary>
        /// Reset to null at the start of every decompression and assigned only after the user
        /// answers Yes to the found-source prompt.
        /// </summary>
        public string decompressedSource = null;

        /// <summary>
        /// Stripped from both ends of the text after "=", so a trailing semicolon, spaces or line
        /// break do not hide the closing quote.
        /// </summary>
        private static readonly char[] trimmingChars = { ' ', '\t', ';', '\n', '\r' };
        /// <summary>
        /// Tokens CheckIdentifier must find in this order; spaces or tabs before each token are
        /// skipped.
        /// </summary>
        private static readonly string[] identifier = { "public", "static", "string", "SourceCode", "=" };

        /// <summary>
        /// DrawAndFill runs before AddEventHandler, so the initial info text is set while
        /// TextChanged is not yet handled and CheckUndoRedo does not run for it.
        /// </summary>
        public ACPI_AML_Method_Decompressor()
        {
            InitializeComponent();

            Icon = ProgramHostForm.WindowIcon;

            Text = Translation.Translate("ACPI_AML_METHOD_DECOMPRESSOR");

            DrawAndFill();

            AddEventHandler();

            // Replaces the designer client size with the primary working area minus 200 pixels
            // each way, for example 1920x1040 gives 1720x840.
            Rectangle WorkingArea = Screen.PrimaryScreen.WorkingArea;
            Height = WorkingArea.Height - 200;
            Width = WorkingArea.Width - 200;
        }

        /// <summary>
        /// Only the component container is released here, and only when disposing is true;
        /// everything else is left to the base form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();

            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the menu, popup, toolbar, split container and editor with layout suspended until
        /// the end. The title set here is overwritten by the translated title in the constructor.
        /// Panel2 of the horizontal split is fixed, so resizing grows only the editor. The popup
        /// strip is attached as the editor's context menu. The button held in
        /// ToolStripButton_SaveFile carries the find-and-replace keys and is wired to the
        /// find-and-replace dialog.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            ACPI_AML_Method_Decompressor_menuStrip = new MenuStrip();
            ToolStripMenuItem_File = new LocalizedToolStripMenuItem();
            ToolStripMenuItem_Edit = new LocalizedToolStripMenuItem();
            ToolStripSeparator_Edit1 = new ToolStripSeparator();
            ToolStripSeparator_Edit2 = new ToolStripSeparator();
            ToolStripSeparator_Edit3 = new ToolStripSeparator();
            ToolStripSeparator_Edit4 = new ToolStripSeparator();
            ToolStripSeparator_Edit5 = new ToolStripSeparator();
            ToolStripMenuItem_Help = new HelpMenuItem();
            ACPI_AML_Method_GlobalObjects_contextMenuStrip = new ContextMenuStrip(components);
            ToolStripSeparator_Popup1 = new ToolStripSeparator();
            ToolStripSeparator_Popup2 = new ToolStripSeparator();
            ToolStripSeparator_Popup3 = new ToolStripSeparator();
            ToolStripSeparator_Popup4 = new ToolStripSeparator();
            ToolStripSeparator_Popup5 = new ToolStripSeparator();
            ACPI_AML_Method_Decompressor_toolStrip = new ToolStrip();
            ToolStripSeparator_Tool1 = new ToolStripSeparator();
            ToolStripSeparator_Tool2 = new ToolStripSeparator();
            ToolStripSeparator_Tool3 = new ToolStripSeparator();
            ToolStripSeparator_Tool4 = new ToolStripSeparator();
            ToolStripSeparator_Tool5 = new ToolStripSeparator();
            SplitContainer_Main = new SplitContainer();
            TooltipPanel_Editor = new TooltipPanel();
            TooltipPanel_Decompress = new TooltipPanel();
            ACPI_AML_Method_Decompressor_scintilla = new FoldingEditor();
            Button_Decompress = new TooltipButton();
            ToolStripButton_Cut = new ToolStripTextButton();
            ToolStripButton_Copy = new ToolStripTextButton();
            ToolStripButton_Paste = new ToolStripTextButton();
            ToolStripButton_Undo = new ToolStripTextButton();
            ToolStripButton_Redo = new ToolStripTextButton();
            ToolStripButton_CommentLine = new ToolStripTextButton();
            ToolStripButton_UncommentLine = new ToolStripTextButton();
            ToolStripButton_SaveFile = new ToolStripTextButton();
            ToolStripButton_GotoLine = new ToolStripTextButton();
            ToolStripButton_CollapseAllRegions = new ToolStripTextButton();
            ToolStripButton_ExpandAllRegions = new ToolStripTextButton();
            toolStripButton_decompress = new ToolStripTextButton();
            ToolStripMenuItem_Exit = new LocalizedToolStripMenuItem();
            ToolStripMenuItem_Cut_Text = new LocalizedToolStripMenuItem();
            ToolStripMenuItem_Copy_Text = new LocalizedToolStripMenuItem();
            ToolStripMenuItem_Paste_Text = new LocalizedToolStripMenuItem();
            ToolStripMenuItem_Undo_Text = new LocalizedToolStripMenuItem();
            ToolStripMenuItem_Redo_Text = new LocalizedToolStripMenuItem();
            ToolStripMenuItem_SelectAll_Text = new LocalizedToolStripMenuItem();
            ToolStripMenuItem_CommentLine = new LocalizedToolStripMenuItem();
            ToolStripMenuItem_UncommentLine = new LocalizedToolStripMenuItem();
            ToolStripMenuItem_FindAndReplace = new LocalizedToolStripMenuItem();
            ToolStripMenuItem_GotoLine = new LocalizedToolStripMenuItem();
            ToolStripMenuItem_CollapseAllRegions = new LocalizedToolStripMenuItem();
            ToolStripMenuItem_ExpandAllRegions = new LocalizedToolStripMenuItem();
            ToolStripMenuItem_Cut_Text_Popup = new LocalizedToolStripMenuItem();
            ToolStripMenuItem_Copy_Text_Popup = new LocalizedToolStripMenuItem();
            ToolStripMenuItem_Paste_Text_Popup = new LocalizedToolStripMenuItem();
            ToolStripMenuItem_Undo_Text_Popup = new LocalizedToolStripMenuItem();
            ToolStripMenuItem_Redo_Text_Popup = new LocalizedToolStripMenuItem();
            ToolStripMenuItem_SelectAll_Text_Popup = new LocalizedToolStripMenuItem();
            ToolStripMenuItem_CommentLine_Popup = new LocalizedToolStripMenuItem();
            ToolStripMenuItem_UncommentLine_Popup = new LocalizedToolStripMenuItem();
            ToolStripMenuItem_FindAndReplace_Popup = new LocalizedToolStripMenuItem();
            ToolStripMenuItem_GotoLine_Popup = new LocalizedToolStripMenuItem();
            ToolStripMenuItem_CollapseAllRegions_Popup = new LocalizedToolStripMenuItem();
            ToolStripMenuItem_ExpandAllRegions_Popup = new LocalizedToolStripMenuItem();
            ACPI_AML_Method_Decompressor_menuStrip.SuspendLayout();
            ACPI_AML_Method_GlobalObjects_contextMenuStrip.SuspendLayout();
            ACPI_AML_Method_Decompressor_toolStrip.SuspendLayout();
            SplitContainer_Main.Panel1.SuspendLayout();
            SplitContainer_Main.Panel2.SuspendLayout();
            SplitContainer_Main.SuspendLayout();
            TooltipPanel_Editor.SuspendLayout();
            ((ISupportInitialize)ACPI_AML_Method_Decompressor_scintilla).BeginInit();
            SuspendLayout();

            ACPI_AML_Method_Decompressor_menuStrip.Items.AddRange(new ToolStripItem[]
            {
                ToolStripMenuItem_File,
                ToolStripMenuItem_Edit,
                ToolStripMenuItem_Help
            });
            ACPI_AML_Method_Decompressor_menuStrip.Location = new Point(0, 0);
            ACPI_AML_Method_Decompressor_menuStrip.Size = new Size(821, 24);
            ACPI_AML_Method_Decompressor_menuStrip.TabIndex = 13;
            ACPI_AML_Method_Decompressor_menuStrip.Text = "menuStrip1";

            ToolStripMenuItem_File.DropDownItems.AddRange(new ToolStripItem[]
            {
                ToolStripMenuItem_Exit
            });
            ToolStripMenuItem_File.Size = new Size(37, 20);
            ToolStripMenuItem_File.LanguageKey = "TEXT_FILE";

            ToolStripMenuItem_Edit.DropDownItems.AddRange(new ToolStripItem[]
            {
                ToolStripMenuItem_Cut_Text,
                ToolStripMenuItem_Copy_Text,
                ToolStripMenuItem_Paste_Text,
                ToolStripSeparator_Edit1,
                ToolStripMenuItem_Undo_Text,
                ToolStripMenuItem_Redo_Text,
                ToolStripSeparator_Edit2,
                ToolStripMenuItem_SelectAll_Text,
                ToolStripSeparator_Edit3,
                ToolStripMenuItem_CommentLine,
                ToolStripMenuItem_UncommentLine,
                ToolStripSeparator_Edit4,
                ToolStripMenuItem_FindAndReplace,
                ToolStripMenuItem_GotoLine,
                ToolStripSeparator_Edit5,
                ToolStripMenuItem_CollapseAllRegions,
                ToolStripMenuItem_ExpandAllRegions
            });
            ToolStripMenuItem_Edit.Size = new Size(39, 20);
            ToolStripMenuItem_Edit.LanguageKey = "TEXT_EDIT";

            ToolStripSeparator_Edit1.Size = new Size(267, 6);
            ToolStripSeparator_Edit2.Size = new Size(267, 6);
            ToolStripSeparator_Edit3.Size = new Size(267, 6);
            ToolStripSeparator_Edit4.Size = new Size(267, 6);
            ToolStripSeparator_Edit5.Size = new Size(267, 6);

            ToolStripMenuItem_Help.Size = new Size(44, 20);

            ACPI_AML_Method_GlobalObjects_contextMenuStrip.Items.AddRange(new ToolStripItem[]
            {
                ToolStripMenuItem_Cut_Text_Popup,
                ToolStripMenuItem_Copy_Text_Popup,
                ToolStripMenuItem_Paste_Text_Popup,
                ToolStripSeparator_Popup1,
                ToolStripMenuItem_Undo_Text_Popup,
                ToolStripMenuItem_Redo_Text_Popup,
                ToolStripSeparator_Popup2,
                ToolStripMenuItem_SelectAll_Text_Popup,
                ToolStripSeparator_Popup3,
                ToolStripMenuItem_CommentLine_Popup,
                ToolStripMenuItem_UncommentLine_Popup,
                ToolStripSeparator_Popup4,
                ToolStripMenuItem_FindAndReplace_Popup,
                ToolStripMenuItem_GotoLine_Popup,
                ToolStripSeparator_Popup5,
                ToolStripMenuItem_CollapseAllRegions_Popup,
                ToolStripMenuItem_ExpandAllRegions_Popup
            });
            ACPI_AML_Method_GlobalObjects_contextMenuStrip.Size = new Size(271, 298);

            ToolStripSeparator_Popup1.Size = new Size(267, 6);
            ToolStripSeparator_Popup2.Size = new Size(267, 6);
            ToolStripSeparator_Popup3.Size = new Size(267, 6);
            ToolStripSeparator_Popup4.Size = new Size(267, 6);
            ToolStripSeparator_Popup5.Size = new Size(267, 6);

            ACPI_AML_Method_Decompressor_toolStrip.Items.AddRange(new ToolStripItem[]
            {
                ToolStripButton_Cut,
                ToolStripButton_Copy,
                ToolStripButton_Paste,
                ToolStripSeparator_Tool1,
                ToolStripButton_Undo,
                ToolStripButton_Redo,
                ToolStripSeparator_Tool2,
                ToolStripButton_CommentLine,
                ToolStripButton_UncommentLine,
                ToolStripSeparator_Tool3,
                ToolStripButton_SaveFile,
                ToolStripButton_GotoLine,
                ToolStripSeparator_Tool4,
                ToolStripButton_CollapseAllRegions,
                ToolStripButton_ExpandAllRegions,
                ToolStripSeparator_Tool5,
                toolStripButton_decompress
            });
            ACPI_AML_Method_Decompressor_toolStrip.Location = new Point(0, 24);
            ACPI_AML_Method_Decompressor_toolStrip.Size = new Size(821, 25);
            ACPI_AML_Method_Decompressor_toolStrip.TabIndex = 15;
            ACPI_AML_Method_Decompressor_toolStrip.Text = "toolStrip1";

            ToolStripSeparator_Tool1.Size = new Size(6, 25);
            ToolStripSeparator_Tool2.Size = new Size(6, 25);
            ToolStripSeparator_Tool3.Size = new Size(6, 25);
            ToolStripSeparator_Tool4.Size = new Size(6, 25);
            ToolStripSeparator_Tool5.Margin = new Padding(7, 0, 11, 0);
            ToolStripSeparator_Tool5.Size = new Size(6, 25);

            SplitContainer_Main.Dock = DockStyle.Fill;
            SplitContainer_Main.FixedPanel = FixedPanel.Panel2;
            SplitContainer_Main.Location = new Point(0, 49);
            SplitContainer_Main.Orientation = System.Windows.Forms.Orientation.Horizontal;
            SplitContainer_Main.Panel1.Controls.Add(TooltipPanel_Editor);
            SplitContainer_Main.Panel2.Controls.Add(Button_Decompress);
            SplitContainer_Main.Panel2.Controls.Add(TooltipPanel_Decompress);
            SplitContainer_Main.Size = new Size(821, 531);
            SplitContainer_Main.SplitterDistance = 452;
            SplitContainer_Main.TabIndex = 17;

            TooltipPanel_Editor.BackColor = Color.White;
            TooltipPanel_Editor.Controls.Add(ACPI_AML_Method_Decompressor_scintilla);
            TooltipPanel_Editor.Dock = DockStyle.Fill;
            TooltipPanel_Editor.Location = new Point(0, 0);
            TooltipPanel_Editor.Padding = new Padding(2);
            TooltipPanel_Editor.Size = new Size(821, 452);
            TooltipPanel_Editor.TabIndex = 0;

            TooltipPanel_Decompress.HorizontalOffset = 10;
            TooltipPanel_Decompress.VerticalOffset = 20;
            TooltipPanel_Decompress.Dock = DockStyle.Right;
            TooltipPanel_Decompress.TargetControl = Button_Decompress;
            TooltipPanel_Decompress.Placement = TooltipPanel.TooltipPlacement.Left;
            TooltipPanel_Decompress.Location = new Point(811, 0);
            TooltipPanel_Decompress.MinimumSize = new Size(10, 0);
            TooltipPanel_Decompress.Size = new Size(10, 75);
            TooltipPanel_Decompress.TabIndex = 1;

            ACPI_AML_Method_Decompressor_scintilla.ConfigurationManager.Language = "cs";
            ACPI_AML_Method_Decompressor_scintilla.ContextMenuStrip = ACPI_AML_Method_GlobalObjects_contextMenuStrip;
            ACPI_AML_Method_Decompressor_scintilla.Dock = DockStyle.Fill;
            ACPI_AML_Method_Decompressor_scintilla.Folding.Flags = (FoldFlag)160;
            ACPI_AML_Method_Decompressor_scintilla.Folding.FoldComment = true;
            ACPI_AML_Method_Decompressor_scintilla.Folding.FoldOnOpen = false;
            ACPI_AML_Method_Decompressor_scintilla.Folding.FoldPreprocessor = true;
            ACPI_AML_Method_Decompressor_scintilla.Font = new Font("Courier New", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            ACPI_AML_Method_Decompressor_scintilla.Indentation.BackspaceUnindents = true;
            ACPI_AML_Method_Decompressor_scintilla.Indentation.TabIndents = false;
            ACPI_AML_Method_Decompressor_scintilla.Indentation.TabWidth = 4;
            ACPI_AML_Method_Decompressor_scintilla.Indentation.UseTabs = false;
            ACPI_AML_Method_Decompressor_scintilla.IsBraceMatching = true;
            ACPI_AML_Method_Decompressor_scintilla.Location = new Point(2, 2);
            ACPI_AML_Method_Decompressor_scintilla.Margins.Margin0.Width = 24;
            ACPI_AML_Method_Decompressor_scintilla.Margins.Margin1.IsMarkerMargin = false;
            ACPI_AML_Method_Decompressor_scintilla.Margins.Margin1.Width = 0;
            ACPI_AML_Method_Decompressor_scintilla.Margins.Margin2.Width = 16;
            ACPI_AML_Method_Decompressor_scintilla.Printing.PageSettings.FontMagnification = -4;
            ACPI_AML_Method_Decompressor_scintilla.Printing.PageSettings.Margins = new System.Drawing.Printing.Margins(10, 10, 10, 10);
            ACPI_AML_Method_Decompressor_scintilla.Selection.BackColorUnfocused = SystemColors.Highlight;
            ACPI_AML_Method_Decompressor_scintilla.Size = new Size(817, 448);
            ACPI_AML_Method_Decompressor_scintilla.Styles.BraceBad.FontName = "Verdana";
            ACPI_AML_Method_Decompressor_scintilla.Styles.BraceLight.FontName = "Verdana";
            ACPI_AML_Method_Decompressor_scintilla.Styles.ControlChar.FontName = "Verdana";
            ACPI_AML_Method_Decompressor_scintilla.Styles.Default.FontName = "Verdana";
            ACPI_AML_Method_Decompressor_scintilla.Styles.IndentGuide.FontName = "Verdana";
            ACPI_AML_Method_Decompressor_scintilla.Styles.LastPredefined.FontName = "Verdana";
            ACPI_AML_Method_Decompressor_scintilla.Styles.LineNumber.FontName = "Verdana";
            ACPI_AML_Method_Decompressor_scintilla.Styles.Max.FontName = "Verdana";
            ACPI_AML_Method_Decompressor_scintilla.TabIndex = 10;

            Button_Decompress.AutoSize = true;
            Button_Decompress.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            Button_Decompress.Font = new Font("Verdana", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            Button_Decompress.Image = ACPI_ObjectExplorer_Images.zip;
            Button_Decompress.Location = new Point(667, 20);
            Button_Decompress.Padding = new Padding(15, 3, 15, 3);
            Button_Decompress.Size = new Size(134, 29);
            Button_Decompress.TabIndex = 3;
            Button_Decompress.TextKey = "TEXT_DECOMPRESS";
            Button_Decompress.TextImageRelation = TextImageRelation.ImageBeforeText;
            Button_Decompress.UseVisualStyleBackColor = true;

            ToolStripButton_Cut.DisplayStyle = ToolStripItemDisplayStyle.Image;
            ToolStripButton_Cut.Image = ACPI_ObjectExplorer_Images.cut;
            ToolStripButton_Cut.ImageTransparentColor = Color.Magenta;
            ToolStripButton_Cut.Size = new Size(23, 22);
            ToolStripButton_Cut.TextKey = "TEXT_CUT_SHORTCUT";
            ToolStripButton_Cut.ToolTipKey = "TEXT_CUT_SHORTCUT";

            ToolStripButton_Copy.DisplayStyle = ToolStripItemDisplayStyle.Image;
            ToolStripButton_Copy.Image = ACPI_ObjectExplorer_Images.copy;
            ToolStripButton_Copy.ImageTransparentColor = Color.Magenta;
            ToolStripButton_Copy.Size = new Size(23, 22);
            ToolStripButton_Copy.TextKey = "TEXT_COPY_SHORTCUT";
            ToolStripButton_Copy.ToolTipKey = "TEXT_COPY_SHORTCUT";

            ToolStripButton_Paste.DisplayStyle = ToolStripItemDisplayStyle.Image;
            ToolStripButton_Paste.Image = ACPI_ObjectExplorer_Images.paste;
            ToolStripButton_Paste.ImageTransparentColor = Color.Magenta;
            ToolStripButton_Paste.Size = new Size(23, 22);
            ToolStripButton_Paste.TextKey = "TEXT_PASTE_SHORTCUT";
            ToolStripButton_Paste.ToolTipKey = "TEXT_PASTE_SHORTCUT";

            ToolStripButton_Undo.DisplayStyle = ToolStripItemDisplayStyle.Image;
            ToolStripButton_Undo.Image = ACPI_ObjectExplorer_Images.undo;
            ToolStripButton_Undo.ImageTransparentColor = Color.Magenta;
            ToolStripButton_Undo.Size = new Size(23, 22);
            ToolStripButton_Undo.TextKey = "TEXT_UNDO_SHORTCUT";
            ToolStripButton_Undo.ToolTipKey = "TEXT_UNDO_SHORTCUT";

            ToolStripButton_Redo.DisplayStyle = ToolStripItemDisplayStyle.Image;
            ToolStripButton_Redo.Image = ACPI_ObjectExplorer_Images.redo;
            ToolStripButton_Redo.ImageTransparentColor = Color.Magenta;
            ToolStripButton_Redo.Size = new Size(23, 22);
            ToolStripButton_Redo.TextKey = "TEXT_REDO_SHORTCUT";
            ToolStripButton_Redo.ToolTipKey = "TEXT_REDO_SHORTCUT";

            ToolStripButton_CommentLine.DisplayStyle = ToolStripItemDisplayStyle.Image;
            ToolStripButton_CommentLine.Image = ACPI_ObjectExplorer_Images.comment_line;
            ToolStripButton_CommentLine.ImageTransparentColor = Color.Magenta;
            ToolStripButton_CommentLine.Size = new Size(23, 22);
            ToolStripButton_CommentLine.TextKey = "ACPI_CLASS_EDITOR_COMMENT_LINE";
            ToolStripButton_CommentLine.ToolTipKey = "ACPI_CLASS_EDITOR_COMMENT_LINE";

            ToolStripButton_UncommentLine.DisplayStyle = ToolStripItemDisplayStyle.Image;
            ToolStripButton_UncommentLine.Image = ACPI_ObjectExplorer_Images.uncomment_line;
            ToolStripButton_UncommentLine.ImageTransparentColor = Color.Magenta;
            ToolStripButton_UncommentLine.Size = new Size(23, 22);
            ToolStripButton_UncommentLine.TextKey = "ACPI_CLASS_EDITOR_UNCOMMENT_LINE";
            ToolStripButton_UncommentLine.ToolTipKey = "ACPI_CLASS_EDITOR_UNCOMMENT_LINE";

            ToolStripButton_SaveFile.DisplayStyle = ToolStripItemDisplayStyle.Image;
            ToolStripButton_SaveFile.Image = ACPI_ObjectExplorer_Images.save;
            ToolStripButton_SaveFile.ImageTransparentColor = Color.Magenta;
            ToolStripButton_SaveFile.Size = new Size(23, 22);
            ToolStripButton_SaveFile.TextKey = "ACPI_CLASS_EDITOR_FIND_AND_REPLACE_SHORTCUT";
            ToolStripButton_SaveFile.ToolTipKey = "ACPI_CLASS_EDITOR_FIND_AND_REPLACE_SHORTCUT";

            ToolStripButton_GotoLine.DisplayStyle = ToolStripItemDisplayStyle.Image;
            ToolStripButton_GotoLine.Image = ACPI_ObjectExplorer_Images.goto_line;
            ToolStripButton_GotoLine.ImageTransparentColor = Color.Magenta;
            ToolStripButton_GotoLine.Size = new Size(23, 22);
            ToolStripButton_GotoLine.TextKey = "ACPI_CLASS_EDITOR_GOTO_LINE_SHORTCUT";
            ToolStripButton_GotoLine.ToolTipKey = "ACPI_CLASS_EDITOR_GOTO_LINE_SHORTCUT";

            ToolStripButton_CollapseAllRegions.DisplayStyle = ToolStripItemDisplayStyle.Image;
            ToolStripButton_CollapseAllRegions.Image = ACPI_ObjectExplorer_Images.book_close;
            ToolStripButton_CollapseAllRegions.ImageTransparentColor = Color.Magenta;
            ToolStripButton_CollapseAllRegions.Size = new Size(23, 22);
            ToolStripButton_CollapseAllRegions.TextKey = "ACPI_CLASS_EDITOR_COLLAPSE_ALL_REGIONS_SHORTCUT";
            ToolStripButton_CollapseAllRegions.ToolTipKey = "ACPI_CLASS_EDITOR_COLLAPSE_ALL_REGIONS_SHORTCUT";

            ToolStripButton_ExpandAllRegions.DisplayStyle = ToolStripItemDisplayStyle.Image;
            ToolStripButton_ExpandAllRegions.Image = ACPI_ObjectExplorer_Images.book_open;
            ToolStripButton_ExpandAllRegions.ImageTransparentColor = Color.Magenta;
            ToolStripButton_ExpandAllRegions.Size = new Size(23, 22);
            ToolStripButton_ExpandAllRegions.TextKey = "ACPI_CLASS_EDITOR_EXPAND_ALL_REGIONS_SHORTCUT";
            ToolStripButton_ExpandAllRegions.ToolTipKey = "ACPI_CLASS_EDITOR_EXPAND_ALL_REGIONS_SHORTCUT";

            toolStripButton_decompress.Image = ACPI_ObjectExplorer_Images.zip;
            toolStripButton_decompress.ImageTransparentColor = Color.Magenta;
            toolStripButton_decompress.Size = new Size(92, 22);
            toolStripButton_decompress.TextKey = "TEXT_DECOMPRESS";
            toolStripButton_decompress.ToolTipKey = "ACPI_AML_METHOD_DECOMPRESSOR_TOOLTIP";

            ToolStripMenuItem_Exit.Image = ACPI_ObjectExplorer_Images.exit;
            ToolStripMenuItem_Exit.Size = new Size(92, 22);
            ToolStripMenuItem_Exit.LanguageKey = "TEXT_EXIT";

            ToolStripMenuItem_Cut_Text.Image = ACPI_ObjectExplorer_Images.cut;
            ToolStripMenuItem_Cut_Text.ShortcutKeys = Keys.X | Keys.Control;
            ToolStripMenuItem_Cut_Text.Size = new Size(270, 22);
            ToolStripMenuItem_Cut_Text.LanguageKey = "TEXT_CUT";

            ToolStripMenuItem_Copy_Text.Image = ACPI_ObjectExplorer_Images.copy;
            ToolStripMenuItem_Copy_Text.ShortcutKeys = Keys.C | Keys.Control;
            ToolStripMenuItem_Copy_Text.Size = new Size(270, 22);
            ToolStripMenuItem_Copy_Text.LanguageKey = "TEXT_COPY";

            ToolStripMenuItem_Paste_Text.Image = ACPI_ObjectExplorer_Images.paste;
            ToolStripMenuItem_Paste_Text.ShortcutKeys = Keys.V | Keys.Control;
            ToolStripMenuItem_Paste_Text.Size = new Size(270, 22);
            ToolStripMenuItem_Paste_Text.LanguageKey = "TEXT_PASTE";

            ToolStripMenuItem_Undo_Text.Image = ACPI_ObjectExplorer_Images.undo;
            ToolStripMenuItem_Undo_Text.ShortcutKeys = Keys.Z | Keys.Control;
            ToolStripMenuItem_Undo_Text.Size = new Size(270, 22);
            ToolStripMenuItem_Undo_Text.LanguageKey = "TEXT_UNDO";

            ToolStripMenuItem_Redo_Text.Image = ACPI_ObjectExplorer_Images.redo;
            ToolStripMenuItem_Redo_Text.ShortcutKeys = Keys.Y | Keys.Control;
            ToolStripMenuItem_Redo_Text.Size = new Size(270, 22);
            ToolStripMenuItem_Redo_Text.LanguageKey = "TEXT_REDO";

            ToolStripMenuItem_SelectAll_Text.Image = ACPI_ObjectExplorer_Images.select_all;
            ToolStripMenuItem_SelectAll_Text.ShortcutKeys = Keys.A | Keys.Control;
            ToolStripMenuItem_SelectAll_Text.Size = new Size(270, 22);
            ToolStripMenuItem_SelectAll_Text.LanguageKey = "TEXT_SELECT_ALL";

            ToolStripMenuItem_CommentLine.Image = ACPI_ObjectExplorer_Images.comment_line;
            ToolStripMenuItem_CommentLine.Size = new Size(270, 22);
            ToolStripMenuItem_CommentLine.LanguageKey = "ACPI_CLASS_EDITOR_COMMENT_LINE";

            ToolStripMenuItem_UncommentLine.Image = ACPI_ObjectExplorer_Images.uncomment_line;
            ToolStripMenuItem_UncommentLine.Size = new Size(270, 22);
            ToolStripMenuItem_UncommentLine.LanguageKey = "ACPI_CLASS_EDITOR_UNCOMMENT_LINE";

            ToolStripMenuItem_FindAndReplace.Image = ACPI_ObjectExplorer_Images.search;
            ToolStripMenuItem_FindAndReplace.ShortcutKeys = Keys.F | Keys.Control;
            ToolStripMenuItem_FindAndReplace.Size = new Size(270, 22);
            ToolStripMenuItem_FindAndReplace.LanguageKey = "ACPI_CLASS_EDITOR_FIND_AND_REPLACE";

            ToolStripMenuItem_GotoLine.Image = ACPI_ObjectExplorer_Images.goto_line;
            ToolStripMenuItem_GotoLine.ShortcutKeys = Keys.G | Keys.Control;
            ToolStripMenuItem_GotoLine.Size = new Size(270, 22);
            ToolStripMenuItem_GotoLine.LanguageKey = "ACPI_CLASS_EDITOR_GOTO_LINE";

            ToolStripMenuItem_CollapseAllRegions.Image = ACPI_ObjectExplorer_Images.book_close;
            ToolStripMenuItem_CollapseAllRegions.ShortcutKeys = Keys.C | Keys.Control | Keys.Alt;
            ToolStripMenuItem_CollapseAllRegions.Size = new Size(270, 22);
            ToolStripMenuItem_CollapseAllRegions.LanguageKey = "ACPI_CLASS_EDITOR_COLLAPSE_ALL_REGIONS";

            ToolStripMenuItem_ExpandAllRegions.Image = ACPI_ObjectExplorer_Images.book_open;
            ToolStripMenuItem_ExpandAllRegions.ShortcutKeys = Keys.E | Keys.Control | Keys.Alt;
            ToolStripMenuItem_ExpandAllRegions.Size = new Size(270, 22);
            ToolStripMenuItem_ExpandAllRegions.LanguageKey = "ACPI_CLASS_EDITOR_EXPAND_ALL_REGIONS";

            ToolStripMenuItem_Cut_Text_Popup.Image = ACPI_ObjectExplorer_Images.cut;
            ToolStripMenuItem_Cut_Text_Popup.ShortcutKeys = Keys.X | Keys.Control;
            ToolStripMenuItem_Cut_Text_Popup.Size = new Size(270, 22);
            ToolStripMenuItem_Cut_Text_Popup.LanguageKey = "TEXT_CUT";

            ToolStripMenuItem_Copy_Text_Popup.Image = ACPI_ObjectExplorer_Images.copy;
            ToolStripMenuItem_Copy_Text_Popup.ShortcutKeys = Keys.C | Keys.Control;
            ToolStripMenuItem_Copy_Text_Popup.Size = new Size(270, 22);
            ToolStripMenuItem_Copy_Text_Popup.LanguageKey = "TEXT_COPY";

            ToolStripMenuItem_Paste_Text_Popup.Image = ACPI_ObjectExplorer_Images.paste;
            ToolStripMenuItem_Paste_Text_Popup.ShortcutKeys = Keys.V | Keys.Control;
            ToolStripMenuItem_Paste_Text_Popup.Size = new Size(270, 22);
            ToolStripMenuItem_Paste_Text_Popup.LanguageKey = "TEXT_PASTE";

            ToolStripMenuItem_Undo_Text_Popup.Image = ACPI_ObjectExplorer_Images.undo;
            ToolStripMenuItem_Undo_Text_Popup.ShortcutKeys = Keys.Z | Keys.Control;
            ToolStripMenuItem_Undo_Text_Popup.Size = new Size(270, 22);
            ToolStripMenuItem_Undo_Text_Popup.LanguageKey = "TEXT_UNDO";

            ToolStripMenuItem_Redo_Text_Popup.Image = ACPI_ObjectExplorer_Images.redo;
            ToolStripMenuItem_Redo_Text_Popup.ShortcutKeys = Keys.Y | Keys.Control;
            ToolStripMenuItem_Redo_Text_Popup.Size = new Size(270, 22);
            ToolStripMenuItem_Redo_Text_Popup.LanguageKey = "TEXT_REDO";

            ToolStripMenuItem_SelectAll_Text_Popup.Image = ACPI_ObjectExplorer_Images.select_all;
            ToolStripMenuItem_SelectAll_Text_Popup.ShortcutKeys = Keys.A | Keys.Control;
            ToolStripMenuItem_SelectAll_Text_Popup.Size = new Size(270, 22);
            ToolStripMenuItem_SelectAll_Text_Popup.LanguageKey = "TEXT_SELECT_ALL";

            ToolStripMenuItem_CommentLine_Popup.Image = ACPI_ObjectExplorer_Images.comment_line;
            ToolStripMenuItem_CommentLine_Popup.Size = new Size(270, 22);
            ToolStripMenuItem_CommentLine_Popup.LanguageKey = "ACPI_CLASS_EDITOR_COMMENT_LINE";

            ToolStripMenuItem_UncommentLine_Popup.Image = ACPI_ObjectExplorer_Images.uncomment_line;
            ToolStripMenuItem_UncommentLine_Popup.Size = new Size(270, 22);
            ToolStripMenuItem_UncommentLine_Popup.LanguageKey = "ACPI_CLASS_EDITOR_UNCOMMENT_LINE";

            ToolStripMenuItem_FindAndReplace_Popup.Image = ACPI_ObjectExplorer_Images.search;
            ToolStripMenuItem_FindAndReplace_Popup.ShortcutKeys = Keys.F | Keys.Control;
            ToolStripMenuItem_FindAndReplace_Popup.Size = new Size(270, 22);
            ToolStripMenuItem_FindAndReplace_Popup.LanguageKey = "ACPI_CLASS_EDITOR_FIND_AND_REPLACE";

            ToolStripMenuItem_GotoLine_Popup.Image = ACPI_ObjectExplorer_Images.goto_line;
            ToolStripMenuItem_GotoLine_Popup.ShortcutKeys = Keys.G | Keys.Control;
            ToolStripMenuItem_GotoLine_Popup.Size = new Size(270, 22);
            ToolStripMenuItem_GotoLine_Popup.LanguageKey = "ACPI_CLASS_EDITOR_GOTO_LINE";

            ToolStripMenuItem_CollapseAllRegions_Popup.Image = ACPI_ObjectExplorer_Images.book_close;
            ToolStripMenuItem_CollapseAllRegions_Popup.ShortcutKeys = Keys.C | Keys.Control | Keys.Alt;
            ToolStripMenuItem_CollapseAllRegions_Popup.Size = new Size(270, 22);
            ToolStripMenuItem_CollapseAllRegions_Popup.LanguageKey = "ACPI_CLASS_EDITOR_COLLAPSE_ALL_REGIONS";

            ToolStripMenuItem_ExpandAllRegions_Popup.Image = ACPI_ObjectExplorer_Images.book_open;
            ToolStripMenuItem_ExpandAllRegions_Popup.ShortcutKeys = Keys.E | Keys.Control | Keys.Alt;
            ToolStripMenuItem_ExpandAllRegions_Popup.Size = new Size(270, 22);
            ToolStripMenuItem_ExpandAllRegions_Popup.LanguageKey = "ACPI_CLASS_EDITOR_EXPAND_ALL_REGIONS";

            AutoScaleDimensions = new SizeF(6f, 13f);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(821, 580);
            Controls.Add(SplitContainer_Main);
            Controls.Add(ACPI_AML_Method_Decompressor_toolStrip);
            Controls.Add(ACPI_AML_Method_Decompressor_menuStrip);
            StartPosition = FormStartPosition.CenterScreen;
            Text = "nhcMethod_Decompressor";

            ACPI_AML_Method_Decompressor_menuStrip.ResumeLayout(false);
            ACPI_AML_Method_Decompressor_menuStrip.PerformLayout();
            ACPI_AML_Method_GlobalObjects_contextMenuStrip.ResumeLayout(false);
            ACPI_AML_Method_Decompressor_toolStrip.ResumeLayout(false);
            ACPI_AML_Method_Decompressor_toolStrip.PerformLayout();
            SplitContainer_Main.Panel1.ResumeLayout(false);
            SplitContainer_Main.Panel2.ResumeLayout(false);
            SplitContainer_Main.Panel2.PerformLayout();
            SplitContainer_Main.ResumeLayout(false);
            TooltipPanel_Editor.ResumeLayout(false);
            ((ISupportInitialize)ACPI_AML_Method_Decompressor_scintilla).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }

        /// <summary>
        /// Only closes the form; the Exit menu item and an accepted decompression both end here.
        /// </summary>
        private void ShowForm()
        {
            Close();
        }

        /// <summary>
        /// Fills the editor with the translated instructions surrounded by blank lines; this text
        /// is also scanned if the user decompresses without replacing it.
        /// </summary>
        private void DrawAndFill()
        {
            ACPI_AML_Method_Decompressor_scintilla.Text =
                "\r\n" + Translation.Translate("ACPI_AML_METHOD_DECOMPRESSOR_INFO") + "\r\n\r\n";
        }

        /// <summary>
        /// Connects the text-change hook and both decompress buttons, then delegates the menu,
        /// popup and toolbar wiring to the three helper methods.
        /// </summary>
        private void AddEventHandler()
        {
            ACPI_AML_Method_Decompressor_scintilla.TextChanged += new EventHandler<EventArgs>(Scintilla_TextChanged);

            Button_Decompress.Click += new EventHandler((sender, e) => DecompressSourceCode());
            toolStripButton_decompress.Click += new EventHandler((sender, e) => DecompressSourceCode());

            AdditToolStrip_menuStripTool_DrawAndFill_EventHandler();
            AdditToolStrip_popupMenuTool_DrawAndFill_EventHandler();
            AdditToolStrip_toolStrip_DrawAndFill_EventHandler();
        }

        /// <summary>
        /// Runs after every edit so the undo and redo controls follow the editor's history.
        /// </summary>
        private void Scintilla_TextChanged(object sender, EventArgs e)
        {
            CheckUndoRedo();
        }

        /// <summary>
        /// The File menu has only Exit; the Edit menu items are wired in the next method.
        /// </summary>
        private void AdditToolStrip_menuStripTool_DrawAndFill_EventHandler()
        {
            ToolStripMenuItem_Exit.Click += new EventHandler((sender, e) => ShowForm());

            AdditToolStrip_menuStripTool_EditMenu_DrawAndFill_EventHandler();
        }

        /// <summary>
        /// Each Edit menu item acts directly on the editor or opens a shared dialog on it; collapse
        /// and expand go through this class's #region folding.
        /// </summary>
        private void AdditToolStrip_menuStripTool_EditMenu_DrawAndFill_EventHandler()
        {
            ToolStripMenuItem_Cut_Text.Click += new EventHandler((sender, e) => ACPI_AML_Method_Decompressor_scintilla.Cut());
            ToolStripMenuItem_Copy_Text.Click += new EventHandler((sender, e) => ACPI_AML_Method_Decompressor_scintilla.Copy());
            ToolStripMenuItem_Paste_Text.Click += new EventHandler((sender, e) => ACPI_AML_Method_Decompressor_scintilla.Paste());
            ToolStripMenuItem_Undo_Text.Click += new EventHandler((sender, e) => ACPI_AML_Method_Decompressor_scintilla.UndoRedo.Undo());
            ToolStripMenuItem_Redo_Text.Click += new EventHandler((sender, e) => ACPI_AML_Method_Decompressor_scintilla.UndoRedo.Redo());
            ToolStripMenuItem_SelectAll_Text.Click += new EventHandler((sender, e) => ACPI_AML_Method_Decompressor_scintilla.Selection.SelectAll());
            ToolStripMenuItem_CommentLine.Click += new EventHandler((sender, e) => ACPI_AML_Method_Decompressor_scintilla.Commands.Execute(BindableCommand.LineComment));
            ToolStripMenuItem_UncommentLine.Click += new EventHandler((sender, e) => ACPI_AML_Method_Decompressor_scintilla.Commands.Execute(BindableCommand.LineUncomment));
            ToolStripMenuItem_FindAndReplace.Click += new EventHandler((sender, e) => FindReplaceHelper.ShowFindReplace(ACPI_AML_Method_Decompressor_scintilla));
            ToolStripMenuItem_GotoLine.Click += new EventHandler((sender, e) => GotoLineDialog.ShowGotoLine(ACPI_AML_Method_Decompressor_scintilla));
            ToolStripMenuItem_CollapseAllRegions.Click += new EventHandler((sender, e) => CollapseAllRegions());
            ToolStripMenuItem_ExpandAllRegions.Click += new EventHandler((sender, e) => ExpandAllRegions());
        }

        /// <summary>
        /// Mirrors the Edit menu wiring for the editor's right-click menu.
        /// </summary>
        private void AdditToolStrip_popupMenuTool_DrawAndFill_EventHandler()
        {
            ToolStripMenuItem_Cut_Text_Popup.Click += new EventHandler((sender, e) => ACPI_AML_Method_Decompressor_scintilla.Cut());
            ToolStripMenuItem_Copy_Text_Popup.Click += new EventHandler((sender, e) => ACPI_AML_Method_Decompressor_scintilla.Copy());
            ToolStripMenuItem_Paste_Text_Popup.Click += new EventHandler((sender, e) => ACPI_AML_Method_Decompressor_scintilla.Paste());
            ToolStripMenuItem_Undo_Text_Popup.Click += new EventHandler((sender, e) => ACPI_AML_Method_Decompressor_scintilla.UndoRedo.Undo());
            ToolStripMenuItem_Redo_Text_Popup.Click += new EventHandler((sender, e) => ACPI_AML_Method_Decompressor_scintilla.UndoRedo.Redo());
            ToolStripMenuItem_SelectAll_Text_Popup.Click += new EventHandler((sender, e) => ACPI_AML_Method_Decompressor_scintilla.Selection.SelectAll());
            ToolStripMenuItem_CommentLine_Popup.Click += new EventHandler((sender, e) => ACPI_AML_Method_Decompressor_scintilla.Commands.Execute(BindableCommand.LineComment));
            ToolStripMenuItem_UncommentLine_Popup.Click += new EventHandler((sender, e) => ACPI_AML_Method_Decompressor_scintilla.Commands.Execute(BindableCommand.LineUncomment));
            ToolStripMenuItem_FindAndReplace_Popup.Click += new EventHandler((sender, e) => FindReplaceHelper.ShowFindReplace(ACPI_AML_Method_Decompressor_scintilla));
            ToolStripMenuItem_GotoLine_Popup.Click += new EventHandler((sender, e) => GotoLineDialog.ShowGotoLine(ACPI_AML_Method_Decompressor_scintilla));
            ToolStripMenuItem_CollapseAllRegions_Popup.Click += new EventHandler((sender, e) => CollapseAllRegions());
            ToolStripMenuItem_ExpandAllRegions_Popup.Click += new EventHandler((sender, e) => ExpandAllRegions());
        }

        /// <summary>
        /// Same commands as the menus, minus Select All.
        /// </summary>
        private void AdditToolStrip_toolStrip_DrawAndFill_EventHandler()
        {
            ToolStripButton_Cut.Click += new EventHandler((sender, e) => ACPI_AML_Method_Decompressor_scintilla.Cut());
            ToolStripButton_Copy.Click += new EventHandler((sender, e) => ACPI_AML_Method_Decompressor_scintilla.Copy());
            ToolStripButton_Paste.Click += new EventHandler((sender, e) => ACPI_AML_Method_Decompressor_scintilla.Paste());
            ToolStripButton_Undo.Click += new EventHandler((sender, e) => ACPI_AML_Method_Decompressor_scintilla.UndoRedo.Undo());
            ToolStripButton_Redo.Click += new EventHandler((sender, e) => ACPI_AML_Method_Decompressor_scintilla.UndoRedo.Redo());
            ToolStripButton_CommentLine.Click += new EventHandler((sender, e) => ACPI_AML_Method_Decompressor_scintilla.Commands.Execute(BindableCommand.LineComment));
            ToolStripButton_UncommentLine.Click += new EventHandler((sender, e) => ACPI_AML_Method_Decompressor_scintilla.Commands.Execute(BindableCommand.LineUncomment));
            ToolStripButton_SaveFile.Click += new EventHandler((sender, e) => FindReplaceHelper.ShowFindReplace(ACPI_AML_Method_Decompressor_scintilla));
            ToolStripButton_GotoLine.Click += new EventHandler((sender, e) => GotoLineDialog.ShowGotoLine(ACPI_AML_Method_Decompressor_scintilla));
            ToolStripButton_CollapseAllRegions.Click += new EventHandler((sender, e) => CollapseAllRegions());
            ToolStripButton_ExpandAllRegions.Click += new EventHandler((sender, e) => ExpandAllRegions());
        }

        /// <summary>
        /// The recursive overload takes line_number by ref and moves it past every line it hides,
        /// so after the loop's increment the scan resumes after the region instead of revisiting
        /// its body.
        /// </summary>
        private void CollapseAllRegions()
        {
            for (int line_number = 0; line_number < ACPI_AML_Method_Decompressor_scintilla.Lines.Count; line_number++)
            {
                CollapseAllRegions(ACPI_AML_Method_Decompressor_scintilla.Lines[line_number], ACPI_AML_Method_Decompressor_scintilla.Lines.Count - 1, ref line_number);
            }
        }

        /// <summary>
        /// Returns early for lines with no fold body or without "#region" in their text, leaving
        /// them and the caller's position untouched.
        /// </summary>
        private void CollapseAllRegions(Line line, int line_number_end, ref int line_number)
        {
            Line line_last_child = line.GetLastFoldChild();

            if (line_last_child == null)
                return;

            // A line that is its own last fold child has no body to hide.
            if (line.Number == line_last_child.Number)
                return;

            if (!TextUtils.Contains(line.Text, "#region"))
                return;

            line.FoldExpanded = false;

            int temp_line_number_start = line.Number + 1;
            int temp_line_number_end = line_last_child.Number;

            if (temp_line_number_end > line_number_end)
                temp_line_number_end = line_number_end;

            for (int temp_line_number = temp_line_number_start; temp_line_number <= temp_line_number_end; temp_line_number++)
            {
                // Records the last handled line for the caller, so the outer loop continues after
                // this region.
                line_number = temp_line_number;
                ACPI_AML_Method_Decompressor_scintilla.Lines[temp_line_number].IsVisible = false;

                // Nested regions are limited to this region's last line and advance
                // temp_line_number through the ref, so lines already handled by a nested call are
                // not visited twice.
                CollapseAllRegions(ACPI_AML_Method_Decompressor_scintilla.Lines[temp_line_number], line_last_child.Number, ref temp_line_number);
            }
        }

        /// <summary>
        /// Same scan as CollapseAllRegions, but unfolding; the ref argument again lets each region
        /// advance the loop past its body.
        /// </summary>
        private void ExpandAllRegions()
        {
            for (int line_number = 0; line_number < ACPI_AML_Method_Decompressor_scintilla.Lines.Count; line_number++)
            {
                ExpandAllRegions(ACPI_AML_Method_Decompressor_scintilla.Lines[line_number], ACPI_AML_Method_Decompressor_scintilla.Lines.Count - 1, ref line_number);
            }
        }

        /// <summary>
        /// Same walk as the collapse overload, but it marks the region expanded and shows its body
        /// instead of hiding it.
        /// </summary>
        private void ExpandAllRegions(Line line, int line_number_end, ref int line_number)
        {
            Line line_last_child = line.GetLastFoldChild();

            if (line_last_child == null)
                return;

            if (line.Number == line_last_child.Number)
                return;

            // Captured before any change; the body lines take this visibility, so a region header
            // that is itself hidden keeps its body hidden.
            bool line_is_visible = line.IsVisible;

            if (!TextUtils.Contains(line.Text, "#region"))
                return;

            line.FoldExpanded = true;

            int temp_line_number_start = line.Number + 1;
            int temp_line_number_end = line_last_child.Number;

            if (temp_line_number_end > line_number_end)
                temp_line_number_end = line_number_end;

            for (int temp_line_number = temp_line_number_start; temp_line_number <= temp_line_number_end; temp_line_number++)
            {
                line_number = temp_line_number;
                // The line gets its header's visibility before the recursive call reads it, so a
                // nested region inherits the state of its enclosing header.
                ACPI_AML_Method_Decompressor_scintilla.Lines[temp_line_number].IsVisible = line_is_visible;

                ExpandAllRegions(ACPI_AML_Method_Decompressor_scintilla.Lines[temp_line_number], line_last_child.Number, ref temp_line_number);
            }
        }

        /// <summary>
        /// Only the toolbar buttons and popup entries are updated; the toolbar button's current
        /// state decides whether a write is needed, and the popup entry is set along with it.
        /// </summary>
        private void CheckUndoRedo()
        {
            if (ToolStripButton_Undo.Enabled != ACPI_AML_Method_Decompressor_scintilla.UndoRedo.CanUndo)
            {
                ToolStripButton_Undo.Enabled = ACPI_AML_Method_Decompressor_scintilla.UndoRedo.CanUndo;
                ToolStripMenuItem_Undo_Text_Popup.Enabled = ACPI_AML_Method_Decompressor_scintilla.UndoRedo.CanUndo;
            }

            if (ToolStripButton_Redo.Enabled != ACPI_AML_Method_Decompressor_scintilla.UndoRedo.CanRedo)
            {
                ToolStripButton_Redo.Enabled = ACPI_AML_Method_Decompressor_scintilla.UndoRedo.CanRedo;
                ToolStripMenuItem_Redo_Text_Popup.Enabled = ACPI_AML_Method_Decompressor_scintilla.UndoRedo.CanRedo;
            }
        }

        /// <summary>
        /// Scans every editor line in one pass. It tracks whether a block comment is open across
        /// lines and the net count of braces outside comments, and collects candidate strings
        /// before decompressing any of them.
        /// </summary>
        private void DecompressSourceCode()
        {
            int brackets_count;
            bool in_multiline_comment;
            bool source_code_is_found;
            List<string> identifiers;
            StringBuilder output;
            string line;

            // Clearing first means a declined or failed run leaves no result from an earlier run.
            decompressedSource = null;
            identifiers = new List<string>(0);
            brackets_count = 0;
            in_multiline_comment = false;
            source_code_is_found = false;

            for (int line_index = 0; line_index < ACPI_AML_Method_Decompressor_scintilla.Lines.Count; line_index++)
            {
                string text = ACPI_AML_Method_Decompressor_scintilla.Lines[line_index].Text;

                for (int char_index = 0; char_index < text.Length; char_index++)
                {
                    // Inside a block comment carried over from an earlier line, the rest of this
                    // line is searched for the closing marker. If none is found, the line ends
                    // with the flag still set.
                    if (in_multiline_comment)
                    {
                        for (; char_index < text.Length; char_index++)
                        {
                            if (text[char_index] == '*' && char_index < text.Length - 1 && text[char_index + 1] == '/')
                            {
                                in_multiline_comment = false;
                                // Moves onto the '/' of the marker; the loop's own increment then
                                // steps past it.
                                char_index++;
                                break;
                            }
                        }

                        continue;
                    }

                    // A '/' in the last column has no following character and is treated as
                    // ordinary text.
                    if (text[char_index] == '/' && char_index < text.Length - 1)
                    {
                        // A line comment ends the scan of this line.
                        if (text[char_index + 1] == '/')
                            break;

                        if (text[char_index + 1] == '*')
                        {
                            in_multiline_comment = true;
                            char_index += 2;

                            for (; char_index < text.Length; char_index++)
                            {
                                if (text[char_index] == '*' && char_index < text.Length - 1 && text[char_index + 1] == '/')
                                {
                                    in_multiline_comment = false;
                                    // Leaves char_index just past the closing marker, so the
                                    // character after the comment is checked below in the same
                                    // iteration.
                                    char_index += 2;
                                    break;
                                }
                            }

                            // Either the comment closed at the end of the line or it is still
                            // open; in the second case in_multiline_comment stays true for the
                            // next lines.
                            if (char_index >= text.Length)
                                continue;
                        }
                    }

                    // Braces are counted anywhere outside comments, including inside string and
                    // character literals.
                    if (text[char_index] == '{')
                    {
                        brackets_count++;
                    }

                    else if (text[char_index] == '}')
                    {
                        brackets_count--;
                    }

                    else if (text[char_index] == 'p' && brackets_count == 3)
                    {
                        // Reached only at a 'p' with exactly three braces open, for example inside
                        // "namespace N { class A { class B {".
                        string source_code = null;

                        if (CheckIdentifier(identifier, ref source_code, text, char_index))
                            identifiers.Add(source_code);
                    }
                }
            }

            // identifiers holds the candidates in document order, so the output keeps that order
            // too.
            if (identifiers.Count > 0)
            {
                output = new StringBuilder();

                for (int identifier_index = 0; identifier_index < identifiers.Count; identifier_index++)
                {
                    // A null result is skipped, so a string that fails to decompress is left out
                    // without a message.
                    line = CommentParser.Decompress(identifiers[identifier_index]);

                    if (line == null)
                        continue;

                    // The blank line and translated header are written once, before the first
                    // successful result.
                    if (output.Length == 0)
                    {
                        output.AppendLine();
                        output.AppendLine(Translation.Translate("ACPI_AML_METHOD_DECOMPRESSOR_COMMENT_NHC_DATA"));
                    }

                    // Each result is preceded by a blank line.
                    output.AppendLine();
                    output.Append(line);
                }

                if (output.Length > 0)
                {
                    source_code_is_found = true;

                    MessageHandle_SourceCodeIsFound(output);
                }
            }

            // Covers both no candidates at all and candidates that all failed to decompress.
            if (!source_code_is_found)
                MessageHandle_SourceCodeIsNotFound();


            // Answering anything but Yes returns with decompressedSource still null and the form
            // still open.
            void MessageHandle_SourceCodeIsFound(StringBuilder source_output)
            {
                Translation.DialogResult2 result = Translation.Messages.ShowInfo("ACPI_AML_METHOD_DECOMPRESSOR_SOURCE_FOUND", Translation.Messages.TextMode.ResourceKey, Translation.ButtonSet.YesNo, Translation.MessageIcon.Information, Translation.DefaultButton.Button1);

                if (result != Translation.DialogResult2.Yes)
                    return;

                // The two trailing line breaks are added only on acceptance, just before the text
                // is stored and the form closes.
                source_output.AppendLine();
                source_output.AppendLine();

                decompressedSource = source_output.ToString();

                ShowForm();
            }

            void MessageHandle_SourceCodeIsNotFound()
            {
                Translation.Messages.ShowInfo("ACPI_AML_METHOD_DECOMPRESSOR_SOURCE_MISSING", Translation.Messages.TextMode.ResourceKey);
            }
        }

        /// <summary>
        /// Checks that the tokens appear from char_index onward and that the rest of the line, once
        /// trimmed, is a quoted string, then returns its inner text through value. Example: for
        /// "public static string SourceCode = \"abc\";" the text after "=" is " \"abc\";", trimming
        /// gives "\"abc\"", and value becomes abc.
        /// </summary>
        private static bool CheckIdentifier(string[] identifier, ref string value, string text, int char_index)
        {
            int delta;
            string result;
            int identifier_index = 0;

            while (true)
            {
                if (char_index >= text.Length)
                    return false;

                // Spaces and tabs before a token are skipped; running off the end of the line
                // before all tokens match returns false.
                if (text[char_index] == ' ' || text[char_index] == '\t')
                {
                    char_index++;

                    continue;
                }

                // Searches only a window the token's length wide starting at the current position,
                // so the token must begin exactly here.
                delta = TextUtils.IndexOf(text, identifier[identifier_index], char_index, identifier[identifier_index].Length);

                if (delta == -1)
                    return false;

                // Leaves char_index on the token's last character; the increment below moves to
                // the next character only when more tokens remain.
                char_index = char_index + identifier[identifier_index].Length - 1;
                identifier_index++;

                if (identifier_index >= identifier.Length)
                    break;

                char_index++;
            }

            // After the last token, steps from the '=' to the character that follows it.
            char_index++;

            // At least two characters must follow the '='; otherwise there is no room for a quoted
            // value.
            if (char_index >= text.Length - 1)
                return false;

            result = text.Substring(char_index, text.Length - char_index);
            result = result.Trim(trimmingChars);

            // Rejects results of two characters or fewer, so an empty literal "" yields no
            // candidate.
            if (result.Length <= 2)
                return false;

            if (result[0] != '"')
                return false;

            if (result[result.Length - 1] != '"')
                return false;

            // Drops only the surrounding quotes; escape sequences inside are passed on unchanged.
            value = result.Substring(1, result.Length - 2);

            return true;
        }
    }
}
