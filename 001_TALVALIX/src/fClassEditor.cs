/*
 * Windows Forms dialog for editing, saving and compiling C# class sources that call ACPI wrapper
 * functions. It is built on a ScintillaNet folding editor above a message area with error, warning
 * and output tabs. Menus, context menu and toolbar all route to the same helper methods, so a
 * behaviour change belongs in those helpers, not in the handlers. Opening goes through
 * openFileForEdit, whose FilePath setter refreshes className and classModified from
 * ClassDocument.Current; those two fields decide whether compiling uses a temporary copy and
 * whether closing offers to load the changed class. Compiling saves the text silently, hands
 * source and assembly paths to the session state, and fills the lists with CompilerError objects
 * that list clicks use to place the caret. Folding is driven by hand: lines starting with #region
 * are collapsed or expanded recursively, and findClass scans brace depth to find a class
 * declaration inside a region.
 */
using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;


namespace TALVALIX
{
    /// <summary>
    /// This is ACPI class editor main dialog
    /// </summary>
    public class fClassEditor : MainForm
    {
        // private const members
        private const string iconProperty = "public const int icon = ";

        #region C# Class Definitions

        #region class C# strings
        /// <summary>
        /// Holds paired strings for the insert-function menus. Each Signature is the menu text
        /// naming an ACPI wrapper call, and the matching Snippet is the code inserted at the caret.
        /// populateCSharpMethodMenu pairs them, so a new template needs both members and its own
        /// pair of insertCsharpMethodItem calls. Most snippets start with Environment.NewLine so
        /// the code begins on a fresh line below the caret, and AddCodeIndentCSharp then indents
        /// every line after a line break to the caret column.
        /// </summary>
        private static class TemplateStrings
        {
            // Methods
            public static class CallTemplates
            {
                // Bool ACPI.METHOD.Call(string method);
                public static readonly string CallReadSignature = "bool ACPI.METHOD.Call(string method);";
                /// <summary>
                /// Quoted question marks are left in the inserted code for the user to replace. The
                /// bool outcome lands in a local named result, the same name every snippet uses.
                /// </summary>
                public static readonly string CallReadSnippet = Environment.NewLine + @"bool result = ACPI.METHOD.Call(""?"");" + Environment.NewLine;
                // Bool ACPI.METHOD.Call(string method, int[] inArg, int inArgCount, ref int[] outArg, int outArgCount);
                public static readonly string CallWithArgsSignature = "bool ACPI.METHOD.Call(string method, int[] inArg, int inArgCount, ref int[] outArg, int outArgCount);";
                /// <summary>
                /// Declares two-element input and output arrays and passes their Length values as
                /// the counts, so the count arguments keep matching the arrays when either array is
                /// resized by hand.
                /// </summary>
                public static readonly string CallWithArgsSnippet = Environment.NewLine + "int[] inArg = { 0, 0 };" + Environment.NewLine + "int[] outArg = new int[2];" + Environment.NewLine + @"bool result = ACPI.METHOD.Call(""?"", inArg, inArg.Length, ref outArg, outArg.Length);" + Environment.NewLine;
                // Bool ACPI.METHOD.GetValue(string method, ref int value);
                public static readonly string GetValueSignature = "bool ACPI.METHOD.GetValue(string method, ref int value);";
                /// <summary>
                /// The value local is declared and zeroed before the call because it is passed by
                /// ref, and C# requires a ref argument to be definitely assigned.
                /// </summary>
                public static readonly string GetValueSnippet = Environment.NewLine + "int value = 0;" + Environment.NewLine + @"bool result = ACPI.METHOD.GetValue(""?"", ref value);" + Environment.NewLine;
                // Bool ACPI.METHOD.SetValue(string method, int value);
                public static readonly string SetValueSignature = "bool ACPI.METHOD.SetValue(string method, int value);";
                /// <summary>
                /// Passes 0 as the value to write; the user replaces both the placeholder name and
                /// the value.
                /// </summary>
                public static readonly string SetValueSnippet = Environment.NewLine + @"bool result = ACPI.METHOD.SetValue(""?"", 0);" + Environment.NewLine;
                // Bool ACPI.METHOD.SetValueWithReturn(string method, int value, ref int returnValue);
                public static readonly string SetValueWithReturnSignature = "bool ACPI.METHOD.SetValueWithReturn(string method, int value, ref int returnValue);";
                /// <summary>
                /// returnValue is initialised for the same ref rule as in GetValueSnippet, and the
                /// value written is 0.
                /// </summary>
                public static readonly string SetValueWithReturnSnippet = Environment.NewLine + "int returnValue = 0;" + Environment.NewLine + @"bool result = ACPI.METHOD.SetValueWithReturn(""?"", 0, ref returnValue);" + Environment.NewLine;
            }

            // NAMEs
            public static class NameTemplates
            {
                // Bool ACPI.NAME.Read(string name, ref int value);
                public static readonly string ReadNameSignature = "bool ACPI.NAME.Read(string name, ref int value);";
                /// <summary>
                /// The value local is zeroed first because it is passed by ref to Read.
                /// </summary>
                public static readonly string ReadNameSnippet = Environment.NewLine + "int value = 0;" + Environment.NewLine + @"bool result = ACPI.NAME.Read(""?"", ref value);" + Environment.NewLine;
                // Bool ACPI.NAME.Write(string name, int value);
                public static readonly string WriteNameSignature = "bool ACPI.NAME.Write(string name, int value);";
                /// <summary>
                /// Writes 0 to the placeholder name; no local is needed since nothing is passed by
                /// ref.
                /// </summary>
                public static readonly string WriteNameSnippet = Environment.NewLine + @"bool result = ACPI.NAME.Write(""?"", 0);" + Environment.NewLine;
                // Bool ACPI.NAME.Read(string method, string name, ref int value);
                public static readonly string ReadNameMethodSignature = "bool ACPI.NAME.Read(string method, string name, ref int value);";
                /// <summary>
                /// This overload has two placeholders: a doubled question mark for the method
                /// string and a single one for the name, in the argument order of the signature
                /// above.
                /// </summary>
                public static readonly string ReadNameMethodSnippet = Environment.NewLine + "int value = 0;" + Environment.NewLine + @"bool result = ACPI.NAME.Read(""??"", ""?"", ref value);" + Environment.NewLine;
                // Bool ACPI.NAME.Write(string method, string name, int value);
                public static readonly string WriteNameMethodSignature = "bool ACPI.NAME.Write(string method, string name, int value);";
                /// <summary>
                /// Unlike the other snippets, this one has no leading line break, so the call
                /// starts right at the caret on the current line.
                /// </summary>
                public static readonly string WriteNameMethodSnippet = @"bool result = ACPI.NAME.Write(""??"",""?"", 0);" + Environment.NewLine;
            }

            // BUFFERs
            public static class BufferTemplates
            {
                // Bool ACPI.BUFFER.Read(string name, int index, ref byte bvalue);
                public static readonly string ReadBufferSignature = "bool ACPI.BUFFER.Read(string name, int index, ref byte bvalue);";
                /// <summary>
                /// bvalue is a byte local zeroed for the ref argument, and index 0 is the default
                /// buffer position.
                /// </summary>
                public static readonly string ReadBufferSnippet = Environment.NewLine + "byte bvalue = 0;" + Environment.NewLine + @"bool result = ACPI.BUFFER.Read(""?"", 0, ref bvalue);" + Environment.NewLine;
                // Bool ACPI.BUFFER.Write(string name, int index, byte bvalue);
                public static readonly string WriteBufferSignature = "bool ACPI.BUFFER.Write(string name, int index, byte bvalue);";
                /// <summary>
                /// Writes byte 0 at index 0 of the placeholder buffer.
                /// </summary>
                public static readonly string WriteBufferSnippet = Environment.NewLine + @"bool result = ACPI.BUFFER.Write(""?"", 0, 0);" + Environment.NewLine;
                // Bool ACPI.BUFFER.Read(string method, string name, int index, ref byte bvalue);
                public static readonly string ReadBufferMethodSignature = "bool ACPI.BUFFER.Read(string method, string name, int index, ref byte bvalue);";
                /// <summary>
                /// Same layout as ReadBufferSnippet, with a leading method placeholder before the
                /// buffer name.
                /// </summary>
                public static readonly string ReadBufferMethodSnippet = Environment.NewLine + "byte bvalue = 0;" + Environment.NewLine + @"bool result = ACPI.BUFFER.Read(""??"", ""?"", 0, ref bvalue);" + Environment.NewLine;
                // Bool ACPI.BUFFER.Write(string method, string name, int index, byte bvalue);
                public static readonly string WriteBufferMethodSignature = "bool ACPI.BUFFER.Write(string method, string name, int index, byte bvalue);";
                /// <summary>
                /// Also has no leading line break, so it is inserted directly at the caret.
                /// </summary>
                public static readonly string WriteBufferMethodSnippet = @"bool result = ACPI.BUFFER.Write(""??"",""?"", 0, 0);" + Environment.NewLine;
            }

            // PACKAGEs
            public static class PackageTemplates
            {
                // Bool ACPI.PACKAGE.Read(string name, string path, ref int value);
                public static readonly string ReadPackageSignature = "bool ACPI.PACKAGE.Read(string name, string path, ref int value);";
                /// <summary>
                /// The path argument PKG[?].PKG[?] is itself a placeholder with two bracketed
                /// indexes for the user to fill in.
                /// </summary>
                public static readonly string ReadPackageSnippet = Environment.NewLine + "int value = 0;" + Environment.NewLine + @"bool result = ACPI.PACKAGE.Read(""?"", ""PKG[?].PKG[?]"", ref value);" + Environment.NewLine;
                // Bool ACPI.PACKAGE.Write(string name, string path, int value);
                public static readonly string WritePackageSignature = "bool ACPI.PACKAGE.Write(string name, string path, int value);";
                /// <summary>
                /// Writes 0 through the same placeholder path as the read snippet.
                /// </summary>
                public static readonly string WritePackageSnippet = Environment.NewLine + @"bool result = ACPI.PACKAGE.Write(""?"", ""PKG[?].PKG[?]"", 0);" + Environment.NewLine;
                // Bool ACPI.PACKAGE.Read(string method, string name, string path, ref int value);
                public static readonly string ReadPackageMethodSignature = "bool ACPI.PACKAGE.Read(string method, string name, string path, ref int value);";
                /// <summary>
                /// Adds the method placeholder in front of the name and path placeholders.
                /// </summary>
                public static readonly string ReadPackageMethodSnippet = Environment.NewLine + "int value = 0;" + Environment.NewLine + @"bool result = ACPI.PACKAGE.Read(""??"", ""?"", ""PKG[?].PKG[?]"", ref value);" + Environment.NewLine;
                // Bool ACPI.PACKAGE.Write(string method, string name, string path, int value);
                public static readonly string WritePackageMethodSignature = "bool ACPI.PACKAGE.Write(string method, string name, string path, int value);";
                /// <summary>
                /// Has no leading line break, like the other method-scoped write snippets.
                /// </summary>
                public static readonly string WritePackageMethodSnippet = @"bool result = ACPI.PACKAGE.Write(""??"",""?"", ""PKG[?].PKG[?]"", 0);" + Environment.NewLine;
            }

            // FIELDs
            public static class FieldTemplates
            {
                // Bool ACPI.FIELD.Read(string name, ref int value);
                public static readonly string ReadFieldSignature = "bool ACPI.FIELD.Read(string name, ref int value);";
                /// <summary>
                /// The value local is zeroed for the ref argument of FIELD.Read.
                /// </summary>
                public static readonly string ReadFieldSnippet = Environment.NewLine + "int value = 0;" + Environment.NewLine + @"bool result = ACPI.FIELD.Read(""?"", ref value);" + Environment.NewLine;
                // Bool ACPI.FIELD.Write(string name, int value);
                public static readonly string WriteFieldSignature = "bool ACPI.FIELD.Write(string name, int value);";
                /// <summary>
                /// Writes 0 to the placeholder field name.
                /// </summary>
                public static readonly string WriteFieldSnippet = Environment.NewLine + @"bool result = ACPI.FIELD.Write(""?"", 0);" + Environment.NewLine;
                // Bool ACPI.FIELD.ReadByOffset(string name, ref int value, int offset, byte dataSize);
                public static readonly string ReadFieldOffsetSignature = "bool ACPI.FIELD.ReadByOffset(string name, ref int value, int offset, byte dataSize);";
                /// <summary>
                /// The inserted ReadByOffset call defaults to offset 0x00 and data size 8.
                /// </summary>
                public static readonly string ReadFieldOffsetSnippet = Environment.NewLine + "int value = 0;" + Environment.NewLine + @"bool result = ACPI.FIELD.ReadByOffset(""?"", ref value, 0x00, 8);" + Environment.NewLine;
                // Bool ACPI.FIELD.WriteByOffset(string name, int value, int offset, byte dataSize);
                public static readonly string WriteFieldOffsetSignature = "bool ACPI.FIELD.WriteByOffset(string name, int value, int offset, byte dataSize);";
                /// <summary>
                /// Same offset and size defaults as the read snippet, writing the value 0.
                /// </summary>
                public static readonly string WriteFieldOffsetSnippet = Environment.NewLine + @"bool result = ACPI.FIELD.WriteByOffset(""?"", 0, 0x00, 8);" + Environment.NewLine;
                // Bool ACPI.FIELD.ReadByOffset(string name, ref int value, int offset, byte dataSize, string accessType, string lockRule, string updateRule);
                public static readonly string ReadFieldFullSignature = "bool ACPI.FIELD.ReadByOffset(string name, ref int value, int offset, byte dataSize, string accessType, string lockRule, string updateRule);";
                /// <summary>
                /// The full form adds access type, lock rule and update rule as strings. ByteAcc,
                /// Lock and Preserve are keywords of the ACPI Field declaration. It uses escaped
                /// quotes rather than a verbatim string, but builds the same kind of text.
                /// </summary>
                public static readonly string ReadFieldFullSnippet = Environment.NewLine + "int value = 0;" + Environment.NewLine + "bool result = ACPI.FIELD.ReadByOffset(\"?\", ref value, 0x00, 8, \"ByteAcc\", \"Lock\", \"Preserve\");" + Environment.NewLine;
                // Bool ACPI.FIELD.WriteByOffset(string name, int value, int offset, byte dataSize, string accessType, string lockRule, string updateRule);
                public static readonly string WriteFieldFullSignature = "bool ACPI.FIELD.WriteByOffset(string name, int value, int offset, byte dataSize, string accessType, string lockRule, string updateRule);";
                /// <summary>
                /// The write counterpart with the same three keyword strings and offset and size
                /// defaults.
                /// </summary>
                public static readonly string WriteFieldFullSnippet = Environment.NewLine + "bool result = ACPI.FIELD.WriteByOffset(\"?\", 0, 0x00, 8, \"ByteAcc\", \"Lock\", \"Preserve\");" + Environment.NewLine;
            }
        }
        #endregion class C# strings

        #endregion C# Class Definitions


        // private members
        #region private members
        private object caller;                  // the object that opened the editor
        /// <summary>
        /// Only assigned through the FilePath property, whose setter also refreshes the title and
        /// class state. It is compared with ClassDocument.Current.FilePath to decide whether the
        /// open file is the current class.
        /// </summary>
        private string filePath;                // the edited file
        /// <summary>
        /// Holds the name of the first parse entry when the edited file is the current class
        /// document, otherwise null. A non-null value makes doCompileSource compile a temporary
        /// copy and makes the class toolbar button visible.
        /// </summary>
        private string className;               // the name of the current class
        /// <summary>
        /// Latched to true by UpdateClassState whenever the editor is marked modified while the
        /// file is the current class, and cleared only when the file stops matching the class
        /// document. OnClosing reads it to offer loading the changed class.
        /// </summary>
        private bool classModified;             // the current class was changed in the editor
        /// <summary>
        /// Static, so a single Yes in querySaveFile covers every editor instance for the rest of
        /// the process.
        /// </summary>
        private static bool saveConfirmed;      // the user allowed saving once per session
        /// <summary>
        /// Guards doCompile against re-entry. doCompileSource calls Application.DoEvents, which can
        /// dispatch another compile click or F6 while the first compile is still running.
        /// </summary>
        private bool compiling;                 // compile in progress
        /// <summary>
        /// Holds the result of the last restoreFoldState call. OpenDefaultDocument skips jumping to
        /// the class when a saved fold layout was restored.
        /// </summary>
        private bool foldStateLoaded;           // the fold state of the file was restored
        #endregion private members

        // controls
        #region controls
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ToolStrip toolStrip;
        private ToolStripTextButton tsbUndo;
        private ToolStripTextButton tsbRedo;
        private ToolStripTextButton tsbCut;
        private ToolStripTextButton tsbCopy;
        private ToolStripTextButton tsbPaste;
        private System.Windows.Forms.ToolStripSeparator tssToolbar2;
        private ToolStripTextButton tsbCompile;
        private System.Windows.Forms.ToolStripSeparator tssToolbar1;
        private System.Windows.Forms.ToolStripSeparator tssToolbar3;
        private ToolStripTextButton tsbCommentLine;
        private ToolStripTextButton tsbUncommentLine;
        private System.Windows.Forms.MenuStrip menuStrip;
        private LocalizedToolStripMenuItem tmiFile;
        private LocalizedToolStripMenuItem tmiFileOpen;
        private System.Windows.Forms.ToolStripSeparator tssFile1;
        private LocalizedToolStripMenuItem tmiFileSave;
        private ToolStripTextButton tsbOpen;
        private ToolStripTextButton tsbSave;
        private System.Windows.Forms.ToolStripSeparator tssFile2;
        private LocalizedToolStripMenuItem tmiFileExit;
        private LocalizedToolStripMenuItem tmiFilePrint;
        private LocalizedToolStripMenuItem tmiFilePrintPreview;
        private System.Windows.Forms.ToolStripSeparator tssFile3;
        private System.Windows.Forms.OpenFileDialog dOpenFile;
        private System.Windows.Forms.SaveFileDialog dSaveFile;
        private LocalizedToolStripMenuItem tmiFileSaveAs;
        private System.Windows.Forms.ContextMenuStrip cmsEditor;
        private LocalizedToolStripMenuItem tmiEditContextCut;
        private LocalizedToolStripMenuItem tmiEditContextCopy;
        private LocalizedToolStripMenuItem tmiEditContextPaste;
        private System.Windows.Forms.ToolStripSeparator tssContext1;
        private LocalizedToolStripMenuItem tmiEditContextUndo;
        private LocalizedToolStripMenuItem tmiEditContextRedo;
        private System.Windows.Forms.ToolStripSeparator tssContext2;
        private LocalizedToolStripMenuItem tmiEditContextSelectAll;
        private LocalizedToolStripMenuItem tmiEdit;
        private LocalizedToolStripMenuItem tmiEditCut;
        private LocalizedToolStripMenuItem tmiEditCopy;
        private LocalizedToolStripMenuItem tmiEditPaste;
        private System.Windows.Forms.ToolStripSeparator tssEdit1;
        private LocalizedToolStripMenuItem tmiEditUndo;
        private LocalizedToolStripMenuItem tmiEditRedo;
        private System.Windows.Forms.ToolStripSeparator tssEdit2;
        private LocalizedToolStripMenuItem tmiEditSelectAll;
        private System.Windows.Forms.ToolStripSeparator tssContext3;
        private LocalizedToolStripMenuItem tmiEditContextCommentLine;
        private LocalizedToolStripMenuItem tmiEditContextUncommentLine;
        private System.Windows.Forms.ToolStripSeparator tssToolbar4;
        private ToolStripTextButton tsbGotoLine;
        private System.Windows.Forms.ToolStripSeparator tssEdit3;
        private LocalizedToolStripMenuItem tmiEditCommentLine;
        private LocalizedToolStripMenuItem tmiEditUncommentLine;
        private System.Windows.Forms.ToolStripSeparator tssContext4;
        private ToolStripTextButton tsbFindAndReplace;
        private System.Windows.Forms.ToolStripSeparator tssEdit4;
        private LocalizedToolStripMenuItem tmiEditFindandReplace;
        private LocalizedToolStripMenuItem tmiEditContextSearchandReplace;
        private LocalizedToolStripMenuItem tmiEditGotoline;
        private LocalizedToolStripMenuItem tmiEditContextGotoline;
        private LocalizedToolStripMenuItem tmiCompile;
        private LocalizedToolStripMenuItem tmiCompileSource;
        private System.Windows.Forms.ToolStripSeparator tssToolbar5;
        private ToolStripTextButton tsbCollapseAllRegions;
        private ToolStripTextButton tsbExpandAllRegions;
        private System.Windows.Forms.ToolStripSeparator tssEdit5;
        private LocalizedToolStripMenuItem tmiEditCollapseAllRegions;
        private LocalizedToolStripMenuItem tmiEditExpandAllRegions;
        private System.Windows.Forms.ToolStripSeparator tssContext5;
        private LocalizedToolStripMenuItem tmiEditContextCollapseAllRegions;
        private LocalizedToolStripMenuItem tmiEditContextExpandAllRegions;
        private System.Windows.Forms.SplitContainer splitContainer;
        /// <summary>
        /// Tab order is Errors, Warnings, Output, as added in InitializeComponent.
        /// SetTabMessageCount addresses the pages by index 0, 1 and 2.
        /// </summary>
        private System.Windows.Forms.TabControl tabMessages;
        /// <summary>
        /// Filled in InitControlData with images whose indexes match the tab ImageIndex values 0, 1
        /// and 2.
        /// </summary>
        private System.Windows.Forms.ImageList imageListTabIcons;
        private System.Windows.Forms.TabPage tabWarnings;
        private System.Windows.Forms.TabPage tabOutput;
        private System.Windows.Forms.TabPage tabErrors;
        /// <summary>
        /// Each item's Tag holds the CompilerError it shows, which OnErrorClick reads to move the
        /// caret.
        /// </summary>
        private FlickerFreeListView listViewMessagesErrors;
        private System.Windows.Forms.ColumnHeader columnErrors;
        /// <summary>
        /// Items carry their CompilerError in Tag, like the error list, and are read by
        /// OnWarningClick.
        /// </summary>
        private FlickerFreeListView listViewMessagesWarnings;
        private System.Windows.Forms.ColumnHeader columnWarnings;
        private System.Windows.Forms.ToolStripSeparator tssClass;
        /// <summary>
        /// Shows the current class name and jumps to it. It is hidden while className is null or
        /// empty; see updateClassButton.
        /// </summary>
        private ToolStripTextButton tsbClass;
        private System.Windows.Forms.ToolStripSeparator tssToolbar6;
        /// <summary>
        /// Read-only output pane; clearOutput and appendOutput lift IsReadOnly around each change.
        /// </summary>
        private CodeEditor txtOutput;
        private System.Windows.Forms.ToolStripSeparator tssEdit6;
        private LocalizedToolStripMenuItem tmiEditInsertFunction;
        private LocalizedToolStripMenuItem tmiEditFunctionName;
        private LocalizedToolStripMenuItem tmiEditFunctionMethod;
        private LocalizedToolStripMenuItem tmiEditFunctionField;
        private LocalizedToolStripMenuItem tmiEditFunctionPackage;
        private LocalizedToolStripMenuItem tmiEditFunctionBuffer;
        private System.Windows.Forms.ToolStripSeparator tssContext6;
        private LocalizedToolStripMenuItem tmiContextInsertFunction;
        private LocalizedToolStripMenuItem tmiContextFunctionName;
        private LocalizedToolStripMenuItem tmiContextFunctionMethod;
        private LocalizedToolStripMenuItem tmiContextFunctionField;
        private LocalizedToolStripMenuItem tmiContextFunctionPackage;
        private LocalizedToolStripMenuItem tmiContextFunctionBuffer;
        private LocalizedToolStripMenuItem tmiEditInsertClass;
        private LocalizedToolStripMenuItem tmiEditClassSection;
        private LocalizedToolStripMenuItem tmiEditClassIcon;
        private LocalizedToolStripMenuItem tmiEditClassValueRead;
        private LocalizedToolStripMenuItem tmiContextInsertClass;
        private LocalizedToolStripMenuItem tmiContextClassSection;
        private LocalizedToolStripMenuItem tmiContextClassValueRead;
        private LocalizedToolStripMenuItem tmiContextClassIcon;
        private LocalizedToolStripMenuItem tmiEditClassInitClose;
        private LocalizedToolStripMenuItem tmiContextClassInitClose;
        private TooltipPanel editorPanel;
        /// <summary>
        /// Main source editor. Its SaveFoldState and LoadFoldState calls keep the fold layout
        /// across open, save and close.
        /// </summary>
        private FoldingEditor txtEditor;
        private HelpMenuItem tmiHelp;
        private System.Windows.Forms.Timer timer;
        private LocalizedToolStripMenuItem tmiContextClassValueReadWrite;
        private LocalizedToolStripMenuItem tmiContextClassValueReadWriteBool;
        private LocalizedToolStripMenuItem tmiEditClassValueReadWrite;
        private LocalizedToolStripMenuItem tmiEditClassValueReadWriteBool;
        private LocalizedToolStripMenuItem tmiContextClassRefresh;
        private LocalizedToolStripMenuItem tmiEditClassRefresh;
        #endregion controls

        /// <summary>
        /// the edited file path - updates the title and the class state
        /// </summary>
        private string FilePath
        {
            get { return filePath; }
            set
            {
                // The field is assigned first because UpdateClassState reads FilePath and compares
                // it with the class document path.
                filePath = value;
                // Refreshes className and classModified, and shows or hides the class button.
                UpdateClassState();
                // The title becomes the translated editor title followed by the full path in
                // square brackets.
                this.Text = Translation.Translate("ACPI_CLASS_EDITOR_TITLE") + "  [" + filePath + "]";
                // The print document gets the full path, while DocumentName on the next line gets
                // only the file name, e.g. Foo.cs for a path ending in Foo.cs.
                txtEditor.Printing.PrintDocument.DocumentName = filePath;
                txtEditor.DocumentName = Path.GetFileName(filePath);
            }
        }

        /// <summary>
        /// CONSTRUCTOR
        /// </summary>
        public fClassEditor(object oCaller)
        {
            // save the caller object
            caller = oCaller;
            // Must run first, since every later step touches controls it creates.
            InitializeComponent();
            this.Icon = ProgramHostForm.WindowIcon;
            this.Text = Translation.Translate("ACPI_CLASS_EDITOR_TITLE");  // set the window title
            // Fills the image list, tab captions and template menus; InitEvents then attaches the
            // remaining handlers.
            InitControlData();
            InitEvents();

            // size the dialog
            Rectangle rcScreen = Screen.PrimaryScreen.WorkingArea;
            // The dialog takes the primary screen working area less 100 pixels each way. For a
            // 1920 by 1040 area this gives 1820 by 940, centred by StartPosition CenterScreen.
            this.Height = rcScreen.Height - 100;
            this.Width = rcScreen.Width - 100;
        }

        /// <summary>
        /// Initializes the control data
        /// </summary>
        private void InitControlData()
        {
            // className is still null here, so this hides the class button and its separator until
            // a class file is opened.
            updateClassButton();

            /* Message area */
            imageListTabIcons.Images.Add(ACPI_ObjectExplorer_Images.error);
            // Together with the image added just before, these adds give the indexes 0, 1 and 2
            // that the Errors, Warnings and Output tabs reference.
            imageListTabIcons.Images.Add(ACPI_Controls_Images.warning);
            imageListTabIcons.Images.Add(ACPI_ObjectExplorer_Images.info);
            // Zero counts label all three tabs and select the Output tab, since there are no
            // errors or warnings.
            SetTabMessageCount(0, 0, 0);

            /* File dialogs */
            dSaveFile.Filter = Translation.Translate("ACPI_CLASS_EDITOR_SAVE_FILE_FILTER");

            // populate the "insert C# method" dropdown menus
            populateCSharpMethodMenu();
        }

        /// <summary>
        /// Registers all control events
        /// </summary>
        private void InitEvents()
        {
            // Each text change re-checks undo and redo availability through UpdateUI.
            this.txtEditor.TextChanged += new EventHandler<EventArgs>(this.OnEditorTextChanged);
            // Menu, context menu and toolbar handlers call the same helper methods, so a behaviour
            // change is made once in those methods.
            this.initFileMenuEvents();          // file menu
            this.InitEditMenuEvents();          // edit menu
            this.initCompileMenuEvents();       // compile menu
            this.InitEditContextMenuEvents();   // edit context menu
            this.initToolbarEvents();           // toolbar
            this.initMessageEvents();           // message area
        }

        /// <summary>
        /// Checks whether the caller may be closed
        /// </summary>
        public static bool IsCloseAllowed(object closingCaller)
        {
            // Compares references. The editor opened for the current class document uses the
            // Hardware page key, and any other caller uses the class editor page key. The result
            // is whatever SessionState.SetWarnings returns for those arguments.
            if (closingCaller == (object)ClassDocument.Current)
            {
                return Backend.Connection.Accessors.ConfigStore.SessionState.SetWarnings(PageKeys.BuildArguments(PageKeys.PageKey.Hardware));
            }
            return Backend.Connection.Accessors.ConfigStore.SessionState.SetWarnings(PageKeys.BuildArguments(PageKeys.PageKey.HardwareAcpiClassEditor));
        }

        /// <summary>
        /// On exit
        /// </summary>
        protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
        {
            // Unsaved edits raise a warning whose default button is No. No keeps the dialog open;
            // Yes closes it and drops the edits.
            if (txtEditor.Modified)
            {
                Translation.DialogResult2 status = Translation.Messages.ShowInfo("ACPI_CLASS_EDITOR_EXIT_WITHOUT_SAVING", Translation.Messages.TextMode.ResourceKey, Translation.ButtonSet.YesNo, Translation.MessageIcon.Warning, Translation.DefaultButton.Button2);
                if (status == Translation.DialogResult2.No)
                {
                    e.Cancel = true;
                }
            }
            else
            {
                // In this branch Modified is false, so the call cannot set classModified. It keeps
                // a value latched by earlier saves, or clears it when the file is not the current
                // class.
                UpdateClassState(false);
                if (classModified)
                {
                    // load the modified class
                    Translation.DialogResult2 load = Translation.Messages.ShowInfo("ACPI_CLASS_EDITOR_LOAD_MODIFIED_CLASS_ACPICS", Translation.Messages.TextMode.ResourceKey, Translation.ButtonSet.YesNo, Translation.MessageIcon.Question, Translation.DefaultButton.Button1);
                    if (load == Translation.DialogResult2.Yes)
                    {
                        // bLoadClass true compiles the file itself into a dll with the same base
                        // name instead of a temporary copy, e.g. Foo.cs to Foo.dll.
                        bool bResult_Compile = doCompileSource(true);
                        if (bResult_Compile)
                        {
                            IsCloseAllowed(caller);
                        }
                        else
                        {
                            // On a failed compile, the two translated messages are joined by a
                            // blank line and the dialog stays open so the errors can be fixed.
                            string message = Translation.Translate("ERROR_COMPILER_SOURCE_CODE") + "\r\n\r\n" + Translation.Translate("ERROR_COMPILER_LOAD_MODIFIED_CLASS_ACPICS");
                            Translation.Messages.ShowError(message, Translation.Messages.TextMode.Literal);
                            e.Cancel = true;    // stay open
                        }
                    }
                }
            }

            // Every path that did not cancel ends here, including closing with unsaved edits
            // discarded.
            if (!e.Cancel)
            {
                // Reloads the current class document and stores the fold layout of the shown file
                // for the next time it is opened.
                ClassDocument.Current.Reload();
                txtEditor.SaveFoldState();
            }
            base.OnClosing(e);
        }

        /// <summary>
        /// UI Events
        /// </summary>
        private void OnEditorTextChanged(object sender, EventArgs e)
        {
            this.UpdateUI();
        }

        /// <summary>
        /// FILE menu - insert menu handlers
        /// </summary>
        private void initFileMenuEvents()
        {
            // file menu
            this.tmiFileOpen.Click += new EventHandler(delegate(object sender, EventArgs e) { this.doOpenFile(); });
            this.tmiFileSave.Click += new EventHandler(delegate(object sender, EventArgs e) { this.doSaveFile(); });
            this.tmiFileSaveAs.Click += new EventHandler(delegate(object sender, EventArgs e) { this.doFileSaveAs(); });
            // Print and preview use the editor's own printing, whose document name the FilePath
            // setter keeps at the full path.
            this.tmiFilePrint.Click += new EventHandler(delegate(object sender, EventArgs e) { this.txtEditor.Printing.Print(); });
            this.tmiFilePrintPreview.Click += new EventHandler(delegate(object sender, EventArgs e) { this.txtEditor.Printing.PrintPreview(); });
            // Exit only closes the form; the unsaved-edit and load-class checks happen in
            // OnClosing.
            this.tmiFileExit.Click += new EventHandler(delegate(object sender, EventArgs e) { this.doExit(); });
        }

        /// <summary>
        /// EDIT menu - insert menu handlers
        /// </summary>
        private void InitEditMenuEvents()
        {
            // edit menu
            this.tmiEditCut.Click += new System.EventHandler(delegate(object sender, EventArgs e) { this.txtEditor.Cut(); });
            this.tmiEditCopy.Click += new EventHandler(delegate(object sender, EventArgs e) { this.txtEditor.Copy(); });
            this.tmiEditPaste.Click += new EventHandler(delegate(object sender, EventArgs e) { this.txtEditor.Paste(); });
            this.tmiEditUndo.Click += new EventHandler(delegate(object sender, EventArgs e) { this.txtEditor.UndoRedo.Undo(); });
            this.tmiEditRedo.Click += new EventHandler(delegate(object sender, EventArgs e) { this.txtEditor.UndoRedo.Redo(); });
            this.tmiEditSelectAll.Click += new EventHandler(delegate(object sender, EventArgs e) { this.txtEditor.Selection.SelectAll(); });
            // Commenting runs the ScintillaNet LineComment and LineUncomment commands on the
            // editor.
            this.tmiEditCommentLine.Click += new System.EventHandler(delegate(object sender, EventArgs e) { this.txtEditor.Commands.Execute(ScintillaNet.BindableCommand.LineComment); });
            this.tmiEditUncommentLine.Click += new System.EventHandler(delegate(object sender, EventArgs e) { this.txtEditor.Commands.Execute(ScintillaNet.BindableCommand.LineUncomment); });
            // Find/replace and goto-line are helper dialogs that work on the editor passed in.
            this.tmiEditFindandReplace.Click += new System.EventHandler(delegate(object sender, EventArgs e) { FindReplaceHelper.ShowFindReplace(this.txtEditor); });
            this.tmiEditGotoline.Click += new System.EventHandler(delegate(object sender, EventArgs e) { GotoLineDialog.ShowGotoLine(this.txtEditor); });
            this.tmiEditCollapseAllRegions.Click += new System.EventHandler(delegate(object sender, EventArgs e) { this.doCollapseAllRegions(); });
            this.tmiEditExpandAllRegions.Click += new System.EventHandler(delegate(object sender, EventArgs e) { this.doExpandAllRegions(); });
        }

        /// <summary>
        /// COMPILE menu - insert menu handlers
        /// </summary>
        private void initCompileMenuEvents()
        {
            // The Compile menu item and its F6 shortcut both call doCompile, which drops a second
            // request while one is running.
            this.tmiCompileSource.Click += new System.EventHandler(delegate(object sender, EventArgs e) { this.doCompile(); });
        }

        /// <summary>
        /// EDIT CONTEXT menu - edit menu
        /// </summary>
        private void InitEditContextMenuEvents()
        {
            // Text edit context menu
            this.tmiEditContextCut.Click += new System.EventHandler(delegate(object sender, EventArgs e) { this.txtEditor.Cut(); });
            this.tmiEditContextCopy.Click += new System.EventHandler(delegate(object sender, EventArgs e) { this.txtEditor.Copy(); });
            this.tmiEditContextPaste.Click += new  EventHandler(delegate(object sender,  EventArgs e) { this.txtEditor.Paste(); });
            this.tmiEditContextUndo.Click += new EventHandler(delegate(object sender, EventArgs e) { this.txtEditor.UndoRedo.Undo(); });
            this.tmiEditContextRedo.Click += new EventHandler(delegate(object sender, EventArgs e) { this.txtEditor.UndoRedo.Redo(); });
            this.tmiEditContextSelectAll.Click += new EventHandler(delegate(object sender, EventArgs e) { this.txtEditor.Selection.SelectAll(); });
            this.tmiEditContextCommentLine.Click += new System.EventHandler(delegate(object sender, EventArgs e) { this.txtEditor.Commands.Execute(ScintillaNet.BindableCommand.LineComment); });
            this.tmiEditContextUncommentLine.Click += new System.EventHandler(delegate(object sender, EventArgs e) { this.txtEditor.Commands.Execute(ScintillaNet.BindableCommand.LineUncomment); });
            this.tmiEditContextSearchandReplace.Click += new EventHandler(delegate(object sender, EventArgs e) { FindReplaceHelper.ShowFindReplace(this.txtEditor); });
            this.tmiEditContextGotoline.Click += new EventHandler(delegate(object sender, EventArgs e) { GotoLineDialog.ShowGotoLine(this.txtEditor); });
            this.tmiEditContextCollapseAllRegions.Click += new System.EventHandler(delegate(object sender, EventArgs e) { this.doCollapseAllRegions(); });
            this.tmiEditContextExpandAllRegions.Click += new System.EventHandler(delegate(object sender, EventArgs e) { this.doExpandAllRegions(); });
        }

        /// <summary>
        /// TOOLBAR - insert button handlers
        /// </summary>
        private void initToolbarEvents()
        {
            // Toolbar buttons reuse the same helpers as the File and Edit menus, so each action
            // behaves the same from every entry point.
            this.tsbOpen.Click += new EventHandler(delegate(object sender, EventArgs e) { this.doOpenFile(); });
            this.tsbSave.Click += new EventHandler(delegate(object sender, EventArgs e) { this.doSaveFile(); });
            this.tsbCut.Click += new EventHandler(delegate(object sender, EventArgs e) { this.txtEditor.Cut(); });
            this.tsbCopy.Click += new EventHandler(delegate(object sender, EventArgs e) { this.txtEditor.Copy(); });
            this.tsbPaste.Click += new EventHandler(delegate(object sender, EventArgs e) { this.txtEditor.Paste(); });
            this.tsbUndo.Click += new EventHandler(delegate(object sender, EventArgs e) { this.txtEditor.UndoRedo.Undo(); });
            this.tsbRedo.Click += new EventHandler(delegate(object sender, EventArgs e) { this.txtEditor.UndoRedo.Redo(); });
            this.tsbCommentLine.Click += new EventHandler(delegate(object sender, EventArgs e) { this.txtEditor.Commands.Execute(ScintillaNet.BindableCommand.LineComment); });
            this.tsbUncommentLine.Click += new EventHandler(delegate(object sender, EventArgs e) { this.txtEditor.Commands.Execute(ScintillaNet.BindableCommand.LineUncomment); });
            this.tsbFindAndReplace.Click += new EventHandler(delegate(object sender, EventArgs e) { FindReplaceHelper.ShowFindReplace(this.txtEditor); });
            this.tsbGotoLine.Click += new EventHandler(delegate(object sender, EventArgs e) { GotoLineDialog.ShowGotoLine(this.txtEditor); });
            // The toolbar compile button goes through the same re-entry guard as the menu.
            this.tsbCompile.Click += new EventHandler(delegate(object sender, EventArgs e) { this.doCompile(); });
            this.tsbCollapseAllRegions.Click += new EventHandler(delegate(object sender, EventArgs e) { this.doCollapseAllRegions(); });
            this.tsbExpandAllRegions.Click += new EventHandler(delegate(object sender, EventArgs e) { this.doExpandAllRegions(); });
        }

        /// <summary>
        /// TOOLBAR - show the current class
        /// </summary>
        private void OnClassButtonClick(object sender, EventArgs e)
        {
            // Registered, and re-registered without duplicates, by updateClassButton.
            this.gotoClass();
        }

        /// <summary>
        /// Initializes the message area event handlers
        /// </summary>
        private void initMessageEvents()
        {
            // click navigation
            this.listViewMessagesWarnings.Click += new System.EventHandler(delegate(object sender, EventArgs e) { this.OnWarningClick(null, null); });
            // A plain Click re-runs navigation even when the clicked item is already selected,
            // where SelectedIndexChanged would not fire. The handlers ignore sender and args, so
            // null is passed.
            this.listViewMessagesErrors.Click += new System.EventHandler(delegate(object sender, EventArgs e) { this.OnErrorClick(null, null); });

            // arrow key navigation
            this.listViewMessagesErrors.SelectedIndexChanged += new System.EventHandler(this.OnErrorClick);
            // SelectedIndexChanged covers arrow-key moves. It also fires when the selection is
            // cleared, which the handlers treat as nothing to do.
            this.listViewMessagesWarnings.SelectedIndexChanged += new System.EventHandler(this.OnWarningClick);
        }

        /// <summary>
        /// Select error line in the text editor window
        /// </summary>
        private void OnErrorClick(object sender, EventArgs e)
        {
            // get the selected item
            System.Windows.Forms.ListView.SelectedListViewItemCollection selectedItem = this.listViewMessagesErrors.SelectedItems;
            // An empty selection returns early. MultiSelect is off, so item 0 is the only
            // candidate.
            if ((null == selectedItem) || (selectedItem.Count <= 0)) return;

            // get the error
            ListViewItem itemError = selectedItem[0];
            // doCompileSource stores the CompilerError in Tag when it builds the item.
            CompilerError cError = (CompilerError)itemError.Tag;

            // goto the error text editor line
            int nLine = cError.Line - 1;
            int nColumn = cError.Column - 1;
            // A line past the end of the current text, for example after lines were deleted since
            // compiling, is ignored.
            if (txtEditor.Lines.Count <= nLine) return;
            this.txtEditor.GotoToLine(txtEditor.Lines[nLine]);
            int nPosition = txtEditor.Lines[nLine].StartPosition + nColumn;
            // If the column reaches or passes the line end, the position steps back one, so the
            // one-character selection stays on that line.
            if (txtEditor.Lines[nLine].EndPosition <= nPosition) nPosition--;
            // Selects one character at the reported spot. For a line starting at 100 with offset
            // 4, start is 104 and end is 105.
            this.txtEditor.Selection.Start = nPosition;
            this.txtEditor.Selection.End = nPosition + 1;
        }

        /// <summary>
        /// Select warning line in the text editor window
        /// </summary>
        private void OnWarningClick(object sender, EventArgs e)
        {
            // get the selected item
            System.Windows.Forms.ListView.SelectedListViewItemCollection selectedItem = this.listViewMessagesWarnings.SelectedItems;
            if ((null == selectedItem) || (selectedItem.Count <= 0)) return;

            // get the warning
            ListViewItem itemWarning = selectedItem[0];
            // Tag holds the CompilerError stored by doCompileSource.
            CompilerError cWarning = (CompilerError)itemWarning.Tag;

            // goto the warning text editor line
            int nLine = cWarning.Line - 1;
            // Same 1-based to 0-based conversion as for errors; lines past the text end are
            // ignored.
            int nColumn = cWarning.Column - 1;
            if (txtEditor.Lines.Count <= nLine) return;
            this.txtEditor.GotoToLine(txtEditor.Lines[nLine]);
            // The warning column is added to the line start, and one character from there is
            // selected.
            int nPosition = txtEditor.Lines[nLine].StartPosition + nColumn;
            this.txtEditor.Selection.Start = nPosition;
            this.txtEditor.Selection.End = nPosition + 1;
        }

        /// <summary>
        /// Opens the file of the current class document
        /// </summary>
        public void OpenDefaultDocument()
        {
            // open file for edit
            this.openFileForEdit(ClassDocument.Current.FilePath);
            // openFileForEdit returns silently for a missing path, so this flag can still hold the
            // value of an earlier open. A restored fold layout is kept as it is; otherwise all
            // regions were collapsed and the view jumps to the class.
            if (this.foldStateLoaded) return;

            // Searches for className and opens its region so the class line is shown.
            this.gotoClass();
        }

        /// <summary>
        /// Shows the class code and the lines of the given member and item
        /// </summary>
        public void LoadDocument(string sClassCode, string sMemberName, string sItemName, NhcCodeGenerator.ParseState parseState)
        {
            // The given class code replaces the editor text; the undo buffer is not emptied.
            this.txtEditor.Text = sClassCode;
            // Marking the text modified makes OnClosing treat it as unsaved, and lets the FilePath
            // setter below latch classModified.
            this.txtEditor.Modified = true;
            // Points the editor at the current class document's file, so a later save writes this
            // code there.
            this.FilePath = ClassDocument.Current.FilePath;
            // Starts from a fully collapsed view, so only the lines made visible below are shown.
            this.doCollapseAllRegions();
            // Without parse data, the collapsed code is all that is shown.
            if ((parseState == null) || (parseState.Entries.Count <= 0)) return;

            for (int entry = 0; entry < parseState.Entries.Count; entry++)
            {
                for (int member = 0; member < parseState.Entries[entry].Members.Count; member++)
                {
                    // Only the first member with a matching name is handled. The return after its
                    // items ends the search across all entries.
                    if (parseState.Entries[entry].Members[member].Name != sMemberName) continue;

                    // show the member
                    int memberLine = parseState.Entries[entry].Members[member].Line;
                    // Parse line numbers are used directly as indexes into the editor lines, and
                    // numbers beyond the text are skipped.
                    if (memberLine >= txtEditor.Lines.Count) continue;
                    txtEditor.Lines[memberLine].EnsureVisible();

                    // show the items of the member
                    for (int item = 0; item < parseState.Entries[entry].Members[member].Items.Count; item++)
                    {
                        // Every item of that member with the matching name is made visible and the
                        // caret moves to it, so the caret ends on the last match.
                        if (parseState.Entries[entry].Members[member].Items[item].Name != sItemName) continue;
                        int itemLine = parseState.Entries[entry].Members[member].Items[item].Line;
                        if (itemLine >= txtEditor.Lines.Count) continue;
                        txtEditor.Lines[itemLine].EnsureVisible();
                        txtEditor.GotoToLine(txtEditor.Lines[itemLine]);
                    }
                    return;
                }
            }
        }

        /// <summary>
        /// Updates the class state and the class button
        /// </summary>
        private void UpdateClassState()
        {
            // The parameterless form serves the FilePath setter and also refreshes the toolbar
            // button.
            UpdateClassState(true);
        }

        /// <summary>
        /// Updates the class state of the edited file
        /// </summary>
        private void UpdateClassState(bool updateButton)
        {
            // Four conditions must all hold: a current class document exists, its path equals the
            // edited path, it has parse data, and that data has at least one entry.
            if ((ClassDocument.Current != null) &&
                (ClassDocument.Current.FilePath == FilePath) &&
                (ClassDocument.Current.ParseState != null) &&
                (ClassDocument.Current.ParseState.Entries.Count > 0))
            {
                // The first parse entry names the class that the toolbar button and gotoClass use.
                className = ClassDocument.Current.ParseState.Entries[0].Name;
                // Only ever sets the flag; it stays true after later saves until the file no
                // longer matches the class document.
                if (txtEditor.Modified) classModified = true;
            }
            else
            {
                // Any other file clears both fields, hiding the class button and making compiles
                // use the file itself.
                className = null;
                classModified = false;
            }

            // OnClosing and the save paths pass false and leave the toolbar as it is.
            if (updateButton) updateClassButton();
        }

        /// <summary>
        /// On file open menu
        /// </summary>
        private void doOpenFile()
        {
            // The dialog starts with the current path, which is null before anything has been
            // opened.
            dOpenFile.FileName = FilePath;
            if (dOpenFile.ShowDialog() == DialogResult.OK)
            {
                // Only the first selected name is opened.
                if ((dOpenFile.FileNames != null) && (dOpenFile.FileNames.Length > 0) && (dOpenFile.FileNames[0] != null))
                {
                    this.openFileForEdit(dOpenFile.FileNames[0]);
                }
            }
        }

        /// <summary>
        /// Opens a file in the editor
        /// </summary>
        private void openFileForEdit(string filename)
        {
            // check the file exists
            if (File.Exists(filename) == false) return;

            // Existence is checked before anything changes. A missing file leaves the editor
            // untouched and shows no message.
            try
            {
                // Stores the fold layout of the still-shown file before its text is replaced.
                this.txtEditor.SaveFoldState();                 // remember the folding of the old file
                // If ReadAllText throws, the assignment does not happen, so text, undo buffer and
                // path stay as they were; only the already saved fold state has changed.
                this.txtEditor.Text = File.ReadAllText(filename);
                // Emptied so Undo cannot bring back the previous file's text.
                this.txtEditor.UndoRedo.EmptyUndoBuffer();      // empty the edit buffer
                // Cleared before FilePath is set, so UpdateClassState does not latch classModified
                // for a freshly opened file.
                this.txtEditor.Modified = false;                // select the untouched edit state
                FilePath = filename;                            // remember editor file path
                // Runs after the FilePath setter has set DocumentName to the new file. If no saved
                // layout is applied, every region is collapsed.
                restoreFoldState();
            }
            catch (Exception ex)
            {
                // Read errors are shown as the literal exception message.
                Translation.Messages.ShowError(ex.Message, Translation.Messages.TextMode.Literal);
            }
        }

        /// <summary>
        /// Saves the edited file.
        /// </summary>
        private bool doSaveFile()
        {
            // saves the file
            if (string.IsNullOrEmpty(FilePath) == false)
            {
                // An existing path saves in place through the non-silent path, which asks the
                // once-per-session save question.
                return doFileSaveAs(FilePath);
            }

            // else the file does not exist, save file to new position
            return doFileSaveAs();
        }

        /// <summary>
        /// save file as
        /// </summary>
        private bool doFileSaveAs(string Filename)
        {
            // Every save made through this overload is a user save: it asks the question and
            // stores the fold layout.
            return doFileSaveAs(false, Filename);
        }

        /// <summary>
        /// save file as
        /// </summary>
        private bool doFileSaveAs(bool silent, string sFilePath)
        {
            // query saving the file
            if (!silent && !querySaveFile()) return false;

            // The modified flag is captured before saving so that a silent save can leave it
            // unchanged.
            bool bSaved_File_State = txtEditor.Modified;
            // Writes the editor's RawText through the backend text store, passing offset 0 and the
            // last index RawText.Length - 1. The store's result alone decides success.
            bool saved = Backend.Connection.Accessors.Storage.ResultStore.TextStore.SetBlob(sFilePath, 0, (txtEditor.RawText.Length - 1), txtEditor.RawText);
            // The fold layout is stored only after a successful user save, not after the silent
            // saves used by compiling.
            if (saved && !silent)
            {
                txtEditor.SaveFoldState();
            }

            // Silent saves come from doCompileSource. Restoring Modified keeps the editor marked
            // unsaved even though the text was written for compiling.
            if (silent)
            {
                // restore the edit state
                txtEditor.Modified = bSaved_File_State;
                // Called with Modified restored, so a silent save of edited class code still
                // latches classModified.
                UpdateClassState(false);
            }
            else
            {
                // Runs while Modified still holds the pre-save value, so saving edited class code
                // latches classModified before the flag is cleared. Swapping these two steps would
                // lose that.
                UpdateClassState(false);
                // Only a successful save marks the text untouched; a failed one keeps it unsaved.
                if (saved) txtEditor.Modified = false;      // select the untouched edit state
            }
            return saved;
        }

        /// <summary>
        /// gets the file save as name
        /// </summary>
        private bool doFileSaveAs()
        {
            // The dialog is seeded with the current file name without extension and with its
            // folder; both are null before any file is opened.
            dSaveFile.FileName = Path.GetFileNameWithoutExtension(FilePath);
            dSaveFile.InitialDirectory = Path.GetDirectoryName(FilePath);
            // Cancel returns false with the path unchanged. After OK, FilterIndex counts from 1,
            // so index 1 is the C# filter and the extension is forced to .cs: Foo and Foo.txt both
            // become Foo.cs. The new path is then set before saving.
            if (dSaveFile.ShowDialog() != DialogResult.OK)
                return false;

            // C# files get the cs extension
            if (dSaveFile.FilterIndex == 1)
                dSaveFile.FileName = Path.ChangeExtension(dSaveFile.FileName, "cs");

            // set the new edit path
            FilePath = dSaveFile.FileName;
            // Sets DocumentName again after the setter, keeping it as the file name only.
            txtEditor.DocumentName = Path.GetFileName(FilePath);

            // save the file
            return doFileSaveAs(FilePath);
        }

        /// <summary>
        /// asks once per session if files may be saved
        /// </summary>
        private bool querySaveFile()
        {
            // The static flag means that after one Yes the question is not asked again in this
            // process.
            if (saveConfirmed) return true;

            // A warning with No as default button. No returns false, and the question comes back
            // on the next save.
            Translation.DialogResult2 status = Translation.Messages.ShowInfo("ACPI_CLASS_EDITOR_SAVE_QUESTION", Translation.Messages.TextMode.ResourceKey, Translation.ButtonSet.YesNo, Translation.MessageIcon.Warning, Translation.DefaultButton.Button2);
            if (status == Translation.DialogResult2.Yes)
            {
                saveConfirmed = true;
                return true;
            }
            return false;
        }

        /// <summary>
        ///  On file exit
        /// </summary>
        private void doExit()
        {
            // Goes through OnClosing, which can still cancel.
            this.Close();
        }

        /// <summary>
        /// COMPILE - compile the source code
        /// </summary>
        private void doCompile()
        {
            // A request made while compiling, possibly dispatched by Application.DoEvents inside
            // doCompileSource, is dropped.
            if (compiling) return;
            compiling = true;
            // The result is only shown in the message area.
            doCompileSource(false);
            compiling = false;
        }

        /// <summary>
        /// COMPILE - compile the source code and show the errors and warnings
        /// </summary>
        private bool doCompileSource(bool bLoadClass)
        {
            bool success = false;
            string sourcePath = null;
            string assemblyPath = null;
            bool bModified = false;

            // a loaded class is compiled from a temporary copy
            if ((className != null) && !bLoadClass)
            {
                // Loaded class code is compiled from a sibling temporary copy: Foo.cs gives
                // Foo.cs.temp and Foo.cs.temp.dll. The silent save then writes only the copy, and
                // no dll lands next to the real file.
                sourcePath = FilePath + ".temp";
                assemblyPath = sourcePath + ".dll";
                // The modified flag is remembered so it can be put back after the temporary files
                // are removed.
                bModified = txtEditor.Modified;
            }
            else
            {
                // Otherwise the file itself is saved and compiled, with Path.ChangeExtension
                // turning Foo.cs into Foo.dll.
                sourcePath = FilePath;
                assemblyPath = Path.ChangeExtension(FilePath, "dll");
            }

            if (bLoadClass) txtEditor.GetUtf8ByteCount();
            // A silent save asks no question, stores no fold layout and keeps the modified flag.
            doFileSaveAs(true, sourcePath);

            clearOutput();
            // The progress text goes to the output pane, and a count of one message selects the
            // Output tab.
            appendOutput(Translation.Translate("ACPI_CLASS_COMPILE_SOURCE_CODE") + " . . .", Color.Green, FontStyle.Bold);
            SetTabMessageCount(0, 0, 1);
            // Lets the form repaint the progress text before the blocking compile call. It also
            // processes pending input, which is why doCompile guards against re-entry.
            Application.DoEvents();

            List<CompilerError> errors = new List<CompilerError>(0);
            // The session state compiles sourcePath into assemblyPath and fills errors through the
            // ref argument. When it reports failure or returns a null list, the output keeps the
            // progress text and the lists keep their old entries.
            bool compiled = Backend.Connection.Accessors.ConfigStore.SessionState.TryGetErrors(sourcePath, assemblyPath, ref errors);
            if (compiled && (errors != null))
            {
                clearOutput();
                // Success requires an empty list, so a result with only warnings also returns
                // false.
                if (errors.Count > 0)
                {
                    success = false;
                    appendOutput(Translation.Translate("ACPI_CLASS_COMPILE_SOURCE_CODE_ERROR") + "\n", Color.Red, FontStyle.Bold);
                }
                else
                {
                    success = true;
                    appendOutput(Translation.Translate("ACPI_CLASS_COMPILE_SOURCE_CODE_OK") + "\n", Color.RoyalBlue, FontStyle.Bold);
                }

                // list the errors and warnings
                listViewMessagesErrors.Items.Clear();
                listViewMessagesWarnings.Items.Clear();
                for (int i = 0; i < errors.Count; i++)
                {
                    string text = errors[i].ErrorText;
                    // Entries without text are skipped and count in neither tab.
                    if ((text == null) || (text.Length <= 0)) continue;
                    // Line breaks inside a message become spaces so that each entry fits one list
                    // row.
                    text = text.Replace("\r\n", " ");

                    ListViewItem item = new ListViewItem(text);
                    // The CompilerError is kept in Tag for caret navigation from the list.
                    item.Tag = errors[i];
                    if (errors[i].IsWarning) listViewMessagesWarnings.Items.Add(item);
                    else listViewMessagesErrors.Items.Add(item);
                }
                // Tab captions show the listed counts, and the Errors, Warnings or Output tab is
                // selected in that priority.
                SetTabMessageCount(listViewMessagesErrors.Items.Count, listViewMessagesWarnings.Items.Count, 1);
            }

            // remove the temporary files
            if ((className != null) && !bLoadClass)
            {
                // Both temporary files are removed through the text store, whatever the compile
                // result.
                Backend.Connection.Accessors.Storage.ResultStore.TextStore.Delete(assemblyPath);
                Backend.Connection.Accessors.Storage.ResultStore.TextStore.Delete(sourcePath);
                // Puts back the modified flag taken before the silent save of the temporary copy.
                txtEditor.Modified = bModified;
            }
            // Stays false when the compile call failed or returned null, not only when errors were
            // listed.
            return success;
        }

        /// <summary>
        /// OUTPUT - clear the output window
        /// </summary>
        private void clearOutput()
        {
            // Read-only is lifted only for the replacement, so the user still cannot type into the
            // output pane.
            txtOutput.IsReadOnly = false;
            txtOutput.Text = string.Empty;
            txtOutput.IsReadOnly = true;
        }

        /// <summary>
        /// OUTPUT - append a styled text to the output window
        /// </summary>
        private void appendOutput(string text, Color color, FontStyle style)
        {
            // Same read-only lift around appending one run of text in the given colour and style.
            txtOutput.IsReadOnly = false;
            txtOutput.AppendStyledText(text, color, style);
            txtOutput.IsReadOnly = true;
        }

        /// <summary>
        /// TOOLBAR - show or hide the class button
        /// </summary>
        private void updateClassButton()
        {
            // An empty name is treated like null.
            if ((className != null) && (className != ""))
            {
                // The class name is shown with a leading space after the button image.
                tsbClass.DisplayText = " " + className;
                tsbClass.Visible = true;
                tssClass.Visible = true;
                // Removing before adding keeps exactly one handler attached. This runs on every
                // FilePath change, and removing a handler that is not attached does nothing.
                tsbClass.Click -= new EventHandler(this.OnClassButtonClick);
                tsbClass.Click += new EventHandler(this.OnClassButtonClick);
                return;
            }

            // The separator is hidden with the button so no empty gap is left.
            tsbClass.Visible = false;
            tssClass.Visible = false;
        }

        /// <summary>
        /// EDIT - show the current class
        /// </summary>
        private void gotoClass()
        {
            // Searches the whole text for the class at brace depth 1, after one unclosed opening
            // brace, and does not expand inner regions.
            findClass(className, 1, false);
        }

        /// <summary>
        /// EDIT - search the class in the whole text
        /// </summary>
        private bool findClass(string name, int braceLevel, bool toggle)
        {
            // Delegates with the full line range 0 to Lines.Count.
            return findClass(name, braceLevel, toggle, 0, txtEditor.Lines.Count);
        }

        /// <summary>
        /// EDIT - search a class inside a #region at the given brace level and show it
        /// </summary>
        private bool findClass(string name, int braceLevel, bool toggle, int startLine, int endLine)
        {
            // endLine is exclusive and clamped to the line count; startLine is not checked.
            if (endLine > txtEditor.Lines.Count) endLine = txtEditor.Lines.Count;

            // regionLine remembers the last #region seen at the target depth, and a class is only
            // matched after one has been seen.
            int regionLine = -1;
            int level = 0;
            // inComment carries an open block comment across lines.
            bool inComment = false;
            for (int line = startLine; line < endLine; line++)
            {
                string text = txtEditor.Lines[line].Text;
                for (int pos = 0; pos < text.Length; pos++)
                {
                    // search the end of a block comment
                    if (inComment)
                    {
                        for (; pos < text.Length; pos++)
                        {
                            if ((text[pos] == '*') && (pos < text.Length - 1) && (text[pos + 1] == '/'))
                            {
                                inComment = false;
                                pos++;
                                break;
                            }
                        }
                        // If no closing was found, pos has reached the line end and the rest of
                        // the line is skipped.
                        continue;
                    }

                    // skip comments
                    if ((text[pos] == '/') && (pos < text.Length - 1))
                    {
                        // A line comment ends processing of the line.
                        if (text[pos + 1] == '/') break;
                        if (text[pos + 1] == '*')
                        {
                            inComment = true;
                            pos += 2;
                            for (; pos < text.Length; pos++)
                            {
                                if ((text[pos] == '*') && (pos < text.Length - 1) && (text[pos + 1] == '/'))
                                {
                                    inComment = false;
                                    pos += 2;
                                    break;
                                }
                            }
                            // With no closing on this line, pos is at the line end and inComment
                            // stays set for the next line. Otherwise the character after the
                            // comment is examined below.
                            if (pos >= text.Length) continue;
                        }
                    }

                    // count the braces
                    if (text[pos] == '{') { level++; continue; }
                    // Braces outside comments change the depth, and only characters at exactly
                    // braceLevel are examined further.
                    if (text[pos] == '}') { level--; continue; }
                    if (level != braceLevel) continue;

                    // remember the #region line
                    if (text[pos] == '#')
                    {
                        // A #region at the target depth becomes the candidate region, and the rest
                        // of its line is skipped.
                        if (TextUtils.IndexOf(text, "#region", pos) != -1)
                        {
                            regionLine = line;
                            break;
                        }
                        // Other directives at this depth are passed over character by character.
                        continue;
                    }

                    // search the class declaration
                    if (regionLine == -1) continue;
                    // Only a 'c' can start the search, for example the c that ends public in
                    // public class Foo. The search for class then runs from that position on the
                    // same line.
                    if (text[pos] != 'c') continue;
                    int classPos = TextUtils.IndexOf(text, "class", pos);
                    if (classPos == -1) continue;
                    // The name is searched from six characters past the start of class, the length
                    // of class plus one separator, e.g. Foo in public class Foo. The first line
                    // that matches shows the class and ends the search.
                    if (TextUtils.IndexOf(text, name, classPos + 6) != -1)
                    {
                        showClassLines(line, regionLine, toggle);
                        return true;
                    }
                }
            }
            // With no match, nothing is folded or moved.
            return false;
        }

        /// <summary>
        /// EDIT - toggle the class #region and goto the class line
        /// </summary>
        private void showClassLines(int classLine, int regionLine, bool toggle)
        {
            // wasVisible records whether the region was open before the toggle. If it was, the
            // toggle closes it and the caret is not moved.
            bool wasVisible = false;
            ScintillaNet.Line region = txtEditor.Lines[regionLine];
            ScintillaNet.Line lastChild = region.GetLastFoldChild();
            // A region whose last fold child is itself has no body, so nothing is toggled and the
            // caret goes straight to the class line.
            if ((lastChild != null) && (region.Number != lastChild.Number))
            {
                wasVisible = lastChild.IsVisible;
                region.ToggleFoldExpanded();

                // expand the inner regions
                if (toggle)
                {
                    // The region line already differs from its last fold child, so the first pass
                    // calls processLineExpand on the region line and stops. Inner #regions then
                    // take the region line's visibility.
                    for (int line = regionLine; line < txtEditor.Lines.Count; line++)
                    {
                        ScintillaNet.Line current = txtEditor.Lines[line];
                        ScintillaNet.Line last = region.GetLastFoldChild();
                        if (last == null) continue;
                        if (current.Number != last.Number)
                        {
                            processLineExpand(current, txtEditor.Lines.Count - 1, ref line);
                            break;
                        }
                    }
                }
            }

            // A region that was open has just been closed, so jumping into it would show hidden
            // lines.
            if (wasVisible) return;
            // The region was closed and is now open, so the caret goes to the class declaration.
            txtEditor.GotoToLine(txtEditor.Lines[classLine]);
        }

        /// <summary>
        /// EDIT - Collapse all regions in text editor
        /// </summary>
        private void doCollapseAllRegions()
        {
            // num is passed by ref, so each processed region moves it to the last line it covered,
            // and the increment continues after that region.
            int num = 0x0000;
            while (true)
            {
                if (num >= txtEditor.Lines.Count) break;
                // The whole text is the outer limit, so a region's body is clipped only by its own
                // last fold child.
                processLineCollapse(txtEditor.Lines[num], txtEditor.Lines.Count - 1, ref num);
                num++;
            }

            // make the caret line visible
            this.txtEditor.EnsureCaretLineVisible();
        }

        /// <summary>
        /// EDIT - recursively collapse the lines inside the #region
        /// </summary>
        private void processLineCollapse(ScintillaNet.Line l, int end, ref int start)
        {
            // A line with no fold body returns at once, so the caller moves on to the next line.
            ScintillaNet.Line fold_end_line = l.GetLastFoldChild();
            if (fold_end_line == null) return;
            // Besides lines without children, folds that do not start with #region after trimming,
            // such as braces or comments, are left as they are.
            if (l.Number == fold_end_line.Number) return;

            // if not a #region, return and track other lines
            if (!TextUtils.TrimmedStartsWith(l.Text, "#region")) return;

            // collapse the #region
            l.FoldExpanded = false;
            // The hidden range runs from the line after the header to the last fold child, clipped
            // to end.
            int fold_start = l.Number + 1;
            int fold_end = fold_end_line.Number;
            // Recursive calls pass the enclosing region's last line as end, so a nested fold
            // cannot hide lines beyond its parent.
            if (fold_end > end) fold_end = end;

            // set all lines within the #region to invisible
            for (int line = fold_start; line <= fold_end; line++)
            {
                start = line;
                this.txtEditor.Lines[line].IsVisible = false;
                // The loop variable is passed by ref, so a nested region advances this loop past
                // its own lines.
                processLineCollapse(this.txtEditor.Lines[line], fold_end_line.Number, ref line);
            }
        }

        /// <summary>
        /// EDIT - Expand all regions in text editor
        /// </summary>
        private void doExpandAllRegions()
        {
            // Same walk as doCollapseAllRegions, with num advanced by ref past each processed
            // region.
            int num = 0x0000;
            while (true)
            {
                if (num >= txtEditor.Lines.Count) break;
                // The whole text is the outer limit, as in collapsing.
                processLineExpand(txtEditor.Lines[num], txtEditor.Lines.Count - 1, ref num);
                num++;
            }
        }

        /// <summary>
        /// EDIT - recursively expand the lines inside the #region
        /// </summary>
        private void processLineExpand(ScintillaNet.Line l, int end, ref int start)
        {
            ScintillaNet.Line endLine = l.GetLastFoldChild();
            if (endLine == null) return;
            if (l.Number == endLine.Number) return;

            // The header's visibility is read first, and its body lines take that same visibility,
            // so a region nested in a hidden region is marked expanded but stays hidden.
            bool visible = l.IsVisible;
            // Non-region folds such as braces and comments keep their own state.
            if (!TextUtils.TrimmedStartsWith(l.Text, "#region")) return;

            // expand the #region
            l.FoldExpanded = true;
            int nStart = l.Number + 1;
            int nEnd = endLine.Number;
            // The body is clipped to the parent's last line, as in collapsing.
            if (nEnd > end) nEnd = end;

            // lines within the #region get the visibility of the #region line
            for (int line = nStart; line <= nEnd; line++)
            {
                start = line;
                // Top-level region headers are visible, so a full expand shows every body line
                // under them.
                this.txtEditor.Lines[line].IsVisible = visible;
                // Nested regions are expanded in turn, and the by-ref loop variable skips the
                // lines they handled.
                processLineExpand(this.txtEditor.Lines[line], endLine.Number, ref line);
            }
        }

        // utility
        #region utility

        private void UpdateUI()
        {
            // Enabled is written only when it changes, since this runs on every text change.
            if (tsbUndo.Enabled != txtEditor.UndoRedo.CanUndo)
            {
                tsbUndo.Enabled = txtEditor.UndoRedo.CanUndo;
                // The context menu Undo item follows the toolbar button.
                tmiEditContextUndo.Enabled = txtEditor.UndoRedo.CanUndo;
            }
            if (tsbRedo.Enabled != txtEditor.UndoRedo.CanRedo)
            {
                tsbRedo.Enabled = txtEditor.UndoRedo.CanRedo;
                // The context menu Redo item follows the toolbar button in the same way.
                tmiEditContextRedo.Enabled = txtEditor.UndoRedo.CanRedo;
            }
        }

        /// <summary>
        /// restores the fold state of the file or collapses all regions
        /// </summary>
        private bool restoreFoldState()
        {
            // LoadFoldState reports whether a saved layout was applied; if not, all regions are
            // collapsed.
            bool loaded = txtEditor.LoadFoldState();
            if (!loaded) doCollapseAllRegions();
            // OpenDefaultDocument reads this flag to decide whether to jump to the class.
            foldStateLoaded = loaded;
            return loaded;
        }

        /// <summary>
        /// shows the message counts in the tabs and selects the relevant tab
        /// </summary>
        private void SetTabMessageCount(int errors, int warnings, int messages)
        {
            // Each caption combines the count with the translated word, e.g. 3 followed by the
            // text for errors.
            tabMessages.TabPages[0].Text = errors + " " + Translation.Translate("TEXT_ERRORS");
            tabMessages.TabPages[1].Text = warnings + " " + Translation.Translate("TEXT_WARNINGS");
            tabMessages.TabPages[2].Text = messages + " " + Translation.Translate("TEXT_MESSAGES");

            // Selection priority: any error shows Errors, otherwise any warning shows Warnings,
            // otherwise Output. For example, 0 errors and 2 warnings selects Warnings.
            if (errors > 0)
            {
                tabMessages.SelectTab(0);
                return;
            }
            if (warnings > 0)
            {
                tabMessages.SelectTab(1);
                return;
            }
            tabMessages.SelectTab(2);
        }

        /// <summary>
        /// populate the "insert C# method/field" dropdown menus
        /// </summary>
        private void populateCSharpMethodMenu()
        {
            // Each template is added twice in the same order, once to the Edit menu submenu and
            // once to the matching context submenu, so both list the same 23 entries across the
            // five groups.
            insertCsharpMethodItem(tmiEditFunctionMethod, TemplateStrings.CallTemplates.CallReadSignature, TemplateStrings.CallTemplates.CallReadSnippet);
            insertCsharpMethodItem(tmiContextFunctionMethod, TemplateStrings.CallTemplates.CallReadSignature, TemplateStrings.CallTemplates.CallReadSnippet);
            insertCsharpMethodItem(tmiEditFunctionMethod, TemplateStrings.CallTemplates.CallWithArgsSignature, TemplateStrings.CallTemplates.CallWithArgsSnippet);
            insertCsharpMethodItem(tmiContextFunctionMethod, TemplateStrings.CallTemplates.CallWithArgsSignature, TemplateStrings.CallTemplates.CallWithArgsSnippet);
            insertCsharpMethodItem(tmiEditFunctionMethod, TemplateStrings.CallTemplates.GetValueSignature, TemplateStrings.CallTemplates.GetValueSnippet);
            insertCsharpMethodItem(tmiContextFunctionMethod, TemplateStrings.CallTemplates.GetValueSignature, TemplateStrings.CallTemplates.GetValueSnippet);
            insertCsharpMethodItem(tmiEditFunctionMethod, TemplateStrings.CallTemplates.SetValueSignature, TemplateStrings.CallTemplates.SetValueSnippet);
            insertCsharpMethodItem(tmiContextFunctionMethod, TemplateStrings.CallTemplates.SetValueSignature, TemplateStrings.CallTemplates.SetValueSnippet);
            insertCsharpMethodItem(tmiEditFunctionMethod, TemplateStrings.CallTemplates.SetValueWithReturnSignature, TemplateStrings.CallTemplates.SetValueWithReturnSnippet);
            insertCsharpMethodItem(tmiContextFunctionMethod, TemplateStrings.CallTemplates.SetValueWithReturnSignature, TemplateStrings.CallTemplates.SetValueWithReturnSnippet);
            // NAME group: four templates, plain and method-scoped read and write.
            insertCsharpMethodItem(tmiEditFunctionName, TemplateStrings.NameTemplates.ReadNameSignature, TemplateStrings.NameTemplates.ReadNameSnippet);
            insertCsharpMethodItem(tmiContextFunctionName, TemplateStrings.NameTemplates.ReadNameSignature, TemplateStrings.NameTemplates.ReadNameSnippet);
            insertCsharpMethodItem(tmiEditFunctionName, TemplateStrings.NameTemplates.WriteNameSignature, TemplateStrings.NameTemplates.WriteNameSnippet);
            insertCsharpMethodItem(tmiContextFunctionName, TemplateStrings.NameTemplates.WriteNameSignature, TemplateStrings.NameTemplates.WriteNameSnippet);
            insertCsharpMethodItem(tmiEditFunctionName, TemplateStrings.NameTemplates.ReadNameMethodSignature, TemplateStrings.NameTemplates.ReadNameMethodSnippet);
            insertCsharpMethodItem(tmiContextFunctionName, TemplateStrings.NameTemplates.ReadNameMethodSignature, TemplateStrings.NameTemplates.ReadNameMethodSnippet);
            insertCsharpMethodItem(tmiEditFunctionName, TemplateStrings.NameTemplates.WriteNameMethodSignature, TemplateStrings.NameTemplates.WriteNameMethodSnippet);
            insertCsharpMethodItem(tmiContextFunctionName, TemplateStrings.NameTemplates.WriteNameMethodSignature, TemplateStrings.NameTemplates.WriteNameMethodSnippet);
            // BUFFER group: four templates, in the same order as the NAME group.
            insertCsharpMethodItem(tmiEditFunctionBuffer, TemplateStrings.BufferTemplates.ReadBufferSignature, TemplateStrings.BufferTemplates.ReadBufferSnippet);
            insertCsharpMethodItem(tmiContextFunctionBuffer, TemplateStrings.BufferTemplates.ReadBufferSignature, TemplateStrings.BufferTemplates.ReadBufferSnippet);
            insertCsharpMethodItem(tmiEditFunctionBuffer, TemplateStrings.BufferTemplates.WriteBufferSignature, TemplateStrings.BufferTemplates.WriteBufferSnippet);
            insertCsharpMethodItem(tmiContextFunctionBuffer, TemplateStrings.BufferTemplates.WriteBufferSignature, TemplateStrings.BufferTemplates.WriteBufferSnippet);
            insertCsharpMethodItem(tmiEditFunctionBuffer, TemplateStrings.BufferTemplates.ReadBufferMethodSignature, TemplateStrings.BufferTemplates.ReadBufferMethodSnippet);
            insertCsharpMethodItem(tmiContextFunctionBuffer, TemplateStrings.BufferTemplates.ReadBufferMethodSignature, TemplateStrings.BufferTemplates.ReadBufferMethodSnippet);
            insertCsharpMethodItem(tmiEditFunctionBuffer, TemplateStrings.BufferTemplates.WriteBufferMethodSignature, TemplateStrings.BufferTemplates.WriteBufferMethodSnippet);
            insertCsharpMethodItem(tmiContextFunctionBuffer, TemplateStrings.BufferTemplates.WriteBufferMethodSignature, TemplateStrings.BufferTemplates.WriteBufferMethodSnippet);
            // PACKAGE group: four templates, each with the placeholder path argument.
            insertCsharpMethodItem(tmiEditFunctionPackage, TemplateStrings.PackageTemplates.ReadPackageSignature, TemplateStrings.PackageTemplates.ReadPackageSnippet);
            insertCsharpMethodItem(tmiContextFunctionPackage, TemplateStrings.PackageTemplates.ReadPackageSignature, TemplateStrings.PackageTemplates.ReadPackageSnippet);
            insertCsharpMethodItem(tmiEditFunctionPackage, TemplateStrings.PackageTemplates.WritePackageSignature, TemplateStrings.PackageTemplates.WritePackageSnippet);
            insertCsharpMethodItem(tmiContextFunctionPackage, TemplateStrings.PackageTemplates.WritePackageSignature, TemplateStrings.PackageTemplates.WritePackageSnippet);
            insertCsharpMethodItem(tmiEditFunctionPackage, TemplateStrings.PackageTemplates.ReadPackageMethodSignature, TemplateStrings.PackageTemplates.ReadPackageMethodSnippet);
            insertCsharpMethodItem(tmiContextFunctionPackage, TemplateStrings.PackageTemplates.ReadPackageMethodSignature, TemplateStrings.PackageTemplates.ReadPackageMethodSnippet);
            insertCsharpMethodItem(tmiEditFunctionPackage, TemplateStrings.PackageTemplates.WritePackageMethodSignature, TemplateStrings.PackageTemplates.WritePackageMethodSnippet);
            insertCsharpMethodItem(tmiContextFunctionPackage, TemplateStrings.PackageTemplates.WritePackageMethodSignature, TemplateStrings.PackageTemplates.WritePackageMethodSnippet);
            // FIELD group: six templates, plain, by offset, and by offset with the three rule
            // strings.
            insertCsharpMethodItem(tmiEditFunctionField, TemplateStrings.FieldTemplates.ReadFieldSignature, TemplateStrings.FieldTemplates.ReadFieldSnippet);
            insertCsharpMethodItem(tmiContextFunctionField, TemplateStrings.FieldTemplates.ReadFieldSignature, TemplateStrings.FieldTemplates.ReadFieldSnippet);
            insertCsharpMethodItem(tmiEditFunctionField, TemplateStrings.FieldTemplates.WriteFieldSignature, TemplateStrings.FieldTemplates.WriteFieldSnippet);
            insertCsharpMethodItem(tmiContextFunctionField, TemplateStrings.FieldTemplates.WriteFieldSignature, TemplateStrings.FieldTemplates.WriteFieldSnippet);
            insertCsharpMethodItem(tmiEditFunctionField, TemplateStrings.FieldTemplates.ReadFieldOffsetSignature, TemplateStrings.FieldTemplates.ReadFieldOffsetSnippet);
            insertCsharpMethodItem(tmiContextFunctionField, TemplateStrings.FieldTemplates.ReadFieldOffsetSignature, TemplateStrings.FieldTemplates.ReadFieldOffsetSnippet);
            insertCsharpMethodItem(tmiEditFunctionField, TemplateStrings.FieldTemplates.WriteFieldOffsetSignature, TemplateStrings.FieldTemplates.WriteFieldOffsetSnippet);
            insertCsharpMethodItem(tmiContextFunctionField, TemplateStrings.FieldTemplates.WriteFieldOffsetSignature, TemplateStrings.FieldTemplates.WriteFieldOffsetSnippet);
            insertCsharpMethodItem(tmiEditFunctionField, TemplateStrings.FieldTemplates.ReadFieldFullSignature, TemplateStrings.FieldTemplates.ReadFieldFullSnippet);
            insertCsharpMethodItem(tmiContextFunctionField, TemplateStrings.FieldTemplates.ReadFieldFullSignature, TemplateStrings.FieldTemplates.ReadFieldFullSnippet);
            insertCsharpMethodItem(tmiEditFunctionField, TemplateStrings.FieldTemplates.WriteFieldFullSignature, TemplateStrings.FieldTemplates.WriteFieldFullSnippet);
            insertCsharpMethodItem(tmiContextFunctionField, TemplateStrings.FieldTemplates.WriteFieldFullSignature, TemplateStrings.FieldTemplates.WriteFieldFullSnippet);
        }

        /// <summary>
        /// adds a C# method template item to a menu
        /// </summary>
        private void insertCsharpMethodItem(LocalizedToolStripMenuItem parent, string method, string method_snippet)
        {
            // Each call creates a new item that inherits the parent's image and shows the
            // signature text.
            LocalizedToolStripMenuItem theMethod = new LocalizedToolStripMenuItem();
            theMethod.Image = parent.Image;
            theMethod.DisplayText = method;
            // The snippet travels in Tag, which the shared click handler reads.
            theMethod.Tag = method_snippet;
            // One shared handler serves every template item.
            theMethod.Click += new System.EventHandler(this.OnInsertCsharpMethodFunction);
            parent.DropDownItems.Add(theMethod);
        }

        /// <summary>
        /// EDIT - CSharp insert method handler
        /// </summary>
        private void OnInsertCsharpMethodFunction(object sender, EventArgs e)
        {
            // All template items share this handler; the sender identifies which snippet to
            // insert.
            ToolStripItem theMethod = (ToolStripItem)sender;
            if (theMethod.Tag == null) return;

            // add the C# method interface
            string csMethodInterface = (string)theMethod.Tag;
            // Tags on these items are the snippet strings set by insertCsharpMethodItem, and an
            // empty one inserts nothing.
            if (csMethodInterface == null || csMethodInterface.Length <= 0) return;
            // Indents every line after the first to the caret column.
            csMethodInterface = AddCodeIndentCSharp(csMethodInterface);
            // A null result means the caret column could not be worked out, so nothing is
            // inserted.
            if (csMethodInterface == null) return;   // index not set

            // add the C# method interface
            this.txtEditor.InsertText(this.txtEditor.Caret.Position, csMethodInterface);
        }

        /// <summary>
        /// indents the following lines of the code to the caret column
        /// </summary>
        private string AddCodeIndentCSharp(string code)
        {
            int line = txtEditor.Caret.LineNumber;
            // The column is the caret offset from the start of its line, counted in positions, so
            // a tab before the caret adds one space of indent.
            int column = txtEditor.Caret.Position - txtEditor.Lines[line].StartPosition;
            // A negative offset returns null, which callers treat as nothing to insert.
            if (column < 0) return null;

            string indent = getIndent(column);
            // Inserts the indent after each newline except a final one at the end of the text.
            // With column 8 and a snippet of CRLF, a first code line, CRLF, a second code line and
            // CRLF, both code lines get 8 spaces and nothing follows the last CRLF.
            for (int i = 0; i < code.Length; i++)
            {
                if (code[i] != '\n') continue;
                i++;
                // A newline at the very end gets no indent, so the caret line after insertion is
                // not padded.
                if (i < code.Length)
                {
                    code = code.Insert(i, indent);
                    // Steps past the inserted spaces so they are not rescanned.
                    i += indent.Length;
                }
            }
            return code;
        }

        /// <summary>
        /// gets an indent of the given count of spaces
        /// </summary>
        private string getIndent(int count)
        {
            // Builds count spaces; a count of zero gives an empty string.
            string indent = "";
            for (int i = 0; i < count; i++)
            {
                indent += " ";
            }
            return indent;
        }

        /// <summary>
        /// inserts the code lines at the caret position
        /// </summary>
        private void insertCodeLines(List<string> lines)
        {
            // The text starts with a newline and ends every line with one. Unlike the function
            // snippets, no caret-column indent is added.
            string text = Environment.NewLine;
            for (int i = 0; i < lines.Count; i++)
            {
                text = text + lines[i] + Environment.NewLine;
            }
            this.txtEditor.InsertText(this.txtEditor.Caret.Position, text);
        }

        #endregion utility

        // templates
        #region templates

        /// <summary>
        /// TEMPLATES menu - section class template
        /// </summary>
        private void OnInsertSectionClass(object sender, EventArgs e)
        {
            string name = null;
            // Asks for a class name; the last three arguments are passed through to the input box
            // as given.
            InputBoxForm.ShowInput(this, ref name, Translation.Translate("ACPI_CLASS_EDITOR_SECTION_CLASS_TEMPLATE"), Translation.Translate("ACPI_CLASS_GENERATOR_ENTER_NEW_CLASS_NAME"), null, 3, 100);
            // Cancel or empty input inserts nothing.
            if ((name == null) || (name.Length <= 0)) return;

            // Sanitize is called with '_' to derive the identifier, while the raw name is passed
            // for the other name arguments.
            string identifier = CipherTables.Identifiers.Sanitize(name, '_');
            // The generated lines go in at the caret through insertCodeLines.
            List<string> lines = NhcCodeGenerator.BuildSectionClassLines(null, identifier, name, name, name, 0, null, null, null, null, 0, false);
            insertCodeLines(lines);
        }

        /// <summary>
        /// TEMPLATES menu - read value class template
        /// </summary>
        private void OnInsertValueReadClass(object sender, EventArgs e)
        {
            string name = null;
            // Same input prompt as the section class, with the value-name caption.
            InputBoxForm.ShowInput(this, ref name, Translation.Translate("ACPI_CLASS_EDITOR_VALUE_CLASS_TEMPLATE_READ"), Translation.Translate("ACPI_CLASS_GENERATOR_ENTER_NEW_VALUE_NAME"), null, 3, 100);
            if ((name == null) || (name.Length <= 0)) return;

            string identifier = CipherTables.Identifiers.Sanitize(name, '_');
            // An integer settings object with no input range.
            NhcCodeGenerator.ClassSettings settings = new NhcCodeGenerator.ClassSettings(null, NhcCodeGenerator.AcpiObjectType.Integer);
            // The same generator call is used by all three value templates; only the settings
            // differ.
            List<string> lines = NhcCodeGenerator.BuildValueClassLines(settings, identifier, name, name, name, 225);
            insertCodeLines(lines);
        }

        /// <summary>
        /// TEMPLATES menu - read/write value class template
        /// </summary>
        private void OnInsertValueReadWriteClass(object sender, EventArgs e)
        {
            string name = null;
            // Prompt for the read/write template; empty input inserts nothing.
            InputBoxForm.ShowInput(this, ref name, Translation.Translate("ACPI_CLASS_EDITOR_VALUE_CLASS_TEMPLATE_RW"), Translation.Translate("ACPI_CLASS_GENERATOR_ENTER_NEW_VALUE_NAME"), null, 3, 100);
            if ((name == null) || (name.Length <= 0)) return;

            string identifier = CipherTables.Identifiers.Sanitize(name, '_');
            NhcCodeGenerator.ClassSettings settings = new NhcCodeGenerator.ClassSettings(null, NhcCodeGenerator.AcpiObjectType.Integer);
            // Adding a range with minimum -1000, maximum 1000 and default 0 is the only difference
            // from the read-only template.
            settings.Range = new NhcCodeGenerator.ClassSettings.InputRange();
            settings.Range.Minimum = -1000;
            settings.Range.Maximum = 1000;
            settings.Range.Default = 0;
            List<string> lines = NhcCodeGenerator.BuildValueClassLines(settings, identifier, name, name, name, 225);
            insertCodeLines(lines);
        }

        /// <summary>
        /// TEMPLATES menu - read/write bool value class template
        /// </summary>
        private void OnInsertValueReadWriteBoolClass(object sender, EventArgs e)
        {
            string name = null;
            // Prompt for the bool read/write template; empty input inserts nothing.
            InputBoxForm.ShowInput(this, ref name, Translation.Translate("ACPI_CLASS_EDITOR_VALUE_CLASS_TEMPLATE_RW_BOOL"), Translation.Translate("ACPI_CLASS_GENERATOR_ENTER_NEW_VALUE_NAME"), null, 3, 100);
            if ((name == null) || (name.Length <= 0)) return;

            string identifier = CipherTables.Identifiers.Sanitize(name, '_');
            NhcCodeGenerator.ClassSettings settings = new NhcCodeGenerator.ClassSettings(null, NhcCodeGenerator.AcpiObjectType.Integer);
            settings.Range = new NhcCodeGenerator.ClassSettings.InputRange();
            // A 0 to 1 range with default 0 gives the bool form of the read/write template.
            settings.Range.Minimum = 0;
            settings.Range.Maximum = 1;
            settings.Range.Default = 0;
            List<string> lines = NhcCodeGenerator.BuildValueClassLines(settings, identifier, name, name, name, 225);
            insertCodeLines(lines);
        }

        /// <summary>
        /// EDIT - CSharp insert method handler
        /// </summary>
        private void OnInsertRefreshFunction(object sender, EventArgs e)
        {
            // Fixed text with a twelve-space indent built in; it is not adjusted to the caret
            // column. Wrapping it in #region and #endregion lets the region collapse and expand
            // commands treat it like other regions.
            string refresh_csMethod = Environment.NewLine + 
                                        @"            #region nhcFunction: refresh()" + Environment.NewLine +
                                        @"            //" + Environment.NewLine +
                                        @"            // NHC will call this optional function with the time interval of refresh_interval" + Environment.NewLine +
                                        @"            //" + Environment.NewLine +
                                        @"            public const int refresh_interval = 1;                                  // refresh interval in seconds" + Environment.NewLine +
                                        @"            public const bool simple_refresh = true;                                // if true NHC will call the refresh function only if this class is visible on the user surface" + Environment.NewLine +
                                        @"            public static bool refresh()" + Environment.NewLine +
                                        @"            {" + Environment.NewLine +
                                        @"                bool result = true;" + Environment.NewLine +
                                        @"                /* do something */" + Environment.NewLine +
                                        @"                return result;" + Environment.NewLine +
                                        @"            }" + Environment.NewLine +
                                        @"            //" + Environment.NewLine +
                                        @"            #endregion" + Environment.NewLine;
            // Inserted at the caret as one block, starting with a newline.
            this.txtEditor.InsertText(this.txtEditor.Caret.Position, refresh_csMethod);
        }

        /// <summary>
        /// EDIT - CSharp insert method handler
        /// </summary>
        private void OnInsertInitCloseFunction(object sender, EventArgs e)
        {
            // Two regions, init and close, inserted as one block; the variable name is the one
            // used in the refresh handler.
            string refresh_csMethod = Environment.NewLine +
                                        @"            #region nhcFunction: init()" + Environment.NewLine +
                                        @"            //" + Environment.NewLine +
                                        @"            //  NHC will call this optional function on initialisation or if the user enable the class" + Environment.NewLine +
                                        @"            //  Note: nhc_write() functions get initialized first" + Environment.NewLine +
                                        @"            //" + Environment.NewLine +
                                        @"            public static bool init()" + Environment.NewLine +
                                        @"            {" + Environment.NewLine +
                                        @"                bool result = true;" + Environment.NewLine +
                                        @"                /* do something */" + Environment.NewLine +
                                        @"                return result;" + Environment.NewLine +
                                        @"            }" + Environment.NewLine +
                                        @"            //" + Environment.NewLine +
                                        @"            #endregion" + Environment.NewLine + Environment.NewLine +
                                        @"            #region nhcFunction: close()" + Environment.NewLine +
                                        @"            //" + Environment.NewLine +
                                        @"            //  NHC will call this optional function on NHC exit or if the user disable the class" + Environment.NewLine +
                                        @"            //" + Environment.NewLine +
                                        @"            public static bool close()" + Environment.NewLine +
                                        @"            {" + Environment.NewLine +
                                        @"                bool result = true;" + Environment.NewLine +
                                        @"                /* do something */" + Environment.NewLine +
                                        @"                return result;" + Environment.NewLine +
                                        @"            }" + Environment.NewLine +
                                        @"            //" + Environment.NewLine +
                                        @"            #endregion" + Environment.NewLine;
            // Inserted at the caret as one block, with the fixed indent of the text.
            this.txtEditor.InsertText(this.txtEditor.Caret.Position, refresh_csMethod);
        }

        /// <summary>
        /// EDIT - insert or replace the icon property
        /// </summary>
        private void OnInsertIcon(object sender, EventArgs e)
        {
            // show the icon gallery
            IconSelectionForm frmIconGallery = new IconSelectionForm();
            // The gallery is modal; a SelectedIndex of -1 means no icon was chosen.
            frmIconGallery.ShowDialog(this);
            if (frmIconGallery.SelectedIndex == -1) return;    // index not set

            // build the property
            string sIconIndex = iconProperty + frmIconGallery.SelectedIndex + ";";

            // search the property in the caret line
            int lineNumber = this.txtEditor.Caret.LineNumber;
            // Only the caret line is searched for an existing icon property.
            ScintillaNet.Line line = this.txtEditor.Lines[lineNumber];
            // Looks for the exact text of iconProperty, including its spacing.
            int start = TextUtils.IndexOf(line.Text, iconProperty);
            int endSemiColon = -1;
            if (start != -1)
            {
                // The semicolon is searched from the property start, so an earlier semicolon on
                // the line is not used.
                endSemiColon = TextUtils.IndexOf(line.Text, ";", start);
            }

            // replace the existing property
            if (endSemiColon != -1)
            {
                // Remove and insert are grouped so one Undo restores the old value. For the line "
                // public const int icon = 12;", start is 4 and the semicolon is at 30, so 27
                // characters are removed and the new property is inserted at the same place.
                this.txtEditor.UndoRedo.BeginUndoAction();
                this.txtEditor.RemoveText(line.StartPosition + start, endSemiColon - start + 1);
                this.txtEditor.InsertText(line.StartPosition + start, sIconIndex);
                this.txtEditor.UndoRedo.EndUndoAction();
                return;
            }

            // insert the new property
            sIconIndex = AddCodeIndentCSharp(sIconIndex);
            // The property text has no line break before this point, so the indent step leaves it
            // as is; the appended CRLF ends the new line after the caret.
            sIconIndex += "\r\n";
            // A new property goes in at the caret, not at the start of the line.
            this.txtEditor.InsertText(this.txtEditor.Caret.Position, sIconIndex);
        }

        #endregion templates

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Disposes the container that owns the context menu, image list and timer created with
            // it.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Creates every control, suspends layout while setting properties, then resumes it in
        /// reverse order. It wires only the class-template menu clicks; other handlers are attached
        /// in InitEvents. Key settings used elsewhere: cmsEditor is the editor's context menu; the
        /// editor uses the cs language with preprocessor folding, so #region lines become fold
        /// points for the collapse and expand logic; and the tabs Errors, Warnings and Output get
        /// image indexes 0, 1 and 2.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.toolStrip = new System.Windows.Forms.ToolStrip();
            this.tsbOpen = new ToolStripTextButton();
            this.tsbSave = new ToolStripTextButton();
            this.tssToolbar1 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbCut = new ToolStripTextButton();
            this.tsbCopy = new ToolStripTextButton();
            this.tsbPaste = new ToolStripTextButton();
            this.tssToolbar2 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbUndo = new ToolStripTextButton();
            this.tsbRedo = new ToolStripTextButton();
            this.tssToolbar3 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbCommentLine = new ToolStripTextButton();
            this.tsbUncommentLine = new ToolStripTextButton();
            this.tssToolbar4 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbFindAndReplace = new ToolStripTextButton();
            this.tsbGotoLine = new ToolStripTextButton();
            this.tssToolbar5 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbCollapseAllRegions = new ToolStripTextButton();
            this.tsbExpandAllRegions = new ToolStripTextButton();
            this.tssClass = new System.Windows.Forms.ToolStripSeparator();
            this.tsbClass = new ToolStripTextButton();
            this.tssToolbar6 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbCompile = new ToolStripTextButton();
            this.menuStrip = new System.Windows.Forms.MenuStrip();
            this.tmiFile = new LocalizedToolStripMenuItem();
            this.tmiFileOpen = new LocalizedToolStripMenuItem();
            this.tssFile1 = new System.Windows.Forms.ToolStripSeparator();
            this.tmiFileSave = new LocalizedToolStripMenuItem();
            this.tmiFileSaveAs = new LocalizedToolStripMenuItem();
            this.tssFile2 = new System.Windows.Forms.ToolStripSeparator();
            this.tmiFilePrint = new LocalizedToolStripMenuItem();
            this.tmiFilePrintPreview = new LocalizedToolStripMenuItem();
            this.tssFile3 = new System.Windows.Forms.ToolStripSeparator();
            this.tmiFileExit = new LocalizedToolStripMenuItem();
            this.tmiEdit = new LocalizedToolStripMenuItem();
            this.tmiEditCut = new LocalizedToolStripMenuItem();
            this.tmiEditCopy = new LocalizedToolStripMenuItem();
            this.tmiEditPaste = new LocalizedToolStripMenuItem();
            this.tssEdit1 = new System.Windows.Forms.ToolStripSeparator();
            this.tmiEditUndo = new LocalizedToolStripMenuItem();
            this.tmiEditRedo = new LocalizedToolStripMenuItem();
            this.tssEdit2 = new System.Windows.Forms.ToolStripSeparator();
            this.tmiEditSelectAll = new LocalizedToolStripMenuItem();
            this.tssEdit3 = new System.Windows.Forms.ToolStripSeparator();
            this.tmiEditCommentLine = new LocalizedToolStripMenuItem();
            this.tmiEditUncommentLine = new LocalizedToolStripMenuItem();
            this.tssEdit4 = new System.Windows.Forms.ToolStripSeparator();
            this.tmiEditFindandReplace = new LocalizedToolStripMenuItem();
            this.tmiEditGotoline = new LocalizedToolStripMenuItem();
            this.tssEdit5 = new System.Windows.Forms.ToolStripSeparator();
            this.tmiEditCollapseAllRegions = new LocalizedToolStripMenuItem();
            this.tmiEditExpandAllRegions = new LocalizedToolStripMenuItem();
            this.tssEdit6 = new System.Windows.Forms.ToolStripSeparator();
            this.tmiEditInsertFunction = new LocalizedToolStripMenuItem();
            this.tmiEditFunctionName = new LocalizedToolStripMenuItem();
            this.tmiEditFunctionMethod = new LocalizedToolStripMenuItem();
            this.tmiEditFunctionField = new LocalizedToolStripMenuItem();
            this.tmiEditFunctionPackage = new LocalizedToolStripMenuItem();
            this.tmiEditFunctionBuffer = new LocalizedToolStripMenuItem();
            this.tmiEditInsertClass = new LocalizedToolStripMenuItem();
            this.tmiEditClassSection = new LocalizedToolStripMenuItem();
            this.tmiEditClassValueRead = new LocalizedToolStripMenuItem();
            this.tmiEditClassValueReadWrite = new LocalizedToolStripMenuItem();
            this.tmiEditClassValueReadWriteBool = new LocalizedToolStripMenuItem();
            this.tmiEditClassRefresh = new LocalizedToolStripMenuItem();
            this.tmiEditClassInitClose = new LocalizedToolStripMenuItem();
            this.tmiEditClassIcon = new LocalizedToolStripMenuItem();
            this.tmiCompile = new LocalizedToolStripMenuItem();
            this.tmiCompileSource = new LocalizedToolStripMenuItem();
            this.tmiHelp = new HelpMenuItem();
            this.dOpenFile = new System.Windows.Forms.OpenFileDialog();
            this.dSaveFile = new System.Windows.Forms.SaveFileDialog();
            this.cmsEditor = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tmiEditContextCut = new LocalizedToolStripMenuItem();
            this.tmiEditContextCopy = new LocalizedToolStripMenuItem();
            this.tmiEditContextPaste = new LocalizedToolStripMenuItem();
            this.tssContext1 = new System.Windows.Forms.ToolStripSeparator();
            this.tmiEditContextUndo = new LocalizedToolStripMenuItem();
            this.tmiEditContextRedo = new LocalizedToolStripMenuItem();
            this.tssContext2 = new System.Windows.Forms.ToolStripSeparator();
            this.tmiEditContextSelectAll = new LocalizedToolStripMenuItem();
            this.tssContext3 = new System.Windows.Forms.ToolStripSeparator();
            this.tmiEditContextCommentLine = new LocalizedToolStripMenuItem();
            this.tmiEditContextUncommentLine = new LocalizedToolStripMenuItem();
            this.tssContext4 = new System.Windows.Forms.ToolStripSeparator();
            this.tmiEditContextSearchandReplace = new LocalizedToolStripMenuItem();
            this.tmiEditContextGotoline = new LocalizedToolStripMenuItem();
            this.tssContext5 = new System.Windows.Forms.ToolStripSeparator();
            this.tmiEditContextCollapseAllRegions = new LocalizedToolStripMenuItem();
            this.tmiEditContextExpandAllRegions = new LocalizedToolStripMenuItem();
            this.tssContext6 = new System.Windows.Forms.ToolStripSeparator();
            this.tmiContextInsertFunction = new LocalizedToolStripMenuItem();
            this.tmiContextFunctionName = new LocalizedToolStripMenuItem();
            this.tmiContextFunctionMethod = new LocalizedToolStripMenuItem();
            this.tmiContextFunctionField = new LocalizedToolStripMenuItem();
            this.tmiContextFunctionPackage = new LocalizedToolStripMenuItem();
            this.tmiContextFunctionBuffer = new LocalizedToolStripMenuItem();
            this.tmiContextInsertClass = new LocalizedToolStripMenuItem();
            this.tmiContextClassSection = new LocalizedToolStripMenuItem();
            this.tmiContextClassValueRead = new LocalizedToolStripMenuItem();
            this.tmiContextClassValueReadWrite = new LocalizedToolStripMenuItem();
            this.tmiContextClassValueReadWriteBool = new LocalizedToolStripMenuItem();
            this.tmiContextClassRefresh = new LocalizedToolStripMenuItem();
            this.tmiContextClassInitClose = new LocalizedToolStripMenuItem();
            this.tmiContextClassIcon = new LocalizedToolStripMenuItem();
            this.imageListTabIcons = new System.Windows.Forms.ImageList(this.components);
            this.splitContainer = new System.Windows.Forms.SplitContainer();
            this.editorPanel = new TooltipPanel();
            this.txtEditor = new FoldingEditor();
            this.tabMessages = new System.Windows.Forms.TabControl();
            this.tabErrors = new System.Windows.Forms.TabPage();
            this.listViewMessagesErrors = new FlickerFreeListView();
            this.columnErrors = new System.Windows.Forms.ColumnHeader();
            this.tabWarnings = new System.Windows.Forms.TabPage();
            this.listViewMessagesWarnings = new FlickerFreeListView();
            this.columnWarnings = new System.Windows.Forms.ColumnHeader();
            this.tabOutput = new System.Windows.Forms.TabPage();
            this.txtOutput = new CodeEditor();
            this.timer = new System.Windows.Forms.Timer(this.components);
            this.toolStrip.SuspendLayout();
            this.menuStrip.SuspendLayout();
            this.cmsEditor.SuspendLayout();
            this.splitContainer.Panel1.SuspendLayout();
            this.splitContainer.Panel2.SuspendLayout();
            this.splitContainer.SuspendLayout();
            this.editorPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtEditor)).BeginInit();
            this.tabMessages.SuspendLayout();
            this.tabErrors.SuspendLayout();
            this.tabWarnings.SuspendLayout();
            this.tabOutput.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtOutput)).BeginInit();
            this.SuspendLayout();
            // 
            // toolStrip
            // 
            this.toolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbOpen,
            this.tsbSave,
            this.tssToolbar1,
            this.tsbCut,
            this.tsbCopy,
            this.tsbPaste,
            this.tssToolbar2,
            this.tsbUndo,
            this.tsbRedo,
            this.tssToolbar3,
            this.tsbCommentLine,
            this.tsbUncommentLine,
            this.tssToolbar4,
            this.tsbFindAndReplace,
            this.tsbGotoLine,
            this.tssToolbar5,
            this.tsbCollapseAllRegions,
            this.tsbExpandAllRegions,
            this.tssClass,
            this.tsbClass,
            this.tssToolbar6,
            this.tsbCompile});
            this.toolStrip.Location = new System.Drawing.Point(0, 24);
            this.toolStrip.Size = new System.Drawing.Size(942, 25);
            this.toolStrip.TabIndex = 1;
            this.toolStrip.Text = "toolStrip1";
            // 
            // tsbOpen
            // 
            this.tsbOpen.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbOpen.Image = ACPI_ObjectExplorer_Images.open;
            this.tsbOpen.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbOpen.Size = new System.Drawing.Size(23, 22);
            this.tsbOpen.TextKey = "TEXT_OPEN_SHORTCUT";
            this.tsbOpen.ToolTipKey = "TEXT_OPEN_SHORTCUT";
            // 
            // tsbSave
            // 
            this.tsbSave.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbSave.Image = ACPI_ObjectExplorer_Images.save;
            this.tsbSave.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbSave.Size = new System.Drawing.Size(23, 22);
            this.tsbSave.TextKey = "TEXT_SAVE_SHORTCUT";
            this.tsbSave.ToolTipKey = "TEXT_SAVE_SHORTCUT";
            // 
            // tssToolbar1
            // 
            this.tssToolbar1.Size = new System.Drawing.Size(6, 25);
            // 
            // tsbCut
            // 
            this.tsbCut.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbCut.Image = ACPI_ObjectExplorer_Images.cut;
            this.tsbCut.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbCut.Size = new System.Drawing.Size(23, 22);
            this.tsbCut.TextKey = "TEXT_CUT_SHORTCUT";
            this.tsbCut.ToolTipKey = "TEXT_CUT_SHORTCUT";
            // 
            // tsbCopy
            // 
            this.tsbCopy.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbCopy.Image = ACPI_ObjectExplorer_Images.copy;
            this.tsbCopy.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbCopy.Size = new System.Drawing.Size(23, 22);
            this.tsbCopy.TextKey = "TEXT_COPY_SHORTCUT";
            this.tsbCopy.ToolTipKey = "TEXT_COPY_SHORTCUT";
            // 
            // tsbPaste
            // 
            this.tsbPaste.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbPaste.Image = ACPI_ObjectExplorer_Images.paste;
            this.tsbPaste.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbPaste.Size = new System.Drawing.Size(23, 22);
            this.tsbPaste.TextKey = "TEXT_PASTE_SHORTCUT";
            this.tsbPaste.ToolTipKey = "TEXT_PASTE_SHORTCUT";
            // 
            // tssToolbar2
            // 
            this.tssToolbar2.Size = new System.Drawing.Size(6, 25);
            // 
            // tsbUndo
            // 
            this.tsbUndo.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbUndo.Image = ACPI_ObjectExplorer_Images.undo;
            this.tsbUndo.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbUndo.Size = new System.Drawing.Size(23, 22);
            this.tsbUndo.TextKey = "TEXT_UNDO_SHORTCUT";
            this.tsbUndo.ToolTipKey = "TEXT_UNDO_SHORTCUT";
            // 
            // tsbRedo
            // 
            this.tsbRedo.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbRedo.Image = ACPI_ObjectExplorer_Images.redo;
            this.tsbRedo.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbRedo.Size = new System.Drawing.Size(23, 22);
            this.tsbRedo.TextKey = "TEXT_REDO_SHORTCUT";
            this.tsbRedo.ToolTipKey = "TEXT_REDO_SHORTCUT";
            // 
            // tssToolbar3
            // 
            this.tssToolbar3.Size = new System.Drawing.Size(6, 25);
            // 
            // tsbCommentLine
            // 
            this.tsbCommentLine.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbCommentLine.Image = ACPI_ObjectExplorer_Images.comment_line;
            this.tsbCommentLine.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbCommentLine.Size = new System.Drawing.Size(23, 22);
            this.tsbCommentLine.TextKey = "ACPI_CLASS_EDITOR_COMMENT_LINE";
            this.tsbCommentLine.ToolTipKey = "ACPI_CLASS_EDITOR_COMMENT_LINE";
            // 
            // tsbUncommentLine
            // 
            this.tsbUncommentLine.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbUncommentLine.Image = ACPI_ObjectExplorer_Images.uncomment_line;
            this.tsbUncommentLine.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbUncommentLine.Size = new System.Drawing.Size(23, 22);
            this.tsbUncommentLine.TextKey = "ACPI_CLASS_EDITOR_UNCOMMENT_LINE";
            this.tsbUncommentLine.ToolTipKey = "ACPI_CLASS_EDITOR_UNCOMMENT_LINE";
            // 
            // tssToolbar4
            // 
            this.tssToolbar4.Size = new System.Drawing.Size(6, 25);
            // 
            // tsbFindAndReplace
            // 
            this.tsbFindAndReplace.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbFindAndReplace.Image = ACPI_ObjectExplorer_Images.search;
            this.tsbFindAndReplace.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbFindAndReplace.Size = new System.Drawing.Size(23, 22);
            this.tsbFindAndReplace.TextKey = "ACPI_CLASS_EDITOR_FIND_AND_REPLACE_SHORTCUT";
            this.tsbFindAndReplace.ToolTipKey = "ACPI_CLASS_EDITOR_FIND_AND_REPLACE_SHORTCUT";
            // 
            // tsbGotoLine
            // 
            this.tsbGotoLine.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbGotoLine.Image = ACPI_ObjectExplorer_Images.goto_line;
            this.tsbGotoLine.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbGotoLine.Size = new System.Drawing.Size(23, 22);
            this.tsbGotoLine.TextKey = "ACPI_CLASS_EDITOR_GOTO_LINE_SHORTCUT";
            this.tsbGotoLine.ToolTipKey = "ACPI_CLASS_EDITOR_GOTO_LINE_SHORTCUT";
            // 
            // tssToolbar5
            // 
            this.tssToolbar5.Size = new System.Drawing.Size(6, 25);
            // 
            // tsbCollapseAllRegions
            // 
            this.tsbCollapseAllRegions.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbCollapseAllRegions.Image = ACPI_ObjectExplorer_Images.book_close;
            this.tsbCollapseAllRegions.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbCollapseAllRegions.Size = new System.Drawing.Size(23, 22);
            this.tsbCollapseAllRegions.TextKey = "ACPI_CLASS_EDITOR_COLLAPSE_ALL_REGIONS_SHORTCUT";
            this.tsbCollapseAllRegions.ToolTipKey = "ACPI_CLASS_EDITOR_COLLAPSE_ALL_REGIONS_SHORTCUT";
            // 
            // tsbExpandAllRegions
            // 
            this.tsbExpandAllRegions.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbExpandAllRegions.Image = ACPI_ObjectExplorer_Images.book_open;
            this.tsbExpandAllRegions.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbExpandAllRegions.Size = new System.Drawing.Size(23, 22);
            this.tsbExpandAllRegions.TextKey = "ACPI_CLASS_EDITOR_EXPAND_ALL_REGIONS_SHORTCUT";
            this.tsbExpandAllRegions.ToolTipKey = "ACPI_CLASS_EDITOR_EXPAND_ALL_REGIONS_SHORTCUT";
            // 
            // tssClass
            // 
            this.tssClass.Margin = new System.Windows.Forms.Padding(9, 0, 11, 0);
            this.tssClass.Size = new System.Drawing.Size(6, 25);
            // 
            // tsbClass
            // 
            this.tsbClass.Image = ACPI_ObjectExplorer_Images.plus_minus;
            this.tsbClass.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbClass.Size = new System.Drawing.Size(36, 22);
            this.tsbClass.DisplayText = "...";
            this.tsbClass.ToolTipKey = "ACPI_CLASS_EDITOR_SHOW_CLASS";
            // 
            // tssToolbar6
            // 
            this.tssToolbar6.Margin = new System.Windows.Forms.Padding(7, 0, 11, 0);
            this.tssToolbar6.Size = new System.Drawing.Size(6, 25);
            // 
            // tsbCompile
            // 
            this.tsbCompile.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbCompile.Image = ACPI_ObjectExplorer_Icons.compile;
            this.tsbCompile.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbCompile.Size = new System.Drawing.Size(23, 22);
            this.tsbCompile.TextKey = "ACPI_CLASS_COMPILE_SOURCE_CODE_SHORTCUT";
            this.tsbCompile.ToolTipKey = "ACPI_CLASS_COMPILE_SOURCE_CODE_SHORTCUT";
            // 
            // menuStrip
            // 
            this.menuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tmiFile,
            this.tmiEdit,
            this.tmiCompile,
            this.tmiHelp});
            this.menuStrip.Location = new System.Drawing.Point(0, 0);
            this.menuStrip.Size = new System.Drawing.Size(942, 24);
            this.menuStrip.TabIndex = 3;
            this.menuStrip.Text = "menuStrip1";
            // 
            // tmiFile
            // 
            this.tmiFile.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tmiFileOpen,
            this.tssFile1,
            this.tmiFileSave,
            this.tmiFileSaveAs,
            this.tssFile2,
            this.tmiFilePrint,
            this.tmiFilePrintPreview,
            this.tssFile3,
            this.tmiFileExit});
            this.tmiFile.Size = new System.Drawing.Size(37, 20);
            this.tmiFile.LanguageKey = "TEXT_FILE";
            // 
            // tmiFileOpen
            // 
            this.tmiFileOpen.Image = ACPI_ObjectExplorer_Images.open;
            this.tmiFileOpen.ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.O;
            this.tmiFileOpen.Size = new System.Drawing.Size(155, 22);
            this.tmiFileOpen.LanguageKey = "TEXT_OPEN_";
            // 
            // tssFile1
            // 
            this.tssFile1.Size = new System.Drawing.Size(152, 6);
            // 
            // tmiFileSave
            // 
            this.tmiFileSave.Image = ACPI_ObjectExplorer_Images.save;
            this.tmiFileSave.ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.S;
            this.tmiFileSave.Size = new System.Drawing.Size(155, 22);
            this.tmiFileSave.LanguageKey = "TEXT_SAVE";
            // 
            // tmiFileSaveAs
            // 
            this.tmiFileSaveAs.Size = new System.Drawing.Size(155, 22);
            this.tmiFileSaveAs.LanguageKey = "TEXT_SAVE_AS_";
            // 
            // tssFile2
            // 
            this.tssFile2.Size = new System.Drawing.Size(152, 6);
            // 
            // tmiFilePrint
            // 
            this.tmiFilePrint.Image = ACPI_ObjectExplorer_Images.print;
            this.tmiFilePrint.ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.P;
            this.tmiFilePrint.Size = new System.Drawing.Size(155, 22);
            this.tmiFilePrint.LanguageKey = "TEXT_PRINT_";
            // 
            // tmiFilePrintPreview
            // 
            this.tmiFilePrintPreview.Image = ACPI_ObjectExplorer_Images.print_preview;
            this.tmiFilePrintPreview.Size = new System.Drawing.Size(155, 22);
            this.tmiFilePrintPreview.LanguageKey = "TEXT_PRINT_PREVIEW_";
            // 
            // tssFile3
            // 
            this.tssFile3.Size = new System.Drawing.Size(152, 6);
            // 
            // tmiFileExit
            // 
            this.tmiFileExit.Image = ACPI_ObjectExplorer_Images.exit;
            this.tmiFileExit.Size = new System.Drawing.Size(155, 22);
            this.tmiFileExit.LanguageKey = "TEXT_EXIT";
            // 
            // tmiEdit
            // 
            this.tmiEdit.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tmiEditCut,
            this.tmiEditCopy,
            this.tmiEditPaste,
            this.tssEdit1,
            this.tmiEditUndo,
            this.tmiEditRedo,
            this.tssEdit2,
            this.tmiEditSelectAll,
            this.tssEdit3,
            this.tmiEditCommentLine,
            this.tmiEditUncommentLine,
            this.tssEdit4,
            this.tmiEditFindandReplace,
            this.tmiEditGotoline,
            this.tssEdit5,
            this.tmiEditCollapseAllRegions,
            this.tmiEditExpandAllRegions,
            this.tssEdit6,
            this.tmiEditInsertFunction,
            this.tmiEditInsertClass});
            this.tmiEdit.Size = new System.Drawing.Size(39, 20);
            this.tmiEdit.LanguageKey = "TEXT_EDIT";
            // 
            // tmiEditCut
            // 
            this.tmiEditCut.Image = ACPI_ObjectExplorer_Images.cut;
            this.tmiEditCut.ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.X;
            this.tmiEditCut.Size = new System.Drawing.Size(270, 22);
            this.tmiEditCut.LanguageKey = "TEXT_CUT";
            // 
            // tmiEditCopy
            // 
            this.tmiEditCopy.Image = ACPI_ObjectExplorer_Images.copy;
            this.tmiEditCopy.ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.C;
            this.tmiEditCopy.Size = new System.Drawing.Size(270, 22);
            this.tmiEditCopy.LanguageKey = "TEXT_COPY";
            // 
            // tmiEditPaste
            // 
            this.tmiEditPaste.Image = ACPI_ObjectExplorer_Images.paste;
            this.tmiEditPaste.ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.V;
            this.tmiEditPaste.Size = new System.Drawing.Size(270, 22);
            this.tmiEditPaste.LanguageKey = "TEXT_PASTE";
            // 
            // tssEdit1
            // 
            this.tssEdit1.Size = new System.Drawing.Size(267, 6);
            // 
            // tmiEditUndo
            // 
            this.tmiEditUndo.Image = ACPI_ObjectExplorer_Images.undo;
            this.tmiEditUndo.ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Z;
            this.tmiEditUndo.Size = new System.Drawing.Size(270, 22);
            this.tmiEditUndo.LanguageKey = "TEXT_UNDO";
            // 
            // tmiEditRedo
            // 
            this.tmiEditRedo.Image = ACPI_ObjectExplorer_Images.redo;
            this.tmiEditRedo.ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Y;
            this.tmiEditRedo.Size = new System.Drawing.Size(270, 22);
            this.tmiEditRedo.LanguageKey = "TEXT_REDO";
            // 
            // tssEdit2
            // 
            this.tssEdit2.Size = new System.Drawing.Size(267, 6);
            // 
            // tmiEditSelectAll
            // 
            this.tmiEditSelectAll.Image = ACPI_ObjectExplorer_Images.select_all;
            this.tmiEditSelectAll.ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.A;
            this.tmiEditSelectAll.Size = new System.Drawing.Size(270, 22);
            this.tmiEditSelectAll.LanguageKey = "TEXT_SELECT_ALL";
            // 
            // tssEdit3
            // 
            this.tssEdit3.Size = new System.Drawing.Size(267, 6);
            // 
            // tmiEditCommentLine
            // 
            this.tmiEditCommentLine.Image = ACPI_ObjectExplorer_Images.comment_line;
            this.tmiEditCommentLine.Size = new System.Drawing.Size(270, 22);
            this.tmiEditCommentLine.LanguageKey = "ACPI_CLASS_EDITOR_COMMENT_LINE";
            // 
            // tmiEditUncommentLine
            // 
            this.tmiEditUncommentLine.Image = ACPI_ObjectExplorer_Images.uncomment_line;
            this.tmiEditUncommentLine.Size = new System.Drawing.Size(270, 22);
            this.tmiEditUncommentLine.LanguageKey = "ACPI_CLASS_EDITOR_UNCOMMENT_LINE";
            // 
            // tssEdit4
            // 
            this.tssEdit4.Size = new System.Drawing.Size(267, 6);
            // 
            // tmiEditFindandReplace
            // 
            this.tmiEditFindandReplace.Image = ACPI_ObjectExplorer_Images.save;
            this.tmiEditFindandReplace.ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.F;
            this.tmiEditFindandReplace.Size = new System.Drawing.Size(270, 22);
            this.tmiEditFindandReplace.LanguageKey = "ACPI_CLASS_EDITOR_FIND_AND_REPLACE";
            // 
            // tmiEditGotoline
            // 
            this.tmiEditGotoline.Image = ACPI_ObjectExplorer_Images.goto_line;
            this.tmiEditGotoline.ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.G;
            this.tmiEditGotoline.Size = new System.Drawing.Size(270, 22);
            this.tmiEditGotoline.LanguageKey = "ACPI_CLASS_EDITOR_GOTO_LINE";
            // 
            // tssEdit5
            // 
            this.tssEdit5.Size = new System.Drawing.Size(267, 6);
            // 
            // tmiEditCollapseAllRegions
            // 
            this.tmiEditCollapseAllRegions.Image = ACPI_ObjectExplorer_Images.book_close;
            this.tmiEditCollapseAllRegions.ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Alt | System.Windows.Forms.Keys.C;
            this.tmiEditCollapseAllRegions.Size = new System.Drawing.Size(270, 22);
            this.tmiEditCollapseAllRegions.LanguageKey = "ACPI_CLASS_EDITOR_COLLAPSE_ALL_REGIONS";
            // 
            // tmiEditExpandAllRegions
            // 
            this.tmiEditExpandAllRegions.Image = ACPI_ObjectExplorer_Images.book_open;
            this.tmiEditExpandAllRegions.ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Alt | System.Windows.Forms.Keys.E;
            this.tmiEditExpandAllRegions.Size = new System.Drawing.Size(270, 22);
            this.tmiEditExpandAllRegions.LanguageKey = "ACPI_CLASS_EDITOR_EXPAND_ALL_REGIONS";
            // 
            // tssEdit6
            // 
            this.tssEdit6.Size = new System.Drawing.Size(267, 6);
            // 
            // tmiEditInsertFunction
            // 
            this.tmiEditInsertFunction.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tmiEditFunctionName,
            this.tmiEditFunctionMethod,
            this.tmiEditFunctionField,
            this.tmiEditFunctionPackage,
            this.tmiEditFunctionBuffer});
            this.tmiEditInsertFunction.Image = ACPI_Controls_Images.icecube;
            this.tmiEditInsertFunction.Size = new System.Drawing.Size(270, 22);
            this.tmiEditInsertFunction.LanguageKey = "ACPI_CLASS_EDITOR_INSERT_FUNCTION_TEMPLATE";
            // 
            // tmiEditFunctionName
            // 
            this.tmiEditFunctionName.Image = ACPI_ObjectExplorer_Icons.name;
            this.tmiEditFunctionName.Size = new System.Drawing.Size(155, 22);
            this.tmiEditFunctionName.DisplayText = "ACPI.NAME";
            // 
            // tmiEditFunctionMethod
            // 
            this.tmiEditFunctionMethod.Image = ACPI_ObjectExplorer_Images.csharp;
            this.tmiEditFunctionMethod.Size = new System.Drawing.Size(155, 22);
            this.tmiEditFunctionMethod.DisplayText = "ACPI.METHOD";
            // 
            // tmiEditFunctionField
            // 
            this.tmiEditFunctionField.Image = ACPI_ObjectExplorer_Icons.field;
            this.tmiEditFunctionField.Size = new System.Drawing.Size(155, 22);
            this.tmiEditFunctionField.DisplayText = "ACPI.FIELD";
            // 
            // tmiEditFunctionPackage
            // 
            this.tmiEditFunctionPackage.Image = ACPI_ObjectExplorer_Icons.package;
            this.tmiEditFunctionPackage.Size = new System.Drawing.Size(155, 22);
            this.tmiEditFunctionPackage.DisplayText = "ACPI.PACKAGE";
            // 
            // tmiEditFunctionBuffer
            // 
            this.tmiEditFunctionBuffer.Image = ACPI_ObjectExplorer_Icons.buffer;
            this.tmiEditFunctionBuffer.Size = new System.Drawing.Size(155, 22);
            this.tmiEditFunctionBuffer.DisplayText = "ACPI.BUFFER";
            // 
            // tmiEditInsertClass
            // 
            this.tmiEditInsertClass.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tmiEditClassSection,
            this.tmiEditClassValueRead,
            this.tmiEditClassValueReadWrite,
            this.tmiEditClassValueReadWriteBool,
            this.tmiEditClassRefresh,
            this.tmiEditClassInitClose,
            this.tmiEditClassIcon});
            this.tmiEditInsertClass.Image = ACPI_ObjectExplorer_Images.csharp;
            this.tmiEditInsertClass.Size = new System.Drawing.Size(270, 22);
            this.tmiEditInsertClass.LanguageKey = "ACPI_CLASS_EDITOR_INSERT_CLASS_TEMPLATE";
            // 
            // tmiEditClassSection
            // 
            this.tmiEditClassSection.Image = ACPI_Controls_Symbols._0;
            this.tmiEditClassSection.Size = new System.Drawing.Size(380, 22);
            this.tmiEditClassSection.LanguageKey = "ACPI_CLASS_EDITOR_SECTION_CLASS_TEMPLATE";
            this.tmiEditClassSection.Click += new System.EventHandler(this.OnInsertSectionClass);
            // 
            // tmiEditClassValueRead
            // 
            this.tmiEditClassValueRead.Image = ACPI_Controls_Symbols._227;
            this.tmiEditClassValueRead.Size = new System.Drawing.Size(380, 22);
            this.tmiEditClassValueRead.LanguageKey = "ACPI_CLASS_EDITOR_VALUE_CLASS_TEMPLATE_READ";
            this.tmiEditClassValueRead.Click += new System.EventHandler(this.OnInsertValueReadClass);
            // 
            // tmiEditClassValueReadWrite
            // 
            this.tmiEditClassValueReadWrite.Image = ACPI_Controls_Symbols._227;
            this.tmiEditClassValueReadWrite.Size = new System.Drawing.Size(380, 22);
            this.tmiEditClassValueReadWrite.LanguageKey = "ACPI_CLASS_EDITOR_VALUE_CLASS_TEMPLATE_RW";
            this.tmiEditClassValueReadWrite.Click += new System.EventHandler(this.OnInsertValueReadWriteClass);
            // 
            // tmiEditClassValueReadWriteBool
            // 
            this.tmiEditClassValueReadWriteBool.Image = ACPI_Controls_Symbols._227;
            this.tmiEditClassValueReadWriteBool.Size = new System.Drawing.Size(380, 22);
            this.tmiEditClassValueReadWriteBool.LanguageKey = "ACPI_CLASS_EDITOR_VALUE_CLASS_TEMPLATE_RW_BOOL";
            this.tmiEditClassValueReadWriteBool.Click += new System.EventHandler(this.OnInsertValueReadWriteBoolClass);
            // 
            // tmiEditClassRefresh
            // 
            this.tmiEditClassRefresh.Image = ACPI_ObjectExplorer_Icons.method;
            this.tmiEditClassRefresh.Size = new System.Drawing.Size(380, 22);
            this.tmiEditClassRefresh.LanguageKey = "ACPI_CLASS_EDITOR_REFRESH_FUNCTION_TEMPLATE";
            this.tmiEditClassRefresh.Click += new System.EventHandler(this.OnInsertRefreshFunction);
            // 
            // tmiEditClassInitClose
            // 
            this.tmiEditClassInitClose.Image = ACPI_ObjectExplorer_Icons.method;
            this.tmiEditClassInitClose.Size = new System.Drawing.Size(380, 22);
            this.tmiEditClassInitClose.LanguageKey = "ACPI_CLASS_EDITOR_INIT_CLOSE_FUNCTION_TEMPLATE";
            this.tmiEditClassInitClose.Click += new System.EventHandler(this.OnInsertInitCloseFunction);
            // 
            // tmiEditClassIcon
            // 
            this.tmiEditClassIcon.Image = ACPI_Controls_Symbols._76;
            this.tmiEditClassIcon.Size = new System.Drawing.Size(380, 22);
            this.tmiEditClassIcon.LanguageKey = "ACPI_CLASS_EDITOR_ICON_TEMPLATE";
            this.tmiEditClassIcon.Click += new System.EventHandler(this.OnInsertIcon);
            // 
            // tmiCompile
            // 
            this.tmiCompile.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tmiCompileSource});
            this.tmiCompile.Size = new System.Drawing.Size(64, 20);
            this.tmiCompile.LanguageKey = "TEXT_COMPILE";
            // 
            // tmiCompileSource
            // 
            this.tmiCompileSource.Image = ACPI_ObjectExplorer_Images.compile;
            this.tmiCompileSource.ShortcutKeys = System.Windows.Forms.Keys.F6;
            this.tmiCompileSource.Size = new System.Drawing.Size(205, 22);
            this.tmiCompileSource.LanguageKey = "ACPI_CLASS_COMPILE_SOURCE_CODE";
            // 
            // tmiHelp
            // 
            this.tmiHelp.Size = new System.Drawing.Size(44, 20);
            // 
            // dOpenFile
            // 
            this.dOpenFile.FileName = "openFileDialog1";
            this.dOpenFile.Filter = "c#|*cs|*.*|*.*";
            // 
            // dSaveFile
            // 
            this.dSaveFile.Filter = "C# File (*.cs)|*cs|All Files *.*|*.*";
            // 
            // cmsEditor
            // 
            this.cmsEditor.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tmiEditContextCut,
            this.tmiEditContextCopy,
            this.tmiEditContextPaste,
            this.tssContext1,
            this.tmiEditContextUndo,
            this.tmiEditContextRedo,
            this.tssContext2,
            this.tmiEditContextSelectAll,
            this.tssContext3,
            this.tmiEditContextCommentLine,
            this.tmiEditContextUncommentLine,
            this.tssContext4,
            this.tmiEditContextSearchandReplace,
            this.tmiEditContextGotoline,
            this.tssContext5,
            this.tmiEditContextCollapseAllRegions,
            this.tmiEditContextExpandAllRegions,
            this.tssContext6,
            this.tmiContextInsertFunction,
            this.tmiContextInsertClass});
            this.cmsEditor.Size = new System.Drawing.Size(271, 348);
            // 
            // tmiEditContextCut
            // 
            this.tmiEditContextCut.Image = ACPI_ObjectExplorer_Images.cut;
            this.tmiEditContextCut.ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.X;
            this.tmiEditContextCut.Size = new System.Drawing.Size(270, 22);
            this.tmiEditContextCut.LanguageKey = "TEXT_CUT";
            // 
            // tmiEditContextCopy
            // 
            this.tmiEditContextCopy.Image = ACPI_ObjectExplorer_Images.copy;
            this.tmiEditContextCopy.ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.C;
            this.tmiEditContextCopy.Size = new System.Drawing.Size(270, 22);
            this.tmiEditContextCopy.LanguageKey = "TEXT_COPY";
            // 
            // tmiEditContextPaste
            // 
            this.tmiEditContextPaste.Image = ACPI_ObjectExplorer_Images.paste;
            this.tmiEditContextPaste.ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.V;
            this.tmiEditContextPaste.Size = new System.Drawing.Size(270, 22);
            this.tmiEditContextPaste.LanguageKey = "TEXT_PASTE";
            // 
            // tssContext1
            // 
            this.tssContext1.Size = new System.Drawing.Size(267, 6);
            // 
            // tmiEditContextUndo
            // 
            this.tmiEditContextUndo.Image = ACPI_ObjectExplorer_Images.undo;
            this.tmiEditContextUndo.ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Z;
            this.tmiEditContextUndo.Size = new System.Drawing.Size(270, 22);
            this.tmiEditContextUndo.LanguageKey = "TEXT_UNDO";
            // 
            // tmiEditContextRedo
            // 
            this.tmiEditContextRedo.Image = ACPI_ObjectExplorer_Images.redo;
            this.tmiEditContextRedo.ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Y;
            this.tmiEditContextRedo.Size = new System.Drawing.Size(270, 22);
            this.tmiEditContextRedo.LanguageKey = "TEXT_REDO";
            // 
            // tssContext2
            // 
            this.tssContext2.Size = new System.Drawing.Size(267, 6);
            // 
            // tmiEditContextSelectAll
            // 
            this.tmiEditContextSelectAll.Image = ACPI_ObjectExplorer_Images.select_all;
            this.tmiEditContextSelectAll.ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.A;
            this.tmiEditContextSelectAll.Size = new System.Drawing.Size(270, 22);
            this.tmiEditContextSelectAll.LanguageKey = "TEXT_SELECT_ALL";
            // 
            // tssContext3
            // 
            this.tssContext3.Size = new System.Drawing.Size(267, 6);
            // 
            // tmiEditContextCommentLine
            // 
            this.tmiEditContextCommentLine.Image = ACPI_ObjectExplorer_Images.comment_line;
            this.tmiEditContextCommentLine.Size = new System.Drawing.Size(270, 22);
            this.tmiEditContextCommentLine.LanguageKey = "ACPI_CLASS_EDITOR_COMMENT_LINE";
            // 
            // tmiEditContextUncommentLine
            // 
            this.tmiEditContextUncommentLine.Image = ACPI_ObjectExplorer_Images.uncomment_line;
            this.tmiEditContextUncommentLine.Size = new System.Drawing.Size(270, 22);
            this.tmiEditContextUncommentLine.LanguageKey = "ACPI_CLASS_EDITOR_UNCOMMENT_LINE";
            // 
            // tssContext4
            // 
            this.tssContext4.Size = new System.Drawing.Size(267, 6);
            // 
            // tmiEditContextSearchandReplace
            // 
            this.tmiEditContextSearchandReplace.Image = ACPI_ObjectExplorer_Images.search;
            this.tmiEditContextSearchandReplace.ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.F;
            this.tmiEditContextSearchandReplace.Size = new System.Drawing.Size(270, 22);
            this.tmiEditContextSearchandReplace.LanguageKey = "ACPI_CLASS_EDITOR_FIND_AND_REPLACE";
            // 
            // tmiEditContextGotoline
            // 
            this.tmiEditContextGotoline.Image = ACPI_ObjectExplorer_Images.goto_line;
            this.tmiEditContextGotoline.ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.G;
            this.tmiEditContextGotoline.Size = new System.Drawing.Size(270, 22);
            this.tmiEditContextGotoline.LanguageKey = "ACPI_CLASS_EDITOR_GOTO_LINE";
            // 
            // tssContext5
            // 
            this.tssContext5.Size = new System.Drawing.Size(267, 6);
            // 
            // tmiEditContextCollapseAllRegions
            // 
            this.tmiEditContextCollapseAllRegions.Image = ACPI_ObjectExplorer_Images.book_close;
            this.tmiEditContextCollapseAllRegions.ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Alt | System.Windows.Forms.Keys.C;
            this.tmiEditContextCollapseAllRegions.Size = new System.Drawing.Size(270, 22);
            this.tmiEditContextCollapseAllRegions.LanguageKey = "ACPI_CLASS_EDITOR_COLLAPSE_ALL_REGIONS";
            // 
            // tmiEditContextExpandAllRegions
            // 
            this.tmiEditContextExpandAllRegions.Image = ACPI_ObjectExplorer_Images.book_open;
            this.tmiEditContextExpandAllRegions.ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Alt | System.Windows.Forms.Keys.E;
            this.tmiEditContextExpandAllRegions.Size = new System.Drawing.Size(270, 22);
            this.tmiEditContextExpandAllRegions.LanguageKey = "ACPI_CLASS_EDITOR_EXPAND_ALL_REGIONS";
            // 
            // tssContext6
            // 
            this.tssContext6.Size = new System.Drawing.Size(267, 6);
            // 
            // tmiContextInsertFunction
            // 
            this.tmiContextInsertFunction.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tmiContextFunctionName,
            this.tmiContextFunctionMethod,
            this.tmiContextFunctionField,
            this.tmiContextFunctionPackage,
            this.tmiContextFunctionBuffer});
            this.tmiContextInsertFunction.Image = ACPI_Controls_Images.icecube;
            this.tmiContextInsertFunction.Size = new System.Drawing.Size(270, 22);
            this.tmiContextInsertFunction.LanguageKey = "ACPI_CLASS_EDITOR_INSERT_FUNCTION_TEMPLATE";
            // 
            // tmiContextFunctionName
            // 
            this.tmiContextFunctionName.Image = ACPI_ObjectExplorer_Icons.name;
            this.tmiContextFunctionName.Size = new System.Drawing.Size(155, 22);
            this.tmiContextFunctionName.DisplayText = "ACPI.NAME";
            // 
            // tmiContextFunctionMethod
            // 
            this.tmiContextFunctionMethod.Image = ACPI_ObjectExplorer_Icons.method;
            this.tmiContextFunctionMethod.Size = new System.Drawing.Size(155, 22);
            this.tmiContextFunctionMethod.DisplayText = "ACPI.METHOD";
            // 
            // tmiContextFunctionField
            // 
            this.tmiContextFunctionField.Image = ACPI_ObjectExplorer_Icons.field;
            this.tmiContextFunctionField.Size = new System.Drawing.Size(155, 22);
            this.tmiContextFunctionField.DisplayText = "ACPI.FIELD";
            // 
            // tmiContextFunctionPackage
            // 
            this.tmiContextFunctionPackage.Image = ACPI_ObjectExplorer_Icons.package;
            this.tmiContextFunctionPackage.Size = new System.Drawing.Size(155, 22);
            this.tmiContextFunctionPackage.DisplayText = "ACPI.PACKAGE";
            // 
            // tmiContextFunctionBuffer
            // 
            this.tmiContextFunctionBuffer.Image = ACPI_ObjectExplorer_Icons.buffer;
            this.tmiContextFunctionBuffer.Size = new System.Drawing.Size(155, 22);
            this.tmiContextFunctionBuffer.DisplayText = "ACPI.BUFFER";
            // 
            // tmiContextInsertClass
            // 
            this.tmiContextInsertClass.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tmiContextClassSection,
            this.tmiContextClassValueRead,
            this.tmiContextClassValueReadWrite,
            this.tmiContextClassValueReadWriteBool,
            this.tmiContextClassRefresh,
            this.tmiContextClassInitClose,
            this.tmiContextClassIcon});
            this.tmiContextInsertClass.Image = ACPI_ObjectExplorer_Images.csharp;
            this.tmiContextInsertClass.Size = new System.Drawing.Size(270, 22);
            this.tmiContextInsertClass.LanguageKey = "ACPI_CLASS_EDITOR_INSERT_CLASS_TEMPLATE";
            // 
            // tmiContextClassSection
            // 
            this.tmiContextClassSection.Image = ACPI_Controls_Symbols._0;
            this.tmiContextClassSection.Size = new System.Drawing.Size(380, 22);
            this.tmiContextClassSection.LanguageKey = "ACPI_CLASS_EDITOR_SECTION_CLASS_TEMPLATE";
            this.tmiContextClassSection.Click += new System.EventHandler(this.OnInsertSectionClass);
            // 
            // tmiContextClassValueRead
            // 
            this.tmiContextClassValueRead.Image = ACPI_Controls_Symbols._227;
            this.tmiContextClassValueRead.Size = new System.Drawing.Size(380, 22);
            this.tmiContextClassValueRead.LanguageKey = "ACPI_CLASS_EDITOR_VALUE_CLASS_TEMPLATE_READ";
            this.tmiContextClassValueRead.Click += new System.EventHandler(this.OnInsertValueReadClass);
            // 
            // tmiContextClassValueReadWrite
            // 
            this.tmiContextClassValueReadWrite.Image = ACPI_Controls_Symbols._227;
            this.tmiContextClassValueReadWrite.Size = new System.Drawing.Size(380, 22);
            this.tmiContextClassValueReadWrite.LanguageKey = "ACPI_CLASS_EDITOR_VALUE_CLASS_TEMPLATE_RW";
            this.tmiContextClassValueReadWrite.Click += new System.EventHandler(this.OnInsertValueReadWriteClass);
            // 
            // tmiContextClassValueReadWriteBool
            // 
            this.tmiContextClassValueReadWriteBool.Image = ACPI_Controls_Symbols._227;
            this.tmiContextClassValueReadWriteBool.Size = new System.Drawing.Size(380, 22);
            this.tmiContextClassValueReadWriteBool.LanguageKey = "ACPI_CLASS_EDITOR_VALUE_CLASS_TEMPLATE_RW_BOOL";
            this.tmiContextClassValueReadWriteBool.Click += new System.EventHandler(this.OnInsertValueReadWriteBoolClass);
            // 
            // tmiContextClassRefresh
            // 
            this.tmiContextClassRefresh.Image = ACPI_ObjectExplorer_Icons.method;
            this.tmiContextClassRefresh.Size = new System.Drawing.Size(380, 22);
            this.tmiContextClassRefresh.LanguageKey = "ACPI_CLASS_EDITOR_REFRESH_FUNCTION_TEMPLATE";
            this.tmiContextClassRefresh.Click += new System.EventHandler(this.OnInsertRefreshFunction);
            // 
            // tmiContextClassInitClose
            // 
            this.tmiContextClassInitClose.Image = ACPI_ObjectExplorer_Icons.method;
            this.tmiContextClassInitClose.Size = new System.Drawing.Size(380, 22);
            this.tmiContextClassInitClose.LanguageKey = "ACPI_CLASS_EDITOR_INIT_CLOSE_FUNCTION_TEMPLATE";
            this.tmiContextClassInitClose.Click += new System.EventHandler(this.OnInsertInitCloseFunction);
            // 
            // tmiContextClassIcon
            // 
            this.tmiContextClassIcon.Image = ACPI_Controls_Symbols._76;
            this.tmiContextClassIcon.Size = new System.Drawing.Size(380, 22);
            this.tmiContextClassIcon.LanguageKey = "ACPI_CLASS_EDITOR_ICON_TEMPLATE";
            this.tmiContextClassIcon.Click += new System.EventHandler(this.OnInsertIcon);
            // 
            // imageListTabIcons
            // 
            this.imageListTabIcons.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            this.imageListTabIcons.ImageSize = new System.Drawing.Size(16, 16);
            this.imageListTabIcons.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // splitContainer
            // 
            this.splitContainer.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.splitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer.Location = new System.Drawing.Point(0, 49);
            this.splitContainer.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.splitContainer.Panel1.Controls.Add(this.editorPanel);
            this.splitContainer.Panel2.Controls.Add(this.tabMessages);
            this.splitContainer.Size = new System.Drawing.Size(942, 617);
            this.splitContainer.SplitterDistance = 483;
            this.splitContainer.TabIndex = 0;
            // 
            // editorPanel
            // 
            this.editorPanel.BackColor = System.Drawing.Color.White;
            this.editorPanel.Controls.Add(this.txtEditor);
            this.editorPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.editorPanel.Location = new System.Drawing.Point(0, 0);
            this.editorPanel.Padding = new System.Windows.Forms.Padding(2);
            this.editorPanel.Size = new System.Drawing.Size(938, 479);
            this.editorPanel.TabIndex = 0;
            // 
            // txtEditor
            // 
            this.txtEditor.ConfigurationManager.Language = "cs";
            this.txtEditor.ContextMenuStrip = this.cmsEditor;
            this.txtEditor.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtEditor.DocumentName = "";
            this.txtEditor.Folding.Flags = ((ScintillaNet.FoldFlag)(160));
            this.txtEditor.Folding.FoldComment = true;
            this.txtEditor.Folding.FoldOnOpen = false;
            this.txtEditor.Folding.FoldPreprocessor = true;
            this.txtEditor.Font = new System.Drawing.Font("Courier New", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtEditor.ForeColor = System.Drawing.Color.Black;
            this.txtEditor.Indentation.BackspaceUnindents = true;
            this.txtEditor.Indentation.TabIndents = false;
            this.txtEditor.Indentation.TabWidth = 4;
            this.txtEditor.Indentation.UseTabs = false;
            this.txtEditor.IsBraceMatching = true;
            this.txtEditor.Location = new System.Drawing.Point(2, 2);
            this.txtEditor.Margins.Margin0.Width = 24;
            this.txtEditor.Margins.Margin1.IsMarkerMargin = false;
            this.txtEditor.Margins.Margin1.Width = 0;
            this.txtEditor.Margins.Margin2.Width = 12;
            this.txtEditor.Margins.Margin3.Width = 12;
            this.txtEditor.Printing.PageSettings.FontMagnification = -4;
            this.txtEditor.Printing.PageSettings.Margins = new System.Drawing.Printing.Margins(10, 10, 10, 10);
            this.txtEditor.Selection.BackColorUnfocused = System.Drawing.SystemColors.Highlight;
            this.txtEditor.Size = new System.Drawing.Size(934, 475);
            this.txtEditor.Styles.BraceBad.FontName = "Verdana";
            this.txtEditor.Styles.BraceLight.FontName = "Verdana";
            this.txtEditor.Styles.ControlChar.FontName = "Verdana";
            this.txtEditor.Styles.Default.FontName = "Verdana";
            this.txtEditor.Styles.IndentGuide.FontName = "Verdana";
            this.txtEditor.Styles.LastPredefined.FontName = "Verdana";
            this.txtEditor.Styles.LineNumber.FontName = "Verdana";
            this.txtEditor.Styles.Max.FontName = "Verdana";
            this.txtEditor.TabIndex = 8;
            // 
            // tabMessages
            // 
            this.tabMessages.Controls.Add(this.tabErrors);
            this.tabMessages.Controls.Add(this.tabWarnings);
            this.tabMessages.Controls.Add(this.tabOutput);
            this.tabMessages.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabMessages.ImageList = this.imageListTabIcons;
            this.tabMessages.Location = new System.Drawing.Point(0, 0);
            this.tabMessages.SelectedIndex = 0;
            this.tabMessages.Size = new System.Drawing.Size(938, 126);
            this.tabMessages.TabIndex = 0;
            // 
            // tabErrors
            // 
            this.tabErrors.Controls.Add(this.listViewMessagesErrors);
            this.tabErrors.ImageIndex = 0;
            this.tabErrors.Location = new System.Drawing.Point(4, 23);
            this.tabErrors.Padding = new System.Windows.Forms.Padding(0, 6, 0, 0);
            this.tabErrors.Size = new System.Drawing.Size(930, 99);
            this.tabErrors.TabIndex = 0;
            this.tabErrors.Text = "tabPage1";
            this.tabErrors.UseVisualStyleBackColor = true;
            // 
            // listViewMessagesErrors
            // 
            this.listViewMessagesErrors.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.listViewMessagesErrors.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnErrors});
            this.listViewMessagesErrors.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listViewMessagesErrors.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.listViewMessagesErrors.ForeColor = System.Drawing.Color.Red;
            this.listViewMessagesErrors.Location = new System.Drawing.Point(0, 6);
            this.listViewMessagesErrors.MultiSelect = false;
            this.listViewMessagesErrors.Size = new System.Drawing.Size(930, 93);
            this.listViewMessagesErrors.TabIndex = 8;
            this.listViewMessagesErrors.UseCompatibleStateImageBehavior = false;
            this.listViewMessagesErrors.View = System.Windows.Forms.View.List;
            // 
            // columnErrors
            // 
            this.columnErrors.Text = "";
            this.columnErrors.Width = 10000;
            // 
            // tabWarnings
            // 
            this.tabWarnings.Controls.Add(this.listViewMessagesWarnings);
            this.tabWarnings.ImageIndex = 1;
            this.tabWarnings.Location = new System.Drawing.Point(4, 23);
            this.tabWarnings.Padding = new System.Windows.Forms.Padding(0, 6, 0, 0);
            this.tabWarnings.Size = new System.Drawing.Size(930, 99);
            this.tabWarnings.TabIndex = 1;
            this.tabWarnings.Text = "tabPage2";
            this.tabWarnings.UseVisualStyleBackColor = true;
            // 
            // listViewMessagesWarnings
            // 
            this.listViewMessagesWarnings.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.listViewMessagesWarnings.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnWarnings});
            this.listViewMessagesWarnings.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listViewMessagesWarnings.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.listViewMessagesWarnings.ForeColor = System.Drawing.Color.Orange;
            this.listViewMessagesWarnings.Location = new System.Drawing.Point(0, 6);
            this.listViewMessagesWarnings.MultiSelect = false;
            this.listViewMessagesWarnings.Size = new System.Drawing.Size(930, 93);
            this.listViewMessagesWarnings.TabIndex = 9;
            this.listViewMessagesWarnings.UseCompatibleStateImageBehavior = false;
            this.listViewMessagesWarnings.View = System.Windows.Forms.View.List;
            // 
            // columnWarnings
            // 
            this.columnWarnings.Text = "";
            this.columnWarnings.Width = 10000;
            // 
            // tabOutput
            // 
            this.tabOutput.Controls.Add(this.txtOutput);
            this.tabOutput.ImageIndex = 2;
            this.tabOutput.Location = new System.Drawing.Point(4, 23);
            this.tabOutput.Padding = new System.Windows.Forms.Padding(0, 6, 0, 0);
            this.tabOutput.Size = new System.Drawing.Size(930, 99);
            this.tabOutput.TabIndex = 2;
            this.tabOutput.Text = "tabPage3";
            this.tabOutput.UseVisualStyleBackColor = true;
            // 
            // txtOutput
            // 
            this.txtOutput.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtOutput.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtOutput.IsReadOnly = true;
            this.txtOutput.Location = new System.Drawing.Point(0, 6);
            this.txtOutput.Margins.Margin1.Width = 0;
            this.txtOutput.Size = new System.Drawing.Size(930, 93);
            this.txtOutput.Styles.BraceBad.FontName = "Verdana";
            this.txtOutput.Styles.BraceLight.FontName = "Verdana";
            this.txtOutput.Styles.ControlChar.FontName = "Verdana";
            this.txtOutput.Styles.Default.FontName = "Verdana";
            this.txtOutput.Styles.IndentGuide.FontName = "Verdana";
            this.txtOutput.Styles.LastPredefined.FontName = "Verdana";
            this.txtOutput.Styles.LineNumber.FontName = "Verdana";
            this.txtOutput.Styles.Max.FontName = "Verdana";
            this.txtOutput.TabIndex = 2;
            // 
            // fClassEditor
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(942, 666);
            this.Controls.Add(this.splitContainer);
            this.Controls.Add(this.toolStrip);
            this.Controls.Add(this.menuStrip);
            this.MainMenuStrip = this.menuStrip;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "AcpiClassEditor";
            this.toolStrip.ResumeLayout(false);
            this.toolStrip.PerformLayout();
            this.menuStrip.ResumeLayout(false);
            this.menuStrip.PerformLayout();
            this.cmsEditor.ResumeLayout(false);
            this.splitContainer.Panel1.ResumeLayout(false);
            this.splitContainer.Panel2.ResumeLayout(false);
            this.splitContainer.ResumeLayout(false);
            this.editorPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.txtEditor)).EndInit();
            this.tabMessages.ResumeLayout(false);
            this.tabErrors.ResumeLayout(false);
            this.tabWarnings.ResumeLayout(false);
            this.tabOutput.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.txtOutput)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
