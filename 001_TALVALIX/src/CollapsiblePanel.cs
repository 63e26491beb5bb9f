/*
 * A user control with a clickable header that animates the control's height between a stored
 * expanded size and the header height, using a WinForms timer. It paints its own rounded border
 * and header separator line, swaps border, back color and arrow images while the header is
 * hovered, and can show a native tooltip. The header text, tooltip and unit suffix can be set
 * directly or looked up through Translation keys. The expanded state can be saved in FlagStore.
 * Setup is staged: the constructor wires events and the timer, handle creation builds the text and
 * arrow bitmaps, and OnLoad sets the first height and layout before later animation scrolls the
 * parent.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using TALVALIX.Windowing;

namespace TALVALIX
{
    public partial class CollapsiblePanel : UserControlExt
    {
        /// <summary>
        /// Handle of the native tooltip window; NativeToolTip.Show and Hide receive it by
        /// reference, so the same field carries it from show to hide.
        /// </summary>
        IntPtr tooltipHandle = IntPtr.Zero;
        private Color _borderColor = Color.CornflowerBlue;
        /// <summary>
        /// Border and resting-arrow color; assigning Color.Empty falls back to CornflowerBlue, and
        /// a change rebuilds the arrow bitmaps, which only happens once the handle exists.
        /// </summary>
        public Color BorderColor
        {
            get { return _borderColor; }
            set { if (_borderColor != value)
                {
                    _borderColor = value;
                    if (_borderColor == Color.Empty) _borderColor = Color.CornflowerBlue;
                    initiate_pictures();
                }
            }
        }
        /// <summary>
        /// Designer convention: the property is persisted only when it differs from its default.
        /// </summary>
        public bool ShouldSerializeBorderColor()
        {
            return _borderColor != Color.CornflowerBlue;
        }

        private Color _mouseOverColor = Color.DarkTurquoise;
        /// <summary>
        /// Border and arrow color used while the header is hovered; Color.Empty falls back to
        /// DarkTurquoise.
        /// </summary>
        public Color MouseOverColor
        {
            get { return _mouseOverColor; }
            set { if (_mouseOverColor != value) {
                    _mouseOverColor = value;
                    if (_mouseOverColor == Color.Empty) _mouseOverColor = Color.DarkTurquoise;
                    initiate_pictures();
                    } }
        }
        public bool ShouldSerializeMouseOverColor()
        {
            return _mouseOverColor != Color.DarkTurquoise;
        }

        private Color _mouseOverColorBack = Color.GhostWhite;
        /// <summary>
        /// BackColor applied to the whole control while the header is hovered; Color.Empty falls
        /// back to GhostWhite.
        /// </summary>
        public Color MouseOverBackColor
        {
            get { return _mouseOverColorBack; }
            set
            {
                if (_mouseOverColorBack != value) { 
                    _mouseOverColorBack = value; 
                    if (_mouseOverColorBack == Color.Empty) _mouseOverColorBack = Color.GhostWhite;
                    initiate_pictures();
                }
            }
        }
        public bool ShouldSerializeMouseOverColorBack()
        {
            return _mouseOverColorBack != Color.GhostWhite;
        }

        private int _corner = 5;
        /// <summary>
        /// Clamped to 1..25 pixels, so 0 becomes 1 and 30 becomes 25; each arc in OnPaint is twice
        /// this value.
        /// </summary>
        public int CornerRadius { get { return _corner; } set { if (value != _corner) { if (value < 1) { _corner = 1; } else if (value > 25) { _corner = 25; } else _corner = value; } } }

        private float _borderThickness = 1;
        /// <summary>
        /// Pen width for the border, clamped to 1..3.
        /// </summary>
        public float BorderThickness { get { return _borderThickness; } set { if (value != _borderThickness) { if (value < 1) { _borderThickness = 1; } else if (value > 3) { _borderThickness = 3; } else _borderThickness = value; } } }

        private int _headerSize = 26;
        /// <summary>
        /// Used as the collapsed height, the header panel height and the separator line position;
        /// the value is not checked.
        /// </summary>
        public int HeaderHeight { get { return _headerSize; } set { _headerSize = value; } }

        private bool _isExpanded = true;
        /// <summary>
        /// Flips at the start of ToggleExpanded, so during an animation it already reports the
        /// target state.
        /// </summary>
        public bool IsExpanded { get { return _isExpanded; } }

        //dynamic height of control
        public int CurrentHeight
        {
            // Target height for the current state, not the live Height while an animation runs.
            get { if (IsExpanded) return expandedSize; return _headerSize; }
        }
        private int expandedSize = 100;
        public virtual int ExpandedSize
        {
            // In design mode the getter copies Height, so a panel resized on the designer surface
            // keeps that height as its expanded size.
            get { if (DesignMode) expandedSize = Height; return expandedSize; }
            set
            {
                // Design mode applies the size immediately with no animation.
                if (DesignMode) { expandedSize = value; Height = value; return; }
                if (expandedSize == value) return;
                expandedSize = value;
                // The per-tick step depends on the expanded size, so it is recomputed first.
                update_flame_total_for_current_expanded_size();
                if (initialize_is_over)
                {
                    // Toggling twice after load keeps IsExpanded unchanged but restarts the
                    // animation. For an expanded panel, the first call steps down once, the second
                    // reverses, and the timer then grows the panel to the new size. A collapsed
                    // panel steps up once and then returns to the header height.
                    ToggleExpanded(null, null);
                    ToggleExpanded(null, null);
                }
            }
        }

        /// <summary>
        /// flame_last is the pixel step per tick; flame_total is the number of steps. With the
        /// defaults of 100 pixels and 20 steps, each tick moves 5 pixels.
        /// </summary>
        private int flame_last = 5;
        private int flame_total = 20;
        public int AnimationSteps
        {
            get { return flame_total; }
            set
            {
                if (flame_total != value)
                {
                    flame_total = value;
                    if (!DesignMode) update_flame_total_for_current_expanded_size();
                } 
            }
        }

        /// <summary>
        /// Step = expandedSize / steps, rounded up when the remainder is 5 or more. For example,
        /// 130 / 20 = 6 remainder 10, giving 7. Runs only once the handle exists.
        /// </summary>
        private void update_flame_total_for_current_expanded_size()
        {
            if (allow_resize_animation)
            {
                flame_last = expandedSize / flame_total; if (expandedSize % flame_total >= 5) flame_last++;
            }
        }

        private int flame_height = 10;
        /// <summary>
        /// Milliseconds between animation ticks; also copied into the timer by timer1_initiate.
        /// </summary>
        public int AnimationInterval
        {
            get { return flame_height; }
            set
            {
                if (flame_height != value)
                {
                    flame_height = value;
                    timer1.Interval = flame_height;
                }
            }
        }

        private bool keep_expanded;
        /// <summary>
        /// Only affects the starting state in set_up_panel_on_load; clicking the header still
        /// collapses the panel.
        /// </summary>
        public bool KeepExpanded { get { return keep_expanded; } set { keep_expanded = value; } }

        /// <summary>
        /// Whether an icon is set decides the label's left edge in update_item_positions.
        /// </summary>
        public Image Icon { get { return pictureBoxImage.Image; } set { pictureBoxImage.Image = value; } }

        /// <summary>
        /// If the label reports no font after the assignment, DefaultFont is put back.
        /// </summary>
        public Font HeaderFont { get { return label1.Font; } set { label1.Font = value; if (label1.Font == null) label1.Font = DefaultFont; } }
        public bool ShouldSerializeHeaderFont() { if (label1.Font != DefaultFont) return true; return false; }

        public Color HeaderColor { get { return label1.ForeColor; } set { label1.ForeColor = value; if (label1.ForeColor == Color.Empty) label1.ForeColor = DefaultForeColor; } }
        public bool ShouldSerializeHeaderColor() { if (label1.ForeColor != DefaultForeColor) return true; return false; }

        private string Text_2;
        /// <summary>
        /// Hides Control.Text. The value is kept in Text_2 and shown through label1. Assignments
        /// are ignored while a resource key is active, so the translation wins.
        /// </summary>
        public new string Text
        {
            get { return Text_2; }
            set
            {
                if (!text_resource_enabled || text_key == null) set_a_new_text(value);
            }
        }
        public bool ShouldSerializeText()
        {
            if (TextResourceKey == null && Text != null) return true;
            return false;
        }
        /// <summary>
        /// Empty text is stored as null. The label is written only once the handle exists; before
        /// that, initialize_my_controller replays Text_2. With Text "Speed", Unit "km/h" and Indent
        /// 2, the label shows "Speed  km/h"; with Indent 0 it shows "Speedkm/h".
        /// </summary>
        private void set_a_new_text(string new_text)
        {
            if (new_text == "") new_text = null;
            Text_2 = new_text;
            if (allow_resize_animation)
            {
                if (unit_text != null)
                {
                    if (unit_spaces == 0) label1.Text = (new_text + unit_text);
                    else label1.Text = (new_text + get_spaces() + unit_text);
                }
                else label1.Text = new_text;
            }
        }

        private bool text_resource_enabled = true;
        public bool TextResourceEnabled { get { return text_resource_enabled; } set { text_resource_enabled = value; } }

        private string text_key;
        public string TextResourceKey
        {
            get { return text_key; }
            set
            {
                // Re-applies even an unchanged key while resources are disabled. A null or empty
                // key shows the control's Name instead of a translation.
                if (text_key != value || !text_resource_enabled)
                {
                    text_key = value; if (text_key == "") text_key = null;
                    string new_text;
                    if (text_key != null) new_text = Translation.Translate(text_key, null);
                    else new_text = Name;
                    set_a_new_text(new_text);
                }
            }
        }

        private string tooltip_text;
        public string ToolTipText
        {
            get { return tooltip_text; }
            // Ignored while a tooltip resource key is active, in the same way as Text.
            set { if (!tooltip_resource_enabled || tooltip_key == null) tooltip_text = value; }
        }
        public bool ShouldSerializeToolTipText() { if (ToolTipResourceKey == null) if (ToolTipText != null) return true; return false; }

        private bool tooltip_resource_enabled = true;
        public bool ToolTipResourceEnabled { get { return tooltip_resource_enabled; } set { tooltip_resource_enabled = value; } }
        private string tooltip_key;
        public string ToolTipResourceKey
        {
            get { return tooltip_key; }
            set
            {
                // Unlike TextResourceKey, Translate is called even when the key is cleared to
                // null.
                if (tooltip_key != value || !tooltip_resource_enabled)
                { tooltip_key = value; if (tooltip_key == "") tooltip_key = null; tooltip_text = Translation.Translate(tooltip_key, null); }
            }
        }

        public event EventHandler BeforeTooltipShows;
        /// <summary>
        /// Raised only through show_tooltip, before tooltip_text is read, so a handler can change
        /// ToolTipText and the new value is the one shown.
        /// </summary>
        protected virtual void OnBeforeTooltipShows(EventArgs e)
        {
            if (BeforeTooltipShows != null) BeforeTooltipShows(this, e);
        }

        private void show_tooltip(IntPtr hwnd)
        {
            OnBeforeTooltipShows(EventArgs.Empty);
            NativeToolTip.Show(hwnd, tooltip_text, Screen.PrimaryScreen.Bounds.Width, ref tooltipHandle);
        }
        private void hide_tooltip() { NativeToolTip.Hide(ref tooltipHandle); }

        /// <summary>
        /// Hovering the control body anchors the tooltip to the control itself; the header has its
        /// own hover path in change_to_mouseover_color.
        /// </summary>
        protected override void OnMouseEnter(EventArgs e)
        {
            base.OnMouseEnter(e);
            show_tooltip(this.Handle);
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            hide_tooltip();
        }

        private string unit_text;
        public string Unit
        {
            get { return unit_text; }
            set
            {
                // Ignored while a unit resource key is active. Otherwise empty becomes null, and
                // the label is rebuilt from the stored text.
                if (use_unit_text && unit_key != null) return;
                if (unit_text != value) { unit_text = value; if (unit_text == "") unit_text = null; set_a_new_text(Text_2); }
            }
        }
        public bool ShouldSerializeUnit() { if (UnitResourceKey == null) if (Unit != null) return true; return false; }

        private bool use_unit_text = true;
        public bool UnitEnabled { get { return use_unit_text; } set { use_unit_text = value; } }

        private string unit_key;
        public string UnitResourceKey
        {
            get { return unit_key; }
            set
            {
                if (unit_key != value || !use_unit_text)
                {
                    unit_key = value;
                    if (unit_key == "") unit_key = null;
                    // Name is passed as the second argument here, whereas the text and tooltip
                    // lookups pass null.
                    unit_text = Translation.Translate(unit_key, Name);
                    set_a_new_text(Text_2);
                }
            }
        }

        private int unit_spaces;
        /// <summary>
        /// Number of spaces between the text and the unit; has no effect when no unit is set.
        /// </summary>
        public int Indent
        {
            get { return unit_spaces; }
            set
            {
                if (unit_spaces != value)
                {
                    unit_spaces = value;
                    set_a_new_text(Text_2);
                }
            }
        }
        /// <summary>
        /// Builds the gap one space per count, so 3 gives "   ".
        /// </summary>
        private string get_spaces()
        {
            string spaces = null;
            for (int i = 0; i < unit_spaces; i++)
                spaces += " ";
            return spaces;
        }

        private bool use_settings;
        public bool UseSettings { get { return use_settings; } set { use_settings = value; } }

        private bool store_globally;
        /// <summary>
        /// Passed only to ReadFlag; WriteFlag is called without it.
        /// </summary>
        public bool StoreGlobally { get { return store_globally; } set { store_globally = value; } }

        private string settings_key;
        /// <summary>
        /// Empty is stored as null, which turns off persistence in stored_expanded.
        /// </summary>
        public string SettingsKey
        {
            get { return settings_key; }
            set
            {
                settings_key = value;
                if (settings_key == "") settings_key = null;
            }
        }

        //color
        private Color mouse_et_backColor = Color.Magenta;
        /// <summary>
        /// mouse_et_backColor is the current border pen color. mouse_et_borderColor is the resting
        /// BackColor saved on hover and restored on leave; OnPaintBackground paints it outside the
        /// rounded corners. Both Magenta values are replaced in set_up_panel_on_load.
        /// </summary>
        private Color mouse_et_borderColor = Color.Magenta;
        /// <summary>
        /// Colors the current arrow bitmaps were drawn with; initiate_pictures compares them to
        /// skip redrawing.
        /// </summary>
        private Color mouse_leave_textforeColor = Color.White;
        private Color mouse_leave_headerforeColor = Color.White;

        private ExpandState expand_state;
        /// <summary>
        /// Set when the handle is created; gates text rendering, bitmap drawing and step
        /// calculation.
        /// </summary>
        private bool allow_resize_animation;
        /// <summary>
        /// Set at the end of OnLoad; gates invalidation, parent scrolling and the re-animation in
        /// ExpandedSize.
        /// </summary>
        private bool initialize_is_over;
        /// <summary>
        /// Keeps update_item_positions from running before OnLoad.
        /// </summary>
        private bool component_placement_is_done;
        /// <summary>
        /// Re-entrancy guard, because begin_animating can pump messages with Application.DoEvents,
        /// which may deliver another tick.
        /// </summary>
        private bool is_animating;
        /// <summary>
        /// Lets ToggleExpanded choose the hover or normal arrow for the new state.
        /// </summary>
        private bool hvr_isover;

        /// <summary>
        /// start/end are the expanded arrows (normal/hover); the _2 pair are the collapsed arrows.
        /// </summary>
        private Bitmap pictureBox_image_start;
        private Bitmap pictureBox_image_end;
        private Bitmap pictureBox_image_start_2;
        private Bitmap pictureBox_image_end_2;

        public CollapsiblePanel()
        {
            // ResizeRedraw is needed because the border path depends on the current size.
            SetStyle(ControlStyles.ResizeRedraw | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
            // This handles all user interface design gunk (see below).
            InitializeComponent();
            pictureBox1.Image = pictureBox_image_start;

            // Hook up the header clicks and hovering
            set_component_events();
            timer1_initiate();//initialize timer object
        }

        /// <summary>
        /// Initialisation runs before base, so handlers of HandleCreated already see the text and
        /// arrows prepared.
        /// </summary>
        protected override void OnHandleCreated(EventArgs e)
        {
            initialize_my_controller();
            base.OnHandleCreated(e);
        }

        private void initialize_my_controller()
        {
            allow_resize_animation = true; 
            SuspendLayout(); set_a_new_text(Text_2);
            initiate_pictures();
            update_flame_total_for_current_expanded_size();
            ResumeLayout(false); PerformLayout();
        }
        /// <summary>
        /// BackColor is saved as the resting color and the border pen starts in BorderColor.
        /// </summary>
        private void set_up_panel_on_load()
        {
            mouse_et_borderColor = this.BackColor;
            mouse_et_backColor = _borderColor;

            Height = expandedSize;
            if (!DesignMode)
            {
                // stored_expanded reads false unless settings persistence is active, so by default
                // a panel starts collapsed at runtime unless KeepExpanded is set.
                if (keep_expanded || stored_expanded)
                {
                    pictureBox1.Image = pictureBox_image_start; _isExpanded = true; Height = expandedSize;
                }
                else
                {
                    pictureBox1.Image = pictureBox_image_start_2; _isExpanded = false; Height = _headerSize;
                }
            }
            // From here on, resizes also lay out the header items.
            component_placement_is_done = true;
            update_item_positions();
        }

        protected override void OnResize(EventArgs e)
        {
            update_item_positions();
            base.OnResize(e);
        }
        /// <summary>
        /// initialize_is_over is set only after Load handlers run, so sizing during load neither
        /// animates nor scrolls the parent.
        /// </summary>
        protected override void OnLoad(EventArgs e) 
        { 
            SuspendLayout();
            set_up_panel_on_load(); 
            ResumeLayout(false); PerformLayout();
            base.OnLoad(e); 
            initialize_is_over = true; 
        }

        /// <summary>
        /// With a 26-pixel header, the 10-pixel arrow gets Top 1 + 16/2 = 9 and Left Width - 19.
        /// The 16-pixel icon gets Top 5 and Left 7. A 13-pixel label gets Top 6 and Left 7 + 16 + 5
        /// = 28 when an icon is set, or 7 when none is.
        /// </summary>
        private void update_item_positions()
        {
            if (!component_placement_is_done)
                return;
            headerPanel.Left = 0;
            headerPanel.Top = 0;
            headerPanel.Width = this.Width;
            headerPanel.Height = _headerSize;
            // Kept above the label and pictures so it receives the header's clicks and hover
            // events.
            headerPanel.BringToFront();
            pictureBox1.Top = 1 + (headerPanel.Height - pictureBox1.Height) / 2;
            pictureBox1.Left = headerPanel.Width - pictureBox1.Width - pictureBox1.Top;
            pictureBoxImage.Top = (headerPanel.Height - pictureBoxImage.Height) / 2;
            pictureBoxImage.Left = 2 + pictureBoxImage.Top;
            pictureBoxImage.SendToBack();
            label1.Top = (headerPanel.Height - label1.Height) / 2;
            if (pictureBoxImage.Image != null)
                label1.Left = pictureBoxImage.Left + pictureBoxImage.Width + pictureBoxImage.Top;
            else
                label1.Left = pictureBoxImage.Left;
        }

        private void set_component_events()
        {
            headerPanel.Click += new EventHandler(ToggleExpanded);
            headerPanel.MouseEnter += new EventHandler(change_to_mouseover_color);
            headerPanel.MouseLeave += new EventHandler(leave_this_control);
        }

        private void timer1_initiate()
        {
            // Interval in milliseconds, taken from AnimationInterval.
            timer1.Interval = flame_height;//how quickly it animates
            timer1.Tick += new EventHandler(animation_tick);
        }


        /// <summary>
        /// Expanding from 26 to 100 in 5-pixel steps goes 31, 36 … 96, then 101 is clamped to 100
        /// and the timer stops. Collapsing stops as soon as the new height reaches or passes the
        /// header height.
        /// </summary>
        private void animation_tick(object sender, EventArgs e)
        {
            if (is_animating) return;
            is_animating = true;
            if (expand_state == ExpandState.Expanding)
            {
                int new_height = Height + flame_last;
                if (new_height > expandedSize)
                {
                    new_height = expandedSize;
                    expand_state = ExpandState.None;
                    timer1.Enabled = false;
                    // The final step scrolls with epnd true, which pumps messages; is_animating
                    // makes any tick that re-enters return at once.
                    begin_animating(false, Parent, true);
                }
                Height = new_height;
                begin_animating(true, Parent, false);
            }
            else if (expand_state == ExpandState.Collapsing)
            {
                int new_height = Height - flame_last;
                if (new_height <= _headerSize)
                {
                    new_height = _headerSize;
                    expand_state = ExpandState.None;
                    timer1.Enabled = false;
                    begin_animating(false, Parent, true);
                }
                Height = new_height;
                begin_animating(true, Parent, false);
            }
            else
            {
                timer1.Enabled = false;
            }
            is_animating = false;
        }
        /// <summary>
        /// Does nothing before load completes. While growing, it keeps the panel in view inside a
        /// scrolling parent. A parent that is not a ScrollableControl throws on the cast, and the
        /// empty catch swallows that.
        /// </summary>
        private void begin_animating(bool update_value, Control parent, bool epnd)
        {
            if (initialize_is_over)
            {
                if (update_value) this.Invalidate();
                try
                {
                    if (parent != null)
                    {
                        ((ScrollableControl)parent).ScrollControlIntoView(this);
                        if (epnd) Application.DoEvents();
                    }
                }
                catch { }
            }
        }

        /// <summary>
        /// Restores the resting pen and back colors and the normal arrow for the current state,
        /// repainting only if something changed.
        /// </summary>
        private void leave_this_control(object sender, EventArgs e)
        {
            hvr_isover = false;
            if (mouse_et_backColor != _borderColor)
            {
                mouse_et_backColor = _borderColor;
                this.Invalidate();
            }
            if (this.BackColor != mouse_et_borderColor)
            {
                this.BackColor = mouse_et_borderColor;
                this.Invalidate();
            }
            if (!_isExpanded) pictureBox1.Image = pictureBox_image_start_2;
            else pictureBox1.Image = pictureBox_image_start;
            if (tooltip_text != null && tooltip_text.Length > 0)
                NativeToolTip.Hide(ref tooltipHandle);
        }
        /// <summary>
        /// The current BackColor must be saved before it is replaced by the hover color, since
        /// leave_this_control restores from it. Refresh repaints immediately. This path shows the
        /// tooltip on the header panel without raising BeforeTooltipShows.
        /// </summary>
        private void change_to_mouseover_color(object sender, EventArgs e)
        {
            mouse_et_borderColor = this.BackColor;
            if (mouse_et_backColor != _mouseOverColor)
            {
                mouse_et_backColor = _mouseOverColor;
                this.Invalidate();
            }
            if (this.BackColor != _mouseOverColorBack)
            {
                this.BackColor = _mouseOverColorBack;
                this.Invalidate();
            }
            if (!_isExpanded) pictureBox1.Image = pictureBox_image_end_2;
            else pictureBox1.Image = pictureBox_image_end;
            hvr_isover = true;
            this.Refresh();
            if (tooltip_text != null && tooltip_text.Length > 0)
                NativeToolTip.Show(headerPanel.Handle, tooltip_text, Screen.PrimaryScreen.Bounds.Width, ref tooltipHandle);
        }

        /// <summary>
        /// Matches EventHandler so it can serve as the header click handler; code can also call it
        /// with null arguments. The state and the stored flag change at once, and the first height
        /// step runs immediately rather than after one timer interval.
        /// </summary>
        public void ToggleExpanded(object sender, EventArgs e)
        {
            if (_isExpanded)
            {
                _isExpanded = false;
                stored_expanded = false;
                expand_state = ExpandState.Collapsing;
                timer1.Enabled = true; animation_tick(null, null);
                if (hvr_isover) pictureBox1.Image = pictureBox_image_end_2; else pictureBox1.Image = pictureBox_image_start_2;
            }
            else
            {
                _isExpanded = true;
                stored_expanded = true;
                expand_state = ExpandState.Expanding;
                timer1.Enabled = true; animation_tick(null, null);
                if (hvr_isover) pictureBox1.Image = pictureBox_image_end; else pictureBox1.Image = pictureBox_image_start;
            }
        }
        /// <summary>
        /// The border is four quarter arcs of size 2r. For Width 200 and r 5, the right arcs start
        /// at x 189 and the bottom arcs at Height - 11.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            GraphicsPath path = new GraphicsPath();
            Brush brush = new SolidBrush(mouse_et_backColor);
            Pen pen = new Pen(brush, _borderThickness);
            int arc_width = CornerRadius * 2;
            int arc_height = CornerRadius * 2;
            int left = 0;
            int right = this.Width - (arc_width + 1);
            int top = 0;
            int bottom = this.Height - (arc_height + 1);
            path.AddArc(left, top, arc_width, arc_height, 180, 90);
            path.AddArc(right, top, arc_width, arc_height, 270, 90);
            path.AddArc(right, bottom, arc_width, arc_height, 360, 90);
            path.AddArc(left, bottom, arc_width, arc_height, 90, 90);
            path.CloseAllFigures();
            // The separator is drawn only when the header line falls above the bottom corner zone.
            // At Height 100 with a 26-pixel header, 26 < 95, so it is drawn; when collapsed to 26,
            // 26 < 21 fails and it is not.
            if (top + _headerSize < this.Height - CornerRadius)
                path.AddLine(left, top + _headerSize - 1, this.Width, top + _headerSize - 1);
            SmoothingMode temp = g.SmoothingMode;
            g.SmoothingMode = SmoothingMode.AntiAlias;
            g.DrawPath(pen, path);
            g.SmoothingMode = temp;
            path.Dispose();
            brush.Dispose();
            pen.Dispose();
            base.OnPaint(e);
        }
        protected override void OnPaintBackground(PaintEventArgs e)
        {
            // Not hovered: default background.
            if (this.BackColor == mouse_et_borderColor)
            {
                base.OnPaintBackground(e);
                return;
            }
            Graphics g = e.Graphics;
            GraphicsPath path = new GraphicsPath();
            Brush outer_brush = new SolidBrush(mouse_et_borderColor);
            Brush brush = new SolidBrush(this.BackColor);
            int arc_width = CornerRadius * 2;
            int arc_height = CornerRadius * 2;
            int left = 0;
            int right = this.Width - (arc_width + 1);
            int top = 0;
            int bottom = this.Height - (arc_height + 1);
            path.AddArc(left, top, arc_width, arc_height, 180, 90);
            path.AddArc(right, top, arc_width, arc_height, 270, 90);
            path.AddArc(right, bottom, arc_width, arc_height, 360, 90);
            path.AddArc(left, bottom, arc_width, arc_height, 90, 90);
            path.CloseAllFigures();
            // While hovered, the whole rectangle is first filled with the resting color, then the
            // rounded shape with the hover BackColor, so the pixels outside the corners keep the
            // resting color.
            g.FillRectangle(outer_brush, 0, 0, this.Width, this.Height);
            SmoothingMode temp = g.SmoothingMode;
            g.SmoothingMode = SmoothingMode.AntiAlias;
            g.FillPath(brush, path);
            g.SmoothingMode = temp;
            path.Dispose();
            outer_brush.Dispose();
            brush.Dispose();
        }

        // Arrow images for the expanded and collapsed states, normal and hovered
        private void initiate_pictures()
        {
            // Skips redrawing when all four bitmaps exist and were drawn with the current border
            // and hover colors.
            if (allow_resize_animation)
            {
                if (pictureBox_image_start != null && pictureBox_image_end != null
                    && pictureBox_image_start_2 != null && pictureBox_image_end_2 != null
                    && mouse_leave_textforeColor == _borderColor && mouse_leave_headerforeColor == _mouseOverColor)
                    return;
                mouse_leave_textforeColor = _borderColor;
                mouse_leave_headerforeColor = _mouseOverColor;
                StringFormat sfFormat = new StringFormat();
                sfFormat.Alignment = StringAlignment.Center;
                sfFormat.LineAlignment = StringAlignment.Center;
                Font cFont = new Font(System.Drawing.FontFamily.GenericMonospace, 16, FontStyle.Bold, GraphicsUnit.Pixel);
                string cIcon = "»";
                // 10x10 to match the arrow PictureBox. The rotation turns the right-pointing glyph
                // to point up, which gives the expanded arrow.
                pictureBox_image_start = new Bitmap(10, 10, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
                Graphics gBmp = Graphics.FromImage(pictureBox_image_start);
                gBmp.Clear(Color.Transparent);
                gBmp.TextRenderingHint = System.Drawing.Text.TextRenderingHint.SingleBitPerPixelGridFit;
                gBmp.DrawString(cIcon, cFont, new SolidBrush(_borderColor), new RectangleF(0.5f, 0.5f, 10, 10), sfFormat);
                gBmp.Dispose();
                pictureBox_image_start.RotateFlip(RotateFlipType.Rotate270FlipNone);
                sfFormat = new StringFormat();
                sfFormat.Alignment = StringAlignment.Center;
                sfFormat.LineAlignment = StringAlignment.Center;
                cFont = new Font(System.Drawing.FontFamily.GenericMonospace, 16, FontStyle.Bold, GraphicsUnit.Pixel);
                pictureBox_image_end = new Bitmap(10, 10, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
                gBmp = Graphics.FromImage(pictureBox_image_end);
                gBmp.Clear(Color.Transparent);
                gBmp.TextRenderingHint = System.Drawing.Text.TextRenderingHint.SingleBitPerPixelGridFit;
                gBmp.DrawString(cIcon, cFont, new SolidBrush(_mouseOverColor), new RectangleF(0.5f, 0.5f, 10, 10), sfFormat);
                gBmp.Dispose();
                pictureBox_image_end.RotateFlip(RotateFlipType.Rotate270FlipNone);
                // The collapsed variants are clones mirrored vertically, so they point the
                // opposite way from the expanded arrows.
                pictureBox_image_start_2 = (Bitmap)pictureBox_image_start.Clone();
                pictureBox_image_start_2.RotateFlip(RotateFlipType.Rotate180FlipX);
                pictureBox_image_end_2 = (Bitmap)pictureBox_image_end.Clone();
                pictureBox_image_end_2.RotateFlip(RotateFlipType.Rotate180FlipX);
            }
        }

        /// <summary>
        /// Persists only when UseSettings is on, SettingsKey is set and AppLauncher.MainProcess
        /// exists; otherwise it reads false and writes are dropped.
        /// </summary>
        private bool stored_expanded
        {
            get
            {
                if (use_settings && settings_key != null && AppLauncher.MainProcess != null)
                    return Backend.Connection.Accessors.FlagStore.ReadFlag(settings_key, store_globally);
                return false;
            }
            set
            {
                if (use_settings && settings_key != null && AppLauncher.MainProcess != null)
                    Backend.Connection.Accessors.FlagStore.WriteFlag(settings_key, value);
            }
        }

        /// <summary>
        /// None makes the next tick stop the timer.
        /// </summary>
        private enum ExpandState { None, Collapsing, Expanding }
    }
}
