using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Windows.Forms;

namespace TALVALIX
{
	/// <summary>Layout of a <see cref="DetailListView"/>.</summary>
	public enum ViewMode
	{
		Details,
		Item_List
	}

	/// <summary>How a column is sized.</summary>
	public enum ColumnMode
	{
		None,
		Text
	}

	/// <summary>Which grid lines a <see cref="DetailListView"/> draws.</summary>
	public enum GridStyle
	{
		None,
		Both
	}

	public enum HeaderStyle
	{
		Clickable
	}

	/// <summary>What toggles an entry open or closed: a double click (Standard) or a click on the selected entry (TwoClick).</summary>
	public enum ActivationMode
	{
		Standard,
		TwoClick
	}

	public class ListColumn
	{
		public string TextColumnName { get; set; } = "";
		public string TextColumnNameViaLanguageManager { get; set; }
		public float TextColumnWidth { get; set; } = 100f;
		public int DisplayIndex { get; set; }
		public HorizontalAlignment TextColumnTextAlign { get; set; }
		public ColumnMode TextColumnMode { get; set; }
		public Color TextColor { get; set; }

		/// <summary>The header text: the translation of the text key, else the name.</summary>
		internal string Caption
		{
			get
			{
				if (string.IsNullOrEmpty(TextColumnNameViaLanguageManager))
				{
					return TextColumnName;
				}

				return Translation.Translate(TextColumnNameViaLanguageManager, TextColumnName);
			}
		}
	}

	public class ListColumnCollection : Collection<ListColumn>
	{
		private readonly DetailListView view;

		internal ListColumnCollection(DetailListView view)
		{
			this.view = view;
		}

		public void AddRange(ListColumn[] columns)
		{
			foreach (ListColumn column in columns)
			{
				Add(column);
			}
		}

		protected override void InsertItem(int index, ListColumn item)
		{
			base.InsertItem(index, item);
			view.UpdateDisplay();
		}

		protected override void SetItem(int index, ListColumn item)
		{
			base.SetItem(index, item);
			view.UpdateDisplay();
		}

		protected override void RemoveItem(int index)
		{
			base.RemoveItem(index);
			view.UpdateDisplay();
		}

		protected override void ClearItems()
		{
			base.ClearItems();
			view.UpdateDisplay();
		}

		internal List<ListColumn> InDisplayOrder()
		{
			List<ListColumn> ordered = new List<ListColumn>(this);

			for (int i = 1; i < ordered.Count; i++)
			{
				ListColumn column = ordered[i];
				int j = i - 1;

				for (; j >= 0 && ordered[j].DisplayIndex > column.DisplayIndex; j--)
				{
					ordered[j + 1] = ordered[j];
				}

				ordered[j + 1] = column;
			}

			return ordered;
		}
	}
}
