namespace TALVALIX
{
	/// <summary>The Object Explorer's tree: keyword matching of the ASL source lines, expanding and collapsing all objects.</summary>
	public partial class AcpiTreeControl
	{
		private const string	ACPI_OBEX_NHC_METHODS				= "NHC Methods";

		/// <summary>True when the line's first word is the keyword; position is then just behind it.</summary>
		private static bool										FindKeyword											(string line, string keyword, ref int position)
		{
			if (line == null)
			{
				return false;
			}

			int							start			= 0;

			while (start < line.Length && (line[start] == ' ' || line[start] == '\t'))
			{
				start++;
			}

			if (string.CompareOrdinal(line, start, keyword, 0, keyword.Length) != 0)
			{
				return false;
			}

			int							end				= start + keyword.Length;

			if (end < line.Length && (char.IsLetterOrDigit(line[end]) || line[end] == '_'))
			{
				return false;
			}

			position					= end;

			return true;
		}

		public void												RefreshSelectedNode									()
		{
			RefreshNode(_selectedEntry);
		}

		public void												ExpandAll											()
		{
			SetExpanded(Entries, true);
		}

		public void												CollapseAll											()
		{
			SetExpanded(Entries, false);
		}

		private static void										SetExpanded											(EntryCollection entries, bool expanded)
		{
			foreach (ListEntry entry in entries)
			{
				if (entry.Children.Count > 0)
				{
					entry.SetExpanded(expanded);
					SetExpanded(entry.Children, expanded);
				}
			}
		}
	}
}
