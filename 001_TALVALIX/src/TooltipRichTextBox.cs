/*
 * A rich text box with localized text, a native tooltip on hover, an optional anchor control kept
 * beside the box, redraw suspension and colored appending. Text and tooltip can come from resource
 * keys passed through Translation.Translate, and in resource mode a set key blocks plain Text and
 * ToolTipText assignments. The anchor control is repositioned on move and resize, but only once
 * the handle exists. SuspendRedraw and ResumeRedraw pair around bulk updates.
 */
using System;
using System.Drawing;
using System.Drawing.Design;
using System.ComponentModel;
using System.Security.Permissions;
using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace TALVALIX
{
	public class TooltipRichTextBox : RichTextBox {

		#region Text property fix

		public new string Text {
			get { return base.Text; }
			// In resource mode a set resource key wins and plain assignments are ignored;
			// otherwise the value goes straight to the base text.
			set { if (!use_sText || text_resource == null) set__text (value); }
		}
		
		public bool ShouldSerializeText ()
		{
			return this.sTextResource == null && this.Text != null;
		}

		private void set__text (string s) { base.Text = s; }
		#endregion
		#region Language Support
		private bool use_sText = true;
		public bool ResourceMode {
			get { return use_sText; }
			set { use_sText = value; }
		}

		private string text_resource;
		public string sTextResource	{
			get { return text_resource; }
			set {
				// The unchanged-key shortcut applies only in resource mode; outside it, setting
				// the same key translates it again.
				if (text_resource == value && use_sText) return;
				text_resource = value;
				// An empty key counts as no key. With no key the text is set from Name, which in
				// this class always returns null.
				if (text_resource == "") text_resource = null;
				if (text_resource != null)
					set__text (Translation.Translate (text_resource, null));
				else
					set__text (Name);
			}
		}
		
		[Browsable (false)]
		public new string Name { get { return null; } }

		public virtual bool ShouldSerializeName ()
		{
			return false;
		}
		#endregion

		#region Dangling ToolTip implementation
		private string tooltip_text;
		private string tooltip_resource;
		public string ToolTipText {
			get { return tooltip_text; }
			set { if (!DesignMode_ToolTip || tooltip_resource == null) tooltip_text = value; }
		}
		public bool ShouldSerializeToolTipText ()
		{
			return this.ToolTipResource == null && this.ToolTipText != null;
		}
		private bool DesignMode_ToolTip = true;
		public bool ToolTipMode {
			get { return DesignMode_ToolTip; }
			set { DesignMode_ToolTip = value; }
		}
		public string ToolTipResource {
			get { return tooltip_resource; }
			set {
				if (tooltip_resource == value && DesignMode_ToolTip) return;
				tooltip_resource = value;
				if (tooltip_resource == "") tooltip_resource = null;
				// The text is replaced by the key's translation on every change, including when
				// the key is cleared to null.
				tooltip_text = Translation.Translate (tooltip_resource, null);
			}
		}
		public event EventHandler BeforeTooltipShows;

		protected virtual void OnBeforeTooltipShows (EventArgs e)
		{
			if (BeforeTooltipShows != null)
				BeforeTooltipShows (this, e);
		}

		IntPtr tooltip_window = IntPtr.Zero;

		void ShowOurTooltip (IntPtr hWnd)
		{
			// Raised first so handlers can update ToolTipText before it is read.
			OnBeforeTooltipShows (EventArgs.Empty);
			// tooltip_window is passed by ref so Show and Hide share the same native tooltip
			// handle across calls.
			Windowing.NativeToolTip.Show(hWnd, ToolTipText, Screen.PrimaryScreen.Bounds.Width, ref tooltip_window);
		}

		private void HideOurTooltip ()
		{
			Windowing.NativeToolTip.Hide(ref tooltip_window);
		}

		protected override void OnMouseEnter (EventArgs e)
		{
			base.OnMouseEnter (e);
			ShowOurTooltip (Handle);
		}
		protected override void OnMouseLeave (EventArgs e)
		{
			base.OnMouseLeave (e);
			HideOurTooltip ();
		}
		#endregion
		#region Dangling Tooltip Window support
		public enum TooltipPlacement : int {
			Automatic = 0,
			Right = 1,
			Left = 2,
			Below = 3
		}
		TooltipPlacement toolTipSide = TooltipPlacement.Right;
		int toolTipXOffset = 0, toolTipYOffset = 0;
		Control toolTipControl;

		public TooltipPlacement Placement {
			get { return toolTipSide; }
			set {
				if (toolTipSide != value) {
					toolTipSide = value;
					AlignToolTip ();
				}
			}
		}

		public int HorizontalOffset {
			get { return toolTipXOffset; }
			set {
				if (toolTipXOffset != value) {
					toolTipXOffset = value;
					AlignToolTip ();
				}
			}
		}

		public int VerticalOffset {
			get { return toolTipYOffset; }
			set {
				if (toolTipYOffset != value) {
					toolTipYOffset = value;
					AlignToolTip ();
				}
			}
		}

		public Control AnchorControl {
			get { return toolTipControl; }
			set {
				// Assigning the box as its own anchor is ignored.
				if (value != this) {
					if (toolTipControl != value) {
						 toolTipControl = value;
						 AlignToolTip ();
					}
				}
			}
		}
		/// <summary>
		/// Places the anchor control in parent coordinates. For example, Right with Left 10, Width
		/// 100 and HorizontalOffset 5 puts it at x 115. Left and Automatic place it left of the box
		/// by its own width plus the offset. Nothing moves before the handle is created or when
		/// there is no anchor.
		/// </summary>
		void AlignToolTip ()
		{
			int toolTip_Left, toolTip_Top;
			if (install_tooltip) {
				if (toolTipControl != null) {
					switch (toolTipSide) {

					case TooltipPlacement.Right:
						toolTip_Left = this.Left + this.Width + toolTipXOffset;
						toolTip_Top = this.Top + toolTipYOffset;
						break;


					case TooltipPlacement.Left:
						toolTip_Left = this.Left - toolTipControl.Width - toolTipXOffset;
						toolTip_Top = this.Top + toolTipYOffset;
						break;


					case TooltipPlacement.Below:
						toolTip_Left = this.Left + toolTipXOffset;
						toolTip_Top = this.Top + this.Height + toolTipYOffset;
						break;
		

					default:
						toolTip_Left = this.Left - toolTipControl.Width - toolTipXOffset;
						toolTip_Top = this.Top + toolTipYOffset;
						break;

					}
					toolTipControl.Left = toolTip_Left;
					toolTipControl.Top = toolTip_Top;	
				}
			}
		}
		private bool install_tooltip = false;

		protected override void OnHandleCreated (EventArgs e)
		{
			// Alignment is enabled here; property changes made earlier only stored their values,
			// so the anchor is placed now.
			Install__tooltip ();
			base.OnHandleCreated (e);
		}

		void Install__tooltip ()
		{
			install_tooltip = true;
			SuspendLayout ();
			AlignToolTip ();
			ResumeLayout (false);
			PerformLayout ();
		}
		protected override void OnMove (EventArgs e)
		{
			base.OnMove (e);
			AlignToolTip ();
		}

		protected override void OnResize (EventArgs e)
		{
			base.OnResize (e);
			AlignToolTip ();
		}
		#endregion

		#region Redraw suspension and formatted text
		private IntPtr eventMask = IntPtr.Zero;

		public TooltipRichTextBox()
		{
			SetStyle(ControlStyles.OptimizedDoubleBuffer,true);
			SetStyle(ControlStyles.AllPaintingInWmPaint, true);
		}

		public void SuspendRedraw()
		{
			if (!updatingPaint)
			{
				updatingPaint = true;
				// A saved mask means an earlier suspend was never resumed, so that one is resumed
				// before the mask is read again.
				if(eventMask != IntPtr.Zero)
				{
					ResumeRedraw();
				}
				// wParam 0 turns redraw off; ResumeRedraw sends 1 to turn it back on.
				NativeMethods.SendMessage(Handle, ControL_EVENT_UPDATE_DISABLE, UIntPtr.Zero, IntPtr.Zero);
				eventMask = NativeMethods.SendMessage(Handle, EM_GETEVENTMASK, UIntPtr.Zero, IntPtr.Zero);
				updatingPaint = false;
			}
		}

		public void ResumeRedraw()
		{
			if (!resumingPainting)
			{
				resumingPainting = true;
				// Restores the saved event mask before redraw is re-enabled, then clears it so a
				// later SuspendRedraw sees nothing pending. Invalidate repaints whatever changed
				// while suspended.
				NativeMethods.SendMessage(Handle, EM_SETEVENTMASK, UIntPtr.Zero, eventMask);
				NativeMethods.SendMessage(Handle, ControL_EVENT_UPDATE_DISABLE, (UIntPtr)1, IntPtr.Zero);
				eventMask = IntPtr.Zero;
				resumingPainting = false;
				this.Invalidate();
			}
		}

		public void AppendFormatted(string text, Color color)
		{
			this.AppendFormatted(text, color, this.Font);
		}

		public void AppendFormatted(string text, Color color, FontStyle aFontStyle)
		{
			this.AppendFormatted(text, color, new Font(this.Font, aFontStyle));
		}

		public void AppendFormatted(string text, Color color, Font aFont)
		{
			// The length before appending marks where the new run starts. For example, 12 existing
			// characters plus "abc" selects from 12 for 3 characters.
			int n = this.TextLength;
			this.AppendText(text);
			
			int len = this.TextLength - n;

			this.Select(n, len);
			this.SelectionColor 	= color;
			this.SelectionFont 	= aFont;
			// Mono: the caret back at the end, else the next AppendText's line end shifts this run one character.
			this.Select(this.TextLength, 0);
		}

		private const int ControL_EVENT_UPDATE_DISABLE = 0xB;
		private const int EM_GETEVENTMASK	= 0x043B;
		private const int EM_SETEVENTMASK	= 0x0445;
		private bool updatingPaint	 = false;
		private bool resumingPainting	 = false;
		#endregion

	} // public class TooltipRichTextBox
} // namespace TALVALIX
