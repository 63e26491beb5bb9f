/*
 * Hosts an editor form where the user writes methods in an ASL-like source, then turns that text
 * into named methods and bytecode, reporting the compiler's errors and warnings back against
 * editor lines. CompileMethods drives the pipeline: the MethodParser helpers blank out comments,
 * find each Method keyword, read and normalise its four-character name, and match its braces.
 * Parse then hands the name/block pairs and their starting lines to a backend compiler. Any
 * compiler output is written to the read-only output pane and split by ShowErrors into the error
 * and warning lists, whose item tags lead back to editor lines. The compiled lists, the closeForm
 * flag and is_dummy_source are shared with OnClosing, which decides from them what to ask the user
 * and whether to keep the results.
 */
namespace TALVALIX
{
    using System;
    using System.ComponentModel;
    using System.Collections.Generic;
    using System.Windows.Forms;
    using System.Drawing;
    using System.Drawing.Design;
    using System.Text;

    /// <summary>
    /// Editor für AML-Methoden.
    /// </summary>
    public partial class garvetraMethodEditor : MainForm
    {
        /// <summary>
        /// Compiler output lines starting with these prefixes are sorted into the error or warning
        /// list; the checks in ShowErrors are case-sensitive StartsWith matches.
        /// </summary>
        private const string CODE_ERROR = "Error";
        private const string CODE_WARNING = "Warning";
        private const string CODE_NON_ASCII = "Non-ASCII character";
        
        private static readonly char[] whitespaces = new char[] { ' ', '\t' };

        /// <summary>
        /// Die Liste der block-sourcecode.
        /// </summary>
        private List<string> methodSourceCode;
       
        /// <summary>
        /// Die Liste der ausfueherbaren Code.
        /// </summary>
        private List<byte[]> virtualPayloads;

        /// <summary>
        /// Die Methodentabelle.
        /// </summary>
        private List<string> virtualMethodNames;

        /// <summary>
        /// Holds the compiled method sources after a successful CompileMethods, null before any
        /// compile, after a failed one, or after the user declines to keep the results on close.
        /// </summary>
        public List<string> MethodLines
        {
            get
            {
                return this.methodSourceCode;
            }
        }

        /// <summary>
        /// One byte array per compiled method, taken from the compiler result; null under the same
        /// conditions as MethodLines.
        /// </summary>
        public List<byte[]> MethodBytes
        {
            get
            {
                return this.virtualPayloads;
            }
        }

        /// <summary>
        /// Alternating entries as built by MethodParser.ParseSource: an upper-cased four-character
        /// name, then the matching source block.
        /// </summary>
        public List<string> MethodNames
        {
            get
            {
                return this.virtualMethodNames;
            }
        }
        
        /// <summary>
        /// Ermittelt, ob beim Kompilieren keine Methoden gefunden wurden.
        /// </summary>
        public bool NeedsRecompile
        {
            // True after a compile that found no source text or no Method keyword. OnClosing
            // resets it to false if the user refuses removal.
            get
            {
                return this.closeForm;
            }
        }

        /// <summary>
        /// Set by CompileMethods only for the SourceNotFound and MethodNotFound results, and
        /// cleared at the start of every compile.
        /// </summary>
        private bool closeForm = false;

        /// <summary>
        /// Set by SetText whenever the form was opened with an existing source list instead of the
        /// example text; OnClosing asks about removal only when both this and closeForm are true.
        /// </summary>
        private bool is_dummy_source = false;

        /// <summary>
        /// method_source_code may be null to start from the translated example, otherwise it must
        /// hold an even number of entries with the source of each method at the odd indices.
        /// </summary>
        public garvetraMethodEditor(List<string> method_source_code) : base()
        {
            // Designer controls must exist first, since InitializeImages writes tab captions and
            // SetText writes the editor text.
            this.InitializeComponent();
            this.Icon = ProgramHostForm.WindowIcon;
            this.Text = Translation.Translate("ACPI_AML_METHOD_EDITOR");
            
            this.SuspendLayout();
            // Also sets the initial tab captions to zero counts, which selects the messages tab.
            this.InitializeImages();
            this.SetText(method_source_code);
            this.ResumeLayout();
            // Handlers are attached after the text has been loaded, so loading the initial text
            // does not go through TextEditor_TextChanged.
            this.AddEventHandler();
            // The window is sized to the primary screen's working area less 100 pixels in each
            // direction, e.g. a 1920 by 1040 area gives a 1820 by 940 window.
            System.Drawing.Rectangle workingRectangle = Screen.PrimaryScreen.WorkingArea;
            this.Height = workingRectangle.Height - 100;
            this.Width = workingRectangle.Width - 100;

            // Restores folding only after the text exists, so fold markers refer to the loaded
            // lines; OnClosing stores them again with SaveFoldState.
            this.textEditor1.LoadFoldState();
        }

        /// <summary>
        /// Connects every menu, toolbar and list event to its handler; the menu bar, the editor
        /// context menu and the toolbar each route to the same editor operations.
        /// </summary>
        private void AddEventHandler()
        {
            // Änderungsprotokoll erstellen.
            this.textEditor1.TextChanged += new EventHandler<EventArgs>(this.TextEditor_TextChanged);

            this.AddEvents_PrintHandler();

            this.AddEvents_ContextMenu();
            this.AddEvents_MenuStrip();

            this.AddEvents_Buttons();
            this.AddEvents_SmallButtons();
            this.AddEvents_ToolStrip();
            this.AddEvents_ListViews();
        }

        /// <summary>
        /// Keeps the enabled state of the undo and redo items in step with the editor after each
        /// text change.
        /// </summary>
        private void TextEditor_TextChanged(object sender, EventArgs e)
        {
            this.UpdateButtons();
        }

        private void AddEvents_PrintHandler()
        {
            this.menuItem_file_print.Click += new EventHandler(this.menuItem_file_print_Click);
            this.menuItem_file_printPreview.Click += new EventHandler(this.menuItem_file_printPreview_Click);
            this.menuItem_file_exit.Click += new EventHandler(this.menuItem_file_exit_Click);
        }

        private void menuItem_file_print_Click(object sender, System.EventArgs e)
        {
            this.textEditor1.Printing.Print();
        }

        private void menuItem_file_printPreview_Click(object sender, EventArgs e)
        {
            this.textEditor1.Printing.PrintPreview();
        }

        private void menuItem_file_exit_Click(object sender, EventArgs e)
        {
            this.CloseEditor();
        }

        /// <summary>
        /// Context-menu items of the source editor; each handler forwards directly to textEditor1,
        /// as do the matching menu bar and toolbar handlers further down.
        /// </summary>
        private void AddEvents_ContextMenu()
        {
            this.contextMenuStripEdit_cut.Click += new EventHandler(this.contextMenuStripEdit_Cut_Click);
            this.contextMenuStripEdit_copy.Click += new EventHandler(this.contextMenuStripEdit_Copy_Click);
            this.contextMenuStripEdit_paste.Click += new EventHandler(this.contextMenuStripEdit_Paste_Click);
            this.contextMenuStripEdit_undo.Click += new EventHandler(this.contextMenuStripEdit_Undo_Click);
            this.contextMenuStripEdit_redo.Click += new EventHandler(this.contextMenuStripEdit_Redo_Click);
            this.contextMenuStripEdit_selectAll.Click += new EventHandler(this.contextMenuStripEdit_SelectAll_Click);
            this.contextMenuStripEdit_commentLine.Click += new EventHandler(this.contextMenuStripEdit_Commentline_Click);
            this.contextMenuStripEdit_unCommentLine.Click += new EventHandler(this.contextMenuStripEdit_Uncommentline_Click);

            this.contextMenuStripEdit_findAndReplace.Click += new EventHandler(this.contextMenuStripEdit_FindAndReplace_Click);
            this.contextMenuStripEdit_gotoLine.Click += new EventHandler(this.contextMenuStripEdit_GoToLine_Click);
        }

        private void contextMenuStripEdit_Cut_Click(object sender, EventArgs e)
        {
            this.textEditor1.Cut();
        }

        private void contextMenuStripEdit_Copy_Click(object sender, EventArgs e)
        {
            this.textEditor1.Copy();
        }

        private void contextMenuStripEdit_Paste_Click(object sender, EventArgs e)
        {
            this.textEditor1.Paste();
        }

        private void contextMenuStripEdit_Undo_Click(object sender, EventArgs e)
        {
            this.textEditor1.UndoRedo.Undo();
        }

        private void contextMenuStripEdit_Redo_Click(object sender, EventArgs e)
        {
            this.textEditor1.UndoRedo.Redo();
        }

        private void contextMenuStripEdit_SelectAll_Click(object sender, EventArgs e)
        {
            this.textEditor1.Selection.SelectAll();
        }

        private void contextMenuStripEdit_Commentline_Click(object sender, EventArgs e)
        {
            // Line comment and uncomment are carried out by the editor's bound commands, using the
            // comment syntax of the configured "aml" language.
            this.textEditor1.Commands.Execute(ScintillaNet.BindableCommand.LineComment);
        }

        private void contextMenuStripEdit_Uncommentline_Click(object sender, EventArgs e)
        {
            this.textEditor1.Commands.Execute(ScintillaNet.BindableCommand.LineUncomment);
        }

        private void contextMenuStripEdit_FindAndReplace_Click(object sender, EventArgs e)
        {
            // Opens a find/replace dialog bound to this editor instance; the goto-line handler
            // below works the same way with its own dialog.
            FindReplaceHelper.ShowFindReplace(this.textEditor1);
        }

        private void contextMenuStripEdit_GoToLine_Click(object sender, EventArgs e)
        {
            GotoLineDialog.ShowGotoLine(this.textEditor1);
        }

        private void AddEvents_MenuStrip()
        {
            this.menuItem_edit_cut.Click += new EventHandler(this.menuItem_edit_cut_Click);
            this.menuItem_edit_copy.Click += new EventHandler(this.menuItem_edit_copy_Click);
            this.menuItem_edit_paste.Click += new EventHandler(this.menuItem_edit_paste_Click);
            this.menuItem_edit_undo.Click += new EventHandler(this.menuItem_edit_undo_Click);
            this.menuItem_edit_redo.Click += new EventHandler(this.menuItem_edit_redo_Click);
            this.menuItem_edit_commentLine.Click += new EventHandler(this.menuItem_edit_commentLine_Click);
            this.menuItem_edit_unCommentLine.Click += new EventHandler(this.menuItem_edit_uncommentLine_Click);
            this.menuItem_edit_findAndReplace.Click += new EventHandler(this.menuItem_edit_findAndReplace_Click);
            this.menuItem_edit_gotoLine.Click += new EventHandler(this.menuItem_edit_gotoLine_Click);
            this.menuItem_edit_selectAll.Click += new EventHandler(this.menuItem_edit_selectAll_Click);
        }

        private void menuItem_edit_cut_Click(object sender, EventArgs e)
        {
            this.textEditor1.Cut();
        }

        private void menuItem_edit_copy_Click(object sender, EventArgs e)
        {
            this.textEditor1.Copy();
        }

        private void menuItem_edit_paste_Click(object sender, EventArgs e)
        {
            this.textEditor1.Paste();
        }

        private void menuItem_edit_undo_Click(object sender, EventArgs e)
        {
            this.textEditor1.UndoRedo.Undo();
        }

        private void menuItem_edit_redo_Click(object sender, EventArgs e)
        {
            this.textEditor1.UndoRedo.Redo();
        }

        private void menuItem_edit_commentLine_Click(object sender, EventArgs e)
        {
            this.textEditor1.Commands.Execute(ScintillaNet.BindableCommand.LineComment);
        }

        private void menuItem_edit_uncommentLine_Click(object sender, EventArgs e)
        {
            this.textEditor1.Commands.Execute(ScintillaNet.BindableCommand.LineUncomment);
        }

        private void menuItem_edit_findAndReplace_Click(object sender, EventArgs e)
        {
            FindReplaceHelper.ShowFindReplace(this.textEditor1);
        }

        private void menuItem_edit_gotoLine_Click(object sender, EventArgs e)
        {
            GotoLineDialog.ShowGotoLine(this.textEditor1);
        }

        private void menuItem_edit_selectAll_Click(object sender, EventArgs e)
        {
            this.textEditor1.Selection.SelectAll();
        }

        private void AddEvents_SmallButtons()
        {
            // The Tools menu has a single entry, which opens the decompressor dialog and may
            // append text to the editor.
            this.menuItem_tools_showAmlCompressor.Click += new EventHandler(this.menuItem_tools_showAmlCompressor_Click);
        }

        private void menuItem_tools_showAmlCompressor_Click(object sender, EventArgs e)
        {
            this.ShowAmlCompressor();
        }

        private void AddEvents_Buttons()
        {
            // Compiling is reachable from the Compile menu (F6 shortcut set in the designer) and
            // from the toolbar button wired in AddEvents_ToolStrip.
            this.menuItem_compile_compile.Click += new EventHandler(this.button2_Click);
        }

        private void button2_Click(object sender, EventArgs e)
        {
            this.CompileMethods();
        }

        private void AddEvents_ToolStrip()
        {
            this.ContextMenuStrip1_Cut.Click += new EventHandler(this.toolStrip1_ContextMenuStrip1_Cut_Click);
            this.ContextMenuStrip1_Copy.Click += new EventHandler(this.toolStrip1_ContextMenuStrip1_Copy_Click);
            this.ContextMenuStrip1_Paste.Click += new EventHandler(this.toolStrip1_ContextMenuStrip1_Paste_Click);
            this.ContextMenuStrip1_Undo.Click += new EventHandler(this.toolStrip1_ContextMenuStrip1_Undo_Click);
            this.ContextMenuStrip1_Redo.Click += new EventHandler(this.toolStrip1_ContextMenuStrip1_Redo_Click);
            this.ContextMenuStrip1_Commentline.Click += new EventHandler(this.ContextMenuStrip1_Commentline_Click);
            this.ContextMenuStrip1_Uncommentline.Click += new EventHandler(this.toolStrip1_ContextMenuStrip1_Uncommentline_Click);
            this.ContextMenuStrip1_FindAndReplace.Click += new EventHandler(this.toolStrip1_ContextMenuStrip1_FindAndReplace_Click);
            this.ContextMenuStrip1_GotoLine.Click += new EventHandler(this.toolStrip1_ContextMenuStrip1_GoToLine_Click);
            this.ContextMenuStrip1_Compile.Click += new EventHandler(this.toolStrip1_ContextMenuStrip1_Compile);
        }

        private void toolStrip1_ContextMenuStrip1_Cut_Click(object sender, EventArgs e)
        {
            this.textEditor1.Cut();
        }

        private void toolStrip1_ContextMenuStrip1_Copy_Click(object sender, EventArgs e)
        {
            this.textEditor1.Copy();
        }

        private void toolStrip1_ContextMenuStrip1_Paste_Click(object sender, EventArgs e)
        {
            this.textEditor1.Paste();
        }

        private void toolStrip1_ContextMenuStrip1_Undo_Click(object sender, EventArgs e)
        {
            this.textEditor1.UndoRedo.Undo();
        }

        private void toolStrip1_ContextMenuStrip1_Redo_Click(object sender, EventArgs e)
        {
            this.textEditor1.UndoRedo.Redo();
        }

        private void ContextMenuStrip1_Commentline_Click(object sender, EventArgs e)
        {
            this.textEditor1.Commands.Execute(ScintillaNet.BindableCommand.LineComment);
        }

        private void toolStrip1_ContextMenuStrip1_Uncommentline_Click(object sender, EventArgs e)
        {
            this.textEditor1.Commands.Execute(ScintillaNet.BindableCommand.LineUncomment);
        }

        private void toolStrip1_ContextMenuStrip1_FindAndReplace_Click(object sender, EventArgs e)
        {
            FindReplaceHelper.ShowFindReplace(this.textEditor1);
        }

        private void toolStrip1_ContextMenuStrip1_GoToLine_Click(object sender, EventArgs e)
        {
            GotoLineDialog.ShowGotoLine(this.textEditor1);
        }

        private void toolStrip1_ContextMenuStrip1_Compile(object sender, EventArgs e)
        {
            this.CompileMethods();
        }

        private void AddEvents_ListViews()
        {
            // Click handlers are added as well as SelectedIndexChanged because clicking an item
            // that is already selected does not raise SelectedIndexChanged, so the jump would not
            // repeat otherwise.
            this.listViewWarnings.Click += new EventHandler(this.listViewWarnings_Click);
            this.listViewErrors.Click += new EventHandler(this.listViewErrors_Click);
            this.listViewErrors.SelectedIndexChanged += new EventHandler(this.listViewErrors_SelectedIndexChanged);
            this.listViewWarnings.SelectedIndexChanged += new EventHandler(this.listViewWarnings_SelectedIndexChanged);
        }

        private void listViewErrors_Click(object sender, EventArgs e)
        {
            // Passes nulls because the handler reads only the list's current selection, not its
            // arguments.
            this.listViewErrors_SelectedIndexChanged(null, null);
        }

        // Springe zur Zeile des gewählten Fehlers.
        private void listViewErrors_SelectedIndexChanged(object sender, EventArgs e)
        {
            // MultiSelect is off in the designer, so at most one item is selected and only the
            // first is read.
            ListView.SelectedListViewItemCollection items = this.listViewErrors.SelectedItems;

            if (items == null || items.Count <= 0)
            {
                return;
            }

            // Tag holds the line stored by AddListItem; one is subtracted to index Lines. For
            // example a tag of 5 selects Lines[4], and a tag of -1 (the fallback message added by
            // ShowErrors) gives -2 and is ignored by the range check.
            int line = (int)items[0].Tag - 1;

            // Out-of-range lines, including those that no longer exist after editing, are skipped
            // without moving the caret.
            if (this.textEditor1.Lines.Count > line && line >= 0)
            {
                // Scrolls to the line and then selects it entirely from its start to its end
                // position.
                this.textEditor1.GotoToLine(this.textEditor1.Lines[line], 8);
                this.textEditor1.Selection.Start = this.textEditor1.Lines[line].StartPosition;
                this.textEditor1.Selection.End = this.textEditor1.Lines[line].EndPosition;
            }
        }

        private void listViewWarnings_Click(object sender, EventArgs e)
        {
            this.listViewWarnings_SelectedIndexChanged(null, null);
        }

        // Springe zur Zeile der gewählten Warnung.
        private void listViewWarnings_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Same steps as the error list: read the single selected item, convert its tag to a
            // line index and select that editor line when it is in range.
            ListView.SelectedListViewItemCollection items = this.listViewWarnings.SelectedItems;

            if (items == null || items.Count <= 0)
            {
                return;
            }

            int line = (int)items[0].Tag - 1;

            if (this.textEditor1.Lines.Count > line && line >= 0)
            {
                this.textEditor1.GotoToLine(this.textEditor1.Lines[line], 8);
                this.textEditor1.Selection.Start = this.textEditor1.Lines[line].StartPosition;
                this.textEditor1.Selection.End = this.textEditor1.Lines[line].EndPosition;
            }
        }

        /// <summary>
        /// Decides, from the state left by the last compile, which question to ask and whether to
        /// keep the compiled results and the fold state.
        /// </summary>
        protected override void OnClosing(CancelEventArgs e)
        {
            bool skipFoldState = false;

            // A compile that found nothing, on a form opened with existing methods, means the
            // methods would be removed; answering No clears closeForm so NeedsRecompile reports
            // false to the caller.
            if (this.closeForm && this.is_dummy_source)
            {
                if (Translation.Messages.ShowInfo("ACPI_AML_METHOD_REMOVE_QUESTION", Translation.Messages.TextMode.ResourceKey, Translation.ButtonSet.YesNo, Translation.MessageIcon.Question, Translation.DefaultButton.Button2) == Translation.DialogResult2.No)
                {
                    this.closeForm = false;
                }
            }
            else if (this.virtualPayloads != null)
            {
                // A successful compile left payloads behind; answering No drops all three result
                // lists so the properties return null, and the fold state is not saved for this
                // discarded edit.
                if (Translation.Messages.ShowInfo("ACPI_AML_METHOD_ADD_EXPLORER", Translation.Messages.TextMode.ResourceKey, Translation.ButtonSet.YesNo, Translation.MessageIcon.Question, Translation.DefaultButton.Button2) == Translation.DialogResult2.No)
                {
                    this.virtualPayloads = null;
                    this.methodSourceCode = null;
                    this.virtualMethodNames = null;

                    skipFoldState = true;
                }
            }
            else if (this.textEditor1.Modified)
            {
                // Uncompiled changes: No cancels the close and keeps the form open, Yes closes
                // without saving the fold state.
                if (Translation.Messages.ShowInfo("ACPI_AML_METHOD_EDITOR_EXIT_WITHOUT_COMPILING", Translation.Messages.TextMode.ResourceKey, Translation.ButtonSet.YesNo, Translation.MessageIcon.Question, Translation.DefaultButton.Button2) == Translation.DialogResult2.No)
                {
                    e.Cancel = true;
                }
                else
                {
                    skipFoldState = true;
                }
            }

            // The fold state is saved only when the form really closes and none of the discard
            // branches above asked to skip it.
            if (!e.Cancel && !skipFoldState)
            {
                this.textEditor1.SaveFoldState();
            }

            base.OnClosing(e);
        }

        /// <summary>
        /// Schließe den Methoden-Editor.
        /// </summary>
        public void CloseEditor()
        {
            // Goes through Close, so the OnClosing questions apply to the File > Exit item as
            // well.
            this.Close();
        }

        // Update the user interface.
        private void UpdateButtons()
        {
            // The toolbar button's current state is used as the reference; the toolbar and
            // context-menu undo items are both set only when it differs from CanUndo.
            if (this.ContextMenuStrip1_Undo.Enabled != this.textEditor1.UndoRedo.CanUndo)
            {
                this.ContextMenuStrip1_Undo.Enabled = this.textEditor1.UndoRedo.CanUndo;
                this.contextMenuStripEdit_undo.Enabled = this.textEditor1.UndoRedo.CanUndo;
            }

            // Returns early when redo is already in sync; otherwise both redo items take the
            // editor's CanRedo value.
            if (this.ContextMenuStrip1_Redo.Enabled == this.textEditor1.UndoRedo.CanRedo)
            {
                return;
            }

            this.ContextMenuStrip1_Redo.Enabled = this.textEditor1.UndoRedo.CanRedo;
            this.contextMenuStripEdit_redo.Enabled = this.textEditor1.UndoRedo.CanRedo;
        }
       
        /// <summary>
        /// Builds the editor text from a translated comment header, followed by either the example
        /// method or the supplied method sources, each followed by a blank line.
        /// </summary>
        private void SetText(List<string> method_source_code)
        {
            string text;
            // Five parts joined in order: blank line, comment text, a "//" separator line, info
            // text, and two blank lines before the code.
            string[] header = new string[5];

            header[0] = "\r\n";
            header[1] = Translation.Translate("ACPI_AML_METHOD_EDITOR_COMMENT");
            header[2] = "\r\n//\r\n";
            header[3] = Translation.Translate("ACPI_AML_METHOD_EDITOR_INFO");
            header[4] = "\r\n\r\n\r\n";

            text = string.Concat(header);

            if (method_source_code == null)
            {
                // Wir brauchen eine Beispielmethode.
                text = text + Translation.Translate("ACPI_AML_METHOD_EDITOR_EXAMPLE") + "\r\n";
            }
            else
            {
                this.is_dummy_source = true;

                // Steps by two and takes index + 1, reading only the source half of each
                // name/source pair; with an odd count the last index + 1 would be out of range.
                for (int index = 0; index < method_source_code.Count; index += 2)
                {
                    text = text + method_source_code[index + 1] + "\r\n\r\n";
                }
            }

            this.textEditor1.Text = text;
        }

        /// <summary>
        /// The three images are added in the order error, warning, info, matching the ImageIndex
        /// values 0, 1 and 2 that the designer gives the three tab pages.
        /// </summary>
        private void InitializeImages()
        {
            // Lade die Bilder.
            this.imageList2.Images.Add(ACPI_ObjectExplorer_Images.error);
            this.imageList2.Images.Add(ACPI_Controls_Images.warning);
            this.imageList2.Images.Add(ACPI_ObjectExplorer_Images.info);

            // Der Name des Dokumentes.
            this.textEditor1.Printing.PrintDocument.DocumentName = "garvetraMethods";

            this.InitializeContextMenuEdit();
            // Sets the captions to zero counts and selects the messages tab, because no errors or
            // warnings exist yet.
            this.UpdateErrors(0, 0, 0);
        }

        /// <summary>
        /// Initialisiere das Kontextmenü der Compilerausgabe.
        /// </summary>
        private void InitializeContextMenuEdit()
        {
            // These items go into contextMenuStrip1, which the designer assigns to the read-only
            // output pane, so they act on the compiler output and not on the source editor.
            this.AddContextMenuStripEdit_SelectAll();
            this.AddContextMenuStripEdit_Copy();
        }

        /// <summary>
        /// Builds the item in code so its text comes from the translation table; its handler
        /// selects everything in the output pane.
        /// </summary>
        private void AddContextMenuStripEdit_SelectAll()
        {
            ToolStripMenuItem item = new ToolStripMenuItem(Translation.Translate("TEXT_SELECT_ALL"), ACPI_ObjectExplorer_Images.select_all, new EventHandler(this.Edit_SelectAll));
            item.ShortcutKeys = (Keys.Control | Keys.A);
            this.contextMenuStrip1.Items.Add(item);
        }

        private void Edit_SelectAll(object sender, EventArgs e)
        {
            this.browser.Selection.SelectAll();
        }

        private void AddContextMenuStripEdit_Copy()
        {
            ToolStripMenuItem item = new ToolStripMenuItem(Translation.Translate("TEXT_COPY"), ACPI_ObjectExplorer_Images.copy, new EventHandler(this.Edit_Copy));
            item.ShortcutKeys = (Keys.Control | Keys.C);
            this.contextMenuStrip1.Items.Add(item);
        }

        private void Edit_Copy(object sender, EventArgs e)
        {
            this.browser.Copy();
        }
        
        // Jump to the Errors.
        private void UpdateErrors(int errors, int warnings, int messages)
        {
            // Captions take the form "<count> <translated word>", e.g. "3 Errors", with the word
            // looked up at each update.
            this.tabControl.TabPages[0].Text = string.Concat(errors, " ", Translation.Translate("TEXT_ERRORS"));
            this.tabControl.TabPages[1].Text = string.Concat(warnings, " ", Translation.Translate("TEXT_WARNINGS"));
            this.tabControl.TabPages[2].Text = string.Concat(messages, " ", Translation.Translate("TEXT_MESSAGES"));

            // Brings the most important non-empty list to the front: errors first, then warnings,
            // otherwise the messages tab.
            if (errors <= 0)
            {
                if (warnings <= 0)
                {
                    this.tabControl.SelectTab(2);

                    return;
                }

                this.tabControl.SelectTab(1);

                return;
            }

            this.tabControl.SelectTab(0);
        }

        /// <summary>
        /// Shows the decompressor modally and, if it produced source, appends that source to the
        /// end of the editor.
        /// </summary>
        private void ShowAmlCompressor()
        {
            int line = 0;

            using (ACPI_AML_Method_Decompressor form = new ACPI_AML_Method_Decompressor())
            {
                form.ShowDialog();

                if (form.decompressedSource != null)
                {
                    // The index of the last line is taken before appending, so the caret then
                    // moves to where the new text begins; with 30 lines the jump goes to
                    // Lines[29].
                    line = this.textEditor1.Lines.Count - 1;

                    this.textEditor1.AppendText(form.decompressedSource);
                    this.textEditor1.GotoToLine(this.textEditor1.Lines[line]);
                }
            }
        }

        /// <summary>
        /// Kompiliere den Quellcode.
        /// </summary>
        public void CompileMethods()
        {
            int selected_line;
            List<int> line_positions;
            ParseResult kompileState;
            string CurrentBlock;
            string result_string;
            bool is_error_list;
            Color blockColor;

            this.textEditor1.GetUtf8ByteCount();
            // The output pane is emptied first, but the error and warning lists are cleared only
            // later in ShowErrors, and only when there is compiler output to show.
            this.ClearOutput();

            blockColor = Color.Gray;
            // Every compile starts from a clean state, so results of an earlier successful compile
            // do not survive a failed one.
            this.closeForm = false;
            CurrentBlock = null;
            this.methodSourceCode = null;
            this.virtualPayloads = null;
            this.virtualMethodNames = null;
            selected_line = 0;
            line_positions = null;

            // Parse fills the result lists only on success; on failure they stay null, and
            // CurrentBlock and selected_line are set only as far as the compiler was reached.
            kompileState = Parse(this.textEditor1.Text, ref this.methodSourceCode, ref this.virtualPayloads, ref this.virtualMethodNames, ref line_positions, ref CurrentBlock, ref selected_line);

            result_string = null;
            is_error_list = false;

            // Each failure code is mapped to a translated message that is written to the output
            // pane below.
            switch (kompileState)
            {
                case ParseResult.Success:
                    {
                        this.AddHtmlText(Translation.Translate("ACPI_AML_METHOD_COMPILER_RESULT") + " " + Translation.Translate("TEXT_OK_UPPER") + "\r\n\r\n", Color.Green, FontStyle.Bold);
                        this.AddHtmlText(Translation.Translate("ACPI_AML_METHOD_COMPILATION_FINISH_OK") + "\r\n", Color.RoyalBlue, FontStyle.Bold);

                        break;
                    }

                case ParseResult.SourceNotFound:
                    {
                        result_string = Translation.Translate("ERROR_ACPI_AML_SOURCE_CODE_NOT_FOUND");

                        break;
                    }

                case ParseResult.MethodNotFound:
                    {
                        result_string = Translation.Translate("ERROR_ACPI_AML_VIRTUAL_METHOD_NOT_FOUND");

                        break;
                    }

                case ParseResult.NameNotFound:
                    {
                        result_string = Translation.Translate("ERROR_ACPI_AML_VIRTUAL_METHOD_NAME_NOT_FOUND");

                        break;
                    }

                case ParseResult.NameFormatInvalid:
                    {
                        result_string = Translation.Translate("ERROR_ACPI_AML_VIRTUAL_METHOD_NAME_FORMAT");

                        break;
                    }

                case ParseResult.BracketsUnbalanced:
                    {
                        result_string = Translation.Translate("ERROR_ACPI_AML_VIRTUAL_METHOD_BRACKETS");

                        break;
                    }

                case ParseResult.TryCompileFailed:
                    {
                        result_string = Translation.Translate("ERROR_ACPI_AML_VIRTUAL_METHOD_TRY_COMPILE");

                        break;
                    }

                case ParseResult.CompileFailed:
                    {
                        result_string = Translation.Translate("ERROR_ACPI_AML_VIRTUAL_METHOD_COMPILE");

                        break;
                    }
            }

            if (kompileState != ParseResult.Success)
            {
                // No source or no methods is treated as a removal rather than an error, shown in
                // orange, and sets closeForm so OnClosing and NeedsRecompile can react.
                if (kompileState == ParseResult.SourceNotFound || kompileState == ParseResult.MethodNotFound)
                {
                    // Keine Methoden vorhanden: sie werden entfernt.
                    this.closeForm = true;

                    this.AddHtmlText(Translation.Translate("ACPI_AML_METHOD_COMPILER_RESULT") + " " + Translation.Translate("ACPI_AML_METHOD_REMOVE") + "\r\n\r\n", Color.Orange, FontStyle.Bold);
                    this.AddHtmlText(result_string + "\r\n", Color.Black, FontStyle.Bold);
                }
                else
                {
                    // Any other failure is shown in red, the compiler output is coloured red too,
                    // and ShowErrors is told to guarantee at least one entry in the error list.
                    this.AddHtmlText(Translation.Translate("ACPI_AML_METHOD_COMPILER_RESULT") + " " + Translation.Translate("TEXT_ERROR_UPPER") + "\r\n\r\n", Color.Red, FontStyle.Bold);
                    this.AddHtmlText(result_string + "\r\n", Color.Red, FontStyle.Bold);

                    blockColor = Color.Red;
                    is_error_list = true;
                }
            }

            // Compiler output exists only when the compiler was reached, so failures found by the
            // parser itself show only the message above and leave the lists as they were.
            if (CurrentBlock != null && CurrentBlock != "")
            {
                this.AddHtmlText(CurrentBlock + "\r\n", blockColor, FontStyle.Regular);
                this.ShowErrors(CurrentBlock, line_positions, selected_line, is_error_list, result_string);
            }
        }

        /// <summary>
        /// The designer makes the pane read-only, so each write switches that off briefly and back
        /// on; AddHtmlText follows the same pattern.
        /// </summary>
        private void ClearOutput()
        {
            this.browser.IsReadOnly = false;
            this.browser.Text = string.Empty;
            this.browser.IsReadOnly = true;
        }

        private void AddHtmlText(string text, Color color, FontStyle style)
        {
            this.browser.IsReadOnly = false;
            this.browser.AppendStyledText(text, color, style);
            this.browser.IsReadOnly = true;
        }

        /// <summary>
        /// Sammle alle Fehler und Warnungen der Compilerausgabe und füge sie in die Listen ein.
        /// </summary>
        /// <param name="output">Die Ausgabe des Compilers.</param>
        /// <param name="_linePositions">Start- und Endpositionen der Methoden im Editortext.</param>
        /// <param name="selected_line">Die vom Compiler gemeldete Zeile.</param>
        /// <param name="is_error_list">Gibt an, ob das Kompilieren fehlgeschlagen ist.</param>
        /// <param name="error_message">Die Fehlermeldung des Kompilierens.</param>
        private void ShowErrors(string output, List<int> _linePositions, int selected_line, bool is_error_list, string error_message)
        {
            int errors = 0;
            int warnings = 0;
            int line;
            string[] _tempStrings;
            List<int> _blockLines;

            // Both lists are rebuilt from scratch for each compile output.
            this.listViewErrors.Items.Clear();
            this.listViewWarnings.Items.Clear();

            // The loop starts at the second line because error and warning lines take their
            // position from the line before them.
            _tempStrings = LineSplitter.SplitLines(output);

            if (_tempStrings != null)
            {
                // Converts the method start/end offsets into editor line numbers once, for use by
                // every GetErrorLine call.
                _blockLines = this.GetBlockLines(_linePositions);

                for (int index = 1; index < _tempStrings.Length; index++)
                {
                    // Is it an error? Then parse the position and the error in the internal lists.
                    if (_tempStrings[index].StartsWith(CODE_ERROR))
                    {
                        // For an "Error" line the previous line holds the position before a colon;
                        // both lines are added under the same editor line, with the message
                        // indented.
                        line = this.GetErrorLine(_tempStrings[index - 1], ':', _blockLines, selected_line);

                        if (line >= 0)
                        {
                            this.AddListItem(_tempStrings[index - 1], line, this.listViewErrors);
                            this.AddListItem("  " + _tempStrings[index], line, this.listViewErrors);
                            errors++;
                        }
                    }
                    else if (_tempStrings[index].StartsWith(CODE_NON_ASCII))
                    {
                        // Non-ASCII reports carry their position on the same line, before a comma,
                        // and are counted as errors with a single list entry.
                        line = this.GetErrorLine(_tempStrings[index], ',', _blockLines, selected_line);

                        if (line >= 0)
                        {
                            this.AddListItem(_tempStrings[index], line, this.listViewErrors);
                            errors++;
                        }
                    }
                    // Is it an warning? Then parse the position and the warning in the internal lists.
                    else if (_tempStrings[index].StartsWith(CODE_WARNING))
                    {
                        // Warnings use the same previous-line position, but list the warning line
                        // first and the indented position line second.
                        line = this.GetErrorLine(_tempStrings[index - 1], ':', _blockLines, selected_line);

                        if (line >= 0)
                        {
                            this.AddListItem(_tempStrings[index], line, this.listViewWarnings);
                            this.AddListItem("  " + _tempStrings[index - 1], line, this.listViewWarnings);
                            warnings++;
                        }
                    }
                }
            }

            // A failed compile whose output produced no parsable error still shows one error
            // entry; its tag of -1 makes clicking it do nothing.
            if (is_error_list && errors < 1)
            {
                errors = 1;
                this.AddListItem(error_message, -1, this.listViewErrors);
            }

            // The message count is always 1, since the output pane holds exactly the current
            // compile's output.
            this.UpdateErrors(errors, warnings, 1);
        }

        /// <summary>
        /// Tag stores the line used by the list handlers; the first column grows to fit the widest
        /// text but never shrinks.
        /// </summary>
        private void AddListItem(string text, int line, ListView listView)
        {
            ListViewItem item = new ListViewItem(text);
            item.Tag = line;
            listView.Items.Add(item);

            // Without a column, details view has nothing to resize, so the item is just added.
            if (listView.Columns.Count <= 0)
            {
                return;
            }

            // A Graphics for the form's handle is used only for measuring text and disposed
            // straight after.
            using (Graphics graphics = Graphics.FromHwnd(this.Handle))
            {
                SizeF size = graphics.MeasureString(text, listView.Font);
                // Measured width plus 10 percent and 10 pixels of margin; a 200-pixel text needs a
                // column of 230 pixels.
                float width = size.Width * 1.1f;
                int columnWidth = (int)width + 10;

                if (listView.Columns[0].Width < columnWidth)
                {
                    listView.Columns[0].Width = columnWidth;
                }
            }
        }

        // Ermittle die Editorzeile zu einer Positionsangabe des Compilers.
        private int GetErrorLine(string text, char separator, List<int> _blockLines, int selected_line)
        {
            string number;
            int line_number;
            // Only text before the first separator is examined; without a separator the line
            // carries no position and -1 is returned.
            int separatorIndex = TextUtils.IndexOf(text, separator.ToString());

            if (separatorIndex == -1)
            {
                return -1;
            }

            number = "";
            text = text.Substring(0, separatorIndex);

            // Collects the characters immediately before the separator back to the nearest space
            // or tab, e.g. "file.asl    12" yields "12".
            for (int index = text.Length - 1; index >= 0; index--)
            {
                if (text[index] == ' ' || text[index] == '\t')
                {
                    break;
                }

                number = text[index] + number;
            }

            // An empty number (separator preceded by a space or at the start) means no position
            // and -1.
            if (number == "")
            {
                return -1;
            }

            line_number = -1;

            try
            {
                if (_blockLines != null)
                {
                    // The reported number is counted back from the end of the block lines by its
                    // distance to selected_line. With 10 block lines, selected_line 50 and a
                    // reported 45, blockIndex is 10 - 5 = 5 and the result is _blockLines[5] - 1.
                    int blockIndex = _blockLines.Count - (selected_line - Convert.ToInt32(number));

                    // Indices outside the list leave -1, so positions outside the known block
                    // lines are dropped by ShowErrors.
                    if (blockIndex >= 0 && blockIndex < _blockLines.Count)
                    {
                        line_number = _blockLines[blockIndex] - 1;
                    }
                    else if (blockIndex > 0 && blockIndex == _blockLines.Count)
                    {
                        // When the reported number equals selected_line, blockIndex equals Count
                        // and the last block line is used without subtracting one.
                        line_number = _blockLines[blockIndex - 1];
                    }
                }
            }
            catch
            {
            }

            return line_number;
        }

        // Ermittle die Zeilen der Methodenblöcke im Editor.
        private List<int> GetBlockLines(List<int> _linePositions)
        {
            string text;
            int index;
            int line;
            bool inBlock;
            List<int> lines;

            // Without method positions there is no mapping and GetErrorLine leaves every result at
            // -1.
            if (_linePositions == null || _linePositions.Count <= 0)
            {
                return null;
            }

            text = this.textEditor1.Text;
            index = 0;
            line = 0;
            lines = new List<int>(0);
            inBlock = false;

            // Walks the editor text once, switching between inside and outside a method at each
            // stored offset; the offsets alternate start and end in ascending order.
            for (int position = 0; position < text.Length; position++)
            {
                // ParseSource found these offsets in comment-free text, but blanking keeps the
                // length, so they are valid offsets into the editor text as well.
                if (position == _linePositions[index])
                {
                    inBlock = !inBlock;

                    if (inBlock)
                    {
                        lines.Add(line);
                    }
                    else
                    {
                        // A block's end is recorded as the line after the one containing the
                        // closing offset.
                        lines.Add(line + 1);
                    }

                    index++;

                    if (index >= _linePositions.Count)
                    {
                        return lines;
                    }
                }

                // Inside a block each new line is recorded, so the list holds every editor line of
                // every method in order, plus the end markers.
                if (text[position] == '\n')
                {
                    line++;

                    if (inBlock)
                    {
                        lines.Add(line);
                    }
                }
            }

            return lines;
        }

        /// <summary>
        /// Konvertiere den im Editor eingegebenen ASL-Quellcode von Methoden in AML-Bytecode.
        /// </summary>
        /// <param name="text">Der zu konvertierende Methoden-Quellcode für AML.</param>
        /// <param name="_method_source_code">Der konvertierte Quellcode.</param>
        /// <param name="_payloads">Die konvertierten payloads in Bytes.</param>
        /// <param name="_methodNames">Die Namen und Quelltexte der gefundenen Methoden.</param>
        /// <param name="_linePositions">Start- und Endpositionen der Methoden im Text.</param>
        /// <param name="currentBlock">Die Ausgabe des Compilers.</param>
        /// <param name="selected_line">Die vom Compiler gemeldete Zeile.</param>
        /// <returns>Success, wenn kein Fehler auftrat, andernfalls der Fehlercode.</returns>
        private static ParseResult Parse(string text, ref List<string> _method_source_code, ref List<byte[]> _payloads, ref List<string> _methodNames, ref List<int> _linePositions, ref string currentBlock, ref int selected_line)
        {
            List<string> methods;
            List<int> blockLines;
            DORBEZO.ACPI.CompilerDefinitions.CompileResult compiled;
            ParseResult result;

            // Null or empty text is reported as no source, which CompileMethods treats as removal
            // of all methods.
            if (text == null || text.Length == 0)
            {
                return ParseResult.SourceNotFound;
            }

            // Suche nach dem Block-Quellcode zum parsen.
            methods = null;
            // Returns the first parse failure unchanged; on success methods holds name/block pairs
            // and _linePositions holds start/end offset pairs.
            result = MethodParser.ParseSource(text, ref methods, ref _linePositions);

            if (result != ParseResult.Success)
            {
                return result;
            }

            // Konvertiere die Quelldaten zu AML.
            blockLines = GetLinePositions(text, _linePositions);
            // blockLines holds the zero-based editor line of each method start; the compiler
            // result supplies Line, Succeeded, CompilerOutput, MethodAml and MethodSources.
            compiled = Backend.Connection.Accessors.ConfigStore.PathState.GetResult(methods, blockLines);

            // A missing result counts as a failed attempt to compile, with no line to relate
            // output to.
            if ((object)compiled == null)
            {
                selected_line = 0;

                return ParseResult.TryCompileFailed;
            }

            // The compiler's line is passed out even on failure, because GetErrorLine needs it to
            // map reported positions.
            selected_line = compiled.Line;

            // A failure with output becomes CompileFailed so the output can be listed; a failure
            // without output becomes TryCompileFailed.
            if (!compiled.Succeeded)
            {
                if (compiled.CompilerOutput != null && compiled.CompilerOutput != "")
                {
                    currentBlock = compiled.CompilerOutput;

                    return ParseResult.CompileFailed;
                }

                return ParseResult.TryCompileFailed;
            }

            // Only a successful compile assigns the outgoing lists; _methodNames receives the
            // parser's alternating name/block list.
            _payloads = compiled.MethodAml;
            _method_source_code = compiled.MethodSources;
            _methodNames = methods;
            currentBlock = compiled.CompilerOutput;

            return ParseResult.Success;
        }

        // Ermittle die Zeilennummern der Methodenanfänge.
        private static List<int> GetLinePositions(string text, List<int> _linePositions)
        {
            // Capacity is one entry per method, since only the start offsets at even indices are
            // converted.
            List<int> lines = new List<int>(_linePositions.Count / 2);
            int line = 0;
            int index = 0;

            for (int position = 0; position < text.Length; position++)
            {
                // The newline is counted before comparing, so a start offset that sits on a '\n'
                // is given the following line.
                if (text[position] == '\n')
                {
                    line++;
                }

                // Requires at least one offset pair, which a successful ParseSource always
                // provides; steps by two to skip end offsets.
                if (position == _linePositions[index])
                {
                    lines.Add(line);
                    index += 2;

                    if (index >= _linePositions.Count)
                    {
                        break;
                    }
                }
            }

            return lines;
        }

        /// <summary>
        /// Finds methods by keyword and braces in plain text; parsing works on a comment-blanked
        /// copy, while the returned blocks are cut from the original text so they keep their
        /// comments.
        /// </summary>
        private class MethodParser
        {
            private const string METHOD_KEYWORD = "Method";
            private const string METHOD_KEYWORD_LOWER = "method";

            // Suche alle Methoden im Quelltext.
            public static ParseResult ParseSource(string text, ref List<string> methods, ref List<int> positions)
            {
                bool found = true;
                ParseResult result;
                string source;
                string name;
                string block;
                string oldName = null;
                string newName = null;
                bool renamed;
                int start;
                int position = 0;

                methods = new List<string>(0);
                positions = new List<int>(0);
                // Stays MethodNotFound until one method has been read completely, so text without
                // any Method keyword is reported that way.
                result = ParseResult.MethodNotFound;

                // Comments are blanked with spaces of equal length, so offsets in source and text
                // line up.
                source = RemoveComments(text);

                while (found)
                {
                    // The capitalised keyword is looked for first, then the lower-case one from
                    // the same position; position ends on the keyword's last character.
                    found = FindKeyword(source, METHOD_KEYWORD, position, ref position);

                    if (!found)
                    {
                        found = FindKeyword(source, METHOD_KEYWORD_LOWER, position, ref position);
                    }

                    if (!found)
                    {
                        break;
                    }

                    // Both keywords have the same length, so this finds the keyword's first
                    // character; preceding spaces (not tabs) are then included in the block.
                    start = position - METHOD_KEYWORD.Length + 1;

                    while (start > 0 && source[start - 1] == ' ')
                    {
                        start--;
                    }

                    name = null;
                    // Reads the text between the first "(" and the next "," as the name and leaves
                    // position on that comma.
                    result = ReadMethodName(source, ",", position, ref position, ref name);

                    if (result != ParseResult.Success)
                    {
                        return result;
                    }

                    // A missing "{" or an unclosed block stops parsing of all methods.
                    if (!FindBlockEnd(source, position, ref position))
                    {
                        return ParseResult.BracketsUnbalanced;
                    }

                    result = ParseResult.Success;
                    renamed = false;
                    oldName = null;
                    // Names are stored in upper case; if that changes the name, occurrences of the
                    // name as returned by ReadMethodName are replaced in the block.
                    newName = name.ToUpper();

                    if (name != newName)
                    {
                        oldName = name;
                        name = newName;
                        renamed = true;
                    }

                    methods.Add(name);

                    // The block runs from the keyword (with leading spaces) to just after the
                    // closing brace, and is taken from the original text.
                    block = text.Substring(start, position - start);

                    if (renamed)
                    {
                        block = block.Replace(oldName, newName);
                    }

                    methods.Add(block);
                    // Start and end offsets are stored as a pair per method, in source order, for
                    // GetLinePositions and GetBlockLines.
                    positions.Add(start);
                    positions.Add(start + block.Length);
                }

                return result;
            }

            /// <summary>
            /// Reads and checks a method name, padding it with underscores to four characters; any
            /// exception while reading, e.g. an empty name indexed by name[0], gives NameNotFound.
            /// </summary>
            private static ParseResult ReadMethodName(string text, string separator, int start, ref int end, ref string name)
            {
                ParseResult result;

                try
                {
                    // Only the first "(" after the keyword matters, and the name ends at the next
                    // separator, so "Method( ABC, 0)" gives " ABC", which fails IsValidName
                    // because of the space.
                    start = TextUtils.IndexOf(text, "(", start);

                    if (start == -1)
                    {
                        return ParseResult.NameNotFound;
                    }

                    start++;
                    end = TextUtils.IndexOf(text, separator, start);

                    if (end == -1)
                    {
                        return ParseResult.NameNotFound;
                    }

                    name = text.Substring(start, end - start);

                    // A leading backslash causes all backslashes to be removed, e.g. "\ABCD"
                    // becomes "ABCD".
                    if (name[0] == '\\')
                    {
                        name = name.Replace("\\", "");
                    }

                    // Longer names, and paths such as "_SB.FOO", are rejected, so only single
                    // four-character segments are accepted.
                    if (name.Length > 4)
                    {
                        return ParseResult.NameFormatInvalid;
                    }

                    if (TextUtils.Contains(name, "."))
                    {
                        return ParseResult.NameFormatInvalid;
                    }

                    if (!IsValidName(name))
                    {
                        return ParseResult.NameFormatInvalid;
                    }

                    // Short names are padded to four characters, e.g. "AB" becomes "AB__".
                    while (name.Length < 4)
                    {
                        name = name + "_";
                    }

                    result = ParseResult.Success;
                }
                catch
                {
                    result = ParseResult.NameNotFound;
                }

                return result;
            }

            /// <summary>
            /// Accepts only ASCII letters, digits and underscore; a character above 255 makes
            /// Convert.ToByte throw, which ReadMethodName turns into NameNotFound.
            /// </summary>
            private static bool IsValidName(string name)
            {
                if (name == null || name.Length == 0)
                {
                    return false;
                }

                for (int index = 0; index < name.Length; index++)
                {
                    byte character = Convert.ToByte(name[index]);

                    if (!((character >= 65 && character <= 90) || (character >= 97 && character <= 122) || (character >= 48 && character <= 57) || character == 95))
                    {
                        return false;
                    }
                }

                return true;
            }

            // Suche das Schlüsselwort als ganzes Wort.
            private static bool FindKeyword(string text, string keyword, int start, ref int end)
            {
                byte character;
                int index = TextUtils.IndexOf(text, keyword, start);

                if (index == -1)
                {
                    return false;
                }

                // A letter, digit or underscore directly before the match means it is part of a
                // longer word, so the search continues one character further.
                if (index > 0)
                {
                    try
                    {
                        character = Convert.ToByte(text[index - 1]);

                        if ((character >= 65 && character <= 90) || (character >= 97 && character <= 122) || (character >= 48 && character <= 57) || character == 95)
                        {
                            return FindKeyword(text, keyword, index + 1, ref end);
                        }
                    }
                    catch
                    {
                        // A neighbouring character above 255 makes Convert.ToByte throw, and the
                        // search then reports no keyword at all.
                        return false;
                    }
                }

                // index now points at the keyword's last character, which is also the value
                // returned in end.
                index = index + keyword.Length - 1;

                // The character after the keyword must not continue the word either, so "Methods"
                // is skipped; at the end of the text no check is needed.
                if (index < text.Length - 1)
                {
                    try
                    {
                        character = Convert.ToByte(text[index + 1]);

                        if ((character >= 65 && character <= 90) || (character >= 97 && character <= 122) || (character >= 48 && character <= 57) || character == 95)
                        {
                            return FindKeyword(text, keyword, index + 1, ref end);
                        }
                    }
                    catch
                    {
                        return false;
                    }
                }

                end = index;

                return true;
            }

            // Suche die schließende Klammer des Methodenblocks.
            private static bool FindBlockEnd(string text, int start, ref int end)
            {
                int depth;

                // Starts at the first "{" after the name; braces are counted in comment-blanked
                // text, so braces inside comments do not count.
                start = TextUtils.IndexOf(text, "{", start);

                if (start == -1)
                {
                    return false;
                }

                start++;
                depth = 1;

                // Depth starts at one for the opening brace; the block ends when depth drops below
                // one. For "{ If (A) { } }" depth goes 1, 2, 1, 0 and end is just past the last
                // brace.
                for (int index = start; index < text.Length; index++)
                {
                    if (text[index] == '{')
                    {
                        depth++;
                    }

                    if (text[index] == '}')
                    {
                        depth--;
                    }

                    if (depth < 1)
                    {
                        end = index + 1;

                        return true;
                    }
                }

                return false;
            }

            // Ersetze alle Kommentare durch Leerzeichen.
            private static string RemoveComments(string text)
            {
                // Stops one before the end because each test reads two characters.
                int last = text.Length - 1;
                int start;
                int stop;

                for (int index = 0; index < last; index++)
                {
                    if (text[index] == '/' && text[index + 1] == '/')
                    {
                        start = index;
                        stop = TextUtils.IndexOf(text, "\n", start + 2);

                        if (stop == -1)
                        {
                            // A line comment on the last line, without a newline, is blanked to
                            // the end of the text.
                            return BlankRange(text, start, text.Length - start);
                        }

                        text = BlankRange(text, start, stop - start);

                        // The newline itself is kept, so line counts stay unchanged; after each
                        // blanking the scan starts again from the beginning.
                        return RemoveComments(text);
                    }

                    if (text[index] == '/' && text[index + 1] == '*')
                    {
                        start = index;
                        stop = TextUtils.IndexOf(text, "*/", start + 2);

                        if (stop == -1)
                        {
                            return BlankRange(text, start, text.Length - start);
                        }

                        text = BlankRange(text, start, stop - start + 2);

                        return RemoveComments(text);
                    }
                }

                return text;
            }

            /// <summary>
            /// Replaces characters with spaces without changing length, which keeps every offset
            /// into the text valid.
            /// </summary>
            private static string BlankRange(string text, int start, int length)
            {
                StringBuilder builder;

                if (text == null)
                {
                    return null;
                }

                // A non-positive length or a start beyond the end returns the text unchanged.
                if (length <= 0 || start >= text.Length)
                {
                    return text;
                }

                builder = new StringBuilder(text);

                for (int index = start; index < start + length; index++)
                {
                    builder[index] = ' ';
                }

                return builder.ToString();
            }
        }

        /// <summary>
        /// Success is the only good result; SourceNotFound and MethodNotFound lead to removal, all
        /// other values are reported as compile errors.
        /// </summary>
        private enum ParseResult : int
        {
            Success = 0,
            SourceNotFound = 1,
            MethodNotFound = 2,
            NameNotFound = 3,
            NameFormatInvalid = 4,
            BracketsUnbalanced = 5,
            TryCompileFailed = 6,
            CompileFailed = 7,
        }
    }
}
