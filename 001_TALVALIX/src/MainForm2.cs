/*
 * Loads ACPI source text from the backend's path state, shows it in a source editor beside an
 * object tree, and wires toolbar buttons for expand/collapse, hex/decimal display, code folding,
 * text search, the tables window and a method editor. OnLoad shows a wait form and runs
 * init_ACPI_ObjectExplorer, which builds the source text, initializes the tree and editor with
 * their cross-selection handlers detached, then fills both views with method name/code pairs. The
 * toolbar handlers are attached, and is_opened is set, only when loading succeeded. The static
 * Instance and FormType are set in the constructor and cleared by freeResources when the form
 * closes.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Threading;
using System.Windows.Forms;

#endregion

namespace TALVALIX
{
    public partial class MainForm2 : MainForm
    {
        /// <summary>
        /// True only after a successful OnLoad and false again once closing starts; it gates
        /// init_ACPI_ObjectExplorer_Methods and the method editor's closed handler.
        /// </summary>
        private bool is_opened;
        /// <summary>
        /// Re-entry guard: a call to init_ACPI_ObjectExplorer_Methods that arrives while
        /// UpdateValues is still running returns at once.
        /// </summary>
        private bool init_locker;
        /// <summary>
        /// Decides the next expand/collapse-all click: false means the next click collapses.
        /// change_hex_dec_button resets it to false, so the first click always collapses.
        /// </summary>
        private bool expand_collapse_buttom_logical_value;
        private bool expand_collapse_acpi_bin_code_bool;
        /// <summary>
        /// True while the tree shows hexadecimal numbers; reset to false on load.
        /// </summary>
        private bool NumberBase_logical_value;
        private bool show_or_hide_hex_CODE_bool;
        private bool expand_collapse_hex_code_bool;
        /// <summary>
        /// The single open method editor, or null; a second click activates it instead of creating
        /// another one.
        /// </summary>
        private garvetraMethodEditor acpi_aml_method_editor;
        private bool acpi_aml_method_show_editor_bool;

        /// <summary>
        /// Flat list alternating name then code: index 2k holds a name and 2k+1 holds its code. It
        /// is null when the backend lists are unavailable or after the editor asked for a
        /// recompile.
        /// </summary>
        public List<string> pairNames;
        /// <summary>
        /// Byte data that goes with pairNames; it is cleared together with pairNames.
        /// </summary>
        public List<byte[]> pairData;

        public bool IsOpened
        {
            get { return is_opened; }
        }

        #region user defined properties

        /// <summary>
        /// Holds one entry per line of the combined text. Each table adds its split lines plus one
        /// "\r\n" entry that stands for the blank separator line.
        /// </summary>
        public List<string> sourceLines = new List<string>(0);
        /// <summary>
        /// Index in sourceLines where each table starts, parallel to sourceNames.
        /// </summary>
        public List<int> lineOffsets = new List<int>(0);

        public List<string> sourceNames = new List<string>(0);

        /// <summary>
        /// "\r\n" is listed first so a CRLF pair is consumed as one break, instead of as "\r" then
        /// "\n" with an extra empty line between them.
        /// </summary>
        private string[] seperator_new_line = new string[] { "\r\n", "\r", "\n" };
        /// <summary>
        /// Fold state of the editor: Alternate after ApplyFoldState(1), Primary after all folds are
        /// expanded; None counts as not Alternate.
        /// </summary>
        public ViewMode languageMode = ViewMode.Primary;

        public enum ViewMode { None = 0, Alternate = 1, Primary = 2 }

        public static Type FormType;
        public static MainForm2 Instance;

        #endregion

        #region ctor && init

        /// <summary>
        /// Initializes a new instance of the <see cref="MainForm2"/> class.
        /// </summary>
        public MainForm2()
        {
            // Set before InitializeComponent and later handed to the tree and editor Initialize
            // calls; freeResources nulls it again.
            Instance = this;
            FormType = GetType();

            InitializeComponent();
            Icon = ProgramHostForm.WindowIcon;

            Text = Translation.Translate("ACPI_OBJECT_EXPLORER");

            // The window is 40 pixels smaller than the primary working area in each direction; for
            // example, a 1920x1040 area gives a 1880x1000 form.
            Rectangle my_working_area = Screen.PrimaryScreen.WorkingArea;

            Height = my_working_area.Height - 40;
            Width = my_working_area.Width - 40;

            // Puts the splitter at about 45% of the width using integer division: 1880/2 - 1880/20
            // = 940 - 94 = 846.
            acpi_information_split_container.SplitterDistance = (Width / 2) - (Width / 20);
        }

        /// <summary>
        /// init all ACPI_ObjectExplorer methods
        /// </summary>
        public void init_ACPI_ObjectExplorer_Methods()
        {
            if(is_opened)
            {
                if(init_locker)
                    return;
                init_locker = true;
                sourceCodeTreeListView1.UpdateValues();
                init_locker = false;
            }
        }

        /// <summary>
        /// fire when the user load the ACPI_ObjectExplorer
        /// </summary>
        /// <param name="e"></param>
        protected override void OnLoad(EventArgs e)
        {
            // The wait form is shown and the message queue pumped so it can paint before the
            // blocking load runs.
            base.OnLoad(e);

            ClassGeneratorWaitForm loading_form = new ClassGeneratorWaitForm();
            loading_form.Show(this);
            Application.DoEvents();
            SuspendLayout();

            // init returns true on failure, so is_opened stays false if nothing loaded; in that
            // case no toolbar handlers are attached and both checkboxes are disabled.
            if(!init_ACPI_ObjectExplorer())
                is_opened = true;

            ResumeLayout(true);

            loading_form.Close();
            loading_form.Dispose();

            this.BringToFront();
            Windowing.WindowHost.Activate(this);
        }

        /// <summary>
        /// fire when the user close the ACPI_ObjectExplorer
        /// </summary>
        /// <param name="e"></param>
        protected override void OnClosing(CancelEventArgs e)
        {
            // Cleared before the editor is closed, so the editor's FormClosed handler sees a
            // closing form and returns without writing its lists back.
            is_opened = false;
            close_AcpiAmlMethodEditor();

            base.OnClosing(e);

            // Runs after base.OnClosing; it releases both views and nulls the statics and line
            // lists.
            freeResources();
        }

        #endregion

        #region private methods

        /// <summary>
        /// loads the data and prepares the toolbars; returns true if nothing could be loaded
        /// </summary>
        private bool init_ACPI_ObjectExplorer()
        {
            bool load_failed = get_ACPI_OE_Data_From_ACPI_Loader();

            // Both run whether or not loading failed: on failure they hide the buttons and disable
            // the checkboxes instead of configuring them.
            change_hex_dec_button(load_failed);
            change_split_container_controls(load_failed);

            if(!load_failed)
                add_events_after_init_ACPI_ObjectExplorer_Methods();

            return (load_failed);
        }

        /// <summary>
        /// Returns true when get_source_code yields null; otherwise both views are initialized.
        /// </summary>
        private bool get_ACPI_OE_Data_From_ACPI_Loader()
        {
            bool load_failed = false;

            string source_code = get_source_code();

            if(source_code != null)
            {
                // Handlers stay detached while both views are filled, so selection events raised
                // during loading do not bounce between tree and editor.
                // copyMethods_and_MethodNames relies on this, because its initial-load path does
                // not detach them itself.
                sourceCodeTreeListView1.DetachHandlers();
                aml_code_scintilla.UnsubscribeSelection();

                // Each view receives the other, so both must exist before either is used; the tree
                // is given its context menu here.
                sourceCodeTreeListView1.Initialize(Instance, aml_code_scintilla, acpi_treeview_context_menu_strip);
                aml_code_scintilla.Initialize(Instance, sourceCodeTreeListView1, source_code);

                copyMethods_and_MethodNames();

                // Pending messages queued by the loading are processed before the handlers are
                // re-attached, so they are not delivered to the live handlers.
                Application.DoEvents();
                System.Threading.Thread.Sleep(0);
                Application.DoEvents();

                sourceCodeTreeListView1.AttachHandlers();
                aml_code_scintilla.SubscribeSelection();
            }
            else
            {
                load_failed = true;
            }

            return (load_failed);
        }

        private void change_hex_dec_button(bool load_failed)
        {
            acpi_explorer_expand_collapse_all_nhc_ToolStripButton.Visible = !load_failed;
            expand_collapse_buttom_logical_value = false;

            show_hex_or_dec_nhc_ToolStripButton.Visible = !load_failed;
            // Resets the button to offer hexadecimal, matching NumberBase_logical_value = false.
            show_hex_or_dec_nhc_ToolStripButton.Image = ACPI_ObjectExplorer_Images.hex;
            show_hex_or_dec_nhc_ToolStripButton.TextKey = "ACPI_OBJECT_EXPLORER_SHOW_HEXADECIMAL";
            NumberBase_logical_value = false;
        }

        private void change_split_container_controls(bool load_failed)
        {
            if(load_failed)
            {
                acpi_explorer_refresh_on_selected_item_nhc_SmartCheckBox.Enabled = false;
                acpi_explorer_auto_refresh_nhc_SmartCheckBox.Enabled = false;
            }
            else
            {
                // On success the tree takes its refresh flags from the checkboxes' current checked
                // state.
                sourceCodeTreeListView1.AutoCheck = acpi_explorer_refresh_on_selected_item_nhc_SmartCheckBox.Content.Checked;
                sourceCodeTreeListView1.ForceUpdate = acpi_explorer_auto_refresh_nhc_SmartCheckBox.Content.Checked;
            }
        }

        /// <summary>
        /// Free all resouces hold by the ACPI_ObjectExplorer instance
        /// </summary>
        private void freeResources()
        {
            // Each member is nulled after release, so a second call skips it.
            if(sourceCodeTreeListView1 != null)
            {
                sourceCodeTreeListView1.Release();
                sourceCodeTreeListView1 = null;
            }

            if(aml_code_scintilla != null)
            {
                aml_code_scintilla.Release();
                aml_code_scintilla = null;
            }

            FormType = null;
            Instance = null;

            sourceLines = null;
            lineOffsets = null;

            sourceNames = null;
        }

        /// <summary>
        /// builds the source code of the current opened table (or of the file, if no table lists are available)
        /// </summary>
        private string get_source_code()
        {
            List<string> names = null;
            List<string> codes = null;

            // First source is the per-table lists; they are used only when the call succeeds and
            // at least one name is returned. codes is indexed with the same indexes as names.
            if(Backend.Connection.Accessors.ConfigStore.PathState.TryGetStateLists(true, ref names, ref codes) &&
               names != null && names.Count > 0)
            {
                sourceNames = names;

                // Sum of the stripped code lengths plus two characters per table, used as the
                // StringBuilder's starting capacity.
                int total_length = 0;
                for(int m = 0; m < names.Count; m++)
                {
                    // Each code is replaced in place in the list returned by the backend.
                    codes[m] = remove_header(codes[m]);
                    total_length += codes[m].Length + "\r\n".Length;
                }

                lineOffsets.Clear();
                StringBuilder source_code_sb = new StringBuilder(total_length);
                sourceLines.Clear();

                for(int y = 0; y < names.Count; y++)
                {
                    // The start line is recorded before the table's lines are added. Example:
                    // table 0 is "A\r\nB", so the text becomes "A\r\nB\r\n\r\n" and sourceLines
                    // gets A, B, "\r\n". Table 1 therefore starts at offset 3, which is also its
                    // line in the text.
                    lineOffsets.Add(sourceLines.Count);
                    source_code_sb.Append(codes[y]);
                    source_code_sb.Append("\r\n");
                    source_code_sb.Append("\r\n");

                    string[] split_code = codes[y].Split(seperator_new_line, StringSplitOptions.None);
                    sourceLines.AddRange(split_code);
                    sourceLines.Add("\r\n");
                }

                return (source_code_sb.ToString());
            }

            string path = null;
            if(!Backend.Connection.Accessors.ConfigStore.PathState.TryGetPath(ref path))
                return (null);

            sourceNames.Clear();
            sourceNames.Add("DSDT");
            lineOffsets.Clear();
            lineOffsets.Add(0);

            // sourceLines is replaced by the reader's list; a null result means loading failed.
            sourceLines = FileReader.ReadAllLines(path);
            if(sourceLines == null)
                return (null);

            return (string.Join("\r\n", sourceLines.ToArray()));
        }

        /// <summary>
        /// cuts off everything in front of the first comment
        /// </summary>
        private string remove_header(string code)
        {
            int comment_start = TextUtils.IndexOf(code, "/*");

            if(comment_start <= 0)
                return (code);

            return (code.Substring(comment_start, code.Length - comment_start));
        }

        /// <summary>
        /// copy methods and the methodnames from the current openend table to this class
        /// </summary>
        private void copyMethods_and_MethodNames()
        {
            List<string> names = null;
            List<string> codes = null;

            // pairData is filled by reference together with the name and code lists. All three
            // must be non-null for the pairs to be used.
            if(Backend.Connection.Accessors.ConfigStore.PathState.TryGetLists(ref names, ref codes, ref pairData) &&
               names != null && codes != null && pairData != null)
            {
                // Interleaves the two lists: names [A, B] and codes [a, b] become [A, a, B, b].
                pairNames = new List<string>(0);

                for(int i = 0; i < names.Count; i++)
                {
                    pairNames.Add(names[i]);
                    pairNames.Add(codes[i]);
                }

                add_all_methods_and_names_to_all_views(true);
                return;
            }

            // Both are cleared when the lists are unavailable, so the method editor is later built
            // with null.
            pairNames = null;
            pairData = null;
        }

        #endregion

        #region private methods 2

        private void add_events_after_init_ACPI_ObjectExplorer_Methods()
        {
            // These handlers are attached only after a successful load, which is the only path
            // that calls this method.
            acpi_explorer_expand_collapse_all_nhc_ToolStripButton.Click += AOE_expand_collapse_bin_code;
            show_hex_or_dec_nhc_ToolStripButton.Click += AOE_show_hex_or_dec;

            expand_collapse_hex_nhc_ToolStripButton.Click += AOE_expand_collapse_hex_code;
            search_in_hex_nhc_ToolStripButton.Click += AOE_search_in_hex;
            toolStripTextBox1.KeyPress += AOE_search_in_hex_if_enter_pressed;

            acpi_tables_nhc_ToolStripButton.Click += AOE_show_acpi_tables;

            acpi_explorer_refresh_on_selected_item_nhc_SmartCheckBox.Content.CheckedChanged += AOE_choose_refresh_mode;
            acpi_explorer_auto_refresh_nhc_SmartCheckBox.Content.CheckedChanged += AOE_Auto_Refresh;
        }

        private void AOE_expand_collapse_bin_code(object AOE, EventArgs COOL)
        {
            // Guard so a click arriving while the previous one is still expanding or refreshing is
            // ignored.
            if (!expand_collapse_acpi_bin_code_bool)
            {
                expand_collapse_acpi_bin_code_bool = true;
                if (expand_collapse_buttom_logical_value)
                {
                    sourceCodeTreeListView1.ExpandAll();
                    expand_collapse_buttom_logical_value = false;
                }
                else
                {
                    sourceCodeTreeListView1.CollapseAll();
                    expand_collapse_buttom_logical_value = true;
                }
                // Refreshes tree values after the expand or collapse; this is a no-op unless the
                // form is open.
                init_ACPI_ObjectExplorer_Methods();
                expand_collapse_acpi_bin_code_bool = false;
            }
        }

        private void AOE_show_hex_or_dec(object AOE, EventArgs COOL)
        {
            if (!show_or_hide_hex_CODE_bool)
            {
                show_or_hide_hex_CODE_bool = true;
                // Flips the display base: the button then offers the other base, and the tree's
                // HexMode follows the new value.
                if (NumberBase_logical_value)
                {
                    show_hex_or_dec_nhc_ToolStripButton.Image = ACPI_ObjectExplorer_Images.hex;
                    show_hex_or_dec_nhc_ToolStripButton.TextKey = "ACPI_OBJECT_EXPLORER_SHOW_HEXADECIMAL";
                    sourceCodeTreeListView1.HexMode = false;
                    NumberBase_logical_value = false;
                }
                else
                {
                    show_hex_or_dec_nhc_ToolStripButton.Image = ACPI_ObjectExplorer_Images.dec;
                    show_hex_or_dec_nhc_ToolStripButton.TextKey = "ACPI_OBJECT_EXPLORER_SHOW_DECIMAL";
                    sourceCodeTreeListView1.HexMode = true;
                    NumberBase_logical_value = true;
                }
                init_ACPI_ObjectExplorer_Methods();
                show_or_hide_hex_CODE_bool = false;
            }
        }

        private void AOE_expand_collapse_hex_code(object AOE, EventArgs COOL)
        {
            if (!expand_collapse_hex_code_bool)
            {
                expand_collapse_hex_code_bool = true;
                // Toggles the folding mode: any state other than Alternate switches to Alternate
                // and applies fold state 1; Alternate switches back to Primary and expands every
                // fold.
                if (languageMode != ViewMode.Alternate)
                {
                    languageMode = ViewMode.Alternate;
                    aml_code_scintilla.ApplyFoldState(1);
                }
                else
                {
                    languageMode = ViewMode.Primary;
                    aml_code_scintilla.ExpandAllFolds();
                }
                expand_collapse_hex_code_bool = false;
            }
        }

        private void AOE_search_in_hex(object AOE, EventArgs COOL)
        {
            // Empty search text does nothing; otherwise an info message is shown when
            // FindAndReveal reports no match.
            if (toolStripTextBox1.Text != "")
            {
                bool found = aml_code_scintilla.FindAndReveal(toolStripTextBox1.Text);
                if (!found)
                    Translation.Messages.ShowInfo("ACPI_OBJECT_EXPLORER_SEARCH_TEXT_NOT_FOUND",
                                         Translation.Messages.TextMode.ResourceKey);
            }
        }

        private void AOE_search_in_hex_if_enter_pressed(object AOE, KeyPressEventArgs e)
        {
            // Both arguments are passed as null because the search handler does not read them.
            if (e.KeyChar == 13)
            {
                //pressed "enter"
                AOE_search_in_hex(null, null);
            }
        }

        private void AOE_show_acpi_tables(object AOE, EventArgs COOL)
        {
            // Only one tables window is kept: a new one is created when none is active, otherwise
            // the existing bound form is activated.
            if (!AcpiTablesForm.Helper.IsActive)
            {
                AcpiTablesForm acpi_tables_form = new AcpiTablesForm(this);
                acpi_tables_form.Show(this);
                acpi_tables_form.BringToFront();
                return;
            }

            Windowing.WindowHost.Activate(AcpiTablesForm.Helper.BoundForm);
        }

        private void AOE_show_AcpiAmlMethodEditor(object AOE, EventArgs COOL)
        {
            if (!acpi_aml_method_show_editor_bool)
            {
                acpi_aml_method_show_editor_bool = true;

                // The current pairNames, possibly null, are handed to the new editor; the
                // FormClosed subscription lets the editor's results flow back.
                if (acpi_aml_method_editor == null)
                {
                    acpi_aml_method_editor = new garvetraMethodEditor(pairNames);
                    acpi_aml_method_editor.FormClosed += AOE_handle_opened_aml_method_editors;
                    acpi_aml_method_editor.Show(this);
                    acpi_aml_method_editor.BringToFront();
                }
                else
                {
                    Windowing.WindowHost
                        .
                        Activate(
                            acpi_aml_method_editor);
                }

                acpi_aml_method_show_editor_bool = false;
            }
        }

        /// <summary>
        /// AcpiAmlMethodEditor on closing 
        /// </summary>
        /// <param name="AOE"></param>
        /// <param name="COOL"></param>
        private void AOE_handle_opened_aml_method_editors(object AOE, FormClosedEventArgs COOL)
        {
            // Does nothing while the form is closing or when no editor is held.
            if (!is_opened || acpi_aml_method_editor == null)
                return;

            // A recompile request wins over returned names: it drops the local pairs. Otherwise
            // the editor's names and bytes are adopted, split back into names (even indexes) and
            // codes (odd indexes), and written to the backend; a failed write clears both.
            if (acpi_aml_method_editor.MethodNames != null ||
                (acpi_aml_method_editor.NeedsRecompile && pairNames != null))
            {
                if (acpi_aml_method_editor.NeedsRecompile)
                {
                    pairNames = null;
                    pairData = null;
                }
                else
                {
                    pairNames = acpi_aml_method_editor.MethodNames;
                    pairData = acpi_aml_method_editor.MethodBytes;

                    List<string> names = new List<string>(0);
                    List<string> codes = new List<string>(0);

                    // Assumes pairNames has an even count, as built in
                    // copyMethods_and_MethodNames.
                    for (int i = 0; i < pairNames.Count; i += 2)
                    {
                        names.Add(pairNames[i]);
                        codes.Add(pairNames[i + 1]);
                    }

                    if (!Backend.Connection.Accessors.ConfigStore.PathState.TrySetLists(names, codes, pairData))
                    {
                        pairNames = null;
                        pairData = null;
                    }
                }

                // The current method field selection is cleared before both views are reloaded
                // with handlers detached.
                ACPI_AML_Auto_Refresh.INSTANCE.setCurrentOpenedACPIAmlMethodFields(null);
                add_all_methods_and_names_to_all_views(false);
            }

            // Reached whenever the guard passes, so the next button click builds a fresh editor.
            acpi_aml_method_editor.Dispose();
            acpi_aml_method_editor = null;
        }

        private void close_AcpiAmlMethodEditor()
        {
            if (acpi_aml_method_editor != null)
            {
                // Close raises FormClosed; when called from OnClosing, is_opened is already false,
                // so the handler returns early.
                acpi_aml_method_editor.Close();
                acpi_aml_method_editor = null;
            }
        }

        private void AOE_choose_refresh_mode(object AOE, EventArgs COOL)
        {
            sourceCodeTreeListView1.AutoCheck = acpi_explorer_refresh_on_selected_item_nhc_SmartCheckBox.Content.Checked;
        }

        private void AOE_Auto_Refresh(object AOE, EventArgs COOL)
        {
            // Turning auto-refresh on needs confirmation; answering No unchecks the box and
            // returns without changing ForceUpdate here.
            if (acpi_explorer_auto_refresh_nhc_SmartCheckBox.Content.Checked)
            {
                #region start_auto_refresh
                Translation.DialogResult2 AKD = Translation.Messages.ShowWarning
                    (
                    "ACPI_OBJECT_EXPLORER_AUTO_REFRESH_WARNING",
                    Translation.Messages.TextMode.ResourceKey,
                    Translation.ButtonSet.YesNo,
                    Translation.DefaultButton.Button2
                    );
                if (AKD == Translation.DialogResult2.No)
                {
                    acpi_explorer_auto_refresh_nhc_SmartCheckBox.Content.Checked = false;
                    return;
                }
                #endregion
            }

            // Reached when the box is unchecked or when the warning was confirmed with Yes.
            sourceCodeTreeListView1.ForceUpdate = acpi_explorer_auto_refresh_nhc_SmartCheckBox.Content.Checked;
        }

        /// <summary>
        /// fills the tree and the source code view with the methods and their names
        /// </summary>
        private void add_all_methods_and_names_to_all_views(bool initial_load)
        {
            // The editor fills line_numbers while loading the pairs, and the tree uses them to tie
            // each node to its line in the editor.
            int[] line_numbers = null;

            // The initial load skips the detach/refresh steps because
            // get_ACPI_OE_Data_From_ACPI_Loader has already detached the handlers around it.
            if (initial_load)
            {
                aml_code_scintilla.LoadLines(pairNames, ref line_numbers);
                sourceCodeTreeListView1.LoadNodes(pairNames, line_numbers);
                return;
            }

            // Later reloads detach and re-attach the handlers themselves, pumping messages in
            // between as during the first load.
            sourceCodeTreeListView1.DetachHandlers();
            aml_code_scintilla.UnsubscribeSelection();

            aml_code_scintilla.LoadLines(pairNames, ref line_numbers);
            sourceCodeTreeListView1.LoadNodes(pairNames, line_numbers);

            aml_code_scintilla.Refresh();
            sourceCodeTreeListView1.Refresh();

            Application.DoEvents();
            Thread.Sleep(0);
            Application.DoEvents();

            sourceCodeTreeListView1.AttachHandlers();
            aml_code_scintilla.SubscribeSelection();
        }

        #endregion
    }
}
