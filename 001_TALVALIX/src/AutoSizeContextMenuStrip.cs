/*
 * Resizes the menu to fit its hosted controls each time it opens, and makes items select
 * themselves when the pointer enters them.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
namespace TALVALIX
{
	public class AutoSizeContextMenuStrip : ContextMenuStrip
	{
		#region Methods
		protected override void OnOpened(System.EventArgs e)
		{
			base.OnOpened(e);
			ResizeItems();
		}
		public void ResizeItems()
		{
			int i;
			Size s = default;
			if (Items == null) return;
			for (i = 0; i < Items.Count; ++i) {
				// The exact type check skips subclasses, and with several hosted items the menu
				// ends up with the last one's size.
				if (Items[i].GetType() == typeof(HostedControlItem)) {
					s = ((HostedControlItem)Items[i]).Control.Size;
					var sien = Items[i].GetPreferredSize(s);
					Items[i].Size = sien;
					Size = sien;
				}
				// Removing the handler first keeps one handler per item across repeated openings.
				Items[i].MouseEnter -= new System.EventHandler(OnItemMouseEnter);
				Items[i].MouseEnter += new System.EventHandler(OnItemMouseEnter);
			}
		}
		
		private void OnItemMouseEnter(object sender, EventArgs e)
        {
            var item = (ToolStripItem)sender;
			item.Select();
		}
		#endregion
	}
}
