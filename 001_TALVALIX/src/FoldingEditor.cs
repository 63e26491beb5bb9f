/*
 * Adds code folding to CodeEditor, with three concerns that share the `_ChangedLines` guard.
 * Recursive walks over `Lines` collapse, expand or level-limit fold ranges. The open/closed state
 * of every fold point is saved to and restored from a per-document file, with the previous file
 * kept as a backup. Insert and delete events are intercepted so that typing a new line on a
 * collapsed fold, or deleting across one, acts on the visible text instead of the hidden lines.
 * `DocumentName` must be set before `SaveFoldState` or `LoadFoldState` can do anything, and two
 * one-millisecond timers defer follow-up edits until the control has finished the current change.
 */
namespace TALVALIX
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Drawing;
    using System.IO;
    using System.Windows.Forms;
    using ScintillaNet;

    /// <summary>
    /// This class provides the code-folding features for the text-box.
    /// </summary>
    public class FoldingEditor : CodeEditor
    {
        #region Properties

        /// <summary>
        /// Size in bytes of the header that precedes the saved fold data.
        /// </summary>
        private const int HeaderLength = 16;

        /// <summary>
        /// Stores which document the editor is currently displaying, so the 
        /// editor can recall the folds of the document if it's opened again.
        /// </summary>
        private string _DocumentFilename;
        /// <summary>
        /// Lazily built from `_DocumentFilename`; cleared whenever the name changes.
        /// </summary>
        private string _DocumentsPath;
        private string _FoldStateFilename;
        private string _FoldBackupFilename;

        public string DocumentName
        {
            get { return _DocumentFilename; }
            set
            {
                // The cached paths are reset so the getters below rebuild them from the new name
                // on next use.
                _DocumentFilename = value;

                _DocumentsPath = null;
                _FoldStateFilename = null;
                _FoldBackupFilename = null;
            }
        }

        private string DocumentsPath
        {
            get
            {
                // With no document name, every path getter returns null and clears its cache.
                if (_DocumentFilename == null)
                    _DocumentsPath = null;
                else if (_DocumentsPath == null)
                    _DocumentsPath = Path.Combine(CacheHub.AppDataPaths.BasePath, "Editor") + Path.DirectorySeparatorChar;
                return _DocumentsPath;
            }
        }

        /// <summary>
        /// Gets the location of the file which stores the fold state of the document.
        /// </summary>
        private string FoldStateFilename
        {
            get
            {
                if (_DocumentFilename == null)
                    _FoldStateFilename = null;
                else if (_FoldStateFilename == null)
                    _FoldStateFilename = DocumentsPath + _DocumentFilename + ".dat";
                return _FoldStateFilename;
            }
        }

        /// <summary>
        /// Gets the location of the previous copy of the fold state file.
        /// </summary>
        private string FoldBackupFilename
        {
            get
            {
                if (_DocumentFilename == null)
                    _FoldBackupFilename = null;
                else if (_FoldBackupFilename == null)
                    _FoldBackupFilename = DocumentsPath + _DocumentFilename + ".bak";
                return _FoldBackupFilename;
            }
        }

        public override string Text
        {
            get { return base.Text; }
            set
            {
                // Suppresses the text-event handlers during the bulk replace. The margin is then
                // resized here, because `OnTextInserted` skipped it.
                _ChangedLines = true;
                base.Text = value;
                _ChangedLines = false;
                UpdateLineNumberMargin();
            }
        }
        #endregion

        #region Fields

        /// <summary>
        /// Set while the editor changes the text itself, so the text events
        /// don't react to those changes.
        /// </summary>
        private bool _ChangedLines = false;

        /// <summary>
        /// Position where `NewLineTimer_Tick` inserts a redirected new line; -1 when none is
        /// pending.
        /// </summary>
        private int NewLinePos = -1;
        private System.Windows.Forms.Timer NewLineTimer = new System.Windows.Forms.Timer();

        /// <summary>
        /// True while a deletion is being expanded or undone, so the undo machinery does not react
        /// to its own edits.
        /// </summary>
        private bool UndoingDeletion = false;
        /// <summary>
        /// When set, the text restored by the undo is left in place instead of being removed again.
        /// </summary>
        private bool KeepRestoredText = false;
        /// <summary>
        /// Start and end of the range that `UndoDeletionTimer_Tick` removes after undoing; -1 when
        /// no range is recorded.
        /// </summary>
        private int UndoingDeletion_Start = -1;
        private int UndoingDeletion_End = -1;
        private System.Windows.Forms.Timer UndoDeletionTimer = new System.Windows.Forms.Timer();

        /// <summary>
        /// Number of digits the line-number margin was last sized for.
        /// </summary>
        private int _LineNumberDigits;

        #endregion Fields

        #region Methods

        public FoldingEditor()
        {
            InitializeTimers();
        }

        protected override void OnMarginClick(MarginClickEventArgs e)
        {
            base.OnMarginClick(e);
            // A margin click can collapse the fold holding the caret, so the caret is moved to a
            // visible line.
            EnsureCaretLineVisible();
        }
        #region Code-Editing/User-Interface (Lines)

        /// <summary>
        /// Moves the caret to the nearest visible line above it when its line is hidden.
        /// </summary>
        public void EnsureCaretLineVisible()
        {
            int CurLine; Line thisLine;

            thisLine = Lines.FromPosition(Selection.Start);
            if (thisLine.IsVisible == true)
                return;

            CurLine = thisLine.Number;
            // Walks upward past hidden lines; the first visible line above is normally its
            // collapsed fold header.
            while (CurLine >= 0 && Lines[CurLine].IsVisible == false)
                CurLine--;

            Selection.Start = Lines[CurLine].StartPosition;
            Selection.End = Lines[CurLine].StartPosition;
        }

        public void ApplyFoldState()
        {
            // Collapses every fold point in the document. `HideFoldChildren` advances N through
            // `ref` to the last line it handled, so the loop resumes after that fold instead of
            // revisiting its children.
            int N = 0;
            while (N < Lines.Count)
            {
                HideFoldChildren(Lines[N], Lines.Count - 1, ref N);
                N += 1;
            }
            EnsureCaretLineVisible();
        }

        private void HideFoldChildren(Line thisLine, int LastChild, ref int CurLine)
        {
            // LastChild caps the walk at the enclosing fold's end, so a nested call never runs
            // past its parent.
            int i, ShowingTo; Line LastFoldChild = thisLine.GetLastFoldChild();

            if ((object)LastFoldChild == null)
                return;
            // A fold point whose last child is itself has no body to hide.
            if (thisLine.Number == LastFoldChild.Number)
                return;

            thisLine.FoldExpanded = false;
            ShowingTo = LastFoldChild.Number;
            if (ShowingTo > LastChild)
                ShowingTo = LastChild;

            for (i = thisLine.Number + 1; i <= ShowingTo; i++)
            {
                // Passing `i` by reference lets the nested call move the loop past the lines it
                // already hid. For example, a header at 2 with children 3 to 5, where 3 holds 4 to
                // 5, returns with `i` at 5.
                CurLine = i;
                Lines[i].IsVisible = false;
                HideFoldChildren(Lines[i], LastFoldChild.Number, ref i);
            }
        }

        /// <summary>
        /// Shows folds nested fewer than FoldLevel deep and collapses the rest. With FoldLevel 1,
        /// top-level folds (Depth 0) stay open and their nested folds (Depth 1) close.
        /// </summary>
        public void ApplyFoldState(int FoldLevel)
        {
            int N = 0;
            while (N < Lines.Count)
            {
                UpdateFoldVisibility(Lines[N], FoldLevel, 0, Lines.Count - 1, ref N);
                N++;
            }
            EnsureCaretLineVisible();
        }

        public void UpdateFoldVisibility(Line thisLine, int FoldLevel, int Depth, int LastChild, ref int CurLine)
        {
            bool Collapse; int i, ShowingTo; Line LastFoldChild = thisLine.GetLastFoldChild();

            if ((object)LastFoldChild == null)
                return;
            if (thisLine.Number == LastFoldChild.Number)
                return;

            // Depth only grows inward, so every fold inside a collapsed one is also collapsed and
            // its lines hidden.
            Collapse = FoldLevel <= Depth;
            thisLine.FoldExpanded = !Collapse;

            ShowingTo = LastFoldChild.Number;
            if (ShowingTo > LastChild)
                ShowingTo = LastChild;

            for (i = thisLine.Number + 1; i <= ShowingTo; i++)
            {
                CurLine = i;
                // Children take the parent's state; the recursive call then settles their own
                // children one level deeper.
                Lines[i].IsVisible = !Collapse;
                UpdateFoldVisibility(Lines[i], FoldLevel, Depth + 1, LastFoldChild.Number, ref i);
            }
        }

        public void ExpandAllFolds()
        {
            int N = 0;
            while (N < Lines.Count)
            {
                // N is advanced by reference past each fold, as in `ApplyFoldState`.
                ExpandFold(Lines[N], Lines.Count - 1, ref N);
                N++;
            }
        }

        public void ExpandFold(Line thisLine, int LastChild, ref int CurLine)
        {
            bool Visible; int i, ShowingTo; Line LastFoldChild = thisLine.GetLastFoldChild();

            if ((object)LastFoldChild == null)
                return;
            if (thisLine.Number == LastFoldChild.Number)
                return;

            // Children inherit the header's visibility. Top-level headers are visible, so their
            // whole range is shown, and lines under a hidden header stay hidden.
            Visible = thisLine.IsVisible;
            thisLine.FoldExpanded = true;

            ShowingTo = LastFoldChild.Number;
            if (ShowingTo > LastChild)
                ShowingTo = LastChild;

            for (i = thisLine.Number + 1; i <= ShowingTo; i++)
            {
                CurLine = i;
                Lines[i].IsVisible = Visible;
                ExpandFold(Lines[i], LastFoldChild.Number, ref i);
            }
        }

        #endregion

        #region Document Folds

        public bool SaveFoldState()
        {
            byte[] SerializedFoldInformation;
            List<int> FoldData; int i;
            int[] FoldPointData;
            // Without a document name there is no file to write to.
            if (_DocumentFilename == null || _DocumentFilename.Length == 0)
                return false;

            // Collects a pair (line index, 1 if expanded else 0) for each fold point.
            FoldData = new List<int>(0);
            for (i = 0; i < Lines.Count; i++)
            {
                if (Lines[i].IsFoldPoint == false)
                    continue;
                FoldData.Add(i);
                FoldData.Add(Lines[i].FoldExpanded ? 1 : 0);
            }

            // Nothing to remember, so remove the saved fold data.
            if (FoldData.Count == 0)
            {
                DeleteFoldStateFile();
                return false;
            }

            // Layout: bytes 0–3 hold the first visible line, 4–7 the pair count, 8–11 the text
            // length, and the pairs start at byte 16. Two fold points give 16 + 4 × 4 = 32 bytes.
            FoldPointData = FoldData.ToArray();
            SerializedFoldInformation = new byte[HeaderLength + FoldData.Count * 4];
            // The pair values are copied as raw `int` memory, while the header is written byte by
            // byte through `WriteUInt32`.
            System.Buffer.BlockCopy(FoldPointData, 0, SerializedFoldInformation, HeaderLength, FoldPointData.Length * 4);
            WriteUInt32((uint)FirstVisibleLineNumber, 0, ref SerializedFoldInformation);
            WriteUInt32((uint)(FoldPointData.Length / 2), 4, ref SerializedFoldInformation);
            // The text length is checked on load to detect a document that changed since the folds
            // were saved.
            WriteUInt32((uint)TextLength, 8, ref SerializedFoldInformation);
            return WriteFoldStateFile(SerializedFoldInformation);
        }

        private void WriteUInt32(uint Value, int Offset, ref byte[] Buffer)
        {
            // Writes the value least-significant byte first. For example, 0x00000102 becomes 02 01
            // 00 00.
            Buffer[Offset] = (byte)Value;
            Buffer[Offset + 1] = (byte)(Value >> 8); Buffer[Offset + 2] = (byte)(Value >> 16); Buffer[Offset + 3] = (byte)(Value >> 24);
        }

        private uint ReadUInt32(int Offset, byte[] Buffer)
        {
            // Inverse of `WriteUInt32`: rebuilds the value from four bytes, least-significant
            // first.
            return Buffer[Offset] | (uint)Buffer[Offset + 1] << 8 | (uint)Buffer[Offset + 2] << 16 | (uint)Buffer[Offset + 3] << 24;
        }

        public bool LoadFoldState()
        {
            byte[] SerializedFoldInformation;
            int FirstVisibleLine, FoldCount, DocLength, i; int[] FoldPointData;
            int CurLine;
            if (_DocumentFilename == null)
                return false;

            SerializedFoldInformation = ReadFoldStateFile();
            if (SerializedFoldInformation == null)
                return false;
            // A file holding only the header, or less, carries no fold pairs.
            if (SerializedFoldInformation.Length <= HeaderLength)
                return false;

            FirstVisibleLine = (int)ReadUInt32(0, SerializedFoldInformation); FoldCount = (int)ReadUInt32(4, SerializedFoldInformation); DocLength = (int)ReadUInt32(8, SerializedFoldInformation);

            // A different text length means the saved line indexes may no longer match, so the
            // backup copy is tried instead.
            if (TextLength != DocLength)
                return RetryWithBackup();
            // A saved file is 16 header bytes plus 8 per pair, so any valid length is a multiple
            // of 8.
            if (SerializedFoldInformation.Length % 8 != 0)
                return false;

            FoldPointData = new int[FoldCount * 2];
            System.Buffer.BlockCopy(SerializedFoldInformation, HeaderLength, FoldPointData, 0, FoldPointData.Length * 4);
            // Starts from a fully expanded document, so only the saved flags decide which folds
            // end up collapsed.
            ExpandAllFolds();

            for (i = 0; i < FoldPointData.Length; i += 2)
            {
                CurLine = FoldPointData[i];
                // Any saved line that is past the end or no longer a fold point means the data is
                // stale.
                if (CurLine >= Lines.Count)
                    return RetryWithBackup();
                if (Lines[CurLine].IsFoldPoint == false)
                    return RetryWithBackup();

                // Flags other than 0 and 1 leave that fold as it is.
                if (FoldPointData[i + 1] == 0)
                {
                    if (Lines[CurLine].FoldExpanded == true)
                        Lines[CurLine].ToggleFoldExpanded();
                }
                else if (FoldPointData[i + 1] == 1 && Lines[CurLine].FoldExpanded == false)
                    Lines[CurLine].ToggleFoldExpanded();
            }

            // Restores the scroll position that `SaveFoldState` recorded at offset 0.
            GotoToLine(FirstVisibleLine, 0);
            return true;
        }

        /// <summary>
        /// Drops the current fold data and loads the backup copy instead.
        /// </summary>
        private bool RetryWithBackup()
        {
            // After the current file is deleted, `LoadFoldState` reads the backup through
            // `ReadFoldStateFile`. If the backup also fails, the next call finds no current file
            // and returns false, which ends the recursion.
            if (File.Exists(FoldStateFilename) == true)
            {
                if (DeleteFoldStateFile() == false)
                    return false;
                return LoadFoldState();
            }
            else return false;
        }

        private byte[] ReadFoldStateFile()
        {
            byte[] SerializedFold;
            try
            {
                // The current file is preferred; the backup is read only when the current file is
                // absent.
                if (File.Exists(FoldStateFilename))
                    SerializedFold = File.ReadAllBytes(FoldStateFilename);
                else if (File.Exists(FoldBackupFilename))
                    SerializedFold = File.ReadAllBytes(FoldBackupFilename);
                else
                    SerializedFold = null;
            }
            catch (Exception ex)
            {
                // A read error is shown to the user and treated like a missing file.
                Translation.Messages.ShowError(ex.Message, Translation.Messages.TextMode.Literal);
                SerializedFold = null;
            }
            return SerializedFold;
        }

        private bool WriteFoldStateFile(byte[] SerializedFold)
        {
            try
            {
                // The Editor folder is created on the first save.
                if (Directory.Exists(DocumentsPath) == false)
                    Directory.CreateDirectory(DocumentsPath);

                // The existing file becomes the single backup. The old backup is deleted first
                // because `File.Move` fails when the destination already exists.
                if (File.Exists(FoldStateFilename) == true)
                {
                    if (File.Exists(FoldBackupFilename) == true)
                        File.Delete(FoldBackupFilename);
                    File.Move(FoldStateFilename, FoldBackupFilename);
                }
                File.WriteAllBytes(FoldStateFilename, SerializedFold);
                return true;
            }
            catch (Exception ex)
            {
                Translation.Messages.ShowError(ex.Message, Translation.Messages.TextMode.Literal);
                return false;
            }
        }

        /// <summary>
        /// Returns true both when the file was deleted and when there was none to delete.
        /// </summary>
        private bool DeleteFoldStateFile()
        {
            bool Success;
            try { if (File.Exists(FoldStateFilename)) File.Delete(FoldStateFilename); Success = true; }
            catch (Exception ex)
            {
                Translation.Messages.ShowError(ex.Message, Translation.Messages.TextMode.Literal);
                Success = false;
            }
            return Success;
        }
        #endregion

        #region Code-Editing/User-Interface (Text-Events)

        protected override void OnBeforeTextInsert(TextModifiedEventArgs e)
        {
            base.OnBeforeTextInsert(e);

            // Insertions made by this class's own handlers skip the fold handling.
            if (_ChangedLines == true)
                return;

            _ChangedLines = true;
            try
            {
                // Either redirects a new line typed on a collapsed fold, or opens the fold at the
                // selection end so inserted text stays visible.
                if (MoveNewLineOutOfFold(e) == false)
                    ExpandFoldAtSelectionEnd();
            }
            catch { }
            // The empty catch ensures the guard flag is always cleared, so one failure does not
            // disable the handlers afterwards.
            _ChangedLines = false;
        }

        protected override void OnTextInserted(TextModifiedEventArgs e)
        {
            base.OnTextInserted(e);

            if (_ChangedLines == true)
                return;

            _ChangedLines = true;
            try
            {
                // The line count may have gained a digit, which can change the margin width.
                UpdateLineNumberMargin();
            }
            catch { }
            _ChangedLines = false;
        }

        protected override void OnBeforeTextDelete(TextModifiedEventArgs e)
        {
            base.OnBeforeTextDelete(e);

            if (_ChangedLines == true)
                return;

            _ChangedLines = true;
            try
            {
                BeforeFoldDeletion(e);
            }
            catch { }
            _ChangedLines = false;
        }

        protected override void OnTextDeleted(TextModifiedEventArgs e)
        {
            base.OnTextDeleted(e);

            if (_ChangedLines == true)
                return;

            _ChangedLines = true;
            try
            {
                UpdateLineNumberMargin();
                // The margin is resized before the fold cleanup runs.
                AfterFoldDeletion(e);
            }
            catch { }
            _ChangedLines = false;
        }
        #endregion

        #region Miscellaneous Actions

        /// <summary>
        /// Sizes the line-number margin for the number of digits of the line count.
        /// </summary>
        private void UpdateLineNumberMargin()
        {
            int Digits, MarginWidth, Remaining;

            // A zero width means the line-number margin is hidden and is left alone.
            if (Margins[0].Width == 0)
                return;

            // Starts at 1 and adds one per decimal digit, giving one more than the digit count.
            // For 150 lines the loop runs for 150, 15 and 1, so Digits is 4.
            Digits = 1;
            for (Remaining = Lines.Count; Remaining > 0; Remaining /= 10)
                Digits += 1;

            // The width is recalculated only when the digit count changes.
            if (Digits == _LineNumberDigits)
                return;
            _LineNumberDigits = Digits;

            // Eight units per digit with a floor of 24. For example, Digits 4 gives 32, and Digits
            // 2 (under 10 lines) gives 16, which is raised to 24.
            MarginWidth = Digits * 8;
            if (MarginWidth < 24)
                MarginWidth = 24;

            if (Margins[0].Width != MarginWidth)
                Margins[0].Width = MarginWidth;
        }

        /// <summary>
        /// Expands the collapsed fold at the end of the selection.
        /// </summary>
        private void ExpandFoldAtSelectionEnd()
        {
            int i, EndLineNumber; Line EndLine, LastFoldChild;

            if ((object)Selection == null)
                return;
            EndLineNumber = Selection.Range.EndingLine.Number;
            if ((object)Lines == null || Lines.Count <= EndLineNumber)
                return;

            EndLine = Lines[EndLineNumber];
            LastFoldChild = EndLine.GetLastFoldChild();
            if ((object)LastFoldChild == null)
                return;
            if (EndLine.Number == LastFoldChild.Number)
                return;
            if (EndLine.FoldExpanded == true)
                return;

            // Shows and expands the header and every line through its last child, so typed text
            // lands in open code.
            for (i = EndLine.Number; i <= LastFoldChild.Number; i++)
            {
                Lines[i].IsVisible = true;
                Lines[i].FoldExpanded = true;
            }
        }

        /// <summary>
        /// Expands the folds touched by a deletion and remembers the range that was hidden.
        /// </summary>
        private void BeforeFoldDeletion(TextModifiedEventArgs e)
        {
            int i; Line StartLine, EndLine, LastFoldChild;

            // Edits made while a deletion is being undone must not record a new range.
            if (UndoingDeletion == true)
                return;

            UndoingDeletion = true;
            try
            {
                // The range is cleared first, so a deletion that touches no collapsed fold
                // schedules no undo.
                UndoingDeletion_Start = -1;
                UndoingDeletion_End = -1;

                StartLine = Lines[Selection.Range.StartingLine.Number];
                EndLine = Lines[Selection.Range.EndingLine.Number];

                LastFoldChild = null;
                // A collapsed fold header at the end of the selection extends the range to the end
                // of its hidden body.
                if (EndLine.FoldExpanded == false)
                    LastFoldChild = EndLine.GetLastFoldChild();

                // A collapsed start line means the deletion begins on a fold header, so the range
                // runs from the selection start to the end of the hidden body, or else to the
                // selection end.
                if (StartLine.FoldExpanded == false)
                {
                    UndoingDeletion_Start = Selection.Start;
                    if ((object)LastFoldChild != null)
                        UndoingDeletion_End = LastFoldChild.EndPosition;
                    else
                        UndoingDeletion_End = Selection.End;
                }
                else if ((object)LastFoldChild != null)
                {
                    UndoingDeletion_Start = Selection.Start;
                    UndoingDeletion_End = LastFoldChild.EndPosition;
                }

                // The expansion loop below also covers the hidden lines of that end fold.
                if ((object)LastFoldChild != null)
                    EndLine = LastFoldChild;

                for (i = StartLine.Number; i <= EndLine.Number; i++)
                {
                    // Every collapsed fold in the range is opened before the deletion happens.
                    if (Lines[i].FoldExpanded == false)
                        Lines[i].ToggleFoldExpanded();
                }
            }
            catch { }
            UndoingDeletion = false;
        }

        /// <summary>
        /// Schedules the undo of a deletion that reached into a collapsed fold.
        /// </summary>
        private void AfterFoldDeletion(TextModifiedEventArgs e)
        {
            Line thisLine; int Offset;

            // A deletion can leave the caret inside a collapsed fold, so its parent fold is
            // opened.
            if ((object)Selection.Range.StartingLine.FoldParent != null)
            {
                if (Selection.Range.StartingLine.FoldParent.FoldExpanded == false)
                    Selection.Range.StartingLine.FoldParent.ToggleFoldExpanded();
            }

            if (UndoingDeletion == true)
                return;
            // Only deletions for which `BeforeFoldDeletion` recorded a range are undone.
            if (UndoingDeletion_Start == -1)
                return;
            if (UndoingDeletion_End == -1)
                return;

            try
            {
                if (e.Text != null)
                {
                    // A deleted line break alone is undone and the restored text is kept.
                    if (e.Text == "\r\n")
                        KeepRestoredText = true;
                    else if (IsBlank(e.Text, 0, e.Text.Length))
                    {
                        // Offset is the deletion point within its line.
                        thisLine = Lines.FromPosition(e.Position);
                        Offset = e.Position - thisLine.StartPosition;
                        // When only blanks precede the deletion point, the deletion stands and no
                        // undo is scheduled.
                        if (IsBlank(thisLine.Text, 0, Offset))
                            return;
                        // When only blanks and line breaks follow the deletion point, the undo
                        // runs and the restored text is kept.
                        if (IsBlankOrLineBreak(thisLine.Text, Offset, thisLine.Text.Length))
                            KeepRestoredText = true;
                    }
                }
                // Deferring to a timer tick lets the control finish the current deletion before
                // the undo runs.
                UndoDeletionTimer.Enabled = true;
            }
            catch { }
        }

        private void InitializeTimers()
        {
            UndoDeletionTimer.Tick += new System.EventHandler(UndoDeletionTimer_Tick);
            // A one-millisecond Windows Forms timer ticks from the message loop, so the handler
            // runs after the current event returns.
            UndoDeletionTimer.Interval = 1;

            NewLineTimer.Tick += new System.EventHandler(NewLineTimer_Tick);
            NewLineTimer.Interval = 1;
        }
        private void UndoDeletionTimer_Tick(object sender, System.EventArgs e)
        {
            UndoDeletionTimer.Enabled = false;
            // Set so the undo and removal below do not trigger `BeforeFoldDeletion` or schedule
            // another undo.
            UndoingDeletion = true;
            try
            {
                if (UndoingDeletion_Start != -1 && UndoingDeletion_End != -1)
                {
                    // The undo brings back the deleted text, including what was hidden in the
                    // fold. Unless `KeepRestoredText` is set, the recorded range is then removed.
                    UndoRedo.Undo();
                    if (KeepRestoredText == false)
                        RemoveText(UndoingDeletion_Start, UndoingDeletion_End - UndoingDeletion_Start);
                    else
                        KeepRestoredText = false;
                }
            }
            catch { }
            UndoingDeletion = false;
            ReleaseSnapshot();
        }

        private void NewLineTimer_Tick(object sender, System.EventArgs e)
        {
            NewLineTimer.Enabled = false;
            // Clears the read-only state that `MoveNewLineOutOfFold` set while the new line was
            // pending.
            IsReadOnly = false;
            if (NewLinePos >= 0)
            {
                // The saved position can lie past the end if the text shrank in the meantime; then
                // nothing is inserted.
                if (NewLinePos <= TextLength)
                {
                    Selection.Start = NewLinePos;
                    Selection.End = NewLinePos;
                    InsertText(NewLinePos, System.Environment.NewLine);
                    NewLinePos = -1;
                }
            }
        }

        /// <summary>
        /// Moves a new line typed on a collapsed fold to the end of that fold.
        /// </summary>
        private bool MoveNewLineOutOfFold(TextModifiedEventArgs e)
        {
            Line NewlLine, LastFoldChild;
            // Only a single new line, as typed by the Enter key, is redirected.
            if (e.Text == System.Environment.NewLine)
            {
                NewlLine = Lines.FromPosition(e.Position);
                if ((NewlLine.Number + 1) < Lines.Count)
                {
                    // A visible next line means there is no collapsed fold below to jump over.
                    if (Lines[NewlLine.Number + 1].IsVisible == true)
                        return false;

                    LastFoldChild = NewlLine.GetLastFoldChild();
                    if ((object)LastFoldChild == null)
                        return false;

                    if (NewlLine.IsVisible == true)
                    {
                        // When the caret is preceded only by blanks on a visible line, the new
                        // line goes in normally above the fold.
                        if (IsBlank(NewlLine.Text, 0, e.Position - NewlLine.StartPosition))
                            return false;
                    }

                    // Targets the position after the fold's last hidden line. For example, an
                    // `EndPosition` of 120 with a two-character new line gives 122.
                    NewLinePos = LastFoldChild.EndPosition + System.Environment.NewLine.Length;
                    // The new line is inserted at `NewLinePos` on the next `NewLineTimer` tick.
                    IsReadOnly = true;
                    NewLineTimer.Enabled = true;
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Returns true when the text between the two positions holds only spaces and tabs.
        /// </summary>
        private bool IsBlank(string thisLine_Text, int p, int p_)
        {
            char c; int i;
            // Checks the half-open range from p up to p_; an empty range counts as blank.
            for (i = p; i < p_; i++)
            {
                c = thisLine_Text[i];
                if (c == ' ' || c == '\t')
                    continue;
                return false;
            }
            return true;
        }

        /// <summary>
        /// Returns true when the text between the two positions holds only spaces, tabs and line breaks.
        /// </summary>
        private bool IsBlankOrLineBreak(string thisLine_Text, int p, int p_)
        {
            int i; char c;
            for (i = p; i < p_; i++)
            {
                c = thisLine_Text[i];
                // Same check as `IsBlank`, also accepting line breaks.
                if (c == ' ' || c == '\t' || c == '\r' || c == '\n')
                    continue;
                return false;
            }
            return true;
        }

        /// <summary>
        /// Removes the spaces at the end of every line and returns how many were removed.
        /// </summary>
        public int GetUtf8ByteCount()
        {
            int Removed, ExtraBytes, TrailingExtraBytes, Spaces, Last, i;
            string Content; bool HasTrailingSpaces;

            if (TextLength == 0)
                return 0;

            Removed = 0;
            // Set here so the text-event handlers ignore the removals below.
            _ChangedLines = true;
            Content = Text;
            Last = Content.Length - 1;
            HasTrailingSpaces = false;

            // Positions in the control are UTF-8 byte offsets, so count the extra bytes of each character.
            ExtraBytes = 0;
            for (i = 0; i <= Last; i++)
            {
                // A character above 127 adds one extra UTF-8 byte, and above 2047 a second. For
                // example, 'é' (233) adds 1 and '€' (8364) adds 2.
                if (Content[i] > 127)
                    ExtraBytes++;
                if (Content[i] > 2047)
                    ExtraBytes++;
                // The text is scanned for a space right before a line break, so the second pass
                // runs only when there is something to remove.
                if (i > 0 && (Content[i] == '\n' || Content[i] == '\r') && Content[i - 1] == ' ')
                    HasTrailingSpaces = true;
            }

            if (HasTrailingSpaces)
            {
                // Walks backward from the end, so each removal leaves the offsets of earlier text
                // unchanged. TrailingExtraBytes counts the extra bytes already passed, so
                // ExtraBytes minus TrailingExtraBytes is the extra byte count before position i.
                TrailingExtraBytes = 0;
                i = Last;
                while (i > 0)
                {
                    if (Content[i] > 127)
                        TrailingExtraBytes++;
                    if (Content[i] > 2047)
                        TrailingExtraBytes++;

                    // At a line break preceded by spaces, the run of spaces is counted and
                    // removed.
                    if ((Content[i] == '\n' || Content[i] == '\r') && Content[i - 1] == ' ')
                    {
                        Spaces = 0;
                        i--;
                        while (i >= 0 && Content[i] == ' ')
                        {
                            Spaces++;
                            Removed++;
                            i--;
                        }
                        // Steps back onto the first space of the run. For example, in "é  \r\n"
                        // (ExtraBytes 1) the run starts at index 1, so `RemoveText(1 + 1 - 0, 2)`
                        // removes bytes 2 and 3, because 'é' takes two bytes.
                        i++;
                        RemoveText(i + ExtraBytes - TrailingExtraBytes, Spaces);
                    }
                    i--;
                }
            }

            _ChangedLines = false;
            return Removed;
        }
        #endregion
        #endregion
    }
}
