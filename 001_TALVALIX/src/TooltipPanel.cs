/*
 * A WinForms panel that can draw its own flat border, square or with rounded corners, switch to a
 * hover background while the mouse is over it, draw one image unscaled at a set point, and show a
 * native tooltip while hovered. Mouse enter saves the back color, applies the hover color, raises
 * BeforeTooltipShow and then shows the tooltip. Mouse leave restores the color and hides the
 * tooltip. A separate TargetControl is kept beside the panel according to Placement and the two
 * offsets. Its position is recomputed on move, on resize and when those settings change, but only
 * once the handle exists. The tooltip text is either set directly or looked up through Translation
 * from the Tooltips name.
 */
namespace TALVALIX
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Windows.Forms;

    public class TooltipPanel : Panel
    {
        private bool _showBorder = false;
        private Color _borderColor = Color.Black;
        private bool _showMouseEnterBackColor = false;
        private Color _onmouseenterBackColor = Color.LightGray;
        /// <summary>
        /// Back color saved on mouse enter and restored on leave; OnPaintBackground compares
        /// BackColor against it to decide whether to paint the rounded fill.
        /// </summary>
        private Color _bkColorOriginal = Color.White;
        private bool _roundedCorners = false;
        private int _borderRadius = 5;
        private float _borderSize = 1F;
        private Image _image;
        private Point _backgroundImageLocation = Point.Empty;
        /// <summary>
        /// Passed by reference to both NativeToolTip.Show and Hide, so whatever Show stores here is
        /// what Hide receives.
        /// </summary>
        private IntPtr _tooltip = IntPtr.Zero;
        /// <summary>
        /// When true (the default), a Tooltips name takes precedence and blocks direct ToolTipText
        /// assignment.
        /// </summary>
        private bool _tool = true;
        private string _tooltipsname;
        private string _tooltiptext = null;
        private int _borderPositionXpadding = 0;
        private int _borderPositionYpadding = 0;
        private Control _borderPositionControl;
        /// <summary>
        /// Stays false until the handle is created; it gates repositioning and image invalidation,
        /// so setters applied during initialization cause no visual work.
        /// </summary>
        private bool _init;
        public bool FlatBorder
        {
            get { return _showBorder; }
            set
            {
                if (_showBorder != value)
                {
                    _showBorder = value;
                    // Turning the custom border on clears the standard border so the two don't
                    // overlap; turning it off leaves BorderStyle as it is.
                    if (_showBorder) this.BorderStyle = System.Windows.Forms.BorderStyle.None;
                    Invalidate();
                }
            }
        }
        public Color BorderColor
        {
            get { return _borderColor; }
            set { _borderColor = value; }
        }
        /// <summary>
        /// Lets the designer persist BorderColor only when it differs from the Black default.
        /// </summary>
        public bool ShouldSerializeBorderColor() => _borderColor != Color.Black;
        public bool HoverEnabled
        {
            get { return _showMouseEnterBackColor; }
            set { _showMouseEnterBackColor = value; }
        }
        public Color HoverBackColor
        {
            get { return _onmouseenterBackColor; }
            set { _onmouseenterBackColor = value; }
        }
        public bool ShouldSerializeOnMouseEnterBackColor() => _onmouseenterBackColor != Color.LightGray;
        public bool RoundedCorners
        {
            get { return _roundedCorners; }
            set { _roundedCorners = value; }
        }
        public int CornerRadius
        {
            get { return _borderRadius; }
            set
            {
                // Values are clamped to 1..25, so 40 stores 25 and 0 or -3 stores 1. The clamp
                // runs only when the value differs from the current radius.
                if (value != _borderRadius)
                {
                    if (value > 25)
                        _borderRadius = 25;
                    else if (value < 1)
                        _borderRadius = 1;
                    else
                        _borderRadius = value;
                }
            }
        }
        public Image Image
        {
            get
            {
                return _image;
            }
            set
            {
                // Compares references, so assigning the same Image object again doesn't repaint
                // even if its pixels changed.
                if (!object.ReferenceEquals(_image, value))
                {
                    _image = value;
                    if (_init) Invalidate();
                }
            }
        }
        public Point ImageLocation
        {
            get { return _backgroundImageLocation; }
            set
            {
                if (_backgroundImageLocation != value)
                {
                    _backgroundImageLocation = value;
                    if (_init) this.Invalidate();
                }
            }
        }
        public bool ShouldSerializeCustomImagelocation() => _backgroundImageLocation != Point.Empty;
        public float BorderWidth
        {
            get { return _borderSize; }
            set
            {
                if (value != _borderSize)
                {
                    // Clamped to 1..3: 0.5 becomes 1, 4 becomes 3 and 2.5 stays. A NaN fails the
                    // first comparison and becomes 3.
                    if (value <= 3f)
                    {
                        if (value >= 1F)
                            _borderSize = value;
                        else
                            _borderSize = (1F);
                    }
                    else
                        _borderSize = (3F);
                }
            }
        }
        public string ToolTipText
        {
            get { return _tooltiptext; }
            set
            {
                // With ForceToolTipTextOnChildrenControls on, direct text is accepted only while
                // no Tooltips name is set, so translated text isn't overwritten; with it off,
                // every assignment is kept.
                if (_tool)
                {
                    if (null == _tooltipsname)
                    {
                        _tooltiptext = value;
                    }
                }
                else _tooltiptext = value;
            }
        }
        /// <summary>
        /// True only when no Tooltips name is set and the text is non-null, so text produced by
        /// translation is not written out separately.
        /// </summary>
        public bool ShouldSerializeToolTipText()
        {
            if (null == this.Tooltips)
            {
                if (null == this.ToolTipText)
                    return false;
                else
                    return true;
            }
            else
                return false;
        }
        public bool ForceToolTipTextOnChildrenControls
        {
            get { return _tool; }
            set { _tool = value; }
        }
        public string Tooltips
        {
            get { return _tooltipsname; }
            set
            {
                // When _tool is off, even an unchanged name is re-applied, so the lookup replaces
                // any text assigned directly through ToolTipText.
                if (_tooltipsname != value || !_tool)
                {
                    _tooltipsname = value;
                    // An empty name becomes null before the lookup; the comparison above still
                    // runs on the raw value.
                    if ("" == _tooltipsname)
                    { _tooltipsname = null; }
                    // The text is overwritten with the lookup result every time this branch runs,
                    // including for a null name.
                    _tooltiptext = Translation.Translate(_tooltipsname, null);
                }
            }
        }
        [Browsable(false)]
        public string Tooltip
        {
            get { return null; }
        }

        /// <summary>
        /// Keeps the designer from persisting the Name property.
        /// </summary>
        public virtual bool ShouldSerializeName() => false;
        public event EventHandler BeforeTooltipShow;
        protected virtual void OnBeforeTooltipShows(EventArgs e)
        {
            if (BeforeTooltipShow != null)
            {
                BeforeTooltipShow(this, e);
            }
        }
        private void CreateWindow(IntPtr hwndParent)
        {
            // The event is raised before _tooltiptext is read, so a handler that changes the text
            // through ToolTipText or Tooltips affects what is shown.
            OnBeforeTooltipShows(EventArgs.Empty);
            Windowing.NativeToolTip.Show(hwndParent, _tooltiptext, System.Windows.Forms.Screen.PrimaryScreen.Bounds.Width, ref _tooltip);
        }
        private void DestroyWindow()
        {
            Windowing.NativeToolTip.Hide(ref _tooltip);
        }
        protected override void OnMouseEnter(EventArgs e)
        {
            base.OnMouseEnter(e);
            // The while/break pair acts as a single if. Skipping when the hover color is already
            // applied keeps a second enter from saving the hover color as the original.
            while (_showMouseEnterBackColor)
            {
                if (BackColor == _onmouseenterBackColor) break;
                _bkColorOriginal = BackColor;
                BackColor = _onmouseenterBackColor;
                break;
            }
            // The tooltip is shown whether or not hover coloring is enabled.
            CreateWindow(Handle);
        }
        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            // Restores only when hover coloring is on and the color differs from the saved one.
            while (_showMouseEnterBackColor)
            {
                if (BackColor == _bkColorOriginal) break;
                BackColor = _bkColorOriginal;
                break;
            }
            DestroyWindow();
        }
        /// <summary>
        /// Default placement is Right.
        /// </summary>
        private TooltipPlacement _borderPosition = TooltipPlacement.Right;
        public TooltipPlacement Placement
        {
            get { return _borderPosition; }
            set
            {
                if (_borderPosition != value)
                {
                    _borderPosition = value;
                    UpdateBorderPosition();
                }
            }
        }
        public int HorizontalOffset
        {
            get
            {
                return _borderPositionXpadding;
            }

            set
            {
                if (_borderPositionXpadding != value)
                {
                    _borderPositionXpadding = value;
                    UpdateBorderPosition();
                }
            }
        }
        public int VerticalOffset
        {
            get
            {
                return _borderPositionYpadding;
            }

            set
            {
                if (_borderPositionYpadding != value)
                {
                    _borderPositionYpadding = value;
                    UpdateBorderPosition();
                }
            }
        }
        public Control TargetControl
        {
            get { return _borderPositionControl; }
            set
            {
                // Assigning the panel itself is ignored. A new target is repositioned at once,
                // while the previous target stays where it was.
                if (value != this)
                {
                    if (_borderPositionControl != value)
                    {
                        _borderPositionControl = value;
                        UpdateBorderPosition();
                    }
                }
            }
        }
        private void UpdateBorderPosition()
        {
            // Does nothing before handle creation; InitialSetup calls this again once _init is
            // set.
            if (_init)
            {
                int posX;
                int posY;
                if (_borderPositionControl != null)
                {
                    // Offsets push the target away from the panel on the placement side. With the
                    // panel at Left 100, Top 200, Width 50, Height 40, offsets 5 and 4 and a 30x20
                    // target: Right gives (155,204), Below (105,244), Above (105,176) and Left
                    // (65,204).
                    switch (_borderPosition)
                    {
                        // Handles Left and also None, so None places the target on the left rather
                        // than leaving it untouched.
                        default:
                            posX = this.Left - _borderPositionControl.Width - HorizontalOffset;
                            posY = this.Top + VerticalOffset;
                            break;
                        case TooltipPlacement.Right:
                            posX = this.Left + this.Width + HorizontalOffset;
                            posY = this.Top + VerticalOffset;
                            break;
                        case TooltipPlacement.Above:
                            posX = this.Left + HorizontalOffset;
                            posY = this.Top - _borderPositionControl.Height - VerticalOffset;
                            break;
                        case TooltipPlacement.Below:
                            posX = this.Left + HorizontalOffset;
                            posY = this.Top + this.Height + VerticalOffset;
                            break;
                    }
                    // The values are in the panel's parent coordinates and are assigned directly
                    // to the target's Left and Top.
                    _borderPositionControl.Left = posX;
                    _borderPositionControl.Top = posY;
                }
            }
        }
        /// <summary>
        /// Moving or resizing the panel brings the target along with it.
        /// </summary>
        protected override void OnMove(EventArgs e)
        {
            base.OnMove(e);
            UpdateBorderPosition();
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            UpdateBorderPosition();
        }

        #region Constructor

        public TooltipPanel()
        {
            // User painting with double buffering and all painting done in WM_PAINT reduces
            // flicker from the custom background and border drawing.
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint, true);
        }
        #endregion

        #region Methods

        protected override void OnHandleCreated(EventArgs e)
        {
            // Setup runs before the base handler, so the target is already positioned when
            // HandleCreated subscribers run.
            InitialSetup();
            base.OnHandleCreated(e);
        }

        private void InitialSetup()
        {
            // Must be set first, otherwise UpdateBorderPosition returns without doing anything.
            _init = true;
            this.SuspendLayout();
            UpdateBorderPosition();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        protected override void OnSizeChanged(EventArgs e)
        {
            // A border drawn at the old size would be left stale, so the whole control is
            // repainted.
            if (_showBorder) Invalidate();
            base.OnSizeChanged(e);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            Graphics graph;
            GraphicsPath graphicspath;
            Brush brush;
            Pen pen;
            int width;
            int height;
            int rightwidth;
            int bottomwidth;
            int leftwidth;
            int topheight;
            SmoothingMode oldsmoothmode;

            if (_showBorder)
            {
                // Rounded mode strokes a path with BorderWidth. Square mode uses
                // ControlPaint.DrawBorder on the client rectangle, which doesn't use BorderWidth.
                if (_roundedCorners)
                {
                    graph = e.Graphics;
                    graph.SmoothingMode = SmoothingMode.AntiAlias; //Give the border a smooth look
                    graphicspath = new GraphicsPath();
                    brush = new SolidBrush(_borderColor);
                    pen = new Pen(brush, _borderSize);

                    // Each corner arc sits in a square whose side is twice the radius. The right
                    // and bottom squares start at size minus (diameter + 1) so they end on the
                    // last pixel: Width 100 and radius 5 give a right square from x=89 to 99.
                    width = CornerRadius * 2;
                    height = CornerRadius * 2;
                    leftwidth = 0;
                    rightwidth = Width - (width + 1);
                    topheight = 0;
                    bottomwidth = Height - (height + 1);

                    // Arcs go clockwise from the top-left (180°) through top-right, bottom-right
                    // and bottom-left; CloseAllFigures joins them with straight edges into one
                    // outline.
                    graphicspath.AddArc(leftwidth, topheight, width, height, 180F, 90F);
                    graphicspath.AddArc(rightwidth, topheight, width, height, 270F, 90F);
                    graphicspath.AddArc(rightwidth, bottomwidth, width, height, 360F, 90F);
                    graphicspath.AddArc(leftwidth, bottomwidth, width, height, 90F, 90F);
                    graphicspath.CloseAllFigures();

                    oldsmoothmode = graph.SmoothingMode;
                    graph.SmoothingMode = SmoothingMode.AntiAlias;
                    graph.DrawPath(pen, graphicspath);
                    graph.SmoothingMode = oldsmoothmode;

                    // The path, brush and pen are created on every paint and disposed here.
                    graphicspath.Dispose();
                    brush.Dispose();
                    pen.Dispose();
                }
                else
                    System.Windows.Forms.ControlPaint.DrawBorder(e.Graphics, this.ClientRectangle, _borderColor, System.Windows.Forms.ButtonBorderStyle.Solid);
            }

            // The image is drawn after the border, so it can cover it; it is drawn at its natural
            // size and isn't clipped to the rounded shape.
            if (_image == null)
                return;

            e.Graphics.DrawImageUnscaled(_image, _backgroundImageLocation);
        }

        protected override void OnPaintBackground(PaintEventArgs e)
        {
            Graphics graph;
            GraphicsPath graphicspath;
            Brush brush, brush2;

            int width;
            int height;
            int rightwidth;
            int bottomwidth;
            int leftwidth;
            int topheight;
            SmoothingMode oldsmoothmode;

            // The rounded fill is used only when the border is rounded and BackColor differs from
            // the saved original, as while hovering; otherwise the standard background painting
            // runs.
            if (!_showBorder || !_roundedCorners || BackColor == _bkColorOriginal)
            {
                base.OnPaintBackground(e);
                return;
            }

            graph = e.Graphics;
            graphicspath = new GraphicsPath();
            brush = new SolidBrush(_bkColorOriginal);
            brush2 = new SolidBrush(BackColor);

            width = CornerRadius * 2;
            height = CornerRadius * 2;
            leftwidth = 0;
            rightwidth = Width - (width + 1);
            topheight = 0;
            bottomwidth = Height - (height + 1);

            graphicspath.AddArc(leftwidth, topheight, width, height, 180F, 90F);
            graphicspath.AddArc(rightwidth, topheight, width, height, 270F, 90F);
            graphicspath.AddArc(rightwidth, bottomwidth, width, height, 360F, 90F);
            graphicspath.AddArc(leftwidth, bottomwidth, width, height, 90F, 90F);
            graphicspath.CloseAllFigures();

            // The full rectangle is first painted with the saved original color, so the corners
            // outside the curve keep that color while the rounded interior gets the current
            // BackColor.
            graph.FillRectangle(brush, 0, 0, Width, Height);

            oldsmoothmode = graph.SmoothingMode;
            graph.SmoothingMode = SmoothingMode.AntiAlias;
            graph.FillPath(brush2, graphicspath);
            graph.SmoothingMode = oldsmoothmode;

            graphicspath.Dispose();
            brush.Dispose();
            brush2.Dispose();
        }
        protected override System.Drawing.Point ScrollToControl(Control activeControl)
        {
            // Returning the current display location keeps the panel from auto-scrolling to a
            // child control when it receives focus.
            return this.DisplayRectangle.Location;
        }
        #endregion

        /// <summary>
        /// Only Right, Above and Below have their own cases in UpdateBorderPosition; None and Left
        /// share the default branch.
        /// </summary>
        public enum TooltipPlacement : int
        {
            None = 0,
            Right = 1,
            Above = 2,
            Below = 3,
            Left = 4,
        }
    }
}
