/*
 * Shows ACPI debugger output in a read-only editor and polls the backend status flags once a
 * second. The constructor attaches the form to its owner, builds the controls, wraps the editor in
 * an AcpiDebugView, wires the toolbar, menu and context-menu handlers, and only then starts the
 * timer. Each tick re-reads the status, repaints the status item only when the flags changed, and
 * trims the output while debug output is flagged and not paused. Save writes either RTF or raw
 * text through the backend text store, depending on the chosen filter entry.
 */
namespace TALVALIX;

using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using DORBEZO.ACPI.AcpiDebuggerCommunication;

public class DebugWindow : MainForm
{
   /// <summary>
   /// Put in front of every status text so the text sits apart from the status image.
   /// </summary>
   private const string StatusPrefix = "   ";

   private bool outputPaused;
   private AcpiDebugView debugView;
   /// <summary>
   /// Last status snapshot, compared with a fresh value on each tick. It starts at the enum
   /// default, so if the first reading equals that default, the status item keeps its designer
   /// text.
   /// </summary>
   private AcpiStatusFlags acpiStatus;

   /// <summary>
   /// Static, so every DebugWindow shares this one binder.
   /// </summary>
   public static FormBinder Helper = new FormBinder();

   public AcpiStatusFlags Status => acpiStatus;

   /// <summary>
   /// The flag bits tested by these properties are 1 available, 2 enabled, 4 debug output and 8
   /// error.
   /// </summary>
   public bool IsAvailable => ((int) acpiStatus & 1) != 0;

   public bool IsEnabled => ((int) acpiStatus & 2) != 0;

   public bool HasError => ((int) acpiStatus & 8) != 0;

   public bool HasDebugOutput => ((int) acpiStatus & 4) != 0;

   public bool IsOutputPaused
   {
      get => outputPaused;
      set => outputPaused = value;
   }
   
   /// <summary>
   /// Order matters here. The AcpiDebugView needs the editor that InitializeComponent creates, and
   /// the timer starts last so no tick runs before the handlers and the view exist.
   /// </summary>
   public DebugWindow(Control owner) : base()
   {
      Helper.Attach(this, owner, true);
      InitializeComponent();
      
      Icon = ProgramHostForm.WindowIcon;
      
      Text = Translation.Translate("ACPI_CONTROL_SYSTEM_DEBUGGER_WINDOW");
      debugView = new AcpiDebugView(editor);
      
      // Replaces the designer filter. OnSaveAsClick maps filter index 1 to RTF and 2 to text, so
      // the translated filter must keep that order.
      dialogSaveAs.Filter = Translation.Translate("ACPI_CONTROL_SYSTEM_DEBUGGER_SAVE_FILE_FILTER");
      
      WireEvents();
      StartTimer();
   }

   void StartTimer()
   {
      tmrCheckDebugAndErrors.Tick   += OnTimerTick;
      tmrCheckDebugAndErrors.Enabled = true;
   }
   
   /// <summary>
   /// Stops polling before the base closing logic runs.
   /// </summary>
   protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
   {
      tmrCheckDebugAndErrors.Enabled = false;
      base.OnClosing(e);
   }
   
   void OnTimerTick(object sender, EventArgs e)
   {
      UpdateStatus();
      TrimOutputIfNeeded();
   }
   
   /// <summary>
   /// Precedence is not available, then disabled, then error, then debug output, then OK. For
   /// example, flags 15 (1|2|4|8) show the error state, and flags 3 show OK.
   /// </summary>
   void UpdateStatus()
   {
      var newStatus = Backend.Connection.Accessors.ConfigStore.SessionState.GetStatus();
      
      // Skips the image, text and colour assignments when nothing changed, so the status item is
      // not rewritten every second.
      if (acpiStatus != newStatus)
      {
         acpiStatus = newStatus;
         if (!IsAvailable)
         {
            tslStatus.DisplayText = string.Concat(StatusPrefix, Translation.Translate("ACPI_CONTROL_NOT_AVAILABLE"));
            tslStatus.Image       = ACPI_Controls_Images.icecube;
            tslStatus.ForeColor   = Color.OrangeRed;
         }
         else
         {
            if (!IsEnabled)
            {
               tslStatus.Image       = ACPI_Controls_Images.pause;
               tslStatus.DisplayText = string.Concat(StatusPrefix, Translation.Translate("ACPI_CONTROL_DISABLED"));
               tslStatus.ForeColor   = Color.Orange;
            }
            else
            {
               if (HasError)
               {
                  tslStatus.Image       = ACPI_Controls_Images.error;
                  tslStatus.DisplayText = string.Concat(StatusPrefix, Translation.Translate("ACPI_CONTROL_ERROR"));
                  tslStatus.ForeColor   = Color.Coral;
               }
               else if (HasDebugOutput)
               {
                  tslStatus.Image       = ACPI_Controls_Images.bug;
                  tslStatus.DisplayText = string.Concat(StatusPrefix, Translation.Translate("ACPI_CONTROL_DEBUGGER"));
                  tslStatus.ForeColor   = Color.Orange;
               }
               else
               {
                  tslStatus.Image       = ACPI_Controls_Images.ok;
                  tslStatus.DisplayText = string.Concat(StatusPrefix, Translation.Translate("ACPI_CONTROL_OK"));
                  tslStatus.ForeColor   = Color.LimeGreen;
               }
            }
         }
      }
   }

   /// <summary>
   /// Trims only while the debug-output bit is set and output is not paused. Nothing in this class
   /// sets IsOutputPaused, so only outside callers can pause trimming.
   /// </summary>
   void TrimOutputIfNeeded()
   {
      if (HasDebugOutput)
      {
         if (IsOutputPaused) return;
         debugView.TrimOutput();
      }
   }
   
   void WireEvents()
   {
      tsbClearWindow.Click     +=  OnToolbarClearClick;
      cmsClearWindow.Click     +=  OnContextClearClick;
      tsmiClearWindow.Click    +=  OnMenuClearClick;
      tsbCopy.Click            +=  OnToolbarCopyClick;
      cmsCopy.Click            +=  OnContextCopyClick;
      tsmiCopy.Click           +=  OnMenuCopyClick;
      cmsSelectAll.Click       +=  OnContextSelectAllClick;
      tsmiSelectAll.Click      +=  OnMenuSelectAllClick;
      tsbSave.Click            +=  OnToolbarSaveClick;
      tsmiSaveAs.Click         +=  OnSaveAsClick;
      tsmiExit.Click           +=  OnExitClick;
      tsbSearch.Click          +=  OnSearchClick;
   }

   /// <summary>
   /// The toolbar, menu and context-menu clear items all run the same call.
   /// </summary>
   void OnToolbarClearClick(object sender, EventArgs e)
   {
      debugView.Clear();
   }

   void OnMenuClearClick(object sender, EventArgs e)
   {
      debugView.Clear();
   }

   void OnContextClearClick(object sender, EventArgs e)
   {
      debugView.Clear();
   }

   void OnToolbarCopyClick(object sender, EventArgs e)
   {
      editor.Copy();
   }
        
   void OnMenuCopyClick(object sender, EventArgs e)
   {
      editor.Copy();
   }

   void OnContextCopyClick(object sender, EventArgs e)
   {
      editor.Copy();
   }

   void OnMenuSelectAllClick(object sender, EventArgs e)
   {
      editor.Selection.SelectAll();
   }
        
   void OnContextSelectAllClick(object sender, EventArgs e)
   {
      editor.Selection.SelectAll();
   }

   void OnToolbarSaveClick(object sender, EventArgs e)
   {
      // Reuses the Save As path. The null sender and args are ignored by that handler.
      OnSaveAsClick(null, null);
   }
        
   void OnSaveAsClick(object sender, EventArgs e)
   {
      // Strips the extension so the case below can add the one that matches the chosen filter. The
      // dialog opens on the desktop every time.
      dialogSaveAs.FileName       = Path.GetFileNameWithoutExtension(dialogSaveAs.FileName);
      dialogSaveAs.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory);

      if (dialogSaveAs.ShowDialog() == DialogResult.OK)
      {
         // FilterIndex is 1-based. An index other than 1 or 2 closes the dialog without writing
         // anything.
         switch (dialogSaveAs.FilterIndex)
         {
         case 1:
            // The RTF branch replaces the extension and sends the editor's RTF to the text store
            // under the file name.
            dialogSaveAs.FileName = Path.ChangeExtension(dialogSaveAs.FileName, "rtf");
            var outStr = editor.GetRtf();
            Backend.Connection.Accessors.Storage.ResultStore.TextStore.SetNames(dialogSaveAs.FileName, outStr);
            break;
         case 2:
            dialogSaveAs.FileName = Path.ChangeExtension(dialogSaveAs.FileName, "txt");
            // The end argument is an inclusive last index. For 10 characters the range is 0 to 9,
            // and for empty text the end is -1.
            Backend.Connection.Accessors.Storage.ResultStore.TextStore.SetBlob(dialogSaveAs.FileName, 0, editor.RawText.Length - 1, editor.RawText);
            break;
         }
      }
   }

   void OnExitClick(object sender, EventArgs e)
   {
      Close();
   }
   
   void OnSearchClick(object sender, EventArgs e)
   {
      // An empty search box does nothing and shows no message.
      if (tstbSearch.Text != "")
      {
         if (FindNext(tstbSearch.Text) == false)
         {
            Translation.Messages.ShowInfo("ACPI_OBJECT_EXPLORER_SEARCH_TEXT_NOT_FOUND", Translation.Messages.TextMode.ResourceKey);
         }
      }
   }
   
   /// <summary>
   /// Returns false when the editor reports no match, which makes the caller show the not-found
   /// message.
   /// </summary>
   bool FindNext(string text)
   {
      var r = editor.FindReplace.FindNext(text, true, ScintillaNet.SearchFlags.Empty);
      if (r != null)
      {
         // Ensures every line of a multi-line match is visible before it is selected, so the whole
         // match scrolls into view.
         for (int line = r.StartingLine.Number; line <= r.EndingLine.Number; ++line)
         {
            editor.Lines[line].EnsureVisible();
         }
         r.Select();
         return true;
      }
      return false;
   }

   /// <summary>
   /// Disposes the designer container, which owns the timer and the context menu created with it.
   /// </summary>
   protected override void Dispose(bool disposing)
   {
      if (disposing)
      {
         if (components != null)
         {
            components.Dispose();
         }
      }
      base.Dispose(disposing);
   }

   #region Code Designer

   private System.ComponentModel.IContainer components;
   private MenuStrip menuStrip;
   private LocalizedToolStripMenuItem tsmiFile;
   private LocalizedToolStripMenuItem tsmiSaveAs;
   private ToolStripSeparator tssFile;
   private LocalizedToolStripMenuItem tsmiExit;
   private LocalizedToolStripMenuItem tsmiEdit;
   private LocalizedToolStripMenuItem tsmiCopy;
   private ToolStripSeparator tssEdit1;
   private LocalizedToolStripMenuItem tsmiSelectAll;
   private ToolStrip toolStrip;
   private ToolStripTextButton tsbCopy;
   private ToolStripSeparator tssToolbar2;
   private ToolStripTextButton tsbSearch;
   private CodeEditor editor;
   private ToolStripSeparator tssEdit2;
   private LocalizedToolStripMenuItem tsmiClearWindow;
   private ToolStripTextButton tsbClearWindow;
   private ToolStripSeparator tssToolbar3;
   private ContextMenuStrip contextMenu;
   private LocalizedToolStripMenuItem cmsCopy;
   private ToolStripSeparator cmsSeparator1;
   private LocalizedToolStripMenuItem cmsSelectAll;
   private ToolStripSeparator cmsSeparator2;
   private LocalizedToolStripMenuItem cmsClearWindow;
   private ToolStripTextBox tstbSearch;
   private Timer tmrCheckDebugAndErrors;
   private SaveFileDialog dialogSaveAs;
   private ToolStripTextButton tslStatus;
   private ToolStripTextButton tsbSave;
   private ToolStripSeparator tssToolbar1;
   private HelpMenuItem helpMenuItem;
   private LocalizedToolStripMenuItem nhcMenuItem;
   private ToolStripMenuItem toolStripMenuItem1;
   private ToolStripMenuItem toolStripMenuItem2;
   private ToolStripMenuItem toolStripMenuItem3;
   private HelpMenuItem tsmiHelp;
   private ToolStripMenuItem toolStripMenuItem4;

   /// <summary>
   /// Builds the menu, toolbar and context menu, along with the read-only editor that uses that
   /// context menu. It also sets the timer interval to 1000 ms, which drives OnTimerTick.
   /// </summary>
   private void InitializeComponent()
   {
      components = new System.ComponentModel.Container();
      menuStrip = new MenuStrip();
      tsmiFile = new LocalizedToolStripMenuItem();
      tsmiSaveAs = new LocalizedToolStripMenuItem();
      tssFile = new ToolStripSeparator();
      tsmiExit = new LocalizedToolStripMenuItem();
      tsmiEdit = new LocalizedToolStripMenuItem();
      tsmiCopy = new LocalizedToolStripMenuItem();
      tssEdit1 = new ToolStripSeparator();
      tsmiSelectAll = new LocalizedToolStripMenuItem();
      tssEdit2 = new ToolStripSeparator();
      tsmiClearWindow = new LocalizedToolStripMenuItem();
      tsmiHelp = new HelpMenuItem();
      toolStrip = new ToolStrip();
      tsbSave = new ToolStripTextButton();
      tssToolbar1 = new ToolStripSeparator();
      tsbCopy = new ToolStripTextButton();
      tssToolbar2 = new ToolStripSeparator();
      tsbClearWindow = new ToolStripTextButton();
      tssToolbar3 = new ToolStripSeparator();
      tsbSearch = new ToolStripTextButton();
      tstbSearch = new ToolStripTextBox();
      tslStatus = new ToolStripTextButton();
      contextMenu = new ContextMenuStrip(components);
      cmsCopy = new LocalizedToolStripMenuItem();
      cmsSeparator1 = new ToolStripSeparator();
      cmsSelectAll = new LocalizedToolStripMenuItem();
      cmsSeparator2 = new ToolStripSeparator();
      cmsClearWindow = new LocalizedToolStripMenuItem();
      tmrCheckDebugAndErrors = new Timer(components);
      dialogSaveAs = new SaveFileDialog();
      toolStripMenuItem1 = new ToolStripMenuItem();
      toolStripMenuItem2 = new ToolStripMenuItem();
      toolStripMenuItem3 = new ToolStripMenuItem();
      toolStripMenuItem4 = new ToolStripMenuItem();
      editor = new CodeEditor();
      helpMenuItem = new HelpMenuItem();
      nhcMenuItem = new LocalizedToolStripMenuItem();
      menuStrip.SuspendLayout();
      toolStrip.SuspendLayout();
      contextMenu.SuspendLayout();
      ((ISupportInitialize) editor).BeginInit();
      SuspendLayout();
      // 
      // menuStrip
      // 
      menuStrip.Items.AddRange(new ToolStripItem[] { tsmiFile, tsmiEdit, tsmiHelp });
      menuStrip.Location = new Point(0, 0);
      menuStrip.Size = new Size(792, 24);
      menuStrip.TabIndex = 4;
      menuStrip.Text = "menuStrip1";
      // 
      // tsmiFile
      // 
      tsmiFile.DropDownItems.AddRange(new ToolStripItem[] { tsmiSaveAs, tssFile, tsmiExit });
      tsmiFile.Size = new Size(37, 20);
      tsmiFile.LanguageKey = "TEXT_FILE";
      // 
      // tsmiSaveAs
      // 
      tsmiSaveAs.Image = ACPI_ObjectExplorer_Images.save;
      tsmiSaveAs.Size = new Size(123, 22);
      tsmiSaveAs.LanguageKey = "TEXT_SAVE_AS_";
      // 
      // tssFile
      // 
      tssFile.Size = new Size(120, 6);
      // 
      // tsmiExit
      // 
      tsmiExit.Image = ACPI_ObjectExplorer_Images.exit;
      tsmiExit.Size = new Size(123, 22);
      tsmiExit.LanguageKey = "TEXT_EXIT";
      // 
      // tsmiEdit
      // 
      tsmiEdit.DropDownItems.AddRange(new ToolStripItem[] { tsmiCopy, tssEdit1, tsmiSelectAll, tssEdit2, tsmiClearWindow });
      tsmiEdit.Size = new Size(39, 20);
      tsmiEdit.LanguageKey = "TEXT_EDIT";
      // 
      // tsmiCopy
      // 
      tsmiCopy.Image = ACPI_ObjectExplorer_Images.copy;
      tsmiCopy.ShortcutKeys = Keys.C | Keys.Control;
      tsmiCopy.Size = new Size(188, 22);
      tsmiCopy.LanguageKey = "TEXT_COPY";
      // 
      // tssEdit1
      // 
      tssEdit1.Size = new Size(185, 6);
      // 
      // tsmiSelectAll
      // 
      tsmiSelectAll.Image = ACPI_ObjectExplorer_Images.select_all;
      tsmiSelectAll.ShortcutKeys = Keys.A | Keys.Control;
      tsmiSelectAll.Size = new Size(188, 22);
      tsmiSelectAll.LanguageKey = "TEXT_SELECT_ALL";
      // 
      // tssEdit2
      // 
      tssEdit2.Size = new Size(185, 6);
      // 
      // tsmiClearWindow
      // 
      tsmiClearWindow.Image = ACPI_Controls_Images.pause;
      tsmiClearWindow.ShortcutKeys = Keys.C | Keys.Control | Keys.Alt;
      tsmiClearWindow.Size = new Size(188, 22);
      tsmiClearWindow.LanguageKey = "ACPI_CONTROL_SYSTEM_CLEAR_TEXT";
      // 
      // tsmiHelp
      // 
      tsmiHelp.Size = new Size(44, 20);
      // 
      // toolStrip
      // 
      toolStrip.Items.AddRange(new ToolStripItem[] { tsbSave, tssToolbar1, tsbCopy, tssToolbar2, tsbClearWindow, tssToolbar3, tsbSearch, tstbSearch, tslStatus });
      toolStrip.Location = new Point(0, 24);
      toolStrip.Size = new Size(792, 25);
      toolStrip.TabIndex = 5;
      toolStrip.Text = "toolStrip1";
      // 
      // tsbSave
      // 
      tsbSave.DisplayStyle = ToolStripItemDisplayStyle.Image;
      tsbSave.Image = ACPI_ObjectExplorer_Images.save;
      tsbSave.ImageTransparentColor = Color.Magenta;
      tsbSave.Size = new Size(23, 22);
      tsbSave.TextKey = "TEXT_SAVE_SHORTCUT";
      // 
      // tssToolbar1
      // 
      tssToolbar1.Size = new Size(6, 25);
      // 
      // tsbCopy
      // 
      tsbCopy.DisplayStyle = ToolStripItemDisplayStyle.Image;
      tsbCopy.Image = ACPI_ObjectExplorer_Images.copy;
      tsbCopy.ImageTransparentColor = Color.Magenta;
      tsbCopy.Size = new Size(23, 22);
      tsbCopy.TextKey = "TEXT_COPY_SHORTCUT";
      // 
      // tssToolbar2
      // 
      tssToolbar2.Size = new Size(6, 25);
      // 
      // tsbClearWindow
      // 
      tsbClearWindow.DisplayStyle = ToolStripItemDisplayStyle.Image;
      tsbClearWindow.Image = ACPI_Controls_Images.pause;
      tsbClearWindow.ImageTransparentColor = Color.Magenta;
      tsbClearWindow.Size = new Size(23, 22);
      tsbClearWindow.TextKey = "ACPI_CONTROL_SYSTEM_CLEAR_TEXT_SHORTCUT";
      // 
      // tssToolbar3
      // 
      tssToolbar3.Size = new Size(6, 25);
      // 
      // tsbSearch
      // 
      tsbSearch.DisplayStyle = ToolStripItemDisplayStyle.Image;
      tsbSearch.Image = ACPI_ObjectExplorer_Images.search;
      tsbSearch.ImageTransparentColor = Color.Magenta;
      tsbSearch.Size = new Size(23, 22);
      tsbSearch.TextKey = "TEXT_SEARCH";
      // 
      // tstbSearch
      // 
      tstbSearch.Size = new Size(200, 25);
      // 
      // tslStatus
      // 
      tslStatus.Alignment = ToolStripItemAlignment.Right;
      tslStatus.ImageTransparentColor = Color.Magenta;
      tslStatus.Size = new Size(26, 22);
      tslStatus.TextKey = "TEXT_3_POINTS";
      tslStatus.AutoTranslate = false;
      // 
      // contextMenu
      // 
      contextMenu.Items.AddRange(new ToolStripItem[] { cmsCopy, cmsSeparator1, cmsSelectAll, cmsSeparator2, cmsClearWindow });
      contextMenu.Size = new Size(189, 82);
      // 
      // cmsCopy
      // 
      cmsCopy.Image = ACPI_ObjectExplorer_Images.copy;
      cmsCopy.ShortcutKeys = Keys.C | Keys.Control;
      cmsCopy.Size = new Size(188, 22);
      cmsCopy.LanguageKey = "TEXT_COPY";
      // 
      // cmsSeparator1
      // 
      cmsSeparator1.Size = new Size(185, 6);
      // 
      // cmsSelectAll
      // 
      cmsSelectAll.Image = ACPI_ObjectExplorer_Images.select_all;
      cmsSelectAll.ShortcutKeys = Keys.A | Keys.Control;
      cmsSelectAll.Size = new Size(188, 22);
      cmsSelectAll.LanguageKey = "TEXT_SELECT_ALL";
      // 
      // cmsSeparator2
      // 
      cmsSeparator2.Size = new Size(185, 6);
      // 
      // cmsClearWindow
      // 
      cmsClearWindow.Image = ACPI_Controls_Images.pause;
      cmsClearWindow.ShortcutKeys = Keys.C | Keys.Control | Keys.Alt;
      cmsClearWindow.Size = new Size(188, 22);
      cmsClearWindow.LanguageKey = "ACPI_CONTROL_SYSTEM_CLEAR_TEXT";
      // 
      // tmrCheckDebugAndErrors
      // 
      tmrCheckDebugAndErrors.Interval = 1000;
      // 
      // dialogSaveAs
      // 
      dialogSaveAs.FileName = "AcpiCSDebug";
      dialogSaveAs.Filter = "RTF File *.rtf|*.rtf|Text File *.txt|*.txt";
      // 
      // toolStripMenuItem1
      // 
      toolStripMenuItem1.Size = new Size(260, 22);
      toolStripMenuItem1.Text = "toolStripMenuItem1";
      // 
      // toolStripMenuItem2
      // 
      toolStripMenuItem2.Size = new Size(260, 22);
      toolStripMenuItem2.Text = "toolStripMenuItem2";
      // 
      // toolStripMenuItem3
      // 
      toolStripMenuItem3.Size = new Size(260, 22);
      toolStripMenuItem3.Text = "toolStripMenuItem3";
      // 
      // toolStripMenuItem4
      // 
      toolStripMenuItem4.Size = new Size(260, 22);
      toolStripMenuItem4.Text = "toolStripMenuItem4";
      // 
      // editor
      // 
      editor.ContextMenuStrip = contextMenu;
      editor.Dock = DockStyle.Fill;
      editor.Font = new Font("Verdana", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
      editor.IsReadOnly = true;
      editor.Location = new Point(0, 49);
      editor.Margins.Margin1.Width = 0;
      editor.Size = new Size(792, 517);
      editor.Styles.BraceBad.FontName = "Verdana";
      editor.Styles.BraceLight.FontName = "Verdana";
      editor.Styles.ControlChar.FontName = "Verdana";
      editor.Styles.Default.FontName = "Verdana";
      editor.Styles.IndentGuide.FontName = "Verdana";
      editor.Styles.LastPredefined.FontName = "Verdana";
      editor.Styles.LineNumber.FontName = "Verdana";
      editor.Styles.Max.FontName = "Verdana";
      editor.TabIndex = 6;
      // 
      // helpMenuItem
      // 
      helpMenuItem.Size = new Size(260, 22);
      // 
      // nhcMenuItem
      // 
      nhcMenuItem.Size = new Size(260, 22);
      nhcMenuItem.DisplayText = "control_nhcToolStripMenuItem1";
      // 
      // DebugWindow
      // 
      AutoScaleDimensions = new SizeF(6F, 13F);
      AutoScaleMode = AutoScaleMode.Font;
      ClientSize = new Size(792, 566);
      Controls.Add(editor);
      Controls.Add(toolStrip);
      Controls.Add(menuStrip);
      StartPosition = FormStartPosition.CenterScreen;
      Text = "ACPI_Controls_DebugWindow";
      menuStrip.ResumeLayout(false);
      menuStrip.PerformLayout();
      toolStrip.ResumeLayout(false);
      toolStrip.PerformLayout();
      contextMenu.ResumeLayout(false);
      ((ISupportInitialize) editor).EndInit();
      ResumeLayout(false);
      PerformLayout();
   }

   #endregion
}
