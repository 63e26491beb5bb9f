/*
 * Extends the Scintilla editor control with four features. It exports styled text as RTF, and cut
 * and copy take in the hidden lines of a collapsed fold. While a clipboard operation runs, a
 * frozen screenshot covers the editor. Appended text can be coloured through style slots claimed
 * from the top of the style table. Copy and Cut follow one sequence: CaptureSnapshot, an undo
 * group, ExtendSelectionOverFolds, the clipboard work, then ReleaseSnapshot. The _isBusy flag
 * makes nested Copy, Cut or Paste calls return without doing anything. RtfConverter reads
 * per-position style indexes from the editor, so its text must match the document content at the
 * position it is given.
 */
#region Using Directives

using System;
using System.Drawing;
using System.Text;
using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing.Design;

using ScintillaNet;
using ScintillaNet.Configuration;

#endregion

namespace TALVALIX
{
    public class CodeEditor : ScintillaNet.Scintilla
    {
        #region Fields

        /// <summary>
        /// True for the duration of Copy, Cut or Paste, so a re-entrant call to any of them is
        /// ignored until the flag is reset at the end of the running one.
        /// </summary>
        private bool _isBusy;
        /// <summary>
        /// Created lazily by CreateLockBox and added to the parent's controls. CaptureSnapshot
        /// shows a screenshot of the editor in it, over the editor, and ReleaseSnapshot hides it
        /// again.
        /// </summary>
        private PictureBox _lockBox;
        /// <summary>
        /// Counts the style slots, going down from Styles.Max.Index - 1, that AppendStyledText has
        /// already claimed. Nothing shown here ever decreases it.
        /// </summary>
        private int _customStyleCount;

        /// <summary>
        /// Builds an RTF document in three parts: a font table, a color table, and a body of runs.
        /// Each run is a group that opens when the style attributes change between characters.
        /// </summary>
        private static class RtfConverter
        {
            private static string RtfHeader = @"{\rtf1\ansi\ansicpg1252\deff0";
            private static string FontTableHeader = @"{\fonttbl";
            private static string ColorTableHeader = @"{\colortbl;";
            /// <summary>
            /// The placeholders are the font index, the size in half-points, the background color
            /// index and the foreground color index. The last two take "" to switch \b or \i on, or
            /// "0" to switch it off. Example: font 0, 10pt, back 1, fore 2, bold, not italic gives
            /// "\f0\fs20\cb1\cf2\b\i0 ".
            /// </summary>
            private static string FormatTemplate = @"\f{0}\fs{1}\cb{2}\cf{3}\b{4}\i{5} ";
            /// <summary>
            /// ColorTableHeader ends with ";", so entry 0 is the automatic color. The first color
            /// appended therefore gets index 1, which is why colorIndex starts at 1.
            /// </summary>
            private static string ColorTemplate = @"\red{0}\green{1}\blue{2};";
            // A "constant" for a \f (font) in a RichTextBox
            private static string FontTag = @"\f";
            // A "constant" for a \tab (new tab) for a RichTextBox (otherwise, the tab is ignored)
            private static string TabTag = @"\tab ";


            private class ColorEntry
            {
                private int _index;
                private Color _color;
                
                public ColorEntry(int index, Color color)
                {
                    _index = index;
                    _color = color;
                }
                
                public int Index
                {
                    get { return _index; }
                }
                
                public Color ColorValue
                {
                    get { return _color; }
                }
            }

            private class FontEntry
            {
                private int _index;
                private string _fontName;
                
                public FontEntry(int index, string fontName)
                {
                    _index = index;
                    _fontName = fontName;
                }
                
                public int Index
                {
                    get { return _index; }
                }
                
                public string FontName
                {
                    get { return _fontName; }
                }
            }

            /// <summary>
            /// These are only the initial dictionary capacities, and the tables grow past them as
            /// needed.
            /// </summary>
            private static int FontTableCapacity = 64;
            private static int ColorTableCapacity = 8;
            
            /// <summary>
            /// Converts text into RTF. The style of each character is read from the editor at
            /// startPosition plus its offset, so text must be the exact content found at
            /// startPosition. The method also moves the caret and view before restoring them.
            /// </summary>
            public static string ConvertToRtf(CodeEditor editor, string text, int startPosition)
            {
                int selectionStart = editor.Selection.Start;
                int selectionEnd = editor.Selection.End;
                int firstVisibleLine = editor.FirstVisibleLineNumber;

                // Colors starts immediately on the line where coloring   
                // did stop, without waiting the styling routine ended.
                editor.Commands.Execute(BindableCommand.DocumentEnd);
                editor.Refresh();

                // Jumping to the document end moved the caret and scroll position. This restores
                // the first visible line at the top and puts the saved selection back.
                editor.GotoToLine(firstVisibleLine, 0);
                editor.Selection.Start = selectionStart;
                editor.Selection.End = selectionEnd;
                editor.Refresh();

                // Back and fore colors share one table keyed by ARGB value, so a color used in
                // both roles gets a single index.
                Dictionary<uint, ColorEntry> colors = new Dictionary<uint, ColorEntry>(ColorTableCapacity);
                Dictionary<string, FontEntry> fonts = new Dictionary<string, FontEntry>(FontTableCapacity);
                StringBuilder rtf = new StringBuilder(RtfHeader);
                StringBuilder fontTable = new StringBuilder(FontTableHeader);
                StringBuilder colorTable = new StringBuilder(ColorTableHeader);
                StringBuilder body = new StringBuilder();
                // -1 means no run is open yet, so the first run starts with "{\pard\plain" instead
                // of closing a previous group. Because lastSize is also -1, the first style is
                // never treated as unchanged.
                int lastStyle = -1;
                string lastFontName = "";
                int lastSize = -1;
                bool lastBold = false;
                bool lastItalic = false;
                uint lastBackColor = 0;
                uint lastForeColor = 0;
                int colorIndex = 1;
                int fontIndex = 0;
                char[] chars = text.ToCharArray();
                // Counts the extra editor positions taken by the earlier characters, so
                // startPosition + position + extraBytes points at the editor position of
                // chars[position]. Example: "é" (above 0x7F, up to 0x7FF) adds 1 and "€" (above
                // 0x7FF) adds 2.
                int extraBytes = 0;

                for (int position = 0; position < text.Length; position++)
                {
                    int styleIndex = editor.Styles.GetStyleAt(startPosition + position + extraBytes);
                    // Attributes are only re-read when the style index changes. A different index
                    // with identical attributes still opens no new run, because of the unchanged
                    // check below.
                    if (styleIndex != lastStyle)
                    {
                        Style style = editor.Styles[styleIndex];
                        string fontName = style.FontName;
                        // RTF \fs counts half-points, so a 10pt style gives 20. A 10.25pt style
                        // gives 20 as well, because the int cast truncates 20.5.
                        int size = (int)(style.Size * 2f);
                        bool bold = style.Bold;
                        bool italic = style.Italic;
                        uint backColor = (uint)style.BackColor.ToArgb();
                        uint foreColor = (uint)style.ForeColor.ToArgb();

                        bool unchanged = lastFontName == fontName
                            && lastSize == size
                            && lastBold == bold
                            && lastItalic == italic
                            && lastBackColor == backColor
                            && lastForeColor == foreColor;

                        // Colors and fonts seen for the first time are added to their tables just
                        // before the run that uses them, so the indexes written into
                        // FormatTemplate always exist.
                        if (!unchanged)
                        {
                            ColorEntry backEntry;
                            if (!colors.TryGetValue(backColor, out backEntry))
                            {
                                Color color = Color.FromArgb((int)backColor);
                                backEntry = new ColorEntry(colorIndex++, color);
                                colors.Add(backColor, backEntry);

                                colorTable.AppendFormat(ColorTemplate, color.R, color.G, color.B);
                                Console.WriteLine(Color.FromArgb((int)backColor));
                            }

                            ColorEntry foreEntry;
                            if (!colors.TryGetValue(foreColor, out foreEntry))
                            {
                                Color color = Color.FromArgb((int)foreColor);
                                foreEntry = new ColorEntry(colorIndex++, color);
                                colors.Add(foreColor, foreEntry);

                                colorTable.AppendFormat(ColorTemplate, color.R, color.G, color.B);
                                Console.WriteLine(Color.FromArgb((int)foreColor));
                            }

                            FontEntry fontEntry;
                            if (!fonts.TryGetValue(fontName, out fontEntry))
                            {
                                fontEntry = new FontEntry(fontIndex, fontName);
                                fonts.Add(fontName, fontEntry);

                                fontTable.Append("{" + FontTag + fontIndex + " " + fontName + ";}");
                                fontIndex++;
                                Console.WriteLine(fontName);
                            }

                            // Each new run closes the group of the previous run. The group of the
                            // last run is closed after the loop.
                            body.Append(lastStyle == -1 ? "{\\pard\\plain" : "}{\\pard\\plain");
                            body.AppendFormat(FormatTemplate, fontEntry.Index, size, backEntry.Index, foreEntry.Index, bold ? "" : "0", italic ? "" : "0");
                        }

                        lastFontName = fontName;
                        lastSize = size;
                        lastBold = bold;
                        lastItalic = italic;
                        lastBackColor = backColor;
                        lastForeColor = foreColor;
                        lastStyle = styleIndex;
                    }

                    // Multi-byte characters take more than one position in the editor, which would lead to misalignment
                    char current = chars[position];
                    string fragment = "";
                    if (current > 0x7F)
                    {
                        fragment = "{\\u" + ((short)current).ToString() + "?}";
                        extraBytes++;
                        if (current > 0x7FF)
                            extraBytes++;
                    }
                    else if (current < 0x20)
                    {
                        switch (current)
                        {
                            // "\r\n" yields a single \line because the \n is skipped after a \r. A
                            // lone \r or a lone \n each yield one \line.
                            case '\r':
                                fragment = "\\line\n";
                                break;
                            case '\n':                                    
                                if (position == 0 || chars[position - 1] != '\r')
                                    fragment = "\\line\n";
                                break;
                            case '\t':
                                // Tabs become \tab when the editor indents with tabs, and four
                                // spaces otherwise.
                                fragment = editor.Indentation.UseTabs ? TabTag : "    ";
                                break;
                            default:
                                fragment = "{\\u" + ((short)current).ToString() + "?}";
                                break;
                        }
                    }
                    else
                    {
                        switch (current)
                        {
                            // Braces and the backslash are RTF control characters, so they are
                            // escaped.
                            case '{':
                                fragment = @"\{";
                                break;
                            case '}':
                                fragment = @"\}";
                                break;
                            case '\\':
                                fragment = @"\\";
                                break;
                            // DEL is 0x7F, which the ">0x7F" test above does not catch, so it is
                            // handled here.
                            case (char)0x7F:
                                fragment = "{\\u" + ((short)current).ToString() + "?}";
                                break;
                            default:
                                fragment = current.ToString();
                                break;
                        }
                    }

                    body.Append(fragment);
                }

                // All three builders still have their opening braces open, and these closing
                // braces complete each group.
                colorTable.Append('}');
                fontTable.Append('}');
                body.Append('}');

                // The order is header, font table, color table, body, and a final "}" that closes
                // the \rtf1 group opened by RtfHeader.
                rtf.AppendFormat("\n{0}\n{1}\n{2}\n{3}", fontTable.ToString(), colorTable.ToString(), body.ToString(), "}");

                return rtf.ToString();
            }
        }
        #endregion

        #region Properties

        /// <summary>
        /// Setting the text also empties the undo buffer and clears Modified, so newly loaded
        /// content becomes the unmodified state that cannot be undone.
        /// </summary>
        public override string Text
        {
            get { return base.Text; }
            set
            {
                base.Text = value;
                base.UndoRedo.EmptyUndoBuffer();
                this.Modified = false;
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// A line number outside 0 to Lines.Count - 1 is silently ignored.
        /// </summary>
        public virtual void GotoToLine(int line_number, int line_distance_from_top)
        {
            if (line_number >= 0 && line_number < this.Lines.Count)
            {
                GotoToLine(this.Lines[line_number], line_distance_from_top);
            }
        }

        /// <summary>
        /// By default the caret is moved four lines above the target line.
        /// </summary>
        public virtual void GotoToLine(Line line)
        {
            GotoToLine(line, 4);
        }

        /// <summary>
        /// Going to the document end first makes the jump back to the line scroll upward, which
        /// brings the target near the top of the view. Each LineUp then moves the caret one line
        /// higher. A null line does nothing.
        /// </summary>
        public virtual void GotoToLine(Line line, int line_distance_from_top)
        {
            if (line != null)
            {
                this.Commands.Execute(BindableCommand.DocumentEnd);

                line.EnsureVisible();
                line.Goto();

                for (int num = 0; num < line_distance_from_top; num++)
                    this.Commands.Execute(BindableCommand.LineUp);
            }
        }

        /// <summary>
        /// Always returns null and is hidden from the property grid.
        /// </summary>
        [Browsable(false)]
        public string EditorName
        {
            get { return null; }
        }

        /// <summary>
        /// Follows the WinForms ShouldSerializeX naming convention, telling the designer never to
        /// write Name to generated code.
        /// </summary>
        public virtual bool ShouldSerializeName()
        {
            return false;
        }
        #endregion

        /// <summary>
        /// Returns 0 when Lines or its visible lines are unavailable or empty.
        /// </summary>
        public int FirstVisibleLineNumber
        {
            get
            {
                if (this.Lines != null && this.Lines.VisibleLines != null && this.Lines.VisibleLines.Length > 0)
                    return this.Lines.VisibleLines[0].Number;
                else
                    return 0;
            }
        }

        /// <summary>
        /// Falls back to Lines.FirstVisible when VisibleLines is empty, and returns null only when
        /// Lines itself is null.
        /// </summary>
        public Line TopVisibleLine
        {
            get
            {
                if (this.Lines != null && this.Lines.VisibleLines != null && this.Lines.VisibleLines.Length > 0)
                    return this.Lines.VisibleLines[0];
                else if (this.Lines != null)
                    return this.Lines.FirstVisible;
                else
                    return null;
            }
        }

        #region Methods

        /// <summary>
        /// Puts the selection on the clipboard both as plain text and as RTF. Any exception is
        /// swallowed, and because the undo group, the snapshot and _isBusy are handled after the
        /// catch, they are always reset. A selection extended over a fold stays extended
        /// afterwards.
        /// </summary>
        public virtual void Copy()
        {
            if (!_isBusy)
            {
                _isBusy = true;

                CaptureSnapshot();
                this.UndoRedo.BeginUndoAction();
                try
                {
                    // When the selection ends on a collapsed fold header, this widens it to
                    // include the hidden child lines, so they are copied too.
                    ExtendSelectionOverFolds();

                    int selectionStart = base.Selection.Range.Start;
                    string selection = base.Selection.Text;

                    // Test if there is nothing to do (nothing selected)
                    if (selection != null && selection.Length != 0)
                    {
                        // selectionStart is the document position of the selected text, which the
                        // converter needs to look up each character's style.
                        string rtf = RtfConverter.ConvertToRtf(this, selection, selectionStart);

                        DataObject data = new DataObject();
                        data.SetData(DataFormats.Text, selection);
                        data.SetData(DataFormats.Rtf, rtf);
                        // Passing true keeps the data on the clipboard after the application
                        // exits.
                        System.Windows.Forms.Clipboard.SetDataObject(data, true);
                    }
                }
                catch
                {
                }
                this.UndoRedo.EndUndoAction();
                ReleaseSnapshot();
                _isBusy = false;
            }
        }

        /// <summary>
        /// Uses Scintilla's own cut, so no RTF is produced. As in Copy, exceptions are swallowed
        /// and cleanup always runs.
        /// </summary>
        public virtual void Cut()
        {
            if (!_isBusy)
            {
                _isBusy = true;

                CaptureSnapshot();
                this.UndoRedo.BeginUndoAction();
                try
                {
                    bool extended = false;
                    int caretPosition = base.Caret.Position;
                    int firstVisibleLine = this.FirstVisibleLineNumber;

                    extended = ExtendSelectionOverFolds();
                    base.Clipboard.Cut();

                    // Cutting a range widened over a fold moves the view. The saved top line and
                    // caret position are restored only in that case.
                    if (extended)
                    {
                        base.Selection.Clear();
                        GotoToLine(firstVisibleLine, 0);
                        base.Caret.Goto(caretPosition);
                    }
                }
                catch
                {
                }

                this.UndoRedo.EndUndoAction();
                ReleaseSnapshot();
                _isBusy = false;
            }
        }

        /// <summary>
        /// Paste takes no snapshot and opens no undo group, and only guards against re-entry.
        /// </summary>
        public virtual void Paste()
        {
            if (!_isBusy)
            {
                _isBusy = true;
                base.Clipboard.Paste();
                _isBusy = false;
            }
        }

        /// <summary>
        /// Returns true only if the selection was changed. The start of the selection is always
        /// kept.
        /// </summary>
        internal bool ExtendSelectionOverFolds()
        {
            bool result = false;

            int endLineNum = base.Selection.Range.EndingLine.Number;
            Line endLine = this.Lines[endLineNum];
            Line lastChild = endLine.GetLastFoldChild();

            // Only a collapsed fold that has children extends the selection
            if (lastChild != null && endLine.Number != lastChild.Number && !endLine.FoldExpanded)
            {
                // The new end is the end position of the fold's last child line, so the whole
                // collapsed block is covered.
                ScintillaNet.Range selectionRange = new ScintillaNet.Range(base.Selection.Range.Start, lastChild.EndPosition, this);

                base.Selection.Range = selectionRange;
                result = true;
            }

            return result;
        }

        #endregion

        #region Helper Methods

        /// <summary>
        /// Needs base.Parent to be non-null, because the box is added to the parent's controls at
        /// the editor's location.
        /// </summary>
        private void CreateLockBox()
        {
            //Initialize the lockHandle.
            _lockBox = new PictureBox();
            _lockBox.Visible = false;
            _lockBox.Cursor = System.Windows.Forms.Cursors.WaitCursor;
            base.Parent.Controls.Add(_lockBox);
        }

        /// <summary>
        /// Copies the screen pixels under the editor into a bitmap and shows it over the editor
        /// with a wait cursor. The scrolling and caret jumps made during the operation stay hidden
        /// behind it. If the box is already visible, nothing is captured again.
        /// </summary>
        internal void CaptureSnapshot()
        {
            if (_lockBox == null)
                CreateLockBox();

            if (!_lockBox.Visible)
            {
                _lockBox.Size = this.Size;
                _lockBox.Location = this.Location;

                _lockBox.BringToFront();

                Rectangle bounds = base.Bounds;

                Bitmap bitmap = new Bitmap(bounds.Width, bounds.Height);
                using (Graphics graphics = Graphics.FromImage(bitmap))
                {
                    Point point = new Point(bounds.Left, bounds.Top);
                    // Bounds are in parent coordinates, so the top-left point is converted to
                    // screen coordinates before CopyFromScreen.
                    graphics.CopyFromScreen(base.Parent.PointToScreen(point), Point.Empty, bounds.Size);
                }

                _lockBox.Image = bitmap;
                _lockBox.Visible = true;

                Refresh();
            }
        }

        /// <summary>
        /// Hides the box and disposes of its bitmap but keeps the box itself, so the next capture
        /// can reuse it.
        /// </summary>
        internal void ReleaseSnapshot()
        {
            if (_lockBox != null)
            {
                _lockBox.Visible = false;
                if (_lockBox.Image != null)
                {
                    _lockBox.Image.Dispose();
                    _lockBox.Image = null;
                }
            }
        }

        /// <summary>
        /// Converts the whole document, starting at position 0, so styles line up with Text.
        /// </summary>
        public string GetRtf()
        {
            return RtfConverter.ConvertToRtf(this, this.Text, 0);
        }

        public ScintillaNet.Range AppendStyledText(string text, System.Drawing.Color color)
        {
            // Uses the editor's font with a regular style.
            return AppendStyledText(text, color, this.Font, FontStyle.Regular);
        }

        public ScintillaNet.Range AppendStyledText(string text, System.Drawing.Color color, System.Drawing.FontStyle style)
        {
            return AppendStyledText(text, color, this.Font, style);
        }

        public ScintillaNet.Range AppendStyledText(string text, System.Drawing.Color color, System.Drawing.Font font)
        {
            // Takes the style from the font itself.
            return AppendStyledText(text, color, font, font.Style);
        }

        /// <summary>
        /// Appends text and styles it with a slot from the top of the style table. An earlier slot
        /// with the same color, bold, italic, underline and font name is reused. Otherwise the next
        /// free slot is claimed. The font size is not part of that comparison.
        /// </summary>
        public ScintillaNet.Range AppendStyledText(string text, System.Drawing.Color color, System.Drawing.Font font, FontStyle style)
        {
            ScintillaNet.Range range = null;
            int extraBytes = 0;

            for (int i = 0; i < text.Length; i++)
            {
                if (text[i] > 0x7F)
                {
                    extraBytes++;
                    if (text[i] > 0x7FF)
                        extraBytes++;
                }
            }

            // Pads with NUL characters so the length of styledText equals the number of editor
            // positions appended. Only its length is used, by ApplyStyle. Example: "é!" has 2
            // chars plus 1 extra byte, which gives length 3.
            string styledText = text;
            if (extraBytes > 0)
                styledText = text + new string(new char[extraBytes]);

            range = AppendText(text);

            bool bold = (style & FontStyle.Bold) != 0;
            bool italic = (style & FontStyle.Italic) != 0;
            bool underline = (style & FontStyle.Underline) != 0;

            int lastIndex = Styles.Max.Index - 1;
            int firstIndex = Styles.LastPredefined.Index + 1;
            // freeIndex is the highest unclaimed slot. Example: if lastIndex is 254 and two slots
            // are claimed, slots 254 and 253 are taken and freeIndex is 252.
            int freeIndex = lastIndex - _customStyleCount;

            for (int index = lastIndex; index >= firstIndex; index--)
            {
                // Reaching the free slot means no claimed slot matched, so this one is claimed and
                // configured. When every slot down to firstIndex is claimed and none matches, the
                // loop ends and the text keeps its default style.
                if (index <= freeIndex)
                {
                    _customStyleCount++;
                    Styles[index].ForeColor = color;
                    Styles[index].Bold = bold;
                    Styles[index].Italic = italic;
                    Styles[index].Underline = underline;
                    Styles[index].Font = new System.Drawing.Font(font, style);
                    ApplyStyle(styledText, index);
                    break;
                }

                Style existing = Styles[index];
                if (existing.ForeColor == color
                    && existing.Bold == bold
                    && existing.Italic == italic
                    && existing.Underline == underline
                    && existing.FontName == font.Name)
                {
                    ApplyStyle(styledText, index);
                    break;
                }
            }

            return range;
        }

        private void ApplyStyle(string text, int styleIndex)
        {
            // Styles the last text.Length positions of the document, so the call must come right
            // after the append, with a length that counts editor positions.
            int start = base.TextLength - text.Length;
            for (int i = 0; i < text.Length; i++)
                this.Styles.SetStyleAt(start + i, (byte)styleIndex);
        }

        #endregion

        #region Constructor

        /// <summary>
        /// The constructor adds nothing. The lock box and the style slots are set up lazily on
        /// first use.
        /// </summary>
        public CodeEditor()
        {
        }

        #endregion
    }
}
