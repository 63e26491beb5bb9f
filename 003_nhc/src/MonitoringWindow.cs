using System;
using System.Drawing;
using System.Windows.Forms;

namespace SOLVAVIA
{
	/// <summary>A monitoring window on the desktop showing the image MonitoringManager renders for one value. X11 under
	/// Mono has no layered or colour-keyed windows, so the form draws the image on its background.</summary>
	public class MonitoringWindow : Form
	{
		/// <summary>Where the window first appears.</summary>
		public enum StartPlacement
		{
			MANUAL,
			DEFAULT
		}

		/// <summary>What the image shows.</summary>
		public enum ImageKind
		{
			CHART,
			TEXT
		}

		private readonly bool windowStyle;
		private Image image;
		private ImageKind kind = ImageKind.CHART;
		private bool locked;
		private bool dragging;
		private Point dragOffset;

		public MonitoringWindow(bool window_style)
		{
			windowStyle = window_style;
			FormBorderStyle = FormBorderStyle.None;
			StartPosition = FormStartPosition.WindowsDefaultLocation;
			MinimizeBox = false;
			MaximizeBox = false;
			ControlBox = false;
			Text = "";
			if (windowStyle)
				BackColor = SystemColors.Control;
			SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint | ControlStyles.OptimizedDoubleBuffer, true);
			UpdateCursor();
		}

		/// <summary>Window style (true) or transparent style (false).</summary>
		public bool WindowStyle
		{
			get { return windowStyle; }
		}

		/// <summary>What reports the mouse over the image in transparent style (the form itself here); null in window style.</summary>
		public Control MouseSource
		{
			get { return windowStyle ? null : this; }
		}

		/// <summary>Start position: MANUAL takes Location, DEFAULT lets the system place the window.</summary>
		public StartPlacement Placement
		{
			get { return StartPosition == FormStartPosition.Manual ? StartPlacement.MANUAL : StartPlacement.DEFAULT; }
			set { StartPosition = value == StartPlacement.MANUAL ? FormStartPosition.Manual : FormStartPosition.WindowsDefaultLocation; }
		}

		/// <summary>Locked in place: the window cannot be dragged.</summary>
		public bool Locked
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
		public void ShowImage(Image new_image)
		{
			ShowImage(new_image, 255);
		}

		/// <summary>Shows the image with the window's opacity (0..255); the window takes the image's size.</summary>
		public void ShowImage(Image new_image, byte opacity)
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
			Invalidate();
		}

		/// <summary>Chart or text: a chart shows values under the mouse, text windows show the move cursor.</summary>
		public void SetKind(ImageKind new_kind)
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
				if (!windowStyle)
					TransparencyKey = value;
			}
		}

		private Point ImageOffset
		{
			get { return windowStyle ? Point.Empty : new Point(Padding.Left, Padding.Top); }
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			if (image != null)
				e.Graphics.DrawImageUnscaled(image, ImageOffset);
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			OnDragStart(e);
			base.OnMouseDown(e);
		}

		protected override void OnMouseUp(MouseEventArgs e)
		{
			dragging = false;
			base.OnMouseUp(e);
		}

		protected override void OnMouseMove(MouseEventArgs e)
		{
			OnDragMove(e);
			Point location = e.Location;
			if (windowStyle && !locked)
				location = PointToScreen(location);
			else if (!windowStyle)
				location.Offset(-Padding.Left, -Padding.Top);
			base.OnMouseMove(new MouseEventArgs(e.Button, e.Clicks, location.X, location.Y, e.Delta));
		}

		private void OnDragStart(MouseEventArgs e)
		{
			if (locked || e.Button != MouseButtons.Left)
				return;
			dragging = true;
			Point screen = PointToScreen(e.Location);
			dragOffset = new Point(screen.X - Left, screen.Y - Top);
		}

		private void OnDragMove(MouseEventArgs e)
		{
			if (!dragging)
				return;
			Point screen = PointToScreen(e.Location);
			Location = new Point(screen.X - dragOffset.X, screen.Y - dragOffset.Y);
		}

		private void UpdateCursor()
		{
			Cursor = !locked && kind == ImageKind.TEXT ? Cursors.SizeAll : Cursors.Default;
		}
	}
}
