/*
 * Stacks visible controls vertically at a fixed row pitch and then places a trailing line control
 * beneath them. The constructor measures the pitch from the first two controls and the gap between
 * the last control and the line control. AddIfVisible keeps only visible controls, in call order.
 * ArrangeControls must run after all adds.
 */
using System.Collections.Generic;
using System.Windows.Forms;

namespace TALVALIX
{
    public class ControlStacker
    {
        private int control_line_first_y;
        private int control_line_height;
        private int control_line_offset;
        private Control control_line = null;
        private List<Control> control_line_item = new List<Control>(0);
        public ControlStacker(Control first_control, Control second_control, Control last_control, Control line_control)
        {
            this.control_line_first_y = first_control.Top;
            this.control_line_height = second_control.Top - first_control.Top;
            this.control_line_offset = line_control.Top - last_control.Top;
            this.control_line = line_control;
        }

        public void AddIfVisible(Control control)
        {
            if (control.Visible == true)
                this.control_line_item.Add(control);
        }

        public void ArrangeControls()
        {
            int next_control_line_top = this.control_line_first_y;
            for (int i = 0; i < this.control_line_item.Count; ++i)
            {
                this.control_line_item[i].Top = next_control_line_top;
                next_control_line_top += this.control_line_height;
            }
            // The loop overshoots by one row, so that row is removed before the offset is added.
            // Example: first y 10, pitch 25, offset 8 and three controls give tops 10, 35, 60 and
            // a line top of 68; with no controls the line top is 10 - 25 + 8 = -7.
            next_control_line_top -= this.control_line_height;
            next_control_line_top += this.control_line_offset;
            this.control_line.Top = next_control_line_top;
        }
    }
}
