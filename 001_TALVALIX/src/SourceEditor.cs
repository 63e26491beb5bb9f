/*
 * A read-only source view that keeps the caret and an ACPI tree control in step, and appends
 * generated definition blocks to its text. Initialize must run first: it stores the form and tree,
 * rebuilds the context menu and loads the starting text. Once subscribed, selection changes send
 * the starting line to the tree, while SelectWordsOnLine moves the selection the other way. The
 * isUpdating flag stops either direction from echoing back. LoadLines builds a block from pairs of
 * strings, appends it to the editor and to the form's sourceLines, and on its next call first
 * trims what the last call added.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ScintillaNet;

namespace TALVALIX
{
    public class SourceEditor : FoldingEditor
    {
        #region Define Application Variables
        //
        private AcpiTreeControl treeControl;
        private MainForm2 mainForm;
        /// <summary>
        /// True while this class moves the selection itself or copies; OnSelectionChanged ignores
        /// events while it is set, so its own selection changes are not sent back to the tree.
        /// </summary>
        private bool isUpdating;
        private Int32 lastLine = -1;
        /// <summary>
        /// Editor length and sourceLines count taken before the last appended block, so LoadLines
        /// can cut that block away again.
        /// </summary>
        private Int32 savedTextLength;
        private Int32 savedLineCount;
        //
        private readonly Char[] CHAR_SPLIT = new Char[] { '.' };
        //
        const String ACPI_SOURCE_TABLE_HEADER = ""
            + "/*\r\n * -------------------------------------------------------\r\n *   Notebook Hardware Control  -  nhcMethod Source Code  \r\n * -------------------------------------------------------\r\n */"
            + "\r\nDefinitionBlock (\"nhcMethod.aml\", \"DSDT\", 1, \"NHC \", \"nhcMethod\", 0x00000001)"
            + "\r\n{";
        /// <summary>
        /// Inserted by IndentLines after line breaks.
        /// </summary>
        const String ACPI_SOURCE_TABLE_SPACING = "    ";
        //
        public const Int32 InvalidLineIndex = -5;
        //
        #endregion

        #region Additional Methods
        //
        public void Initialize(MainForm2 form, AcpiTreeControl tree, String source)
        {
            // Layout stays suspended while the menu and text are built.
            base.SuspendLayout();
            this.mainForm = form;
            this.treeControl = tree;
            BuildContextMenu();
            this.SetSourceText(source);
            base.ResumeLayout();
        }
        //
        public void Release()
        {
            // OnSelectionChanged and LoadLines use these references, so call UnsubscribeSelection
            // before this.
            treeControl = null;
            mainForm = null;
        }
        //
        public void UnsubscribeSelection()
        {
            base.SelectionChanged -= OnSelectionChanged;
        }
        //
        public void SubscribeSelection()
        {
            base.SelectionChanged += OnSelectionChanged;
        }
        //
        private void OnSelectionChanged(Object sender, EventArgs e)
        {
            Int32 line;

            if (!isUpdating)
            {
                isUpdating = true;
                // Only the starting line counts, so moving within one line sends nothing to the
                // tree.
                line = base.Selection.Range.StartingLine.Number;
                if (line != lastLine)
                {
                    lastLine = line;
                    treeControl.SelectNode(line);
                }
                isUpdating = false;
            }
        }
        //
        public Boolean FindAndReveal(String searchText)
        {
            Range range;
            Int32 i;
            //
            range = base.FindReplace.FindNext(searchText, true, SearchFlags.None);
            // Returns on the first match; its lines are made visible, opening folds, before it is
            // selected.
            while (range != null)
            {
                for (i = range.StartingLine.Number; i <= range.EndingLine.Number; i++)
                {
                    base.Lines[i].EnsureVisible();
                }
                //
                range.Select();
                //
                return true;
            }
            //
            return false;
        }
        //
        public void SelectWordsOnLine(Int32 lineIndex, String text)
        {
            Line line = null;
            String[] text_array;
            String criteria;
            Range range;
            Int32 col_start;
            Int32 col_end;
            //
            isUpdating = true;
            //
            if (lineIndex < base.Lines.Count)
            {
                line = base.Lines[lineIndex];
                // An index past the last line leaves the selection unchanged.
                text_array = text.Split(CHAR_SPLIT, StringSplitOptions.RemoveEmptyEntries);
                if (text_array.Length > 0)
                {
                    // Only the last dot-separated segment is searched, as a whole, case-sensitive
                    // word within this line, e.g. "A.B.NAME" looks for "NAME"; if it is not found,
                    // the whole line is selected.
                    criteria = text_array[text_array.Length - 1];
                    //
                    GotoToLine(line);
                    //
                    range = base.FindReplace.Find(line.Range, criteria, SearchFlags.WholeWord | SearchFlags.MatchCase);
                    //
                    if (range != null)
                    {
                        range.Select();
                    }
                    else
                    {
                        line.Range.Select();
                    }
                }
                else
                {
                    // With no segments (empty text or only dots), the line is selected without
                    // leading and trailing spaces, e.g. "  Name  " gives col_start 2 and col_end
                    // 5. Only spaces are trimmed, not tabs.
                    text = line.Text;
                    if (text != null && text.Length > 0)
                    {
                        col_start = 0;
                        while (col_start < text.Length)
                        {
                            if (text[col_start] != ' ')
                                break;
                            col_start++;
                        }
                        //
                        col_end = text.Length - 1;
                        while (col_end > col_start)
                        {
                            if (text[col_end] != ' ')
                                break;
                            col_end--;
                        }
                        //
                        range = new Range(line.StartPosition + col_start, line.StartPosition + col_end, this);
                        range.Select();
                    }
                }
            }
            //
            this.Refresh();
            //
            isUpdating = false;
        }
        //
        private void SetSourceText(String source)
        {
            // Read-only is lifted only for the assignment, so users cannot type into the view.
            base.IsReadOnly = false;
            base.Text = source;
            base.IsReadOnly = true;
        }
        //
        public Boolean LoadLines(List<String> lines, ref Int32[] lineOffsets)
        {
            // lines holds pairs, and only the second item of each pair is used as a body. Each
            // body is wrapped in CRLFs, indented and placed inside the header's brace.
            // lineOffsets[k] receives the sourceLines line where pair k starts. A null list only
            // trims the previous block, and every path returns true.
            String ACPI_TABLE_SOURCE;
            String ACPI_TABLE_LINE_DEF;
            String[] ACPI_TABLE_SOURCE_LINES;
            //
            Int32 ACPI_TABLE_STRING_LINE;
            //
            Int32 i;
            //
            Boolean edited = false;
            //
            if (lines == null)
                edited = true;
            //
            if (savedTextLength > 0)
            {
                // Text past the saved length is the block from the last call; it is removed and
                // the mark cleared before new text is added.
                if (TextLength > savedTextLength)
                {
                    RemoveTextRange(savedTextLength, TextLength - savedTextLength);
                    savedTextLength = 0;
                }
                //
                if (mainForm.sourceLines.Count > savedLineCount)
                {
                    // Same trim for sourceLines, so both stay the same length as before the last
                    // block.
                    mainForm.sourceLines.RemoveRange(savedLineCount, mainForm.sourceLines.Count - savedLineCount);
                    savedLineCount = 0;
                }
            }
            //
            ACPI_TABLE_SOURCE = ACPI_SOURCE_TABLE_HEADER;
            //
            if (edited)
                return true;
            //
            savedTextLength = TextLength;
            savedLineCount = mainForm.sourceLines.Count;
            //
            lineOffsets = new Int32[lines.Count / 2];
            //
            ACPI_TABLE_STRING_LINE = mainForm.sourceLines.Count + 1;
            // First offset is after the existing lines plus the header's line breaks, e.g. with 10
            // lines it is 11 plus the header's newline count.
            ACPI_TABLE_STRING_LINE += CountChar(ACPI_TABLE_SOURCE, '\n');
            //
            for (i = 0; i < lines.Count; i += 2)
            {
                //generate method source
                ACPI_TABLE_LINE_DEF = "\r\n" + lines[i + 1] + "\r\n";
                //
                lineOffsets[i / 2] = ACPI_TABLE_STRING_LINE;
                // Measured before IndentLines, which adds spaces but no newlines, so offsets hold.
                // A body "A\r\nB" has one newline, wrapped gives three, so the next pair starts
                // three lines later.
                ACPI_TABLE_STRING_LINE += CountChar(ACPI_TABLE_LINE_DEF, '\n');
                //
                ACPI_TABLE_LINE_DEF = IndentLines(ACPI_TABLE_LINE_DEF);
                ACPI_TABLE_SOURCE += ACPI_TABLE_LINE_DEF;
            }
            //
            ACPI_TABLE_SOURCE += "}\r\n\r\n";
            AppendSource(ACPI_TABLE_SOURCE);
            //
            ACPI_TABLE_SOURCE_LINES = LineSplitter.SplitLines(ACPI_TABLE_SOURCE);
            // The same text goes to sourceLines, so its lines follow what the editor shows.
            mainForm.sourceLines.AddRange(ACPI_TABLE_SOURCE_LINES);
            //
            return true;
        }
        //
        private Int32 FindLastBrace(String source, ref Int32 lineCount)
        {
            // Scans backward counting newlines into lineCount until a '}' is found, and returns
            // that index; 0 for null or empty input, -1 when there is no brace.
            Int32 i;
            //
            if (source == null || source.Length == 0)
                return 0x00;
            //
            for (i = source.Length - 1; i >= 0; i--)
            {
                if (source[i] == '\n')
                    lineCount++;
                else if (source[i] == '}')
                    return i;
            }
            //
            return -1;
        }
        //
        private String IndentLines(String source)
        {
            // Spacing goes after each '\n' not followed by another '\n'. The last character is
            // never checked, so a trailing newline gets no indent, e.g. "\r\nX\r\n" becomes "\r\n
            // X\r\n".
            if (source == null)
                return source;
            //
            for (int i = 0; i < source.Length - 1; i++)
            {
                if (source[i] == '\n' && source[i + 1] != '\n')
                {
                    source = source.Insert(i + 1, ACPI_SOURCE_TABLE_SPACING);
                    // Jumps past the inserted spaces so they are not scanned again.
                    i += 1 + ACPI_SOURCE_TABLE_SPACING.Length;
                }
            }
            //
            return source;
        }
        //
        private Int32 CountChar(String source, Char character)
        {
            Int32 i, j;
            //
            if (source == null) return 0;
            //
            j = 0;
            // Counts every occurrence; null gives 0.
            for (i = 0; i < source.Length; i++)
            {
                if (source[i] == character)
                {
                    j++;
                }
            }
            //
            return j;
        }
        //
        private void RemoveTextRange(Int32 start, Int32 length)
        {
            // Read-only is lifted only around the edit.
            base.IsReadOnly = false;
            base.RemoveText(start, length);
            base.IsReadOnly = true;
        }
        //
        private void AppendSource(String source)
        {
            base.IsReadOnly = false;
            base.AppendText(source);
            base.IsReadOnly = true;
        }
        //
        public override void Copy()
        {
            Boolean x;
            // The prior value is restored rather than cleared, so a copy made during an outer
            // update leaves that flag set.
            x = isUpdating;
            isUpdating = true;
            base.Copy();
            isUpdating = x;
            return;
        }
        //
        private void BuildContextMenu()
        {
            // Cleared first so a repeated Initialize does not add the items twice.
            this.ContextMenuStrip.Items.Clear();
            //
            AddSelectAllItem();
            AddCopyItem();
        }
        //
        private void AddSelectAllItem()
        {
            ToolStripMenuItem item;
            //
            item = new ToolStripMenuItem(Translation.Translate("TEXT_SELECT_ALL"), ACPI_ObjectExplorer_Images.select_all, OnSelectAll);
            // Ctrl+A is shown as this item's shortcut.
            item.ShortcutKeys = Keys.Control | Keys.A;
            //
            this.ContextMenuStrip.Items.Add(item);
        }
        //
        private void OnSelectAll(Object sender, EventArgs e)
        {
            //
            base.Selection.SelectAll();
        }
        //
        private void AddCopyItem()
        {
            ToolStripMenuItem item;
            //
            item = new ToolStripMenuItem(Translation.Translate("TEXT_COPY"), ACPI_ObjectExplorer_Images.copy, OnCopy);
            // Ctrl+C is shown as this item's shortcut.
            item.ShortcutKeys = Keys.Control | Keys.C;
            //
            this.ContextMenuStrip.Items.Add(item);
        }
        
        /// <summary>
        /// Goes through the overridden Copy, so selection events raised while copying are ignored.
        /// </summary>
        private void OnCopy(Object sender, EventArgs e)
        {
            //
            this.Copy();
        }
        //
        #endregion

    }
}
