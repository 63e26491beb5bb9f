using System;
using System.Drawing;
using System.Windows.Forms;

namespace SOLVAVIA
{
	/// <summary>
	/// A monitoring window on the desktop: shows the image MonitoringManager renders for one monitored value (chart
	/// or text). Window style (arl): the image is the window, drawn over the form; transparent style: the form is
	/// filled with the key colour (BackColor, also the TransparencyKey) and the picture box arm shows the image inside
	/// the form's padding. Unless locked (aro) the window is moved by dragging it. In window style an unlocked window
	/// reports its mouse moves in screen coordinates (the whole window acts as its caption), as MonitoringManager reads them.
	/// </summary>
	public class dp : Form
	{
		/// <summary>Where the window first appears.</summary>
		public enum dq
		{
			MANUAL,
			DEFAULT
		}

		/// <summary>What the image shows.</summary>
		public enum du
		{
			CHART,
			TEXT
		}

		private readonly bool windowStyle;
		private readonly PictureBox picture;
		private Image image;
		private du kind = du.CHART;
		private bool locked;
		private bool dragging;
		private Point dragOffset;

		public dp(bool window_style)
		{
			windowStyle = window_style;
			FormBorderStyle = FormBorderStyle.None;
			StartPosition = FormStartPosition.WindowsDefaultLocation;
			MinimizeBox = false;
			MaximizeBox = false;
			ControlBox = false;
			Text = "";
			if (windowStyle)
			{
				BackColor = SystemColors.Control;
				SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint | ControlStyles.OptimizedDoubleBuffer, true);
			}
			else
			{
				picture = new PictureBox();
				picture.Dock = DockStyle.Fill;
				picture.SizeMode = PictureBoxSizeMode.Normal;
				picture.MouseDown += OnDragStart;
				picture.MouseMove += OnDragMove;
				picture.MouseUp += OnDragEnd;
				Controls.Add(picture);
			}
			UpdateCursor();
		}

		/// <summary>Window style (true) or transparent style (false).</summary>
		public bool arl
		{
			get { return windowStyle; }
		}

		/// <summary>The picture box that shows the image in transparent style; null in window style.</summary>
		public Control arm
		{
			get { return picture; }
		}

		/// <summary>Start position: MANUAL takes Location, DEFAULT lets the system place the window.</summary>
		public dq arn
		{
			get { return StartPosition == FormStartPosition.Manual ? dq.MANUAL : dq.DEFAULT; }
			set { StartPosition = value == dq.MANUAL ? FormStartPosition.Manual : FormStartPosition.WindowsDefaultLocation; }
		}

		/// <summary>Locked in place: the window cannot be dragged.</summary>
		public bool aro
		{
			get { return locked; }
			set
			{
				locked = value;
				if (locked)
					dragging = false;
				UpdateCursor();
			}
		}

		/// <summary>Shows the image (fully opaque).</summary>
		public void aia(Image new_image)
		{
			aia(new_image, 255);
		}

		/// <summary>Shows the image with the window's opacity (0..255); the window takes the image's size.</summary>
		public void aia(Image new_image, byte opacity)
		{
			image = new_image;
			if (image != null)
			{
				Size size = image.Size;
				if (!windowStyle)
					size = new Size(size.Width + Padding.Horizontal, size.Height + Padding.Vertical);
				if (ClientSize != size)
					ClientSize = size;
			}
			double level = opacity / 255d;
			if (Opacity != level)
				Opacity = level;
			if (windowStyle)
				Invalidate();
			else
			{
				picture.Image = image;
				picture.Invalidate();
			}
		}

		/// <summary>Chart or text: a chart shows values under the mouse, text windows show the move cursor.</summary>
		public void aib(du new_kind)
		{
			kind = new_kind;
			UpdateCursor();
		}

		public override Color BackColor
		{
			get { return base.BackColor; }
			set
			{
				base.BackColor = value;
				if (picture != null)
				{
					TransparencyKey = value;
					picture.BackColor = value;
				}
			}
		}

		protected override void OnContextMenuStripChanged(EventArgs e)
		{
			base.OnContextMenuStripChanged(e);
			if (picture != null)
				picture.ContextMenuStrip = ContextMenuStrip;
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			if (windowStyle && image != null)
				e.Graphics.DrawImageUnscaled(image, 0, 0);
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			OnDragStart(this, e);
			base.OnMouseDown(e);
		}

		protected override void OnMouseUp(MouseEventArgs e)
		{
			OnDragEnd(this, e);
			base.OnMouseUp(e);
		}

		protected override void OnMouseMove(MouseEventArgs e)
		{
			OnDragMove(this, e);
			if (windowStyle && !locked)
			{
				Point screen = PointToScreen(e.Location);
				e = new MouseEventArgs(e.Button, e.Clicks, screen.X, screen.Y, e.Delta);
			}
			base.OnMouseMove(e);
		}

		private void OnDragStart(object sender, MouseEventArgs e)
		{
			if (locked || e.Button != MouseButtons.Left)
				return;
			dragging = true;
			Point screen = ((Control)sender).PointToScreen(e.Location);
			dragOffset = new Point(screen.X - Left, screen.Y - Top);
		}

		private void OnDragMove(object sender, MouseEventArgs e)
		{
			if (!dragging)
				return;
			Point screen = ((Control)sender).PointToScreen(e.Location);
			Location = new Point(screen.X - dragOffset.X, screen.Y - dragOffset.Y);
		}

		private void OnDragEnd(object sender, MouseEventArgs e)
		{
			dragging = false;
		}

		private void UpdateCursor()
		{
			Cursor cursor = !locked && kind == du.TEXT ? Cursors.SizeAll : Cursors.Default;
			Cursor = cursor;
			if (picture != null)
				picture.Cursor = cursor;
		}
	}
}
