/*
 * Draws a per-item image inside a combo box's edit area by hooking the combo box's edit child
 * window. AttachToComboBox finds that child and hooks it. RefreshImage then picks the image for
 * the selected index, sizes it and mirrors it if needed, and sets the edit control's margins so
 * text starts beside the image. For each message that can repaint the edit text, WndProc lets the
 * default handling run first and then paints the image over the result, so the image stays visible
 * after the control's own drawing.
 */
using System;
using System.Runtime.InteropServices;
using System.Drawing;
using System.Windows.Forms;

namespace TALVALIX
{
	public sealed class ComboBoxImageHook : NativeWindow
	{
		private const int WM_GETTEXT = 0x000D;
		private const int WM_GETTEXTLENGTH = 0x000E;
		private const int WM_PAINT = 0x000F;
		private const int WM_KEYDOWN = 0x0100;
		private const int WM_KEYUP = 0x0101;
		private const int WM_CHAR = 0x0102;
		private const int WM_MOUSEMOVE = 0x0200;
		private const int WM_LBUTTONDOWN = 0x0201;
		private const int WM_LBUTTONUP = 0x0202;

		private const uint EM_SETMARGINS = 0x00D3;
		private const uint EC_LEFTANDRIGHTMARGIN = 0x0003;

        public enum ImageSizeMode : int
        {
			None,
			Scaled,
			Stretched,
		}

		private ImageSizeMode sizeMode = ImageSizeMode.None;
		private TooltipComboBox comboBox;
		private Image image;
		/// <summary>
		/// True between a left-button down and up in the edit area. Mouse moves repaint the image
		/// only while it is set, so redraws during a drag selection still show the image.
		/// </summary>
		private bool mouseDown;

  		public ImageSizeMode SizeMode
        {
            get { return sizeMode; }
            set { sizeMode = value; }
        }

        public void AttachToComboBox(TooltipComboBox target)
		{
			comboBox = target;
			
			// cbSize must be filled in before GetComboBoxInfo is called. The returned hwndItem is
			// the edit child that gets hooked.
			NativeMethods.COMBOBOXINFO cbi = new NativeMethods.COMBOBOXINFO();
			cbi.cbSize = Marshal.SizeOf(cbi);
            NativeMethods.GetComboBoxInfo(comboBox.Handle, ref cbi);

            // A NativeWindow holds one handle at a time, so any earlier hook is released before
            // the new edit window is assigned. Calling this again moves the hook instead of
            // stacking a second one.
            if (Handle == IntPtr.Zero)
            {
                AssignHandle(cbi.hwndItem);
            }
            else 
            {
                ReleaseHandle();
                AssignHandle(cbi.hwndItem);
            }

		}

		public void RefreshImage() 
        {
			if (comboBox != null)
            {
				UpdateImage();
				// Margins are set after the image is chosen because their width comes from the new
				// image's width.
				UpdateMargins();
			}
		}
		
		public void UpdateImage() 
        {
			int index = comboBox.SelectedIndex;
			
			// With no selection the previous image is kept, not cleared.
			if (index < 0)
            {
				return;
			}

			// render image from list
			if (comboBox.ItemImages == null || comboBox.ItemImages.Images.Count <= index)
			{
				image = null;
				return;
			}

			switch (sizeMode) {
				case ImageSizeMode.None:
					image = comboBox.ItemImages.Images[index];
					// allow max height according to ItemHeight of ComboBox
					if (image.Height > comboBox.ItemHeight ||
                        image.Width > comboBox.ItemHeight)
                    {
						// Example: with ItemHeight 16 and a 24x16 image, the width exceeds 16, so
						// a 16x16 resized bitmap is drawn. A 12x12 image is used unchanged.
						image = new Bitmap(image, comboBox.ItemHeight, comboBox.ItemHeight);
					}
                    break;
				case ImageSizeMode.Scaled:
					image = new Bitmap(comboBox.ItemImages.Images[index], 
						comboBox.ItemHeight, comboBox.ItemHeight);
					break;
				default:
					image = comboBox.ItemImages.Images[index];
					break;
			}

			// set RTL if needed
			if (IsRightToLeft()) image.RotateFlip(RotateFlipType.RotateNoneFlipX);
		}
		
		private void UpdateMargins() 
        {
            ushort left = 0, right = 0;
			if (image == null)
            {
                // clear the space
                NativeMethods.SendMessage(Handle, EM_SETMARGINS, (UIntPtr)EC_LEFTANDRIGHTMARGIN, IntPtr.Zero);
			}
            else {
				ushort offset = (ushort)comboBox.GetItemTextOffset(image.Width);
				// Only an explicit Yes or No places the margin; Inherit leaves both at zero. The
				// left margin goes in the low word of lParam and the right margin in the high
				// word.
				if (comboBox.RightToLeft == RightToLeft.Yes) right = offset;
				else if (comboBox.RightToLeft == RightToLeft.No) left = offset;
                NativeMethods.SendMessage(Handle, EM_SETMARGINS, (UIntPtr)EC_LEFTANDRIGHTMARGIN, (IntPtr)(left | (right << 16)));
			}

		}

		/// <summary>
		/// Draws the current image into the edit area, vertically centered,
		/// on the left or, for right-to-left layout, on the right.
		/// </summary>
		public void PaintImage() 
        {
			if (image != null)
            {
				Graphics g = Graphics.FromHwnd(Handle);
				int x = comboBox.GetImageGap(image.Width);
				int y = 0;

				// Example: a 20-pixel-high edit area and a 16-pixel image give y = 2. When the
				// image is as tall as the area or taller, it stays at y = 0.
				if (g.VisibleClipBounds.Height > image.Height)
				{
					y = (int)((g.VisibleClipBounds.Height - image.Height) / 2f);
				}

				if (IsRightToLeft()) {
					float right = g.VisibleClipBounds.Width - image.Width - x;
					// The rectangle is filled before drawing so transparent pixels don't show
					// whatever was painted there earlier.
					g.FillRectangle(SystemBrushes.Window, right, y, image.Width, image.Height);
					g.DrawImage(image, right, (float)y);
				}
                else {
					g.FillRectangle(SystemBrushes.Window, x, y, image.Width, image.Height);
					g.DrawImage(image, x, y);
				}

				g.Flush();
				g.Dispose();
			}
		}

		private bool IsRightToLeft() 
        {
			if (comboBox == null) return false;
			return (comboBox.RightToLeft == RightToLeft.Yes);
		}
		
		protected override void WndProc(ref Message m)
		{
			switch(m.Msg) {
				case WM_GETTEXT:
				case WM_GETTEXTLENGTH:
				case WM_PAINT:
				case WM_KEYDOWN:
				case WM_KEYUP:
				case WM_CHAR:
					// Default processing runs first because the edit control redraws its text and
					// background, which would cover the image if it were painted earlier.
					base.WndProc(ref m);
					PaintImage();
					break;
				case WM_MOUSEMOVE:
					base.WndProc(ref m);
					if (mouseDown) {
						PaintImage();
					}
					break;
				case WM_LBUTTONDOWN:
					base.WndProc(ref m);
					PaintImage();
					mouseDown = true;
					break;
				case WM_LBUTTONUP:
					base.WndProc(ref m);
					mouseDown = false;
					break;
				default:
					base.WndProc(ref m);
					break;
			}
		}

	}
}
