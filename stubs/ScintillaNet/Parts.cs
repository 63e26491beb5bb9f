// Stand-in for ScintillaNet 2.x (stubs/ScintillaNet): the parts of the Scintilla control NHC uses
// (lines, ranges, selection, caret, undo, find, commands, clipboard, margins, styles, folding, printing).
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;

namespace ScintillaNet
{
    public enum BindableCommand { DocumentEnd, LineUp, LineComment, LineUncomment }

    [Flags]
    public enum SearchFlags { None = 0, Empty = 0, WholeWord = 2, MatchCase = 4 }

    public enum WrapMode { None, Word }

    [Flags]
    public enum FoldFlag { }

    public class TextModifiedEventArgs : EventArgs
    {
        internal TextModifiedEventArgs(int position, string text)
        {
            Position = position;
            Text = text;
        }

        /// <summary>Byte position of the change.</summary>
        public int Position { get; private set; }
        /// <summary>Text inserted or about to be deleted.</summary>
        public string Text { get; private set; }
    }

    public class MarginClickEventArgs : EventArgs
    {
        internal readonly Line Line;
        internal readonly Margin Margin;

        internal MarginClickEventArgs(Line line, Margin margin)
        {
            Line = line;
            Margin = margin;
        }
    }

    /// <summary>A span of the text between two byte positions.</summary>
    public class Range
    {
        private readonly Scintilla _owner;

        public Range(int start, int end, Scintilla scintilla)
        {
            _owner = scintilla;
            Start = Math.Min(start, end);
            End = Math.Max(start, end);
        }

        public int Start { get; private set; }
        public int End { get; private set; }
        public Line StartingLine { get { return _owner.Lines.FromPosition(Start); } }
        public Line EndingLine { get { return _owner.Lines.FromPosition(End); } }

        public void Select()
        {
            _owner.EnsureViewSynced();
            _owner.SetSelectionChars(_owner.ByteToChar(Start), _owner.ByteToChar(End), true);
        }
    }

    public class Line
    {
        private readonly Scintilla _owner;

        internal Line(Scintilla owner, int number)
        {
            _owner = owner;
            Number = number;
        }

        public int Number { get; private set; }

        /// <summary>The text of the line with its line end.</summary>
        public string Text
        {
            get
            {
                int start = _owner.LineStartChar(Number);
                return _owner.DocumentText.Substring(start, _owner.LineNextChar(Number) - start);
            }
        }

        public int StartPosition { get { return _owner.CharToByte(_owner.LineStartChar(Number)); } }

        /// <summary>Position of the line end (before "\r\n").</summary>
        public int EndPosition { get { return _owner.CharToByte(_owner.LineEndChar(Number)); } }

        public Range Range { get { return new Range(StartPosition, EndPosition, _owner); } }

        public int Height { get { return _owner.LineHeight(); } }

        /// <summary>Number of screen lines the line takes with word wrap.</summary>
        public int WrapCount { get { return _owner.WrapCount(Number); } }

        public bool IsVisible
        {
            get { return _owner.IsLineVisible(Number); }
            set { _owner.SetLineVisible(Number, value); }
        }

        public bool FoldExpanded
        {
            get { return _owner.IsExpanded(Number); }
            set { _owner.SetExpanded(Number, value); }
        }

        public bool IsFoldPoint { get { return _owner.IsHeader(Number); } }

        public Line FoldParent
        {
            get
            {
                int parent = _owner.FoldParent(Number);
                return parent < 0 ? null : new Line(_owner, parent);
            }
        }

        /// <summary>The last line of the fold this line heads (the line itself when it heads none).</summary>
        public Line GetLastFoldChild()
        {
            return new Line(_owner, _owner.LastChild(Number));
        }

        public void ToggleFoldExpanded()
        {
            _owner.ToggleFold(Number);
        }

        /// <summary>Expands the folds that hide the line.</summary>
        public void EnsureVisible()
        {
            _owner.EnsureLineVisible(Number);
        }

        public void Goto()
        {
            _owner.EnsureViewSynced();
            int start = _owner.LineStartChar(Number);
            _owner.SetSelectionChars(start, start, true);
        }
    }

    public class LineCollection
    {
        private readonly Scintilla _owner;

        internal LineCollection(Scintilla owner) { _owner = owner; }

        public int Count { get { return _owner.LineCount; } }

        public Line this[int index]
        {
            get { return index >= 0 && index < _owner.LineCount ? new Line(_owner, index) : null; }
        }

        /// <summary>The line of the caret.</summary>
        public Line Current { get { return new Line(_owner, _owner.LineOfChar(_owner.CaretChar)); } }

        public Line FromPosition(int position)
        {
            return new Line(_owner, _owner.LineOfChar(_owner.ByteToChar(position)));
        }

        /// <summary>The unfolded lines in the window.</summary>
        public Line[] VisibleLines
        {
            get
            {
                int first, last;
                _owner.ScreenLines(out first, out last);
                var lines = new List<Line>();
                for (int i = first; i <= last; i++)
                    if (_owner.IsLineVisible(i)) lines.Add(new Line(_owner, i));
                return lines.ToArray();
            }
        }

        public Line FirstVisible
        {
            get
            {
                int first, last;
                _owner.ScreenLines(out first, out last);
                while (first < _owner.LineCount - 1 && !_owner.IsLineVisible(first)) first++;
                return new Line(_owner, first);
            }
        }
    }

    public class Selection
    {
        private readonly Scintilla _owner;

        internal Selection(Scintilla owner) { _owner = owner; }

        private void Get(out int start, out int end)
        {
            _owner.EnsureViewSynced();
            _owner.GetSelectionChars(out start, out end);
        }

        public int Start
        {
            get { int a, b; Get(out a, out b); return _owner.CharToByte(a); }
            set
            {
                int a, b; Get(out a, out b);
                int start = _owner.ByteToChar(value);
                _owner.SetSelectionChars(start, Math.Max(start, b), true);
            }
        }

        public int End
        {
            get { int a, b; Get(out a, out b); return _owner.CharToByte(b); }
            set
            {
                int a, b; Get(out a, out b);
                int end = _owner.ByteToChar(value);
                _owner.SetSelectionChars(Math.Min(a, end), end, true);
            }
        }

        public Range Range
        {
            get { int a, b; Get(out a, out b); return new Range(_owner.CharToByte(a), _owner.CharToByte(b), _owner); }
            set { value.Select(); }
        }

        public string Text
        {
            get { int a, b; Get(out a, out b); return _owner.DocumentText.Substring(a, b - a); }
        }

        public Color BackColorUnfocused { get; set; }

        public void SelectAll()
        {
            _owner.EnsureViewSynced();
            _owner.SetSelectionChars(0, _owner.DocumentText.Length, false);
        }

        /// <summary>Drops the selection; the caret stays.</summary>
        public void Clear()
        {
            int a, b; Get(out a, out b);
            _owner.SetSelectionChars(b, b, false);
        }
    }

    public class Caret
    {
        private readonly Scintilla _owner;

        internal Caret(Scintilla owner)
        {
            _owner = owner;
            BlinkRate = 530;
        }

        public int Position
        {
            get { return _owner.CharToByte(_owner.CaretChar); }
            set { Goto(value); }
        }

        public int LineNumber { get { return _owner.LineOfChar(_owner.CaretChar); } }

        public int BlinkRate { get; set; }

        public void Goto(int position)
        {
            _owner.EnsureViewSynced();
            int c = _owner.ByteToChar(position);
            _owner.SetSelectionChars(c, c, true);
        }
    }

    public class UndoRedo
    {
        private class Step
        {
            public int Position, Group;
            public string Removed, Inserted;
        }

        private readonly Scintilla _owner;
        private readonly List<Step> _undo = new List<Step>();
        private readonly List<Step> _redo = new List<Step>();
        private int _depth, _group, _groups;
        private bool _applying;

        internal UndoRedo(Scintilla owner) { _owner = owner; }

        internal void Record(int position, string removed, string inserted)
        {
            if (_applying) return;
            _redo.Clear();
            _undo.Add(new Step { Position = position, Removed = removed, Inserted = inserted, Group = _depth > 0 ? _group : ++_groups });
        }

        public bool CanUndo { get { return _undo.Count > 0; } }
        public bool CanRedo { get { return _redo.Count > 0; } }

        public void BeginUndoAction()
        {
            if (_depth++ == 0) _group = ++_groups;
        }

        public void EndUndoAction()
        {
            if (_depth > 0) _depth--;
        }

        public void EmptyUndoBuffer()
        {
            _undo.Clear();
            _redo.Clear();
        }

        public void Undo() { Move(_undo, _redo, true); }

        public void Redo() { Move(_redo, _undo, false); }

        private void Move(List<Step> from, List<Step> to, bool undo)
        {
            if (from.Count == 0 || _owner.IsReadOnly) return;
            int group = from[from.Count - 1].Group, caret = -1;
            _applying = true;
            try
            {
                while (from.Count > 0 && from[from.Count - 1].Group == group)
                {
                    Step step = from[from.Count - 1];
                    from.RemoveAt(from.Count - 1);
                    string remove = undo ? step.Inserted : step.Removed, put = undo ? step.Removed : step.Inserted;
                    _owner.ReplaceChars(step.Position, remove.Length, put);
                    to.Add(step);
                    caret = step.Position + put.Length;
                }
            }
            finally { _applying = false; }
            _owner.EnsureViewSynced();
            _owner.SetSelectionChars(caret, caret, true);
        }
    }

    public class FindReplace
    {
        private readonly Scintilla _owner;

        internal FindReplace(Scintilla owner) { _owner = owner; }

        /// <summary>Finds the text after the selection; wraps to the start when asked. Does not select.</summary>
        public Range FindNext(string searchString, bool wrap, SearchFlags flags)
        {
            _owner.EnsureViewSynced();
            int a, b;
            _owner.GetSelectionChars(out a, out b);
            string text = _owner.DocumentText;
            int found = Search(text, searchString, b, text.Length, flags);
            if (found < 0 && wrap) found = Search(text, searchString, 0, text.Length, flags);
            return Result(found, searchString);
        }

        /// <summary>Finds the first match inside the range.</summary>
        public Range Find(Range range, string searchString, SearchFlags flags)
        {
            int start = _owner.ByteToChar(range.Start), end = _owner.ByteToChar(range.End);
            return Result(Search(_owner.DocumentText, searchString, start, end, flags), searchString);
        }

        private Range Result(int found, string searchString)
        {
            if (found < 0) return null;
            return new Range(_owner.CharToByte(found), _owner.CharToByte(found + searchString.Length), _owner);
        }

        private static int Search(string text, string what, int start, int end, SearchFlags flags)
        {
            if (string.IsNullOrEmpty(what)) return -1;
            var comparison = (flags & SearchFlags.MatchCase) != 0 ? StringComparison.Ordinal : StringComparison.OrdinalIgnoreCase;
            while (start <= end - what.Length)
            {
                int i = text.IndexOf(what, start, end - start, comparison);
                if (i < 0) return -1;
                if ((flags & SearchFlags.WholeWord) == 0 || (!IsWordChar(text, i - 1) && !IsWordChar(text, i + what.Length)))
                    return i;
                start = i + 1;
            }
            return -1;
        }

        private static bool IsWordChar(string text, int i)
        {
            return i >= 0 && i < text.Length && (char.IsLetterOrDigit(text[i]) || text[i] == '_');
        }
    }

    public class Commands
    {
        private readonly Scintilla _owner;

        internal Commands(Scintilla owner) { _owner = owner; }

        public void Execute(BindableCommand command)
        {
            _owner.EnsureViewSynced();
            int a, b;
            _owner.GetSelectionChars(out a, out b);
            switch (command)
            {
                case BindableCommand.DocumentEnd:
                    _owner.SetSelectionChars(_owner.DocumentText.Length, _owner.DocumentText.Length, true);
                    break;
                case BindableCommand.LineUp:
                    int line = _owner.LineOfChar(b), up = line - 1;
                    while (up >= 0 && !_owner.IsLineVisible(up)) up--;
                    if (up < 0) break;
                    int column = b - _owner.LineStartChar(line);
                    int target = _owner.LineStartChar(up) + Math.Min(column, _owner.LineEndChar(up) - _owner.LineStartChar(up));
                    _owner.SetSelectionChars(target, target, true);
                    break;
                case BindableCommand.LineComment:
                case BindableCommand.LineUncomment:
                    CommentLines(a, b, command == BindableCommand.LineComment);
                    break;
            }
        }

        /// <summary>The line comment of the language ("//" for C-like languages, none for markup).</summary>
        private string CommentPrefix()
        {
            string language = (_owner.ConfigurationManager.Language ?? "").ToLowerInvariant();
            return language == "xml" || language == "html" || language == "hypertext" ? null : "//";
        }

        private void CommentLines(int a, int b, bool comment)
        {
            string prefix = CommentPrefix();
            if (prefix == null || _owner.IsReadOnly) return;
            int first = _owner.LineOfChar(a), last = _owner.LineOfChar(b);
            if (b > a && last > first && b == _owner.LineStartChar(last)) last--;
            int caretShift = 0;
            _owner.UndoRedo.BeginUndoAction();
            for (int line = last; line >= first; line--)
            {
                int start = _owner.LineStartChar(line), end = _owner.LineEndChar(line), indent = start;
                string text = _owner.DocumentText;
                while (indent < end && (text[indent] == ' ' || text[indent] == '\t')) indent++;
                if (comment && indent < end)
                {
                    _owner.InsertChars(indent, prefix);
                    if (line == first && indent <= a) caretShift = prefix.Length;
                }
                else if (!comment && string.CompareOrdinal(text, indent, prefix, 0, prefix.Length) == 0)
                {
                    _owner.DeleteChars(indent, prefix.Length);
                    if (line == first && indent < a) caretShift = -Math.Min(prefix.Length, a - indent);
                }
            }
            _owner.UndoRedo.EndUndoAction();
            if (a == b)
                _owner.SetSelectionChars(a + caretShift, a + caretShift, false);
            else
                _owner.SetSelectionChars(_owner.LineStartChar(first), _owner.LineEndChar(last), false);
        }
    }

    public class ClipboardCommands
    {
        private readonly Scintilla _owner;

        internal ClipboardCommands(Scintilla owner) { _owner = owner; }

        public void Copy()
        {
            string text = _owner.Selection.Text;
            if (text.Length > 0) System.Windows.Forms.Clipboard.SetText(text);
        }

        public void Cut()
        {
            Copy();
            int a, b;
            _owner.GetSelectionChars(out a, out b);
            if (_owner.DeleteChars(a, b - a)) _owner.SetSelectionChars(a, a, true);
        }

        public void Paste()
        {
            string text = ClipboardText();
            if (string.IsNullOrEmpty(text)) return;
            _owner.TypeText(text.Replace("\r\n", "\n").Replace("\r", "\n").Replace("\n", "\r\n"));
        }

        // Mono's Clipboard.GetText asks another program for every format and, after a copy here, reads the text it gives
        // for a format kept serialized as serialized data, which throws: on Mono the text formats are read alone.
        private static string ClipboardText()
        {
            const BindingFlags Internal = BindingFlags.NonPublic | BindingFlags.Static;
            Type xplat = typeof(Control).Assembly.GetType("System.Windows.Forms.XplatUI");
            if (xplat == null) return System.Windows.Forms.Clipboard.ContainsText() ? System.Windows.Forms.Clipboard.GetText() : null;
            if (!X11OffersText(typeof(Control).Assembly.GetType("System.Windows.Forms.XplatUIX11"))) return null;
            object handle = xplat.GetMethod("ClipboardOpen", Internal).Invoke(null, new object[] { false });
            try
            {
                foreach (string format in new[] { DataFormats.UnicodeText, DataFormats.Text })
                {
                    var text = xplat.GetMethod("ClipboardRetrieve", Internal).Invoke(null, new[] { handle, DataFormats.GetFormat(format).Id, null }) as string;
                    if (text != null) return text;
                }
                return null;
            }
            finally { xplat.GetMethod("ClipboardClose", Internal).Invoke(null, new[] { handle }); }
        }

        // Mono takes whatever the clipboard's owner sends for a text format (a picture came in as text): its TARGETS tell
        // whether it offers text. This program's own copies are text; their owner, Mono's window, is not asked.
        private static bool X11OffersText(Type x11)
        {
            IntPtr display = XOpenDisplay(IntPtr.Zero);
            try
            {
                IntPtr clipboard = XInternAtom(display, "CLIPBOARD", false), targets = XInternAtom(display, "TARGETS", false);
                IntPtr owner = XGetSelectionOwner(display, clipboard);
                if (owner == IntPtr.Zero || owner == (IntPtr)x11.GetField("FosterParent", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null)) return owner != IntPtr.Zero;
                IntPtr window = XCreateSimpleWindow(display, XDefaultRootWindow(display), 0, 0, 1, 1, 0, UIntPtr.Zero, UIntPtr.Zero);
                XConvertSelection(display, clipboard, targets, targets, window, IntPtr.Zero);
                var notify = new SelectionEvent();
                for (int wait = 0; !XCheckTypedWindowEvent(display, window, 31, ref notify); wait++)
                {
                    if (wait == 200) return false;
                    System.Threading.Thread.Sleep(10);
                }
                if (notify.Property == IntPtr.Zero) return false;
                XGetWindowProperty(display, window, targets, IntPtr.Zero, (IntPtr)1024, true, IntPtr.Zero, out _, out _, out IntPtr count, out _, out IntPtr atoms);
                var text = new List<IntPtr>();
                foreach (string name in new[] { "UTF8_STRING", "STRING", "TEXT", "text/plain", "text/plain;charset=utf-8" }) text.Add(XInternAtom(display, name, false));
                bool offers = false;
                for (int i = 0; i < (int)count; i++) offers |= text.Contains(Marshal.ReadIntPtr(atoms, i * IntPtr.Size));
                if (atoms != IntPtr.Zero) XFree(atoms);
                return offers;
            }
            finally { XCloseDisplay(display); }
        }

        [StructLayout(LayoutKind.Sequential, Size = 192)]
        private struct SelectionEvent
        {
            public int Type;
            public IntPtr Serial;
            public int SendEvent;
            public IntPtr Display, Requestor, Selection, Target, Property, Time;
        }

        [DllImport("libX11")] private static extern IntPtr XOpenDisplay(IntPtr name);
        [DllImport("libX11")] private static extern int XCloseDisplay(IntPtr display);
        [DllImport("libX11")] private static extern IntPtr XInternAtom(IntPtr display, string name, bool onlyIfExists);
        [DllImport("libX11")] private static extern IntPtr XGetSelectionOwner(IntPtr display, IntPtr selection);
        [DllImport("libX11")] private static extern IntPtr XDefaultRootWindow(IntPtr display);
        [DllImport("libX11")] private static extern IntPtr XCreateSimpleWindow(IntPtr display, IntPtr parent, int x, int y, uint width, uint height, uint border, UIntPtr borderColor, UIntPtr background);
        [DllImport("libX11")] private static extern int XConvertSelection(IntPtr display, IntPtr selection, IntPtr target, IntPtr property, IntPtr requestor, IntPtr time);
        [DllImport("libX11")] private static extern bool XCheckTypedWindowEvent(IntPtr display, IntPtr window, int type, ref SelectionEvent ev);
        [DllImport("libX11")] private static extern int XGetWindowProperty(IntPtr display, IntPtr window, IntPtr property, IntPtr offset, IntPtr length, bool delete, IntPtr type, out IntPtr actualType, out int actualFormat, out IntPtr count, out IntPtr bytesAfter, out IntPtr data);
        [DllImport("libX11")] private static extern int XFree(IntPtr data);
    }

    public class Margin
    {
        private readonly Scintilla _owner;
        private int _width;

        internal Margin(Scintilla owner, int width, bool marker, bool fold)
        {
            _owner = owner;
            _width = width;
            IsMarkerMargin = marker;
            IsFoldMargin = fold;
            IsClickable = fold;
        }

        public int Width
        {
            get { return _width; }
            set { _width = Math.Max(0, value); _owner.UpdateMarginWidth(); }
        }

        public bool IsMarkerMargin { get; set; }
        public bool IsFoldMargin { get; set; }
        public bool IsClickable { get; set; }
    }

    public class MarginCollection
    {
        private readonly Margin[] _margins;

        internal MarginCollection(Scintilla owner)
        {
            // Scintilla's defaults: line numbers (width 0), a 16 pixel marker margin, a fold margin (width 0), one more.
            _margins = new[] { new Margin(owner, 0, false, false), new Margin(owner, 16, true, false), new Margin(owner, 0, false, true), new Margin(owner, 0, false, false) };
        }

        public Margin this[int index] { get { return _margins[index]; } }
        public Margin Margin0 { get { return _margins[0]; } }
        public Margin Margin1 { get { return _margins[1]; } }
        public Margin Margin2 { get { return _margins[2]; } }
        public Margin Margin3 { get { return _margins[3]; } }

        internal int TotalWidth
        {
            get { int w = 0; foreach (Margin m in _margins) w += m.Width; return w; }
        }
    }

    public class Style
    {
        private readonly Scintilla _owner;
        private string _fontName;
        private float _size;
        private Color _fore = Color.Empty, _back = Color.Empty;
        private Font _font;

        internal Style(Scintilla owner, int index)
        {
            _owner = owner;
            Index = index;
        }

        public int Index { get; private set; }

        public string FontName
        {
            get { return _fontName ?? _owner.Font.Name; }
            set { _fontName = value; _font = null; }
        }

        public float Size
        {
            get { return _size > 0 ? _size : _owner.Font.SizeInPoints; }
            set { _size = value; _font = null; }
        }

        private bool _bold, _italic, _underline;
        public bool Bold { get { return _bold; } set { _bold = value; _font = null; } }
        public bool Italic { get { return _italic; } set { _italic = value; _font = null; } }
        public bool Underline { get { return _underline; } set { _underline = value; _font = null; } }

        public Color ForeColor
        {
            get { return _fore.IsEmpty ? (Index == StyleCollection.DefaultIndex ? Color.Black : _owner.Styles.Default.ForeColor) : _fore; }
            set { _fore = value; }
        }

        public Color BackColor
        {
            get { return _back.IsEmpty ? (Index == StyleCollection.DefaultIndex ? Color.White : _owner.Styles.Default.BackColor) : _back; }
            set
            {
                _back = value;
                if (Index == StyleCollection.DefaultIndex) _owner.View.BackColor = value;
            }
        }

        public Font Font
        {
            get
            {
                if (_font == null)
                {
                    FontStyle style = (Bold ? FontStyle.Bold : 0) | (Italic ? FontStyle.Italic : 0) | (Underline ? FontStyle.Underline : 0);
                    _font = new Font(FontName, Size, style);
                }
                return _font;
            }
            set
            {
                _fontName = value.Name;
                _size = value.SizeInPoints;
                _bold = value.Bold;
                _italic = value.Italic;
                _underline = value.Underline;
                _font = null;
            }
        }
    }

    public class StyleCollection
    {
        internal const int DefaultIndex = 32;
        private readonly Scintilla _owner;
        private readonly Style[] _styles = new Style[128];

        internal StyleCollection(Scintilla owner) { _owner = owner; }

        public Style this[int index]
        {
            get { return _styles[index] ?? (_styles[index] = new Style(_owner, index)); }
        }

        public Style Default { get { return this[DefaultIndex]; } }
        public Style LineNumber { get { return this[33]; } }
        public Style BraceLight { get { return this[34]; } }
        public Style BraceBad { get { return this[35]; } }
        public Style ControlChar { get { return this[36]; } }
        public Style IndentGuide { get { return this[37]; } }
        public Style LastPredefined { get { return this[39]; } }
        public Style Max { get { return this[127]; } }

        public int GetStyleAt(int position)
        {
            return _owner.GetStyleChar(_owner.ByteToChar(position));
        }

        public void SetStyleAt(int position, byte style)
        {
            _owner.SetStyleChar(_owner.ByteToChar(position), style);
        }
    }

    public class Folding
    {
        private readonly Scintilla _owner;
        private bool _comment, _preprocessor, _enabled = true;

        internal Folding(Scintilla owner) { _owner = owner; }

        public FoldFlag Flags { get; set; }
        public bool FoldOnOpen { get; set; }
        public bool FoldComment { get { return _comment; } set { _comment = value; _owner.InvalidateFolds(); } }
        public bool FoldPreprocessor { get { return _preprocessor; } set { _preprocessor = value; _owner.InvalidateFolds(); } }
        public bool IsEnabled { get { return _enabled; } set { _enabled = value; _owner.InvalidateFolds(); } }
    }

    public class Indentation
    {
        internal Indentation()
        {
            TabWidth = 8;
            UseTabs = true;
        }

        public bool BackspaceUnindents { get; set; }
        public bool TabIndents { get; set; }
        public int TabWidth { get; set; }
        public bool UseTabs { get; set; }
    }

    public class LineWrap
    {
        private readonly Scintilla _owner;
        private WrapMode _mode;

        internal LineWrap(Scintilla owner) { _owner = owner; }

        public WrapMode Mode
        {
            get { return _mode; }
            set
            {
                _mode = value;
                _owner.View.WordWrap = value != WrapMode.None;
                _owner.View.ScrollBars = value != WrapMode.None ? RichTextBoxScrollBars.Vertical : RichTextBoxScrollBars.Both;
            }
        }
    }

    public class PrintPageSettings
    {
        private readonly ScintillaPrintDocument _document;

        internal PrintPageSettings(ScintillaPrintDocument document) { _document = document; }

        /// <summary>Points added to the font size on paper.</summary>
        public short FontMagnification { get; set; }

        // Kept here as well: Mono's PageSettings.Margins getter throws when no printer is installed.
        private Margins _margins = new Margins(100, 100, 100, 100);

        public Margins Margins
        {
            get { return _margins; }
            set { _margins = value; _document.DefaultPageSettings.Margins = value; }
        }
    }

    /// <summary>Prints the lines of the text with the editor's font, page by page.</summary>
    public class ScintillaPrintDocument : PrintDocument
    {
        private readonly Scintilla _owner;
        private int _line;

        internal ScintillaPrintDocument(Scintilla owner) { _owner = owner; }

        internal PrintPageSettings Settings;

        protected override void OnBeginPrint(PrintEventArgs e)
        {
            base.OnBeginPrint(e);
            _line = 0;
        }

        protected override void OnPrintPage(PrintPageEventArgs e)
        {
            base.OnPrintPage(e);
            float size = Math.Max(4f, _owner.Font.SizeInPoints + Settings.FontMagnification);
            using (var font = new Font(_owner.Font.FontFamily, size))
            using (var brush = new SolidBrush(Color.Black))
            {
                float height = font.GetHeight(e.Graphics), y = e.MarginBounds.Top;
                while (_line < _owner.LineCount && y + height <= e.MarginBounds.Bottom)
                {
                    int start = _owner.LineStartChar(_line);
                    string text = _owner.DocumentText.Substring(start, _owner.LineEndChar(_line) - start).Replace("\t", "    ");
                    e.Graphics.DrawString(text, font, brush, e.MarginBounds.Left, y);
                    y += height;
                    _line++;
                }
            }
            e.HasMorePages = _line < _owner.LineCount;
        }
    }

    public class Printing
    {
        internal Printing(Scintilla owner)
        {
            PrintDocument = new ScintillaPrintDocument(owner);
            PageSettings = new PrintPageSettings(PrintDocument);
            PrintDocument.Settings = PageSettings;
        }

        public PrintPageSettings PageSettings { get; private set; }
        public ScintillaPrintDocument PrintDocument { get; private set; }

        public void Print()
        {
            using (var dialog = new PrintDialog { Document = PrintDocument, UseEXDialog = true })
            {
                if (dialog.ShowDialog() != DialogResult.OK) return;
                // no printer: the message the print preview shows
                try { PrintDocument.Print(); }
                catch (InvalidPrinterException e) { MessageBox.Show(e.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error); }
            }
        }

        public void PrintPreview()
        {
            using (var dialog = new PrintPreviewDialog { Document = PrintDocument })
                dialog.ShowDialog();
        }
    }

    /// <summary>Fold levels as Scintilla's lexers give them: the depth at the start of each line, and
    /// whether the line opens a fold (its depth grows by its end).</summary>
    internal static class FoldLevels
    {
        /// <summary>C-like text (cs, aml/asl): braces, multi-line comments, #region/#if blocks.</summary>
        public static void Braces(Scintilla owner, int[] level, bool[] header, bool foldComment, bool foldPreprocessor)
        {
            string t = owner.DocumentText;
            int depth = 0;
            bool inComment = false;
            for (int k = 0; k < owner.LineCount; k++)
            {
                level[k] = depth;
                int i = owner.LineStartChar(k), end = owner.LineEndChar(k);
                int first = i;
                while (first < end && (t[first] == ' ' || t[first] == '\t')) first++;
                if (foldPreprocessor && !inComment && first < end && t[first] == '#')
                {
                    string directive = t.Substring(first, end - first);
                    if (directive.StartsWith("#region") || directive.StartsWith("#if")) depth++;
                    else if (directive.StartsWith("#endregion") || directive.StartsWith("#endif")) depth = Math.Max(0, depth - 1);
                    header[k] = depth > level[k];
                    continue;
                }
                while (i < end)
                {
                    char c = t[i];
                    char next = i + 1 < end ? t[i + 1] : '\0';
                    if (inComment)
                    {
                        if (c == '*' && next == '/') { inComment = false; if (foldComment) depth = Math.Max(0, depth - 1); i += 2; continue; }
                        i++;
                        continue;
                    }
                    if (c == '/' && next == '/') break;
                    if (c == '/' && next == '*') { inComment = true; if (foldComment) depth++; i += 2; continue; }
                    if (c == '"' || c == '\'')
                    {
                        int close = i + 1;
                        while (close < end && t[close] != c) close += t[close] == '\\' ? 2 : 1;
                        if (c == '"' || close - i <= 4) { i = close + 1; continue; }
                    }
                    if (c == '{') depth++;
                    else if (c == '}') depth = Math.Max(0, depth - 1);
                    i++;
                }
                header[k] = depth > level[k];
            }
        }

        /// <summary>Markup (xml): elements that open on one line and close on a later one.</summary>
        public static void Markup(Scintilla owner, int[] level, bool[] header)
        {
            string t = owner.DocumentText;
            int depth = 0;
            bool inComment = false, inTag = false;
            for (int k = 0; k < owner.LineCount; k++)
            {
                level[k] = depth;
                int i = owner.LineStartChar(k), end = owner.LineEndChar(k);
                while (i < end)
                {
                    if (inComment)
                    {
                        if (string.CompareOrdinal(t, i, "-->", 0, 3) == 0) { inComment = false; i += 3; } else i++;
                        continue;
                    }
                    char c = t[i];
                    if (inTag)
                    {
                        if (c == '"' || c == '\'') { int close = t.IndexOf(c, i + 1, end - i - 1); i = close < 0 ? end : close + 1; continue; }
                        if (c == '>') { inTag = false; if (i > 0 && t[i - 1] == '/') depth = Math.Max(0, depth - 1); }
                        i++;
                        continue;
                    }
                    if (c == '<')
                    {
                        if (string.CompareOrdinal(t, i, "<!--", 0, 4) == 0) { inComment = true; i += 4; continue; }
                        char next = i + 1 < end ? t[i + 1] : '\0';
                        if (next == '?' || next == '!' || next == '/')
                        {
                            if (next == '/') depth = Math.Max(0, depth - 1);
                            int close = t.IndexOf('>', i, end - i);
                            i = close < 0 ? end : close + 1;
                            continue;
                        }
                        depth++;
                        inTag = true;
                    }
                    i++;
                }
                header[k] = depth > level[k];
            }
        }
    }
}

namespace ScintillaNet.Configuration
{
    /// <summary>Holds the language the text is folded and commented for ("aml", "cs", "xml"...).</summary>
    public class ConfigurationManager
    {
        private readonly Scintilla _owner;
        private string _language;

        internal ConfigurationManager(Scintilla owner) { _owner = owner; }

        public string Language
        {
            get { return _language; }
            set { _language = value; _owner.InvalidateFolds(); }
        }
    }
}
