using System.Drawing;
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
