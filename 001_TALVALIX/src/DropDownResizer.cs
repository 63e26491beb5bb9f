/*
 * Slides a collapsible panel to the left and widens it as it opens, so its right edge stays put
 * while it grows by move_amount pixels. An optional inner control widens by the same amount. The
 * constructor takes the collapsed geometry from the panel's current bounds and hooks Resize, so it
 * must run while the panel is collapsed. Each resize, or an UpdateLayout call, snaps to the
 * collapsed or expanded bounds at the height limits and interpolates in between.
 */
namespace TALVALIX
{
	using System;
	using System.Drawing;
	using System.Windows.Forms;

	public class DropDownResizer
	{
		private int move_amount;
		private int last_offset;
		private bool move_controls;
		private CollapsiblePanel drop_down;
		private int collapsed_left;
		private int expanded_left;
		private int collapsed_width;
		private int expanded_width;
		private Control drop_down_control;
		private int control_collapsed_width;
		private int control_expanded_width;

		public DropDownResizer (CollapsiblePanel drop_down_box, Control drop_down_box_control, int move_amount_x, bool move_controls_on_resize)
		{
			// A rounded offset can never equal int.MinValue, so the first in-between height always
			// applies its bounds.
			last_offset = int.MinValue;
			move_amount = move_amount_x;
			move_controls = move_controls_on_resize;
			drop_down = drop_down_box;
			Point location = drop_down.Location;
			collapsed_left = location.X;
			expanded_left = collapsed_left - move_amount;
			collapsed_width = drop_down.Width;
			expanded_width = drop_down.Width + move_amount;
			drop_down_control = drop_down_box_control;
			if (drop_down_control != null) {
				control_collapsed_width = drop_down_box_control.Width;
				control_expanded_width = drop_down_box_control.Width + move_amount;
			}
			drop_down_box.Resize += new EventHandler (DropDownResized);
		}

		public void UpdateLayout ()
		{
			// The handler ignores both arguments, so passing null is fine.
			DropDownResized (null, null);
		}

		private void DropDownResized (object sender, EventArgs e)
		{
			if (drop_down.Height <= drop_down.HeaderHeight) {
				drop_down.Left = collapsed_left;
				drop_down.Width = collapsed_width;
				if (drop_down_control != null)
					drop_down_control.Width = control_collapsed_width;
				return;
			}

			if (drop_down.Height >= drop_down.ExpandedSize) {
				drop_down.Left = expanded_left;
				drop_down.Width = expanded_width;
				if (drop_down_control != null)
					drop_down_control.Width = control_expanded_width;
				return;
			}

			if (!move_controls)
				return;

			// The offset shrinks from move_amount toward 0 as height rises. With ExpandedSize 200,
			// Height 150 and move_amount 40: (200-150)/200*40 = 10, so Left = collapsed_left - 30
			// and Width = collapsed_width + 30.
			double fraction = drop_down.ExpandedSize - drop_down.Height;
			fraction /= drop_down.ExpandedSize;
			fraction *= move_amount;
			int offset = (int) Math.Round (fraction);
			// Skips re-setting the bounds when rounding gives the same offset as last time.
			if (last_offset == offset)
				return;

			last_offset = offset;
			drop_down.Left = expanded_left + offset;
			drop_down.Width = collapsed_width + (move_amount - offset);
			if (drop_down_control != null)
				drop_down_control.Width = control_collapsed_width + (move_amount - offset);
		}
	}
}
