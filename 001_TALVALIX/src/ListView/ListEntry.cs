using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;

namespace TALVALIX
{
	/// <summary>One row of a <see cref="DetailListView"/>: a cell per column and its child entries.</summary>
	public class ListEntry
	{
		private readonly CellCollection cells;
		private readonly EntryCollection children;
		internal bool expanded;
		internal int level;
		internal int rowIndex = -1;

		public object Tag;

		public ListEntry()
		{
			cells = new CellCollection(this);
			children = new EntryCollection(this, null);
		}

		public CellCollection Cells => cells;

		public EntryCollection Children => children;

		public EntryCollection Collection { get; internal set; }

		public int Position => Collection == null ? -1 : Collection.IndexOf(this);

		/// <summary>The row of this entry among all rows of the view, collapsed ones included (set by RebuildRows).</summary>
		public int RowIndex
		{
			get
			{
				View?.EnsureRows();
				return rowIndex;
			}
		}

		public void SetExpanded(bool value)
		{
			if (expanded != value)
			{
				expanded = value;
				View?.OnExpandedChanged();
			}
		}

		internal DetailListView View
		{
			get
			{
				for (EntryCollection collection = Collection; collection != null; collection = collection.Owner?.Collection)
				{
					if (collection.View != null)
					{
						return collection.View;
					}
				}

				return null;
			}
		}
	}

	/// <summary>The entries of a view (its root entries) or the children of an entry.</summary>
	public class EntryCollection : Collection<ListEntry>
	{
		internal readonly DetailListView View;

		internal EntryCollection(ListEntry owner, DetailListView view)
		{
			Owner = owner;
			View = view;
		}

		/// <summary>The entry whose children these are; null for the root entries of a view.</summary>
		public ListEntry Owner { get; }

		protected override void InsertItem(int index, ListEntry item)
		{
			if (item.Collection == this && IndexOf(item) < index) index--;
			item.Collection?.Remove(item);
			base.InsertItem(index, item);
			item.Collection = this;
			Changed();
		}

		protected override void SetItem(int index, ListEntry item)
		{
			this[index].Collection = null;
			item.Collection?.Remove(item);
			base.SetItem(index, item);
			item.Collection = this;
			Changed();
		}

		protected override void RemoveItem(int index)
		{
			this[index].Collection = null;
			base.RemoveItem(index);
			Changed();
		}

		protected override void ClearItems()
		{
			foreach (ListEntry item in this)
			{
				item.Collection = null;
			}

			base.ClearItems();
			Changed();
		}

		private void Changed()
		{
			(View ?? Owner?.View)?.OnRowsChanged();
		}
	}

	public class CellCollection
	{
		private readonly ListEntry entry;
		private readonly Dictionary<ListColumn, ListCell> cells = new Dictionary<ListColumn, ListCell>();

		internal CellCollection(ListEntry entry)
		{
			this.entry = entry;
		}

		/// <summary>The cell of a column; an empty one is made for a column that has none yet.</summary>
		public ListCell this[ListColumn column]
		{
			get
			{
				ListCell cell;

				if (!cells.TryGetValue(column, out cell))
				{
					cell = new ListCell("");
					Add(column, cell);
				}

				return cell;
			}
		}

		public void Add(ListColumn column, ListCell cell)
		{
			cell.Entry = entry;
			cells[column] = cell;
			cell.Changed();
		}

		public void Add(ListColumn column, string text, Font font, Color foreColor, Color backColor, Image image = null)
		{
			ListCell cell = new ListCell(text);
			cell.Font = font;
			cell.ForeColor = foreColor;
			cell.BackColor = backColor;
			cell.Image = image;
			Add(column, cell);
		}

		internal ListCell Find(ListColumn column)
		{
			ListCell cell;
			cells.TryGetValue(column, out cell);
			return cell;
		}
	}

	/// <summary>The text, image and colours of one column of an entry (empty: the column's and the view's).</summary>
	public class ListCell
	{
		private string text;
		private Image image;
		private Color foreColor;
		private Color backColor;
		private Font font;
		internal ListEntry Entry;

		public object Tag;

		public ListCell(string text)
		{
			this.text = text;
		}

		public string Text
		{
			get => text;
			set { text = value; Changed(); }
		}

		public Image Image
		{
			get => image;
			set { image = value; Changed(); }
		}

		public Color ForeColor
		{
			get => foreColor;
			set { foreColor = value; Changed(); }
		}

		public Color BackColor
		{
			get => backColor;
			set { backColor = value; Changed(); }
		}

		public Font Font
		{
			get => font;
			set { font = value; Changed(); }
		}

		internal void Changed()
		{
			Entry?.View?.Invalidate();
		}
	}

	public class EntryEventArgs : EventArgs
	{
		public EntryEventArgs(ListEntry entry)
		{
			Entry = entry;
		}

		/// <summary>The selected entry; null when nothing is selected.</summary>
		public ListEntry Entry { get; }
	}
}
