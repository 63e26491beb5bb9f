// Stand-in for ScintillaNet 2.x (stubs/ScintillaNet, builds ScintillaNet.dll).
// The real control wraps the native Win32 SciLexer window, which does not exist on this platform and no
// package serves. This is a small working editor written from NHC's callers: the document (text, lines,
// undo, folds, styles) lives here, and a Windows Forms RichTextBox shows it. Positions are UTF-8 byte
// offsets as in Scintilla; lines end in "\r\n", "\n" or "\r"; the view holds only the visible (unfolded)
// lines with "\n" endings. Typing reaches the document through the key handling below, so read-only,
// undo and the text events work for the user as for the program. Only the members NHC uses are here.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using ScintillaNet.Configuration;

namespace ScintillaNet
{
    public class Scintilla : Control, ISupportInitialize
    {
        internal readonly EditorView View;
        internal readonly MarginArea MarginBar;

        // Document: appends add to the builder; the string is made again when read after a change
        private readonly StringBuilder _doc = new StringBuilder();
        private string _docText = "";
        private string _text { get { return _docText ?? (_docText = _doc.ToString()); } }
        private readonly List<bool> _visible = new List<bool> { true };
        private readonly List<bool> _expanded = new List<bool> { true };
        private readonly List<byte> _styles = new List<byte>();
        private bool _readOnly;

        // Line tables, rebuilt after each change: start char, start byte, start in the view, content length
        private int _lineCount = 1;
        private int[] _ls = new int[1], _lsb = new int[1], _lsv = new int[1], _len = new int[1];
        private bool _ascii = true;
        private int _byteLength;

        // Fold levels (depth at line start) and header flags, computed when asked
        private int[] _level;
        private bool[] _header;

        // View state
        private string _viewText = "";
        private bool _viewDirty, _syncPosted, _syncing;
        private int _selStart = -1, _selEnd;      // the selection to show once the view has the document's changes
        private int _styleDirtyFrom = int.MaxValue, _styleDirtyTo = -1;
        private bool _anyStyled;

        public Scintilla()
        {
            Lines = new LineCollection(this);
            Selection = new Selection(this);
            Caret = new Caret(this);
            UndoRedo = new UndoRedo(this);
            FindReplace = new FindReplace(this);
            Commands = new Commands(this);
            Clipboard = new ClipboardCommands(this);
            Margins = new MarginCollection(this);
            Styles = new StyleCollection(this);
            Folding = new Folding(this);
            Indentation = new Indentation();
            LineWrap = new LineWrap(this);
            Printing = new Printing(this);
            ConfigurationManager = new ConfigurationManager(this);

            View = new EditorView(this);
            MarginBar = new MarginArea(this);
            Controls.Add(View);
            Controls.Add(MarginBar);
            Size = new Size(200, 100);
            View.Font = Font;
            View.BackColor = Color.White;
            UpdateMarginWidth();
        }

        #region Public members used by NHC

        public LineCollection Lines { get; private set; }
        public Selection Selection { get; private set; }
        public Caret Caret { get; private set; }
        public UndoRedo UndoRedo { get; private set; }
        public FindReplace FindReplace { get; private set; }
        public Commands Commands { get; private set; }
        public ClipboardCommands Clipboard { get; private set; }
        public MarginCollection Margins { get; private set; }
        public StyleCollection Styles { get; private set; }
        public Folding Folding { get; private set; }
        public Indentation Indentation { get; private set; }
        public LineWrap LineWrap { get; private set; }
        public Printing Printing { get; private set; }
        public ConfigurationManager ConfigurationManager { get; private set; }

        /// <summary>Whether the control's Font is used instead of the styles' fonts (kept; the view shows Font).</summary>
        public bool UseFont { get; set; }
        public bool IsBraceMatching { get; set; }
        public bool Modified { get; set; }

        /// <summary>Blocks every change of the text, by the user and by the program.</summary>
        public bool IsReadOnly
        {
            get { return _readOnly; }
            set { _readOnly = value; }
        }

        public override string Text
        {
            get { return _text; }
            set
            {
                if (_readOnly) return;
                UndoRedo.BeginUndoAction();
                ReplaceChars(0, _text.Length, value ?? "");
                UndoRedo.EndUndoAction();
            }
        }

        /// <summary>Length of the text in bytes (UTF-8).</summary>
        public int TextLength { get { return _byteLength; } }

        /// <summary>The text as UTF-8 bytes (callers save bytes 0..Length - 1).</summary>
        public byte[] RawText
        {
            get { return Encoding.UTF8.GetBytes(_text); }
        }

        public new event EventHandler<EventArgs> TextChanged;
        public event EventHandler SelectionChanged;

        public Range AppendText(string text)
        {
            return InsertText(_byteLength, text);
        }

        public Range InsertText(int position, string text)
        {
            int ci = ByteToChar(position);
            int start = CharToByte(ci);
            if (string.IsNullOrEmpty(text) || !InsertChars(ci, text))
                return new Range(start, start, this);
            return new Range(start, start + Encoding.UTF8.GetByteCount(text), this);
        }

        public void RemoveText(int position, int length)
        {
            int cs = ByteToChar(position);
            int ce = ByteToChar(position + length);
            DeleteChars(cs, ce - cs);
        }

        public int PointXFromPosition(int position)
        {
            EnsureViewSynced();
            return View.GetPositionFromCharIndex(CharToView(ByteToChar(position))).X + View.Left;
        }

        public int PointYFromPosition(int position)
        {
            EnsureViewSynced();
            return View.GetPositionFromCharIndex(CharToView(ByteToChar(position))).Y + View.Top;
        }

        public void BeginInit() { }

        public void EndInit() { }

        protected virtual void OnBeforeTextInsert(TextModifiedEventArgs e) { }
        protected virtual void OnTextInserted(TextModifiedEventArgs e) { }
        protected virtual void OnBeforeTextDelete(TextModifiedEventArgs e) { }
        protected virtual void OnTextDeleted(TextModifiedEventArgs e) { }

        /// <summary>A click in a clickable margin: a fold margin toggles the fold of the line.</summary>
        protected virtual void OnMarginClick(MarginClickEventArgs e)
        {
            if (e.Margin.IsFoldMargin && e.Line.IsFoldPoint)
                e.Line.ToggleFoldExpanded();
        }

        protected virtual void OnSelectionChanged(EventArgs e)
        {
            if (SelectionChanged != null) SelectionChanged(this, e);
        }

        #endregion

        #region Editing

        internal bool InsertChars(int ci, string text)
        {
            if (_readOnly || text.Length == 0) return false;
            var e = new TextModifiedEventArgs(CharToByte(ci), text);
            OnBeforeTextInsert(e);
            if (_readOnly) return false;        // a handler may refuse the change
            Apply(ci, 0, text);
            UndoRedo.Record(ci, "", text);
            OnTextInserted(e);
            RaiseTextChanged();
            return true;
        }

        internal bool DeleteChars(int ci, int count)
        {
            if (_readOnly || count <= 0) return false;
            string removed = _doc.ToString(ci, count);
            var e = new TextModifiedEventArgs(CharToByte(ci), removed);
            OnBeforeTextDelete(e);
            if (_readOnly) return false;
            Apply(ci, count, "");
            UndoRedo.Record(ci, removed, "");
            OnTextDeleted(e);
            RaiseTextChanged();
            return true;
        }

        /// <summary>Replaces chars as two changes (delete, insert), as Scintilla reports them.</summary>
        internal bool ReplaceChars(int ci, int count, string text)
        {
            if (_readOnly) return false;
            bool deleted = count == 0 || DeleteChars(ci, count);
            if (deleted && text.Length > 0) return InsertChars(ci, text);
            return deleted;
        }

        private void RaiseTextChanged()
        {
            if (TextChanged != null) TextChanged(this, EventArgs.Empty);
        }

        /// <summary>Changes the document; keeps the selection where Scintilla keeps it. The view takes the changes
        /// when it is next read or when idle (many appends are laid out once).</summary>
        private void Apply(int ci, int count, string text)
        {
            int selStart = _selStart, selEnd = _selEnd;
            if (selStart < 0)
            {
                EnsureViewSynced(false);
                GetSelectionChars(out selStart, out selEnd);
            }
            if (_styleDirtyTo >= 0)
            {
                _styleDirtyFrom = Math.Min(_styleDirtyFrom, ci);
                _styleDirtyTo = Math.Max(_styleDirtyFrom, Math.Max(_styleDirtyTo, ci) + text.Length - count);
            }

            int oldCount = _lineCount, line = LineOfChar(ci);
            int remove = Math.Min(CountLineBreaks(_doc.ToString(ci, Math.Min(count + 1, _doc.Length - ci)), count), oldCount - line - 1);
            _doc.Remove(ci, count).Insert(ci, text);
            _docText = null;
            RebuildLines(line);
            // Per-line state (visible, expanded) follows the lines; new lines are visible and expanded.
            int insert = remove + _lineCount - oldCount;
            if (insert < 0) { remove = Math.Min(oldCount - line - 1, remove - insert); insert = Math.Max(0, remove + _lineCount - oldCount); }
            _visible.RemoveRange(line + 1, remove);
            _expanded.RemoveRange(line + 1, remove);
            for (int i = 0; i < insert; i++) { _visible.Insert(line + 1, true); _expanded.Insert(line + 1, true); }
            while (_visible.Count < _lineCount) { _visible.Add(true); _expanded.Add(true); }
            if (_visible.Count > _lineCount) { _visible.RemoveRange(_lineCount, _visible.Count - _lineCount); _expanded.RemoveRange(_lineCount, _expanded.Count - _lineCount); }
            RebuildViewStarts(Math.Max(0, line - 1));
            _styles.RemoveRange(ci, Math.Min(count, _styles.Count - ci));
            _styles.InsertRange(ci, new byte[text.Length]);
            _level = null;
            Modified = true;

            _selStart = ShiftPosition(selStart, ci, count, text.Length);
            _selEnd = ShiftPosition(selEnd, ci, count, text.Length);
            InvalidateView();
        }

        private static int ShiftPosition(int p, int ci, int count, int inserted)
        {
            // A position at an insertion point stays before the inserted text, as in Scintilla.
            if (p > ci + count || (p == ci + count && count > 0)) return p - count + inserted;
            if (p > ci) return ci;
            return p;
        }

        private static int CountLineBreaks(string s, int count)
        {
            int n = 0;
            for (int i = 0; i < count; i++)
            {
                if (s[i] == '\n') n++;
                else if (s[i] == '\r' && !(i + 1 < s.Length && s[i + 1] == '\n')) n++;
            }
            return n;
        }

        #endregion

        #region Line tables and position conversion

        /// <summary>The tables from the line before the changed one on (a "\r" there may join a new "\n"); they grow in place.</summary>
        private void RebuildLines(int changed)
        {
            int from = Math.Max(0, changed - 1), length = _doc.Length, first = _ls[from];
            // The chars from that line on, read once (the builder's indexer walks its chunks for each char).
            string tail = _doc.ToString(first, length - first);
            _lineCount = from + 1;
            for (int i = first; i < length; i++)
            {
                char c = tail[i - first];
                if (c != '\r' && c != '\n') continue;
                if (c == '\r' && i + 1 < length && tail[i + 1 - first] == '\n') i++;
                if (_lineCount == _ls.Length)
                {
                    Array.Resize(ref _ls, _lineCount * 2);
                    Array.Resize(ref _lsb, _lineCount * 2);
                    Array.Resize(ref _lsv, _lineCount * 2);
                    Array.Resize(ref _len, _lineCount * 2);
                }
                _ls[_lineCount++] = i + 1;
            }
            _ascii = _lsb[from] == _ls[from];       // the lines before are ASCII when their bytes are their chars
            int bytes = _lsb[from];
            for (int k = from; k < _lineCount; k++)
            {
                int start = _ls[k], end = k + 1 < _lineCount ? _ls[k + 1] : length;
                _lsb[k] = bytes;
                for (int i = start; i < end; i++)
                {
                    int b = Utf8Length(tail[i - first]);
                    if (b != 1) _ascii = false;
                    bytes += b;
                }
                int content = end;
                if (k + 1 < _lineCount)
                {
                    if (tail[content - 1 - first] == '\n' && content - 1 > start && tail[content - 2 - first] == '\r') content -= 2;
                    else content--;
                }
                _len[k] = content - start;
            }
            _byteLength = bytes;
        }

        private void RebuildViewStarts(int from = 0)
        {
            int v = _lsv[from];
            for (int k = from; k < _lineCount; k++)
            {
                _lsv[k] = v;
                if (k < _visible.Count && !_visible[k]) continue;
                v += _len[k];
                if (k + 1 < _lineCount) v++;
            }
        }

        private static int Utf8Length(char c)
        {
            if (c < 0x80) return 1;
            if (c < 0x800) return 2;
            if (char.IsSurrogate(c)) return 2;
            return 3;
        }

        internal int LineCount { get { return _lineCount; } }
        internal int LineStartChar(int line) { return _ls[line]; }
        internal int LineEndChar(int line) { return _ls[line] + _len[line]; }
        internal int LineNextChar(int line) { return line + 1 < _lineCount ? _ls[line + 1] : _doc.Length; }
        internal string DocumentText { get { return _text; } }

        internal int LineOfChar(int ci)
        {
            int lo = 0, hi = _lineCount - 1;
            while (lo < hi)
            {
                int mid = (lo + hi + 1) / 2;
                if (_ls[mid] <= ci) lo = mid; else hi = mid - 1;
            }
            return lo;
        }

        internal int CharToByte(int ci)
        {
            ci = Math.Max(0, Math.Min(ci, _doc.Length));
            if (_ascii) return ci;
            int k = LineOfChar(ci);
            int b = _lsb[k];
            for (int i = _ls[k]; i < ci; i++) b += Utf8Length(_text[i]);
            return b;
        }

        internal int ByteToChar(int b)
        {
            b = Math.Max(0, Math.Min(b, _byteLength));
            if (_ascii) return b;
            int lo = 0, hi = _lineCount - 1;
            while (lo < hi)
            {
                int mid = (lo + hi + 1) / 2;
                if (_lsb[mid] <= b) lo = mid; else hi = mid - 1;
            }
            int ci = _ls[lo], at = _lsb[lo];
            while (ci < _text.Length && at + Utf8Length(_text[ci]) <= b) { at += Utf8Length(_text[ci]); ci++; }
            return ci;
        }

        internal int CharToView(int ci)
        {
            int k = LineOfChar(ci);
            if (!_visible[k]) return _lsv[k];
            return _lsv[k] + Math.Min(ci - _ls[k], _len[k]);
        }

        internal int ViewToChar(int v)
        {
            int lo = 0, hi = _lineCount - 1;
            while (lo < hi)
            {
                int mid = (lo + hi + 1) / 2;
                if (_lsv[mid] <= v) lo = mid; else hi = mid - 1;
            }
            if (!_visible[lo])
            {
                // Hidden lines share the view start of the next visible line; v is past the last visible line before them.
                int j = lo;
                while (j > 0 && !_visible[j]) j--;
                if (!_visible[j] || v > _lsv[j] + _len[j]) return j + 1 < _lineCount && _visible[j] ? _ls[j + 1] : _ls[lo];
                lo = j;
            }
            return _ls[lo] + Math.Max(0, Math.Min(v - _lsv[lo], _len[lo]));
        }

        #endregion

        #region View synchronisation

        private string BuildViewText()
        {
            var sb = new StringBuilder(_text.Length);
            for (int k = 0; k < _lineCount; k++)
            {
                if (!_visible[k]) continue;
                sb.Append(_text, _ls[k], _len[k]);
                if (k + 1 < _lineCount) sb.Append('\n');
            }
            return sb.ToString();
        }

        /// <summary>Puts the difference between the view and the document into the view.</summary>
        private void PushView()
        {
            string wanted = BuildViewText();
            string old = _viewText;
            if (wanted == old) { _viewDirty = false; return; }
            int p = 0, max = Math.Min(old.Length, wanted.Length);
            while (p < max && old[p] == wanted[p]) p++;
            int s = 0;
            while (s < max - p && old[old.Length - 1 - s] == wanted[wanted.Length - 1 - s]) s++;
            _syncing = true;
            try
            {
                // Mono lays out every inserted line (slow for big texts): a whole new text goes in at once.
                if (p == 0 && s == 0)
                    View.Text = wanted;
                else
                {
                    SetViewSelection(p, old.Length - s);
                    View.SelectedText = wanted.Substring(p, wanted.Length - s - p);
                    if (View.TextLength != wanted.Length)
                        View.Text = wanted;
                    // Mono repaints only the changed lines, not the lines that moved below them.
                    View.Invalidate();
                }
            }
            finally { _syncing = false; }
            _viewText = wanted;
            _viewDirty = false;
            if (_anyStyled) MarkStyles(ViewToChar(p), ViewToChar(wanted.Length - s));
        }

        /// <summary>Fold visibility changed: the view is brought up to date before it is next read, or when idle.</summary>
        internal void InvalidateView()
        {
            _viewDirty = true;
            PostSync();
            MarginBar.Invalidate();
        }

        private void PostSync()
        {
            if (_syncPosted || !IsHandleCreated) return;
            _syncPosted = true;
            BeginInvoke((MethodInvoker)delegate { _syncPosted = false; if (!IsDisposed) EnsureViewSynced(); });
        }

        internal void EnsureViewSynced()
        {
            EnsureViewSynced(true);
        }

        private void EnsureViewSynced(bool showStyles)
        {
            if (_syncing) return;
            // The new text and its formats are laid out once, at the end.
            bool later = (_viewDirty || showStyles && _styleDirtyTo >= 0) && View.LayOutLater(true);
            try
            {
                if (_viewDirty)
                {
                    // A fold change alone: the selection is read with the old view starts and set again with the new ones.
                    int a = _selStart, b = _selEnd;
                    if (a < 0) GetSelectionChars(out a, out b);
                    _selStart = -1;
                    int top = View.ScrollTop;
                    RebuildViewStarts();
                    PushView();
                    SetSelectionChars(a, b, false);
                    // The view stays where it was scrolled (appended text does not move it).
                    View.ScrollTop = top;
                }
                if (showStyles) FlushStyles();
            }
            finally
            {
                if (later) View.LayOutLater(false);
            }
        }

        internal void SetViewSelection(int vs, int ve)
        {
            // Mono's Select misplaces the end when the old selection crosses a line end: collapse first.
            View.Select(vs, 0);
            View.SelectionLength = Math.Max(0, ve - vs);
        }

        internal void GetViewSelection(out int vs, out int ve)
        {
            vs = Math.Min(View.SelectionStart, _viewText.Length);
            string selected = View.SelectedText;
            if (vs + selected.Length <= _viewText.Length && string.CompareOrdinal(_viewText, vs, selected, 0, selected.Length) == 0)
            {
                ve = vs + selected.Length;
                return;
            }
            // Mono's SelectionLength counts a line end as two characters.
            int units = View.SelectionLength;
            ve = vs;
            while (units > 0 && ve < _viewText.Length) { units -= _viewText[ve] == '\n' ? 2 : 1; ve++; }
        }

        internal void GetSelectionChars(out int start, out int end)
        {
            int vs, ve;
            GetViewSelection(out vs, out ve);
            start = ViewToChar(vs);
            end = ViewToChar(ve);
        }

        internal void SetSelectionChars(int start, int end, bool scroll)
        {
            EnsureViewSynced(false);
            start = Math.Max(0, Math.Min(start, _text.Length));
            end = Math.Max(start, Math.Min(end, _text.Length));
            _syncing = true;
            try
            {
                SetViewSelection(CharToView(start), CharToView(end));
                if (scroll) View.ScrollToCaret();
            }
            finally { _syncing = false; }
            OnSelectionChanged(EventArgs.Empty);
            MarginBar.Invalidate();
        }

        internal int CaretChar
        {
            get
            {
                EnsureViewSynced();
                int a, b;
                GetSelectionChars(out a, out b);
                return b;
            }
        }

        /// <summary>The user changed the view by a way the key handling does not see (drag and drop...).</summary>
        internal void OnViewTextChanged()
        {
            if (_syncing) return;
            string now = View.Text;
            string old = _viewText;
            if (now == old) return;
            int p = 0, max = Math.Min(old.Length, now.Length);
            while (p < max && old[p] == now[p]) p++;
            int s = 0;
            while (s < max - p && old[old.Length - 1 - s] == now[now.Length - 1 - s]) s++;
            int cs = ViewToChar(p), ce = ViewToChar(old.Length - s);
            string inserted = now.Substring(p, now.Length - s - p).Replace("\n", "\r\n");
            _viewText = now;
            if (!ReplaceChars(cs, ce - cs, inserted))
            {
                _viewText = now;
                PushView();
            }
        }

        #endregion

        #region Styles in the view

        internal byte GetStyleChar(int ci)
        {
            return ci >= 0 && ci < _styles.Count ? _styles[ci] : (byte)0;
        }

        internal void SetStyleChar(int ci, byte style)
        {
            if (ci < 0 || ci >= _styles.Count) return;
            _styles[ci] = style;
            if (style != 0) _anyStyled = true;
            MarkStyles(ci, ci + 1);
            PostSync();
        }

        internal void MarkStyles(int from, int to)
        {
            _styleDirtyFrom = Math.Min(_styleDirtyFrom, from);
            _styleDirtyTo = Math.Max(_styleDirtyTo, to);
        }

        /// <summary>Shows the fore colour and font of the styles set on ranges of the text.</summary>
        private void FlushStyles()
        {
            if (_styleDirtyTo < 0) return;
            int from = Math.Max(0, _styleDirtyFrom), to = Math.Min(_styleDirtyTo, _styles.Count);
            _styleDirtyFrom = int.MaxValue;
            _styleDirtyTo = -1;
            int a, b;
            GetSelectionChars(out a, out b);
            bool changed = false;
            _syncing = true;
            try
            {
                // Line by line (Mono formats one character more for every line end inside a selection).
                int line = LineOfChar(from), viewLine = 0;
                for (int k = 0; k < line; k++) if (_visible[k]) viewLine++;
                for (; line < _lineCount && _ls[line] < to; line++)
                {
                    if (!_visible[line]) continue;
                    for (int i = Math.Max(from, _ls[line]), end = Math.Min(to, LineEndChar(line)); i < end;)
                    {
                        byte style = _styles[i];
                        int j = i + 1;
                        while (j < end && _styles[j] == style) j++;
                        // Style 0 shows as the control's text; set styles with their colour and font.
                        Font font = style == 0 ? View.Font : Styles[style].Font;
                        Color color = style == 0 ? View.ForeColor : Styles[style].ForeColor;
                        if (!View.Format(viewLine, i - _ls[line], j - _ls[line], font, color))
                        {
                            SetViewSelection(CharToView(i), CharToView(j));
                            View.SelectionColor = color;
                            View.SelectionFont = font;
                            changed = true;
                        }
                        i = j;
                    }
                    viewLine++;
                }
                if (changed) SetViewSelection(CharToView(a), CharToView(b));
            }
            finally { _syncing = false; }
        }

        #endregion

        #region Folds

        private void EnsureFolds()
        {
            if (_level != null && _level.Length == _lineCount) return;
            _level = new int[_lineCount];
            _header = new bool[_lineCount];
            if (!Folding.IsEnabled) return;
            string lang = (ConfigurationManager.Language ?? "").ToLowerInvariant();
            if (lang == "xml" || lang == "html" || lang == "hypertext")
                FoldLevels.Markup(this, _level, _header);
            else
                FoldLevels.Braces(this, _level, _header, Folding.FoldComment, Folding.FoldPreprocessor);
        }

        internal void InvalidateFolds()
        {
            _level = null;
            MarginBar.Invalidate();
        }

        internal bool IsHeader(int line) { EnsureFolds(); return _header[line]; }

        internal int FoldLevel(int line) { EnsureFolds(); return _level[line]; }

        internal int LastChild(int line)
        {
            EnsureFolds();
            if (!_header[line]) return line;
            int last = line;
            while (last + 1 < _lineCount && _level[last + 1] > _level[line]) last++;
            return last;
        }

        internal int FoldParent(int line)
        {
            EnsureFolds();
            for (int j = line - 1; j >= 0; j--)
                if (_header[j] && _level[j] < _level[line]) return j;
            return -1;
        }

        internal bool IsLineVisible(int line) { return _visible[line]; }

        internal void SetLineVisible(int line, bool visible)
        {
            if (_visible[line] == visible) return;
            _visible[line] = visible;
            InvalidateView();
        }

        internal bool IsExpanded(int line) { return _expanded[line]; }

        internal void SetExpanded(int line, bool expanded)
        {
            _expanded[line] = expanded;
            MarginBar.Invalidate();
        }

        internal void ToggleFold(int line)
        {
            if (!IsHeader(line)) return;
            int last = LastChild(line);
            bool expand = !_expanded[line];
            _expanded[line] = expand;
            for (int j = line + 1; j <= last; j++)
            {
                _visible[j] = expand;
                // A collapsed fold inside keeps its children hidden.
                if (expand && _header[j] && !_expanded[j]) j = LastChild(j);
            }
            InvalidateView();
        }

        internal void EnsureLineVisible(int line)
        {
            for (int p = FoldParent(line); p >= 0; p = FoldParent(p))
                if (!_expanded[p]) ToggleFold(p);
            SetLineVisible(line, true);
        }

        #endregion

        #region Keys from the view

        internal bool HandleKey(Keys keys)
        {
            switch (keys)
            {
                case Keys.Back: Backspace(); return true;
                case Keys.Delete: DeleteForward(); return true;
                case Keys.Enter: TypeText("\r\n"); return true;
                case Keys.Tab: TypeText(Indentation.UseTabs ? "\t" : TabSpaces()); return true;
                case Keys.Control | Keys.X:
                case Keys.Shift | Keys.Delete: Clipboard.Cut(); return true;
                case Keys.Control | Keys.C:
                case Keys.Control | Keys.Insert: Clipboard.Copy(); return true;
                case Keys.Control | Keys.V:
                case Keys.Shift | Keys.Insert: Clipboard.Paste(); return true;
                case Keys.Control | Keys.Z: UndoRedo.Undo(); return true;
                case Keys.Control | Keys.Y: UndoRedo.Redo(); return true;
                case Keys.Control | Keys.A: Selection.SelectAll(); return true;
            }
            return false;
        }

        /// <summary>Shortcut keys of the editor's context menu and of the form's menus.</summary>
        internal bool ProcessKeyAsControl(ref Message msg, Keys keys)
        {
            if (ContextMenuStrip != null && ClickShortcut(ContextMenuStrip.Items, keys)) return true;
            return base.ProcessCmdKey(ref msg, keys);
        }

        private static bool ClickShortcut(ToolStripItemCollection items, Keys keys)
        {
            foreach (ToolStripItem item in items)
            {
                var menuItem = item as ToolStripMenuItem;
                if (menuItem == null || !menuItem.Enabled) continue;
                if (menuItem.ShortcutKeys == keys) { menuItem.PerformClick(); return true; }
                if (ClickShortcut(menuItem.DropDownItems, keys)) return true;
            }
            return false;
        }

        internal void TypeText(string text)
        {
            EnsureViewSynced();
            int a, b;
            GetSelectionChars(out a, out b);
            UndoRedo.BeginUndoAction();
            bool done = ReplaceChars(a, b - a, text);
            UndoRedo.EndUndoAction();
            if (done) SetSelectionChars(a + text.Length, a + text.Length, true);
        }

        private string TabSpaces()
        {
            int a, b;
            EnsureViewSynced();
            GetSelectionChars(out a, out b);
            int line = LineOfChar(a), col = 0, width = Math.Max(1, Indentation.TabWidth);
            for (int i = _ls[line]; i < a; i++) col = _text[i] == '\t' ? (col / width + 1) * width : col + 1;
            return new string(' ', width - col % width);
        }

        private void Backspace()
        {
            EnsureViewSynced();
            int a, b;
            GetSelectionChars(out a, out b);
            if (a == b)
            {
                if (a == 0) return;
                a--;
                if (a > 0 && _text[a] == '\n' && _text[a - 1] == '\r') a--;
                else if (char.IsLowSurrogate(_text[a]) && a > 0) a--;
            }
            if (DeleteChars(a, b - a)) SetSelectionChars(a, a, true);
        }

        private void DeleteForward()
        {
            EnsureViewSynced();
            int a, b;
            GetSelectionChars(out a, out b);
            if (a == b)
            {
                if (b >= _text.Length) return;
                b = a < LineEndChar(LineOfChar(a)) ? a + 1 : LineNextChar(LineOfChar(a));
                if (b < _text.Length && char.IsLowSurrogate(_text[b])) b++;
            }
            if (DeleteChars(a, b - a)) SetSelectionChars(a, a, true);
        }

        #endregion

        #region Control

        internal void UpdateMarginWidth()
        {
            MarginBar.Width = Margins.TotalWidth;
            MarginBar.Visible = MarginBar.Width > 0;
            MarginBar.Invalidate();
        }

        protected override void OnFontChanged(EventArgs e)
        {
            base.OnFontChanged(e);
            View.Font = Font;
            MarginBar.Invalidate();
        }

        protected override void OnForeColorChanged(EventArgs e)
        {
            base.OnForeColorChanged(e);
            View.ForeColor = ForeColor;
        }

        protected override void OnContextMenuStripChanged(EventArgs e)
        {
            base.OnContextMenuStripChanged(e);
            View.ContextMenuStrip = ContextMenuStrip;
        }

        protected override void OnGotFocus(EventArgs e)
        {
            base.OnGotFocus(e);
            View.Focus();
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            // Styles set before the view had its window (Mono keeps no formatting set on it then) are shown again.
            if (_anyStyled) MarkStyles(0, _styles.Count);
            if (_viewDirty || _styleDirtyTo >= 0) PostSync();
        }

        internal void OnViewSelectionChanged()
        {
            if (_syncing) return;
            OnSelectionChanged(EventArgs.Empty);
            MarginBar.Invalidate();
        }

        /// <summary>Height of a text line in the view.</summary>
        internal int LineHeight()
        {
            EnsureViewSynced();
            // The distance between two lines of the view where the upper one is not wrapped.
            int start = 0;
            for (int n = 0; n < 8 && View.IsHandleCreated; n++)
            {
                int end = _viewText.IndexOf('\n', start);
                if (end < 0) break;
                int top = View.GetPositionFromCharIndex(start).Y;
                if (View.GetPositionFromCharIndex(end).Y == top)
                {
                    int next = View.GetPositionFromCharIndex(end + 1).Y - top;
                    if (next > 0) return next;
                }
                start = end + 1;
            }
            return View.Font.Height;
        }

        internal int WrapCount(int line)
        {
            if (!View.WordWrap || !_visible[line] || !View.IsHandleCreated || _len[line] == 0) return 1;
            EnsureViewSynced();
            int top = View.GetPositionFromCharIndex(_lsv[line]).Y;
            int bottom = View.GetPositionFromCharIndex(_lsv[line] + _len[line] - 1).Y;
            return Math.Max(1, (bottom - top) / Math.Max(1, LineHeight()) + 1);
        }

        /// <summary>First and last line shown in the window.</summary>
        internal void ScreenLines(out int first, out int last)
        {
            EnsureViewSynced();
            if (!View.IsHandleCreated || View.ClientSize.Height <= 0)
            {
                first = 0;
                last = _lineCount - 1;
                return;
            }
            first = LineOfChar(ViewToChar(View.GetCharIndexFromPosition(new Point(1, 1))));
            last = LineOfChar(ViewToChar(View.GetCharIndexFromPosition(new Point(1, View.ClientSize.Height - 1))));
        }

        internal void ForwardMarginClick(int line, Margin margin)
        {
            OnMarginClick(new MarginClickEventArgs(Lines[line], margin));
        }

        #endregion
    }

    /// <summary>The RichTextBox that shows the document; editing keys go to the document.</summary>
    internal class EditorView : RichTextBox
    {
        private readonly Scintilla _owner;

        public EditorView(Scintilla owner)
        {
            _owner = owner;
            Dock = DockStyle.Fill;
            BorderStyle = BorderStyle.None;
            WordWrap = false;
            HideSelection = false;
            DetectUrls = false;
            AcceptsTab = true;
            ScrollBars = RichTextBoxScrollBars.Both;
            TextChanged += delegate { _owner.OnViewTextChanged(); };
            SelectionChanged += delegate { _owner.OnViewSelectionChanged(); };
            VScroll += delegate { _owner.MarginBar.Invalidate(); };
            Resize += delegate { _owner.MarginBar.Invalidate(); };
        }

        // Mono's text document: formats go to its lines directly (a selection's format looks for the selection from the
        // first line and lays its line out each time, slow for long texts); the changed lines are laid out once.
        private static readonly BindingFlags Inner = BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance;
        private static readonly FieldInfo DocumentField = typeof(TextBoxBase).GetField("document", Inner);
        private static MethodInfo _getLine, _formatText, _updateView;

        private object MonoDocument { get { return DocumentField == null ? null : DocumentField.GetValue(this); } }

        // Mono measures every prefix of each line again in a font it found kerned (seconds for a long text); the
        // view's fonts are measured char by char instead (the caret may stand a pixel off a kerned pair).
        private static readonly HashSet<int> ViewFonts = new HashSet<int>();

        private sealed class KerningFonts : Hashtable
        {
            public KerningFonts(Hashtable found) : base(found) { }
            public override void Add(object key, object value) { if (!ViewFonts.Contains((int)key)) base.Add(key, value); }
            public override bool ContainsKey(object key) { return !ViewFonts.Contains((int)key) && base.ContainsKey(key); }
        }

        private static readonly FieldInfo KerningField = typeof(TextBoxBase).Assembly.GetType("System.Windows.Forms.Line")?.GetField("kerning_fonts", BindingFlags.NonPublic | BindingFlags.Static);

        private static void MeasureByChars(Font font)
        {
            if (KerningField == null || !ViewFonts.Add(font.GetHashCode()) || KerningField.GetValue(null) is KerningFonts) return;
            KerningField.SetValue(null, new KerningFonts((Hashtable)KerningField.GetValue(null)));
        }

        protected override void OnFontChanged(EventArgs e)
        {
            MeasureByChars(Font);
            base.OnFontChanged(e);
        }

        private static readonly FieldInfo VScrollField = typeof(TextBoxBase).GetField("vscroll", Inner);

        private ScrollBar VerticalBar { get { return VScrollField == null ? null : VScrollField.GetValue(this) as ScrollBar; } }

        /// <summary>The vertical scroll position (-1 without Mono's scroll bar).</summary>
        internal int ScrollTop
        {
            get { ScrollBar bar = VerticalBar; return bar == null ? -1 : bar.Value; }
            set
            {
                ScrollBar bar = VerticalBar;
                if (bar != null && value >= 0) bar.Value = Math.Max(bar.Minimum, Math.Min(value, bar.Maximum - bar.LargeChange + 1));
            }
        }

        /// <summary>Holds (true) or does (false) the lay-out of the changed lines; false without Mono's document.</summary>
        internal bool LayOutLater(bool later)
        {
            object document = MonoDocument;
            if (document == null) return false;
            if (later) document.GetType().GetMethod("SuspendRecalc", Inner).Invoke(document, null);
            else document.GetType().GetMethod("ResumeRecalc", Inner).Invoke(document, new object[] { true });
            return true;
        }

        /// <summary>Sets font and colour on chars start..end of a line of the view (from 0); false without Mono's document.</summary>
        internal bool Format(int line, int start, int end, Font font, Color color)
        {
            object document = MonoDocument;
            if (document == null) return false;
            if (_formatText == null)
            {
                _getLine = document.GetType().GetMethod("GetLine", Inner);
                _formatText = Array.Find(document.GetType().GetMethods(Inner), m => m.Name == "FormatText" && m.GetParameters().Length == 8);
                _updateView = Array.Find(document.GetType().GetMethods(Inner), m => m.Name == "UpdateView" && m.GetParameters().Length == 3);
            }
            MeasureByChars(font);
            object text = _getLine.Invoke(document, new object[] { line + 1 });
            // positions from 1; 12: font and colour are set
            _formatText.Invoke(document, new[] { text, start + 1, text, end + 1, font, color, Color.Empty, Enum.ToObject(_formatText.GetParameters()[7].ParameterType, 12) });
            _updateView.Invoke(document, new[] { text, 1, 0 });
            return true;
        }

        protected override void WndProc(ref Message m)
        {
            // A click's focus change can rebuild the page (a language change) and dispose the view; Mono's mouse handling
            // then goes on and throws. The input ends there, as on .NET.
            try { if (m.Msg == 15) ClipInvalidArea(); base.WndProc(ref m); }
            catch (ObjectDisposedException) when (IsDisposed) { }
        }

        // Mono keeps the areas of changed lines below the view to paint, and draws every line they cover: a paint
        // takes the areas within the view only.
        private static readonly Type HwndType = typeof(Control).Assembly.GetType("System.Windows.Forms.Hwnd");
        private static readonly MethodInfo HwndOfHandle = HwndType == null ? null : HwndType.GetMethod("ObjectFromHandle");
        private static readonly FieldInfo InvalidAreas = HwndType == null ? null : HwndType.GetField("invalid_list", Inner);

        private void ClipInvalidArea()
        {
            object hwnd = HwndOfHandle == null ? null : HwndOfHandle.Invoke(null, new object[] { Handle });
            var areas = hwnd == null || InvalidAreas == null ? null : InvalidAreas.GetValue(hwnd) as ArrayList;
            for (int i = areas == null ? -1 : areas.Count - 1; i >= 0; i--)
            {
                Rectangle area = Rectangle.Intersect((Rectangle)areas[i], ClientRectangle);
                if (area.IsEmpty) areas.RemoveAt(i); else areas[i] = area;
            }
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // Shortcuts of the editor's menus first (they call the program's Copy/Cut/Paste), then editing keys.
            if (_owner.ProcessKeyAsControl(ref msg, keyData)) return true;
            if (_owner.HandleKey(keyData)) return true;
            return base.ProcessCmdKey(ref msg, keyData);
        }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            base.OnKeyPress(e);
            if (!e.Handled && e.KeyChar >= ' ' && e.KeyChar != (char)127)
                _owner.TypeText(e.KeyChar.ToString());
            e.Handled = true;
        }

        protected override void OnMouseUp(MouseEventArgs mevent)
        {
            base.OnMouseUp(mevent);
            _owner.MarginBar.Invalidate();
        }
    }

    /// <summary>The margins left of the text: line numbers in margin 0, fold boxes in fold margins.</summary>
    internal class MarginArea : Control
    {
        private readonly Scintilla _owner;

        public MarginArea(Scintilla owner)
        {
            _owner = owner;
            Dock = DockStyle.Left;
            SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint, true);
            BackColor = Color.FromArgb(240, 240, 240);
        }

        private int TopViewChar()
        {
            return _owner.View.GetCharIndexFromPosition(new Point(1, 1));
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            var view = _owner.View;
            if (_owner.LineCount == 0 || !view.IsHandleCreated) return;
            int line = _owner.LineOfChar(_owner.ViewToChar(TopViewChar()));
            using (var brush = new SolidBrush(Color.Gray))
            using (var pen = new Pen(Color.Gray))
            {
                for (; line < _owner.LineCount; line++)
                {
                    if (!_owner.IsLineVisible(line)) continue;
                    int y = view.GetPositionFromCharIndex(_owner.CharToView(_owner.LineStartChar(line))).Y + view.Top;
                    if (y > Height) break;
                    int x = 0;
                    for (int m = 0; m < 4; m++)
                    {
                        Margin margin = _owner.Margins[m];
                        if (margin.Width <= 0) continue;
                        if (m == 0)
                            TextRenderer.DrawText(e.Graphics, (line + 1).ToString(), _owner.Font, new Rectangle(x, y, margin.Width - 2, _owner.Font.Height),
                                Color.Gray, TextFormatFlags.Right | TextFormatFlags.NoPadding);
                        else if (margin.IsFoldMargin && _owner.IsHeader(line))
                        {
                            int size = Math.Min(8, margin.Width - 2), bx = x + (margin.Width - size) / 2, by = y + (_owner.Font.Height - size) / 2;
                            e.Graphics.DrawRectangle(pen, bx, by, size, size);
                            e.Graphics.DrawLine(pen, bx + 2, by + size / 2, bx + size - 2, by + size / 2);
                            if (!_owner.IsExpanded(line))
                                e.Graphics.DrawLine(pen, bx + size / 2, by + 2, bx + size / 2, by + size - 2);
                        }
                        x += margin.Width;
                    }
                }
            }
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            var view = _owner.View;
            int vc = view.GetCharIndexFromPosition(new Point(1, Math.Max(1, e.Y - view.Top)));
            int line = _owner.LineOfChar(_owner.ViewToChar(vc));
            int x = 0;
            for (int m = 0; m < 4; m++)
            {
                Margin margin = _owner.Margins[m];
                if (margin.Width <= 0) continue;
                if (e.X >= x && e.X < x + margin.Width)
                {
                    if (margin.IsClickable) _owner.ForwardMarginClick(line, margin);
                    break;
                }
                x += margin.Width;
            }
            Invalidate();
        }
    }
}
