using System;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using ScintillaNet;

namespace TALVALIX
{
    /// <summary>The editors' find and replace window; it serves the editor it was last opened for.</summary>
    public class FindReplaceHelper : MainForm
    {
        private static FindReplaceHelper openWindow;

        private CodeEditor editor;
        private readonly TextBox findTextBox = new TextBox();
        private readonly TextBox replaceTextBox = new TextBox();
        private readonly CheckBox matchCaseCheckBox = new CheckBox();
        private readonly CheckBox wholeWordCheckBox = new CheckBox();

        public static void ShowFindReplace(CodeEditor editor)
        {
            if (openWindow == null || openWindow.IsDisposed)
                openWindow = new FindReplaceHelper(editor);
            openWindow.editor = editor;

            string selected = editor.Selection.Text;
            if (selected.Length > 0 && selected.IndexOf('\n') < 0 && selected.IndexOf('\r') < 0)
                openWindow.FindText = selected;

            if (!openWindow.Visible)
                openWindow.Show(editor.FindForm());
            openWindow.Activate();
            openWindow.findTextBox.Focus();
            openWindow.findTextBox.SelectAll();
        }

        public FindReplaceHelper(CodeEditor editor)
        {
            this.editor = editor;
            Text = Translation.Translate("ACPI_CLASS_EDITOR_FIND_AND_REPLACE");
            Font = new Font("Tahoma", 8.25f);
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(420, 112);

            AddLabel("EDITOR_FIND_WHAT", 12, 15);
            AddLabel("EDITOR_REPLACE_WITH", 12, 42);
            findTextBox.SetBounds(110, 12, 190, 21);
            replaceTextBox.SetBounds(110, 39, 190, 21);
            matchCaseCheckBox.SetBounds(12, 70, 140, 20);
            matchCaseCheckBox.Text = Translation.Translate("EDITOR_MATCH_CASE");
            wholeWordCheckBox.SetBounds(160, 70, 140, 20);
            wholeWordCheckBox.Text = Translation.Translate("EDITOR_WHOLE_WORD");
            Controls.AddRange(new Control[] { findTextBox, replaceTextBox, matchCaseCheckBox, wholeWordCheckBox });

            AcceptButton = AddButton("EDITOR_FIND_NEXT", 10, delegate { FindNext(); });
            AddButton("EDITOR_REPLACE", 35, delegate { Replace(); });
            AddButton("EDITOR_REPLACE_ALL", 60, delegate { ReplaceAll(); });
            Button close = AddButton("TEXT_CLOSE", 85, delegate { Close(); });
            CancelButton = close;
        }

        private void AddLabel(string key, int x, int y)
        {
            var label = new Label { AutoSize = true, Location = new Point(x, y), Text = Translation.Translate(key) };
            Controls.Add(label);
        }

        private Button AddButton(string key, int y, EventHandler click)
        {
            var button = new Button { Text = Translation.Translate(key), Bounds = new Rectangle(310, y, 98, 23), UseVisualStyleBackColor = true };
            button.Click += click;
            Controls.Add(button);
            return button;
        }

        public string FindText
        {
            get { return findTextBox.Text; }
            set { findTextBox.Text = value; }
        }

        public string ReplaceText
        {
            get { return replaceTextBox.Text; }
            set { replaceTextBox.Text = value; }
        }

        public bool MatchCase
        {
            get { return matchCaseCheckBox.Checked; }
            set { matchCaseCheckBox.Checked = value; }
        }

        public bool WholeWord
        {
            get { return wholeWordCheckBox.Checked; }
            set { wholeWordCheckBox.Checked = value; }
        }

        private SearchFlags Flags
        {
            get { return (MatchCase ? SearchFlags.MatchCase : SearchFlags.None) | (WholeWord ? SearchFlags.WholeWord : SearchFlags.None); }
        }

        /// <summary>Selects the next match after the selection (from the top when none follows); unfolds its lines.</summary>
        public bool FindNext()
        {
            if (FindText.Length == 0)
                return false;
            Range range = editor.FindReplace.FindNext(FindText, true, Flags);
            if (range == null)
            {
                Translation.Messages.ShowInfo("ACPI_OBJECT_EXPLORER_SEARCH_TEXT_NOT_FOUND", Translation.Messages.TextMode.ResourceKey);
                return false;
            }
            for (int line = range.StartingLine.Number; line <= range.EndingLine.Number; line++)
                editor.Lines[line].EnsureVisible();
            range.Select();
            return true;
        }

        /// <summary>Replaces the selected match and selects the next one.</summary>
        public void Replace()
        {
            if (editor.IsReadOnly || FindText.Length == 0)
                return;
            string selected = editor.Selection.Text;
            if (string.Equals(selected, FindText, MatchCase ? StringComparison.Ordinal : StringComparison.OrdinalIgnoreCase))
            {
                int start = editor.Selection.Start;
                editor.UndoRedo.BeginUndoAction();
                editor.RemoveText(start, editor.Selection.End - start);
                editor.InsertText(start, ReplaceText);
                editor.UndoRedo.EndUndoAction();
                editor.Caret.Goto(start + Encoding.UTF8.GetByteCount(ReplaceText));
            }
            FindNext();
        }

        /// <summary>Replaces every match in the text as one undo step; returns how many.</summary>
        public int ReplaceAll()
        {
            if (editor.IsReadOnly || FindText.Length == 0)
                return 0;
            int count = 0, length = Encoding.UTF8.GetByteCount(ReplaceText);
            editor.UndoRedo.BeginUndoAction();
            Range range = editor.FindReplace.Find(new Range(0, editor.TextLength, editor), FindText, Flags);
            while (range != null)
            {
                editor.RemoveText(range.Start, range.End - range.Start);
                editor.InsertText(range.Start, ReplaceText);
                count++;
                range = editor.FindReplace.Find(new Range(range.Start + length, editor.TextLength, editor), FindText, Flags);
            }
            editor.UndoRedo.EndUndoAction();
            return count;
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            base.OnFormClosed(e);
            if (openWindow == this)
                openWindow = null;
        }
    }
}
