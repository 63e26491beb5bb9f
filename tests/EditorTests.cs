using System;
using System.Reflection;
using System.Windows.Forms;
using ScintillaNet;
using TALVALIX;
using Xunit;

public class EditorTests
{
    private const string Source = "Method (NHC1, 0)\r\n{\r\n    Store (One, Local0)\r\n    Return (Local0)\r\n}";

    private static CodeEditor Editor()
    {
        var editor = new CodeEditor();
        editor.ConfigurationManager.Language = "aml";
        editor.Text = Source;
        return editor;
    }

    // Go to line (GotoLineDialog calls GotoToLine(line, 0)) puts the caret on a line hidden in a collapsed fold.
    [Fact]
    public void GotoLineRevealsALineInACollapsedFold()
    {
        CodeEditor editor = Editor();
        Line block = editor.Lines[1];
        Assert.Equal(4, block.GetLastFoldChild().Number);
        block.ToggleFoldExpanded();
        Assert.False(editor.Lines[3].IsVisible);
        editor.GotoToLine(3, 0);
        Assert.Equal(3, editor.Lines.Current.Number);
        Assert.True(editor.Lines[3].IsVisible);
        Assert.True(block.FoldExpanded);
    }

    // Find and replace (Ctrl+F in the editors): a match inside a collapsed fold is found and unfolded,
    // and replace all is undone in one step.
    [Fact]
    public void FindUnfoldsTheMatchAndReplaceAllIsOneUndoStep()
    {
        var editor = new FoldingEditor();
        editor.ConfigurationManager.Language = "aml";
        editor.Text = Source;
        editor.Lines[1].ToggleFoldExpanded();
        var dialog = new FindReplaceHelper(editor) { FindText = "local0", ReplaceText = "Local1" };
        Assert.True(dialog.FindNext());
        Assert.Equal(2, editor.Lines.Current.Number);
        Assert.True(editor.Lines[2].IsVisible);
        Assert.Equal("Local0", editor.Selection.Text);
        Assert.Equal(2, dialog.ReplaceAll());
        Assert.Equal("    Return (Local1)\r\n", editor.Lines[3].Text);
        editor.UndoRedo.Undo();
        Assert.Equal(Source, editor.Text);
    }

    // Coloured output (processor details, debugger, logs): text with a character beyond ASCII is appended as it is.
    [Fact]
    public void StyledTextBeyondAsciiIsAppendedAsItIs()
    {
        CodeEditor editor = Editor();
        editor.AppendStyledText("\r\n45 °C", System.Drawing.Color.Red);
        Assert.Equal(Source + "\r\n45 °C", editor.Text);
    }

    // Go to line: the dialog refuses a line past the end and takes one inside.
    [Fact]
    public void GotoLineDialogRefusesALinePastTheEndAndTakesOneInside()
    {
        TestProgram.Use();
        using (var dialog = new GotoLineDialog { Editor = Editor(), MaxLine = 5 })
        {
            Func<string, Control> field = name => (Control)typeof(GotoLineDialog).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(dialog);
            dialog.Show();
            field("gotoLineTextBox").Text = "9";
            ((Button)field("okButton")).PerformClick();
            Assert.NotEqual(DialogResult.OK, dialog.DialogResult);
            field("gotoLineTextBox").Text = "3";
            ((Button)field("okButton")).PerformClick();
            Assert.Equal(DialogResult.OK, dialog.DialogResult);
            Assert.Equal(2, dialog.TargetLine);
        }
    }
}
