using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using TALVALIX;
using Xunit;

public class ListViewTests
{
    [Fact]
    public void ExpandingShowsChildrenAndScrollToRowSelectsTheEntry()
    {
        var view = new DetailListView { Size = new Size(300, 300) };
        var name = new ListColumn();
        view.Columns.Add(name);
        var parent = new ListEntry();
        view.Entries.Add(parent);
        parent.Cells.Add(name, new ListCell("parent"));
        var first = new ListEntry();
        var second = new ListEntry();
        parent.Children.Add(first);
        parent.Children.Add(second);
        ListEntry selected = null;
        view.EntrySelected += (sender, e) => selected = e.Entry;

        Assert.Equal(new[] { parent }, view.VisibleEntries);
        Assert.Equal(2, second.RowIndex);

        parent.SetExpanded(true);
        Assert.Equal(new[] { parent, first, second }, view.VisibleEntries);

        parent.SetExpanded(false);
        view.ScrollToRow(second.RowIndex, 0);
        Assert.Same(second, selected);
        Assert.Equal(new[] { parent, first, second }, view.VisibleEntries);

        // the focused entry hidden by a collapse, then another row shift-clicked: that row is selected
        var next = new ListEntry();
        view.Entries.Add(next);
        parent.SetExpanded(false);
        int Height(string name) => (int)typeof(DetailListView).GetProperty(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(view);
        var keyboard = typeof(Control).Assembly.GetType("System.Windows.Forms.XplatUIX11").GetField("Keyboard", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null);
        var keys = (byte[])keyboard.GetType().GetField("key_state_table", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(keyboard);
        keys[(int)Keys.ShiftKey] = 0x80; // the shift key held (Mono's X11 keyboard state)
        try
        {
            typeof(Control).GetMethod("OnMouseDown", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(view, new object[] { new MouseEventArgs(MouseButtons.Left, 1, 50, Height("HeaderHeight") + Height("RowHeight") + 1, 0) });
        }
        finally
        {
            keys[(int)Keys.ShiftKey] = 0;
        }
        Assert.Same(next, selected);
    }

    [Fact]
    public void CopiedRichTextColoursEachCellFromItsFirstCharacter()
    {
        var view = new ClipboardListView();
        view.Columns.Add("Name");
        view.Columns.Add("Value");
        var item = new System.Windows.Forms.ListViewItem("ab") { UseItemStyleForSubItems = false, ForeColor = Color.Red };
        item.SubItems.Add("xyz", Color.Blue, Color.White, view.Font);
        view.Items.Add(item);
        string text = null, rtf = null;

        Assert.True(view.GetTextAndRtf(ref text, ref rtf, 8));
        Assert.Matches(@"\\cf\d+ xyz", rtf);
    }
}
