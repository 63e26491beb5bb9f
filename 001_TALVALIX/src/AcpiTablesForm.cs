/*
 * Shows each ACPI table's text in its own read-only tab and lets the user copy, select all, go to
 * a line, print and search across every tab. The constructor sizes the form, OnShown lets it
 * paint, and then NormalizeTheSource loads table names and texts from the config store. The
 * designer editor is reused for the first table, and its settings are copied into new editors for
 * the rest. Each tab page and its editor carry the same integer Tag, which indexes both the tabs
 * list and searchProgress; CurrentEditor and the find loop depend on that match. Most command
 * handlers are attached only after a successful load.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ScintillaNet;

namespace TALVALIX
{

    /*Эта форма запускает браузер таблиц ACPI*/
    public class AcpiTablesForm : MainForm
    {

        /// <summary>
        /// Text of the previous search; null at first, so the first Find always resets every tab's
        /// search state.
        /// </summary>
        string lastSearch;
        private IContainer components;
        private MenuStrip menuStrip1;
        private LocalizedToolStripMenuItem fileToolStripMenuItem;
        private LocalizedToolStripMenuItem toolStripPrint;
        private LocalizedToolStripMenuItem toolStripPrintPreview;
        private ToolStripSeparator toolStripMenuItem1;
        private LocalizedToolStripMenuItem toolStripExit;
        private LocalizedToolStripMenuItem editToolStripMenuItem;
        private LocalizedToolStripMenuItem toolStripCopy;
        private ToolStripSeparator toolStripMenuItem2;
        private LocalizedToolStripMenuItem toolStripSelectAll;
        private ToolStripSeparator toolStripMenuItem3;
        private LocalizedToolStripMenuItem toolStripGoto;
        private HelpMenuItem helpToolStripMenuItem;
        private ToolStrip toolStrip1;
        private ToolStripTextButton toolStripButtonCopy;
        private ToolStripSeparator toolStripSeparator10;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripTextButton toolStripButtonFind;
        private ToolStripTextButton toolStripButtonGoto;
        private ToolStripTextButton toolStripButtonSelectAll;
        private TabControl tabsText;
        private TabPage tab_Text;
        private FoldingEditor aml;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripTextBox toolStripTextBox1;
        private ContextMenuStrip contextMenuEditor;
        private LocalizedToolStripMenuItem contextCopy;
        private ToolStripSeparator contextSeparator1;
        private LocalizedToolStripMenuItem contextSelectAll;
        private ToolStripSeparator contextSeparator2;
        private LocalizedToolStripMenuItem contextGoto;

        /// <summary>
        /// Holds the editor for each tab, indexed by the integer stored in the tab page's Tag.
        /// </summary>
        List<FoldingEditor> tabs = new List<FoldingEditor>(0);
        List<int> searchProgress = new List<int>(0);//стадия поиска для каждой вкладки: 0 - совпадение не найдено, 1 - текущее совпадение, 2 - совпадение пройдено, 3 - искать с начала вкладки

        /// <summary>
        /// Static, so this one binder is shared by every instance of the form.
        /// </summary>
        public static FormBinder Helper = new FormBinder();

        public AcpiTablesForm(Control owner)
        {

            // Runs before InitializeComponent, so the owner link exists before any control is
            // created.
            Helper.Attach(this, owner); //establish owner...
            InitializeComponent();



            Icon = ProgramHostForm.WindowIcon;
            Text = Translation.Translate("ACPI_TABLES");
            // The first tab shows this placeholder title until NormalizeTheSource replaces it with
            // the first table name.
            tabsText.TabPages[0].Text = Translation.Translate("TEXT_PLEASE_WAIT") + "...";

            //form size should fit to the primary monotor. workingArea for taskbars etc;
            System.Drawing.Rectangle workingArea = System.Windows.Forms.Screen.PrimaryScreen.WorkingArea;
            // Leaves a 100-pixel margin in each direction; for example, a 1920x1040 working area
            // gives a 1820x940 form.
            Height = workingArea.Height - 100;
            Width = workingArea.Width - 100;

        }


        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            // Pumping messages around Sleep(0) lets the form paint before the blocking load below
            // starts.
            System.Windows.Forms.Application.DoEvents();
            System.Threading.Thread.Sleep(0);
            System.Windows.Forms.Application.DoEvents();


            this.SuspendLayout();
            NormalizeTheSource();
            this.ResumeLayout();

        }

        protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
        {
            base.OnClosing(e);
        }


        /// <summary>
        /// Строит вкладки с текстами таблиц ACPI
        /// </summary>
        void NormalizeTheSource()
        {

            List<string> tabnames = null;
            List<string> filestext = null;
            // Fills both lists in parallel: tabnames[i] titles the tab whose text is filestext[i].
            bool loaded = Backend.Connection.Accessors.ConfigStore.PathState.TryGetStateLists(false, ref tabnames, ref filestext);

            //check for hanging
            System.Windows.Forms.Application.DoEvents();

            // Cleared before the load check, so a failed load leaves no editors and no hooked
            // handlers; later commands then fall back to CurrentEditor's empty editor.
            tabs.Clear();


            if (!loaded)
            {
                return;
            }
            for (int i = 0; i < tabnames.Count; i++)
            {
                // Table 0 reuses the designer-built aml editor and tab page instead of creating
                // new ones.
                if (i == 0)
                {
                    tabsText.TabPages[0].Text = tabnames[0];
                    aml.Text = filestext[0];
                    aml.IsReadOnly = true;
                    tabs.Add(aml);
                    aml.Tag = 0;
                    tabsText.TabPages[0].Tag = 0;
                }
                else
                {
                    // Layout is suspended for each added tab so the page, its editor and the
                    // copied settings are applied in one layout pass.
                    this.SuspendLayout();
                    tabsText.SuspendLayout();


                    TabPage tPage = new TabPage(tabnames[i]);
                    tPage.SuspendLayout();

                    FoldingEditor txtBox = new FoldingEditor();
                    ((System.ComponentModel.ISupportInitialize)(this.aml)).BeginInit();

                    tabsText.TabPages.Add(tPage);
                    tPage.Controls.Add(txtBox);
                    tabs.Add(txtBox);
                    // Both the page and the editor get index i. Because pages are added in order,
                    // TabPages[i] below is the page just created.
                    tPage.Tag = i;

                    txtBox.Tag = i;
                    txtDynamicCode(ref txtBox, filestext[i], i);
                    // Copies the first page's padding and background so every tab matches the
                    // designer page.
                    tabsText.TabPages[i].Padding = new Padding(tabsText.TabPages[0].Padding.All);

                    tabsText.TabPages[i].BackColor = tabsText.TabPages[0].BackColor;

                    ((System.ComponentModel.ISupportInitialize)(this.aml)).EndInit();

                    tPage.ResumeLayout();
                    tabsText.ResumeLayout();
                    this.ResumeLayout();
                    this.PerformLayout();
                }

                // Pumps messages after each tab so the window stays responsive while many tables
                // load.
                System.Windows.Forms.Application.DoEvents();
            }
            // Must run after all tabs exist, because it sizes searchProgress to one entry per
            // editor.
            clearSearchProgress();
            // Hooked only here, so the menu, context and toolbar commands do nothing until the
            // tables have loaded.
            hookEvents();
        }


        /*И тут мы наващаем новый текст на вкладки...

         */

        void txtDynamicCode(ref FoldingEditor txtBox, string txt, int i)
        {
            //копируем свойства от основной таблы, они практически идентичнвы по большому...
            txtBox.Font = aml.Font;
            // Copies the template editor's look and behaviour so every tab matches tab 0. The
            // context menu is shared, so its handlers act on CurrentEditor rather than on the
            // clicked control.
            txtBox.Margins[0].Width = aml.Margins[0].Width;
            txtBox.Margins[1].IsMarkerMargin = aml.Margins[1].IsMarkerMargin;
            txtBox.Margins[2].Width = aml.Margins[2].Width;
            txtBox.Selection.BackColorUnfocused = aml.Selection.BackColorUnfocused;
            txtBox.ConfigurationManager.Language = aml.ConfigurationManager.Language;
            txtBox.ContextMenuStrip = aml.ContextMenuStrip;

            txtBox.Folding.Flags = aml.Folding.Flags;
            txtBox.Folding.FoldComment = aml.Folding.FoldComment;
            txtBox.Folding.FoldOnOpen = aml.Folding.FoldOnOpen;
            txtBox.Folding.FoldPreprocessor = aml.Folding.FoldPreprocessor;
            txtBox.Indentation.BackspaceUnindents = aml.Indentation.BackspaceUnindents;
            txtBox.Indentation.TabIndents = aml.Indentation.TabIndents;
            txtBox.Indentation.TabWidth = aml.Indentation.TabWidth;

            txtBox.Indentation.UseTabs = aml.Indentation.UseTabs;
            txtBox.IsBraceMatching = aml.IsBraceMatching;
            txtBox.Dock = aml.Dock;

            txtBox.Printing.PageSettings.FontMagnification = aml.Printing.PageSettings.FontMagnification;
            txtBox.Printing.PageSettings.Margins = aml.Printing.PageSettings.Margins;

            // Text is set before IsReadOnly, since a read-only editor would not accept the
            // assignment from user input paths.
            txtBox.Text = txt;
            txtBox.IsReadOnly = true;
            txtBox.Tag = i;

        }


        //возвращает выбранный актуальный текст...из выбранной таблы которая в данный момент у нас активная
        CodeEditor CurrentEditor
        {
            get
            {
                // The Tag is the index into tabs, set when the page was built in
                // NormalizeTheSource.
                if (tabsText.SelectedTab.Tag != null)
                {
                    int i = (int)tabsText.SelectedTab.Tag;
                    return tabs[i];
                }
                // A page without a Tag gets a fresh, unattached editor, so the command acts on
                // nothing visible.
                return new CodeEditor();
            }
        }


        void hookEvents()
        {
            contextCopy.Click += new System.EventHandler(this.contextCopy_Click);
            contextSelectAll.Click += new System.EventHandler(this.contextSelectAll_Click);
            contextGoto.Click += new System.EventHandler(this.contextGoto_Click);
            toolStripPrint.Click += new System.EventHandler(this.toolStripPrint_Click);
            toolStripPrintPreview.Click += new System.EventHandler(this.toolStripPrintPreview_Click);
            toolStripExit.Click += new System.EventHandler(this.toolStripExit_Click);
            toolStripCopy.Click += new System.EventHandler(this.toolStripCopy_Click);
            toolStripSelectAll.Click += new System.EventHandler(this.toolStripSelectAll_Click);
            toolStripGoto.Click += new System.EventHandler(this.toolStripGoto_Click);
            toolStripButtonCopy.Click += new System.EventHandler(this.toolStripButtonCopy_Click);
            // Sets the copy button's text key here, while the other buttons get theirs in
            // InitializeComponent.
            toolStripButtonCopy.TextKey = "TEXT_COPY_SHORTCUT";
            toolStripButtonGoto.Click += new System.EventHandler(this.toolStripButtonGoto_Click);
            toolStripButtonFind.Click += new System.EventHandler(this.toolStripButtonFind_Click);
        }

        void contextCopy_Click(object sender, System.EventArgs e)
        {
            CurrentEditor.Copy();
        }

        void contextSelectAll_Click(object sender, System.EventArgs e)
        {
            CurrentEditor.Selection.SelectAll();
        }

        void contextGoto_Click(object sender, System.EventArgs e)
        {
            GotoLineDialog.ShowGotoLine(CurrentEditor);
        }

        void toolStripPrint_Click(object sender, System.EventArgs e)
        {
            // The tab title becomes the print job name before printing.
            CurrentEditor.Printing.PrintDocument.DocumentName = tabsText.SelectedTab.Text;
            CurrentEditor.Printing.Print();
        }

        void toolStripPrintPreview_Click(object sender, System.EventArgs e)
        {
            CurrentEditor.Printing.PrintDocument.DocumentName = tabsText.SelectedTab.Text;
            CurrentEditor.Printing.PrintPreview();
        }

        void toolStripExit_Click(object sender, System.EventArgs e)
        {
            Close();
        }

        void toolStripCopy_Click(object sender, System.EventArgs e)
        {
            CurrentEditor.Copy();
        }

        void toolStripSelectAll_Click(object sender, System.EventArgs e)
        {
            CurrentEditor.Selection.SelectAll();
        }

        void toolStripGoto_Click(object sender, System.EventArgs e)
        {
            GotoLineDialog.ShowGotoLine(CurrentEditor);
        }

        void toolStripButtonCopy_Click(object sender, System.EventArgs e)
        {
            CurrentEditor.Copy();
        }

        void toolStripButtonSelectAll_Click(object sender, System.EventArgs e)
        {
            CurrentEditor.Selection.SelectAll();
        }

        void toolStripButtonGoto_Click(object sender, System.EventArgs e)
        {
            GotoLineDialog.ShowGotoLine(CurrentEditor);
        }

        void clearSearchProgress()
        {

            for (int i = 0; i < tabs.Count; i++)
            {
                // Appends one 0 (not found) per editor, so searchProgress[i] lines up with
                // tabs[i].
                searchProgress.Add(0);
            }
        }

        void toolStripButtonFind_Click(object sender, System.EventArgs e)
        {
            // An empty search box does nothing.
            if (toolStripTextBox1.Text != "")
            {
                // The search starts on the currently shown tab and moves forward from its current
                // selection.
                int start = (int)tabsText.SelectedTab.Tag;
                // Typing new text resets every tab to state 0; repeating the same text continues
                // from the saved states.
                ResetSearchProgress(toolStripTextBox1.Text);

                while (true)
                {
                    // Once a tab in state 3 is reached, wrap stays true for every tab after it in
                    // the same pass.
                    bool wrap = false;
                    bool found = false;

                    // Tabs are scanned from start to the end, then from 0 to start-1, so each tab
                    // is tried once per pass.
                    for (int no = start; no < tabsText.TabCount; no++)
                    {
                        if (searchProgress[no] == 3)
                        {
                            searchProgress[no] = 0;
                            wrap = true;
                        }
                        // Searches forward from the editor's current selection. With wrap true,
                        // the search also continues from the start of the text.
                        found = FindFromPosition(tabs[no], toolStripTextBox1.Text, wrap);
                        if (found)
                        {
                            searchProgress[no] = 1;
                            tabsText.SelectedIndex = no;
                            return;
                        }
                        // A tab whose earlier hit was the last one in its text is marked as
                        // passed.
                        if (searchProgress[no] == 1)
                        {
                            searchProgress[no] = 2;
                        }
                    }

                    for (int no = 0; no < start; no++)
                    {
                        if (searchProgress[no] == 3)
                        {
                            searchProgress[no] = 0;
                            wrap = true;
                        }
                        found = FindFromPosition(tabs[no], toolStripTextBox1.Text, wrap);
                        if (found)
                        {
                            searchProgress[no] = 1;
                            tabsText.SelectedIndex = no;
                            return;
                        }
                        if (searchProgress[no] == 1)
                        {
                            searchProgress[no] = 2;
                        }
                    }

                    // Passed tabs become 3 so the next pass searches them again from their
                    // beginning. For example, with three tabs, a single hit in each of tabs 0 and
                    // 2, and both passed: the states are [2,0,2], which become [3,0,3]. The next
                    // pass then wraps in tab 0 and finds its first hit.
                    bool restart = false;
                    for (int no = 0; no < searchProgress.Count; no++)
                    {
                        if (searchProgress[no] == 2)
                        {
                            searchProgress[no] = 3;
                            restart = true;
                        }
                    }

                    // No tab has ever had a hit for this text, so the search stops without
                    // changing the view.
                    if (!restart)
                    {
                        return;
                    }

                    // The restart pass begins one tab later, wrapping past the last tab back to 0.
                    start++;
                    if (start >= tabsText.TabCount)
                    {
                        start = 0;
                    }
                }
            }
        }

        void ResetSearchProgress(string text)
        {
            if (lastSearch != text)
            {
                lastSearch = text;
                for (int i = 0; i < searchProgress.Count; i++)
                {
                    searchProgress[i] = 0;
                }
            }
        }

        bool FindFromPosition(CodeEditor editor, string text, bool wrap)
        {
            // Returns null when there is no further match, which the caller treats as "move to the
            // next tab".
            Range range = editor.FindReplace.FindNext(text, wrap, SearchFlags.Empty);
            if (range == null)
            {
                return false;
            }
            // Makes every line of the match visible, for example inside a folded block, before
            // selecting it.
            for (int line = range.StartingLine.Number; line <= range.EndingLine.Number; line++)
            {
                editor.Lines[line].EnsureVisible();
            }
            range.Select();
            return true;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the menu, the toolbar with the search box, one tab holding the aml template
        /// editor, and the editor's context menu. Ctrl+C, Ctrl+A and Ctrl+G appear on both the menu
        /// and the context menu. Only the select-all toolbar button gets its click handler here, so
        /// it works before loading finishes.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.fileToolStripMenuItem = new LocalizedToolStripMenuItem();
            this.toolStripPrint = new LocalizedToolStripMenuItem();
            this.toolStripPrintPreview = new LocalizedToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripExit = new LocalizedToolStripMenuItem();
            this.editToolStripMenuItem = new LocalizedToolStripMenuItem();
            this.toolStripCopy = new LocalizedToolStripMenuItem();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripSelectAll = new LocalizedToolStripMenuItem();
            this.toolStripMenuItem3 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripGoto = new LocalizedToolStripMenuItem();
            this.helpToolStripMenuItem = new HelpMenuItem();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.toolStripButtonCopy = new ToolStripTextButton();
            this.toolStripSeparator10 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButtonSelectAll = new ToolStripTextButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButtonGoto = new ToolStripTextButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButtonFind = new ToolStripTextButton();
            this.toolStripTextBox1 = new System.Windows.Forms.ToolStripTextBox();
            this.tabsText = new System.Windows.Forms.TabControl();
            this.tab_Text = new System.Windows.Forms.TabPage();
            this.aml = new FoldingEditor();
            this.contextMenuEditor = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.contextCopy = new LocalizedToolStripMenuItem();
            this.contextSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.contextSelectAll = new LocalizedToolStripMenuItem();
            this.contextSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.contextGoto = new LocalizedToolStripMenuItem();
            this.menuStrip1.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.tabsText.SuspendLayout();
            this.tab_Text.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.aml)).BeginInit();
            this.contextMenuEditor.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileToolStripMenuItem,
            this.editToolStripMenuItem,
            this.helpToolStripMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Size = new System.Drawing.Size(829, 24);
            this.menuStrip1.TabIndex = 5;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // fileToolStripMenuItem
            // 
            this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripPrint,
            this.toolStripPrintPreview,
            this.toolStripMenuItem1,
            this.toolStripExit});
            this.fileToolStripMenuItem.Size = new System.Drawing.Size(37, 20);
            this.fileToolStripMenuItem.LanguageKey = "TEXT_FILE";
            // 
            // toolStripPrint
            // 
            this.toolStripPrint.Image = ACPI_ObjectExplorer_Images.print;
            this.toolStripPrint.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.P)));
            this.toolStripPrint.Size = new System.Drawing.Size(152, 22);
            this.toolStripPrint.LanguageKey = "TEXT_PRINT_";
            // 
            // toolStripPrintPreview
            // 
            this.toolStripPrintPreview.Image = ACPI_ObjectExplorer_Images.print_preview;
            this.toolStripPrintPreview.Size = new System.Drawing.Size(152, 22);
            this.toolStripPrintPreview.LanguageKey = "TEXT_PRINT_PREVIEW_";
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Size = new System.Drawing.Size(149, 6);
            // 
            // toolStripExit
            // 
            this.toolStripExit.Image = ACPI_ObjectExplorer_Images.exit;
            this.toolStripExit.Size = new System.Drawing.Size(152, 22);
            this.toolStripExit.LanguageKey = "TEXT_EXIT";
            // 
            // editToolStripMenuItem
            // 
            this.editToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripCopy,
            this.toolStripMenuItem2,
            this.toolStripSelectAll,
            this.toolStripMenuItem3,
            this.toolStripGoto});
            this.editToolStripMenuItem.Size = new System.Drawing.Size(39, 20);
            this.editToolStripMenuItem.LanguageKey = "TEXT_EDIT";
            // 
            // toolStripCopy
            // 
            this.toolStripCopy.Image = ACPI_ObjectExplorer_Images.copy;
            this.toolStripCopy.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.C)));
            this.toolStripCopy.Size = new System.Drawing.Size(173, 22);
            this.toolStripCopy.LanguageKey = "TEXT_COPY";
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.Size = new System.Drawing.Size(170, 6);
            // 
            // toolStripSelectAll
            // 
            this.toolStripSelectAll.Image = ACPI_ObjectExplorer_Images.select_all;
            this.toolStripSelectAll.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.A)));
            this.toolStripSelectAll.Size = new System.Drawing.Size(173, 22);
            this.toolStripSelectAll.LanguageKey = "TEXT_SELECT_ALL";
            // 
            // toolStripMenuItem3
            // 
            this.toolStripMenuItem3.Size = new System.Drawing.Size(170, 6);
            // 
            // toolStripGoto
            // 
            this.toolStripGoto.Image = ACPI_ObjectExplorer_Images.goto_line;
            this.toolStripGoto.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.G)));
            this.toolStripGoto.Size = new System.Drawing.Size(173, 22);
            this.toolStripGoto.LanguageKey = "ACPI_CLASS_EDITOR_GOTO_LINE";
            // 
            // helpToolStripMenuItem
            // 
            this.helpToolStripMenuItem.Size = new System.Drawing.Size(44, 20);
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripButtonCopy,
            this.toolStripSeparator10,
            this.toolStripButtonSelectAll,
            this.toolStripSeparator1,
            this.toolStripButtonGoto,
            this.toolStripSeparator2,
            this.toolStripButtonFind,
            this.toolStripTextBox1});
            this.toolStrip1.Location = new System.Drawing.Point(0, 24);
            this.toolStrip1.Size = new System.Drawing.Size(829, 25);
            this.toolStrip1.TabIndex = 7;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // toolStripButtonCopy
            // 
            this.toolStripButtonCopy.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonCopy.Image = ACPI_ObjectExplorer_Images.copy;
            this.toolStripButtonCopy.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonCopy.Size = new System.Drawing.Size(23, 22);
            this.toolStripButtonCopy.DisplayText = "Copy (Ctrl+C)";
            // 
            // toolStripSeparator10
            // 
            this.toolStripSeparator10.Size = new System.Drawing.Size(6, 25);
            // 
            // toolStripButtonSelectAll
            // 
            this.toolStripButtonSelectAll.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonSelectAll.Image = ACPI_ObjectExplorer_Images.select_all;
            this.toolStripButtonSelectAll.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonSelectAll.Size = new System.Drawing.Size(23, 22);
            this.toolStripButtonSelectAll.TextKey = "TEXT_SELECT_ALL_SHORTCUT";
            this.toolStripButtonSelectAll.Click += new System.EventHandler(this.toolStripButtonSelectAll_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // toolStripButtonGoto
            // 
            this.toolStripButtonGoto.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonGoto.Image = ACPI_ObjectExplorer_Images.goto_line;
            this.toolStripButtonGoto.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonGoto.Size = new System.Drawing.Size(23, 22);
            this.toolStripButtonGoto.TextKey = "ACPI_CLASS_EDITOR_GOTO_LINE_SHORTCUT";
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 25);
            // 
            // toolStripButtonFind
            // 
            this.toolStripButtonFind.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonFind.Image = ACPI_ObjectExplorer_Images.search;
            this.toolStripButtonFind.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonFind.Size = new System.Drawing.Size(23, 22);
            this.toolStripButtonFind.TextKey = "TEXT_SEARCH";
            // 
            // toolStripTextBox1
            // 
            this.toolStripTextBox1.Size = new System.Drawing.Size(200, 25);
            // 
            // tabsText
            // 
            this.tabsText.Controls.Add(this.tab_Text);
            this.tabsText.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabsText.Location = new System.Drawing.Point(0, 49);
            this.tabsText.SelectedIndex = 0;
            this.tabsText.Size = new System.Drawing.Size(829, 435);
            this.tabsText.TabIndex = 8;
            // 
            // tab_Text
            // 
            this.tab_Text.BackColor = System.Drawing.Color.White;
            this.tab_Text.Controls.Add(this.aml);
            this.tab_Text.Location = new System.Drawing.Point(4, 22);
            this.tab_Text.Padding = new System.Windows.Forms.Padding(3);
            this.tab_Text.Size = new System.Drawing.Size(821, 409);
            this.tab_Text.TabIndex = 0;
            this.tab_Text.Text = "tabPage1";
            this.tab_Text.UseVisualStyleBackColor = true;
            // 
            // aml
            // 
            this.aml.Caret.BlinkRate = 500;
            this.aml.ConfigurationManager.Language = "aml";
            this.aml.ContextMenuStrip = this.contextMenuEditor;
            this.aml.Dock = System.Windows.Forms.DockStyle.Fill;
            this.aml.Folding.Flags = ((ScintillaNet.FoldFlag)(160));
            this.aml.Folding.FoldComment = true;
            this.aml.Folding.FoldOnOpen = false;
            this.aml.Folding.FoldPreprocessor = true;
            this.aml.Folding.IsEnabled = false;
            this.aml.Font = new System.Drawing.Font("Courier New", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.aml.Indentation.BackspaceUnindents = true;
            this.aml.Indentation.TabIndents = false;
            this.aml.Indentation.TabWidth = 4;
            this.aml.Indentation.UseTabs = false;
            this.aml.IsBraceMatching = true;
            this.aml.Location = new System.Drawing.Point(3, 3);
            this.aml.Margins.Margin0.Width = 24;
            this.aml.Margins.Margin1.IsMarkerMargin = false;
            this.aml.Margins.Margin1.Width = 0;
            this.aml.Margins.Margin2.IsClickable = false;
            this.aml.Margins.Margin2.IsFoldMargin = false;
            this.aml.Margins.Margin2.Width = 16;
            this.aml.Printing.PageSettings.FontMagnification = ((short)(-4));
            this.aml.Printing.PageSettings.Margins = new System.Drawing.Printing.Margins(10, 10, 10, 10);
            this.aml.Selection.BackColorUnfocused = System.Drawing.SystemColors.Highlight;
            this.aml.Size = new System.Drawing.Size(815, 403);
            this.aml.Styles.BraceBad.FontName = "Verdana";
            this.aml.Styles.BraceLight.FontName = "Verdana";
            this.aml.Styles.ControlChar.FontName = "Verdana";
            this.aml.Styles.Default.FontName = "Verdana";
            this.aml.Styles.IndentGuide.FontName = "Verdana";
            this.aml.Styles.LastPredefined.FontName = "Verdana";
            this.aml.Styles.LineNumber.FontName = "Verdana";
            this.aml.Styles.Max.FontName = "Verdana";
            this.aml.TabIndex = 8;
            // 
            // contextMenuEditor
            // 
            this.contextMenuEditor.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.contextCopy,
            this.contextSeparator1,
            this.contextSelectAll,
            this.contextSeparator2,
            this.contextGoto});
            this.contextMenuEditor.Size = new System.Drawing.Size(174, 104);
            // 
            // contextCopy
            // 
            this.contextCopy.Image = ACPI_ObjectExplorer_Images.copy;
            this.contextCopy.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.C)));
            this.contextCopy.Size = new System.Drawing.Size(173, 22);
            this.contextCopy.LanguageKey = "TEXT_COPY";
            // 
            // contextSeparator1
            // 
            this.contextSeparator1.Size = new System.Drawing.Size(170, 6);
            // 
            // contextSelectAll
            // 
            this.contextSelectAll.Image = ACPI_ObjectExplorer_Images.select_all;
            this.contextSelectAll.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.A)));
            this.contextSelectAll.Size = new System.Drawing.Size(173, 22);
            this.contextSelectAll.LanguageKey = "TEXT_SELECT_ALL";
            // 
            // contextSeparator2
            // 
            this.contextSeparator2.Size = new System.Drawing.Size(170, 6);
            // 
            // contextGoto
            // 
            this.contextGoto.Image = ACPI_ObjectExplorer_Images.goto_line;
            this.contextGoto.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.G)));
            this.contextGoto.Size = new System.Drawing.Size(173, 22);
            this.contextGoto.LanguageKey = "ACPI_CLASS_EDITOR_GOTO_LINE";
            // 
            // AcpiTablesForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(829, 484);
            this.Controls.Add(this.tabsText);
            this.Controls.Add(this.toolStrip1);
            this.Controls.Add(this.menuStrip1);
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "AcpiTables";
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.tabsText.ResumeLayout(false);
            this.tab_Text.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.aml)).EndInit();
            this.contextMenuEditor.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
