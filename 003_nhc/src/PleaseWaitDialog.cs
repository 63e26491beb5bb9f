/*
 * Shows a small "please wait" window and defines the owner-drawn panel it is built on.
 * PleaseWaitDialog lays out its controls in InitializeComponent, then sets its icon, localized
 * caption and product title, applies a native window style, and starts a timer whose every tick
 * pumps pending window messages with Application.DoEvents; the timer is stopped when the form
 * closes. RoundedPanel is a user-painted Panel that can draw a rounded outline and rounded
 * background fill, draw an extra image, swap to a hover back color, and show a native tooltip on
 * mouse enter. Once its handle exists, it also keeps a target control placed beside itself
 * whenever it moves or resizes.
 */
#pragma warning disable
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;

namespace SOLVAVIA
{
    /// <summary>
    /// Wait window; its controls are built in InitializeComponent, and the timer keeps message
    /// processing going while the window is open.
    /// </summary>
    public class PleaseWaitDialog
		:
		FormBase
	{
		private RoundedPanel
			borderPanel;

		private TALVALIX.garvetraPictureBox
			logoPicture;

		private TALVALIX.garvetraLabel
			titleLink;

		private TALVALIX.garvetraLabel
			loadingLink;

		private Timer
			refreshTimer;

		private System.ComponentModel.IContainer
			components = null;

		public PleaseWaitDialog()
			:
		base()
		{
			// Must run first, because the lines below use titleLink and refreshTimer, which are
			// null until InitializeComponent creates them.
			this.InitializeComponent();
            this.Icon
                = HardwareControlForm.AppIcon;
            // Replaces the "PleaseWait" caption that InitializeComponent assigns.
            Text
                = Lang.GetText
                    ("TEXT_PLEASE_WAIT");
            this.titleLink.Text
                = Lang.ProductInfo.Title;

            // Reading Handle forces the window handle to be created here if it does not exist yet.
            TALVALIX.Windowing.WindowHost.ApplyWindowStyle(this.Handle, true);

            // No Interval is set, so the WinForms Timer default applies; the timer is owned by
            // components and is released in Dispose.
            this.refreshTimer.Tick 
                += new EventHandler
                    (this.RefreshTimer_Tick);
            refreshTimer.Enabled
                = true;
		}

		private void RefreshTimer_Tick(object sender, System.EventArgs e)
		{
        	System.Windows.Forms.Application.DoEvents();
		}

		/// <summary>
		/// Stops the timer before the base closing logic, so no further tick calls DoEvents while
		/// the form is closing.
		/// </summary>
		protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
		{
			this.refreshTimer.Enabled 
				= false;
			base.OnClosing(e);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Places borderPanel at the origin with 8 px of right and bottom padding, the logo at
		/// (12,12), and both text lines at x = 70. The suspend and BeginInit calls are paired with
		/// the resume and EndInit calls at the end.
		/// </summary>
		private void InitializeComponent()
		{
			this.components
				= new System.ComponentModel.Container();
			this.refreshTimer
			    = new System.Windows.Forms.Timer
                (
                    this.components
                );
			this.borderPanel
				= new RoundedPanel();
			this.logoPicture
				= new TALVALIX.garvetraPictureBox();
			this.titleLink
				= new TALVALIX.garvetraLabel();
			this.loadingLink
				= new TALVALIX.garvetraLabel();
			this.borderPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.
				logoPicture)).BeginInit();
			this.SuspendLayout();
			// 
			// borderPanel
			// 
			this.borderPanel.AutoSize
				= true;
			this.borderPanel.AutoSizeMode 
				= AutoSizeMode.GrowAndShrink;
			this.borderPanel.Controls.Add(this.logoPicture);
			this.borderPanel.Controls.Add(this.titleLink);
			this.borderPanel.Controls.Add(this.loadingLink);
			this.borderPanel.Location 
				= new System.Drawing.Point(0, 0);
			this.borderPanel.Padding
				= new Padding(0, 0, 8, 8);
			this.borderPanel.Size 
				= new System.Drawing.Size(467, 71);
			this.borderPanel.TabIndex 
				= 11;
			this.borderPanel.UseWaitCursor 
				= true;
			// 
			// logoPicture
			// 
			this.logoPicture.Image 
				= nhcImages.nhc_logo2;
			this.logoPicture.Location 
				= new System.Drawing.Point(12, 12);
			this.logoPicture.Size 
				= new System.Drawing.Size(48, 48);
			this.logoPicture.SizeMode 
				= PictureBoxSizeMode.AutoSize;
			this.logoPicture.TabIndex 
				= 12;
			this.logoPicture.TabStop 
				=    false;
			this.logoPicture.ToolTipTextKey
				= "ACPI_CONTROL_SYSTEM_SETUP_INFO";
			this.logoPicture.UseWaitCursor 
				= true;
			// 
			// titleLink
			// 
			this.titleLink.AutoSize 
				= true;
			this.titleLink.Font 
				= new System.Drawing.Font
				(
					"Verdana", 
					8.25f, 
					System.Drawing.FontStyle.Bold | 
					System.Drawing.FontStyle.Underline, 
					System.Drawing.GraphicsUnit.Point, 
					(byte)(0)
				);
			this.titleLink.ForeColor 
				= System.Drawing.Color.CornflowerBlue;
			this.titleLink.Location
				= new System.Drawing.Point(70, 17);
			this.titleLink.Size 
				= new System.Drawing.Size(27, 13);
			this.titleLink.TabIndex 
				= 11;
			this.titleLink.Text 
				= ". . .";
			this.titleLink.UseWaitCursor 
				= true;
			// 
			// loadingLink
			// 
			this.loadingLink.AutoSize 
				= true;
            this.loadingLink.Font 
				= new System.Drawing.Font
				(
					"Verdana", 
					8.25f, 
					System.Drawing.FontStyle.Bold, 
					System.Drawing.GraphicsUnit.Point, 
					((byte)(0))
				);
			this.loadingLink.ForeColor 
				= System.Drawing.Color.MediumTurquoise;
			this.loadingLink.Location 
				= new System.Drawing.Point(70, 40);
			this.loadingLink.Size 
				= new System.Drawing.Size(386, 13);
			this.loadingLink.TabIndex 
				= 10;
			this.loadingLink.TextKey
				= "NHC_PLEASE_WAIT_LOADING";
			this.loadingLink.UseWaitCursor 
				= true;
			// 
			// PleaseWaitDialog
			// 
			this.AutoScaleDimensions 
				= new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode 
				= AutoScaleMode.Font;
			this.AutoSize 
				= true;
			this.AutoSizeMode 
				= AutoSizeMode.GrowAndShrink;
			this.BackColor 
				= System.Drawing.Color.White;
			this.ClientSize 
				= new System.Drawing.Size(475, 77);
			this.Controls.Add(this.borderPanel);
			this.FormBorderStyle 
				= FormBorderStyle.FixedSingle;
			this.ShowInTaskbar 
				= false;
			this.StartPosition 
				= FormStartPosition.CenterScreen;
			this.Text 
				= "PleaseWait";
			this.borderPanel.ResumeLayout(false);
			this.borderPanel.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.
				logoPicture)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
    }

    public class RoundedPanel
		:
		Panel
	{
		/// <summary>
		/// When true, OnPaint draws an outline and OnPaintBackground may fill a rounded shape.
		/// </summary>
		private bool
			rounded;

		private Color
			borderColor
				= Color.Black;

		private bool
			hoverEffect;

		private Color
			hoverBackColor
				= Color.LightGray;

		/// <summary>
		/// BackColor saved on mouse enter and restored on leave; OnPaintBackground also compares
		/// BackColor against it.
		/// </summary>
		private Color
			normalBackColor
				= Color.White;

		private bool
			showBorder;

		private int
			cornerRadius
				= 5;

		private float
			borderWidth
				= 1f;

		private Image
			customImage;

		private Point
			customImageLocation
				= Point.Empty;

		private string
			toolTipText;

		/// <summary>
		/// Native tooltip handle, zero until shown; it is passed by ref to both Show and Hide.
		/// </summary>
		private nint
			toolTipHandle
				= System.IntPtr.Zero;

		private bool
			translateToolTip = true;

		private string
		    toolTipTextKey = null;

		private AnchorSide
			placement
				= AnchorSide.Right;

		private int
			horizontalOffset;

		private int
			verticalOffset;

		private Control
			targetControl;

		/// <summary>
		/// Set only in InitializePosition; until then, repositioning and image invalidation are
		/// skipped.
		/// </summary>
		private bool
			handleCreated;

		/// <summary>
		/// Turning rounding on clears BorderStyle so the standard border does not overlap the
		/// custom outline; turning it off leaves BorderStyle as it is.
		/// </summary>
		public bool Rounded
		{
			get
			{
				return this.rounded;
			}
			set
			{
				if (this.rounded != value)
				{
					this.rounded = value;
					if (this.rounded)
					{
						this.BorderStyle 
							= BorderStyle.None;
					}
					this.Invalidate();
				}
			}
		}

		/// <summary>
		/// Does not invalidate, so a new color appears on the next repaint.
		/// </summary>
		public Color BorderColor
		{
			get
			{
				return this.borderColor;
			}
			set
			{
				this.borderColor = value;
			}
		}

		/// <summary>
		/// The designer writes the value only when it differs from the Black default.
		/// </summary>
		public bool ShouldSerializeBorderColor()
		{
			return this.borderColor != Color.Black;
		}

		public bool HoverEffect
		{
			get
			{
				return this.hoverEffect;
			}
			set
			{
				this.hoverEffect = value;
			}
		}

		public Color HoverBackColor
		{
			get
			{
				return this.hoverBackColor;
			}
			set
			{
				this.hoverBackColor = value;
			}
		}

		public bool ShouldSerializeOnMouseEnterBackColor()
		{
			return this.hoverBackColor != Color.LightGray;
		}

		public bool ShowBorder
		{
			get
			{
				return this.showBorder;
			}
			set
			{
				this.showBorder = value;
			}
		}

		/// <summary>
		/// Clamps to 1..25, so 40 becomes 25 and 0 becomes 1. The setter does not repaint.
		/// </summary>
		public int CornerRadius
		{
			get
			{
				return this.cornerRadius;
			}
			set
			{
				if (value != this.cornerRadius)
				{
				    if(value > 25)
                    {
                        this.cornerRadius = 25;
                    }
				    else if (value < 1)
					{
						this.cornerRadius 
							= 1;
					}
					else
					{
						this.cornerRadius 
							= value;
					}
				}
			}
		}

		/// <summary>
		/// Clamps to 1..3, so 0.5 becomes 1 and 4 becomes 3.
		/// </summary>
		public float BorderWidth
		{
			get
			{
				return this.borderWidth;
			}
			set
			{
                if (value != this.borderWidth)
				{
					if (value > 3f)
					{
						this.borderWidth 
							= 3f;
					}
					else if (value < 1f)
					{
						this.borderWidth 
							= 1f;
					}
					else
					{
						this.borderWidth 
							= value;
					}
				}
			}
		}

		/// <summary>
		/// Repaints only after the handle exists; before that, the first paint picks up the image.
		/// </summary>
		public Image CustomImage
		{
			get
			{
				return this.customImage;
			}
			set
			{
				if (this.customImage != value)
				{
					this.customImage 
						= value;
					if (this.handleCreated)
					{
						this.Invalidate();
					}
				}
			}
		}

		public Point CustomImageLocation
		{
			get
			{
				return this.customImageLocation;
			}
			set
			{
				if (this.customImageLocation != value)
				{
					this.customImageLocation 
						= value;
					if (this.handleCreated)
					{
						this.Invalidate();
					}
				}
			}
		}

		public bool ShouldSerializeCustomImagelocation()
		{
			return this.customImageLocation != Point.Empty;
		}

		/// <summary>
		/// While translation is on and a key is set, assignments are ignored so that the key's text
		/// stays in place.
		/// </summary>
		public string ToolTipText
		{
			get
			{
				return this.toolTipText;
			}
			set
			{
				if (!translateToolTip)
                {
                    this.toolTipText
                        = value;
                    return;
                }
				if (toolTipTextKey == null)
				{
					this.toolTipText
						= value;
				}
			}
		}

		public bool ShouldSerializeToolTipText()
		{
			return this.ToolTipTextKey == null && this.ToolTipText != null;
		}

		public bool TranslateToolTip
		{
			get
			{
				return translateToolTip;
			}
			set
			{
				this.translateToolTip = value;
			}
		}

		
		/// <summary>
		/// An empty key is stored as null, and the text is reloaded through Lang.GetText. With
		/// translation off, the setter reruns even when the value is unchanged.
		/// </summary>
		public string ToolTipTextKey
		{
            get
			{
				return toolTipTextKey;
			}
			set
			{
				if (this.toolTipTextKey != value || !this.translateToolTip)
				{
					this.toolTipTextKey  
						= value;
					if (toolTipTextKey == "")
					{
						toolTipTextKey = 
							null;
					}
					this.toolTipText 
						= Lang.GetText(toolTipTextKey, null);
				}
			}
		}

		/// <summary>
		/// Raised just before the native tooltip is shown, and before toolTipText is read, so a
		/// handler can change ToolTipText for this showing.
		/// </summary>
		public event EventHandler BeforeTooltipShow;

		protected virtual void OnBeforeTooltipShows
			(EventArgs e)
		{
			if (this.BeforeTooltipShow != null)
			{
				this.BeforeTooltipShow
					(this, e);
			}
		}


		private void ShowToolTip(nint handle)
		{
			this.OnBeforeTooltipShows(EventArgs.Empty);
			// toolTipHandle is passed by ref, so the helper can update the handle that HideToolTip
			// later uses.
			TALVALIX.Windowing.NativeToolTip.Show
			(
				handle, 
				this.toolTipText, 
				Screen.PrimaryScreen.Bounds.Width, 
				ref this.toolTipHandle
			);
		}

		private void HideToolTip()
		{
			TALVALIX.Windowing.NativeToolTip.Hide(ref toolTipHandle);
		}

		/// <summary>
		/// Saves the current color as normal only when it is not already the hover color, so
		/// entering twice does not lose the normal color. The tooltip is shown even when
		/// hoverEffect is off.
		/// </summary>
		protected override void OnMouseEnter
			(EventArgs e)
		{
			base.OnMouseEnter(e);
			if (this.hoverEffect)
			{
				if (this.BackColor != this.hoverBackColor)
				{
					this.normalBackColor 
						= this.BackColor;
					this.BackColor 
						= hoverBackColor;
				}
			}
			this.ShowToolTip(this.Handle);
		}

		/// <summary>
		/// Puts back the color saved in OnMouseEnter and hides the tooltip.
		/// </summary>
		protected override void OnMouseLeave
			(EventArgs e)
		{
			base.OnMouseLeave(e);
			if (this.hoverEffect)
			{
				if (this.BackColor != 
					this.normalBackColor)
				{
                    BackColor
                        = this.normalBackColor;
				}
			}
			this.HideToolTip();
		}

		public AnchorSide Placement
		{
			get
			{
				return this.placement;
			}
			set
			{
				if (this.placement != value)
				{
					this.placement
						= value;
					this.UpdateTargetPosition();
				}
			}
		}

		public int HorizontalOffset
		{
			get
			{
				return this.horizontalOffset;
			}
			set
			{
				if (this.horizontalOffset != value)
				{
					this.horizontalOffset 
						= value;
					this.UpdateTargetPosition();
				}
			}
		}

		public int VerticalOffset
		{
			get
			{
				return this.verticalOffset;
			}
			set
			{
				if (this.verticalOffset != value)
				{
					this.verticalOffset 
						= value;
					this.UpdateTargetPosition();
				}
			}
		}

		public Control TargetControl
		{
			get
			{
				return this.targetControl;
			}
			set
			{
				if (value != this)
				{
					if (this.targetControl != value)
					{
						this.targetControl 
							= value;
						this.UpdateTargetPosition();
					}
				}
			}
		}

		/// <summary>
		/// Computes from this panel's Left/Top (parent coordinates) and writes to the target's
		/// Left/Top. Example with Left 100, Top 50, Width 200, Height 40 and offsets (5,3): Right
		/// gives (305,53), Bottom gives (105,93), Top with target height 20 gives (105,27), and
		/// Left with target width 30 gives (65,53). Positive offsets push the target away from the
		/// panel on the Top and Left sides.
		/// </summary>
		private void UpdateTargetPosition()
		{
			if (this.handleCreated)
			{
				int num;
				int num2;
				
				if (this.targetControl != null)
				{
				    
                    switch(placement)
                    {
                        case AnchorSide.Bottom:
                        {
                            num 
                            	= this.Left + this.horizontalOffset;
                            num2 
                            	= this.Top + this.Height + this.verticalOffset;
                        }
                        break;
                        case AnchorSide.Right:
                        {
                            num
                            	= this.Left + this.Width + this.horizontalOffset;
                            num2 
                            	= this.Top + this.verticalOffset;
                        }
                        break;
                        case AnchorSide.Top:
                        {
                            num 
                            	= this.Left + this.horizontalOffset;
                            num2 
                            	= this.Top - this.targetControl.Height - this.verticalOffset;
                        }
                        break;
                        // Any value not listed in AnchorSide falls here and is handled like Left.
                        case AnchorSide.Left:
                        default:
                        {
                            num 
                            	= this.Left - this.targetControl.Width - this.horizontalOffset;
                            num2 
                            	= this.Top + this.verticalOffset;
                        }
                        break;
                    }
					this.targetControl.Left 
						= num;
					this.targetControl.Top 
						= num2;
				}
			}
		}

		/// <summary>
		/// Keeps the target following when this panel moves or resizes.
		/// </summary>
		protected override void OnMove
			(EventArgs e)
		{
			base.OnMove(e);
			this.UpdateTargetPosition();
		}

		protected override void OnResize
			(EventArgs e)
		{
			base.OnResize(e);
			this.UpdateTargetPosition();
		}

		/// <summary>
		/// Hidden from the property grid and always null.
		/// </summary>
		[Browsable(false)]
		public string DesignerText
		{
			get
			{
				return null;
			}
		}

		/// <summary>
		/// Keeps the designer from writing Name for this control.
		/// </summary>
		public virtual bool ShouldSerializeName()
		{
			return false;
		}

		/// <summary>
		/// User painting, painting only in WM_PAINT and double buffering let OnPaint and
		/// OnPaintBackground draw everything with less flicker.
		/// </summary>
		public RoundedPanel()
		{
		    this.SetStyle
            (
                ControlStyles.OptimizedDoubleBuffer,
                true
            );
		    this.SetStyle
            (
                ControlStyles.AllPaintingInWmPaint, 
                true
            );
		    this.SetStyle
            (
                ControlStyles.UserPaint, 
                true
            );
		}

		/// <summary>
		/// Sets handleCreated before the base raises HandleCreated, so subscribers already see the
		/// target positioned.
		/// </summary>
		protected override void OnHandleCreated(EventArgs e)
		{
			this.InitializePosition();
			base.OnHandleCreated(e);
		}

		private void InitializePosition()
		{
			this.handleCreated 
				= true;
			this.SuspendLayout();
			this.UpdateTargetPosition();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		/// <summary>
		/// The corner arcs depend on Width and Height, so a rounded panel repaints fully on every
		/// resize.
		/// </summary>
		protected override void OnSizeChanged
			(EventArgs e)
		{
			if (this.rounded)
			{
				this.Invalidate();
			}
			base.OnSizeChanged(e);
		}

		/// <summary>
		/// Rounded with showBorder: four arcs of size 2·CornerRadius. With radius 5, width 100 and
		/// height 40, the arcs are 10×10 at x 0 and 89 and y 0 and 29, swept from 180°, 270°, 360°
		/// and 90°; CloseAllFigures joins them. The -1 keeps the right and bottom edges inside the
		/// client area. Rounded without showBorder draws a plain rectangle. The custom image is
		/// drawn last, unscaled, on top.
		/// </summary>
		protected override void OnPaint
			(PaintEventArgs e)
		{
			base.OnPaint(e);

			if (this.rounded)
			{
				if (this.showBorder)
				{
					Graphics graphics
						= e.Graphics;
					graphics.SmoothingMode
						= System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
					System.Drawing.Drawing2D.GraphicsPath path
						= new System.Drawing.Drawing2D.GraphicsPath();
					Brush brush
						= new SolidBrush(this.borderColor);
					Pen pen
						= new Pen(brush, this.borderWidth);
					int num
						= this.CornerRadius * 2;
					int num2
						= this.CornerRadius * 2;
					int num3
						= 0;
					int num4
						= this.Width - (num + 1);
					int num5
						= 0;
					int num6
						= this.Height - (num2 + 1);
					path.AddArc(num3, num5, num, num2, 180f, 90f);
					path.AddArc(num4, num5, num, num2, 270f, 90f);
					path.AddArc(num4, num6, num, num2, 360f, 90f);
					path.AddArc(num3, num6, num, num2, 90f, 90f);
					path.CloseAllFigures();
					System.Drawing.Drawing2D.SmoothingMode smoothingMode
						= graphics.SmoothingMode;
					graphics.SmoothingMode
						= System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
					graphics.DrawPath(pen, path);
					graphics.SmoothingMode
						= smoothingMode;
					path.Dispose();
					brush.Dispose();
					pen.Dispose();
				}
				else
				{
	                System.Windows.Forms.ControlPaint.DrawBorder
	                (
	                    e.Graphics, 
	                    this.ClientRectangle, 
	                    this.borderColor, 
	                    System.Windows.Forms.ButtonBorderStyle.Solid
	                );
				}
			}
			if (this.customImage != null)
			{
				e.Graphics.DrawImageUnscaled(this.customImage, this.customImageLocation);
			}
		}

		/// <summary>
		/// Uses the base fill unless the panel is rounded, shows a border, and BackColor differs
		/// from normalBackColor (for example, while the hover color is applied). In that case it
		/// paints the whole area in normalBackColor, then fills the rounded shape (the same
		/// geometry as OnPaint) with BackColor, so the current color shows only inside the outline.
		/// </summary>
		protected override void OnPaintBackground
			(PaintEventArgs e)
		{
			if (!this.rounded 
				|| !this.showBorder 
				|| this.BackColor == this.normalBackColor)
			{
				base.OnPaintBackground(e);
			}
			else
			{
				Graphics graphics 
					= e.Graphics;
				System.Drawing.Drawing2D.GraphicsPath graphicsPath
					= new System.Drawing.Drawing2D.GraphicsPath();
				Brush brush 
					= new SolidBrush(this.normalBackColor);
				Brush brush2 
					= new SolidBrush(this.BackColor);
				int num 
					= this.CornerRadius * 2;
				int num2 
					= this.CornerRadius * 2;
				int num3 
					= 0;
				int num4 
					= this.Width - (num + 1);
				int num5
					= 0;
				int num6 
					= this.Height - (num2 + 1);
				graphicsPath.AddArc(num3, num5, num, num2, 180f, 90f);
				graphicsPath.AddArc(num4, num5, num, num2, 270f, 90f);
				graphicsPath.AddArc(num4, num6, num, num2, 360f, 90f);
				graphicsPath.AddArc(num3, num6, num, num2, 90f, 90f);
				graphicsPath.CloseAllFigures();
				graphics.FillRectangle(brush, 0, 0, this.Width, this.Height);
				System.Drawing.Drawing2D.SmoothingMode smoothingMode
					= graphics.SmoothingMode;
				graphics.SmoothingMode
					= System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
				graphics.FillPath(brush2, graphicsPath);
				graphics.SmoothingMode
					= smoothingMode;
				graphicsPath.Dispose();
				brush.Dispose();
				brush2.Dispose();
			}
		}

		/// <summary>
		/// Returning the current display location keeps the panel from scrolling when a child gets
		/// focus.
		/// </summary>
		protected override Point ScrollToControl
			(Control activeControl)
		{
			return this.DisplayRectangle.Location;
		}

		/// <summary>
		/// Side of this panel where UpdateTargetPosition places the target control.
		/// </summary>
		public enum AnchorSide
		{
			Left = 0,
			Right = 1,
			Top = 2,
			Bottom = 3,
		}
    }
}
