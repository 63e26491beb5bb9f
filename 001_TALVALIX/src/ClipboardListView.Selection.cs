using System.Windows.Forms;

namespace TALVALIX
{
	// The selected row of an item/value list (hardware information lists): its item text and its value.
	public partial class ClipboardListView
	{
		/// <summary>The first selected row: item (first column) and value (second column, null if none).</summary>
		public bool GetSelectedItemsWithSubItem(ref string item, ref string value)
		{
			if (SelectedItems.Count == 0)
				return false;
			ReadRow(SelectedItems[0], ref item, ref value);
			return true;
		}

		/// <summary>The row the first selected row belongs to: a line with no item text (a further line of a
		/// multi-line value) belongs to the nearest row above it that has one.</summary>
		public bool GetSelectedRootItem(ref string item, ref string value)
		{
			if (SelectedItems.Count == 0)
				return false;
			int index = SelectedItems[0].Index;
			while (index > 0 && Items[index].Text.Length == 0 && Items[index].SubItems.Count > 1)
				index--;
			ReadRow(Items[index], ref item, ref value);
			return true;
		}

		private static void ReadRow(ListViewItem row, ref string item, ref string value)
		{
			item = row.Text;
			value = row.SubItems.Count > 1 ? row.SubItems[1].Text : null;
		}
	}
}
