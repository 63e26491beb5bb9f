/*
 * A PictureBox with an optional self-drawn solid border and a hover effect that swaps the back
 * color on mouse enter and restores it on leave. It also shows a native tool tip on mouse enter,
 * after raising BeforeTooltipShows. Like the label, it places another control, its AnchorControl,
 * to one side of itself when it moves, resizes or gets its handle. UpdatePosition is internal so a
 * containing control can ask for a fresh placement. Tool tip text can be set directly or from a
 * key passed to Translation.Translate.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace TALVALIX
{
  public class garvetraPictureBox : PictureBox
  {
    public bool HasBorder
    {
      get => hasBorder;
      set
      {
        // Turning the border on also sets BorderStyle to None, so only the drawn border shows.
        // Either change invalidates the control to repaint it. Turning the border off leaves
        // BorderStyle as it is.
        if (hasBorder != value)
        {
          if (hasBorder = value)
          {
            if (BorderStyle != BorderStyle.None)
              BorderStyle = BorderStyle.None;
          }

          Invalidate();
        }
      }
    }

    public Color BorderColor { get => borderColor; set => borderColor = value; }

    /// <summary>
    /// The designer writes the color only when it differs from the default black; the hover color
    /// below follows the same rule with light gray.
    /// </summary>
    public bool ShouldSerializeBorderColor() => borderColor != Color.Black;
    private Color borderColor = Color.Black;

    public bool HoverEffect { get => hoverEffect; set => hoverEffect = value; }
    
    public Color OnMouseEnterBackColor { get => onMouseEnterBackColor; set => onMouseEnterBackColor = value; }

    public bool ShouldSerializeOnMouseEnterBackColor() => onMouseEnterBackColor != Color.LightGray;

    public enum HoverPlacement { Left, Right, Above, Below }

    public HoverPlacement Placement { get => placement; set { if (placement != value) { placement = value; UpdatePosition(); } } }
    public int OffsetX { get => offsetX; set { if (offsetX != value) { offsetX = value; UpdatePosition(); } } }
    public int OffsetY { get => offsetY; set { if (offsetY != value) { offsetY = value; UpdatePosition(); } } }

    public Control  AnchorControl
    {
      get => anchorControl;
      set
      {
        if (value != this)
          if (anchorControl != value) { anchorControl = value; UpdatePosition(); }
      }
    }



    private HoverPlacement placement = HoverPlacement.Right;
    private int offsetX, offsetY;
    private Control anchorControl;
    
    /// <summary>
    /// Uses the same placement rules as the label. Example: Left 2, Top 2, Width 16, OffsetX 2,
    /// OffsetY 1 and placement Right move the anchor to (20, 3). Nothing happens before the handle
    /// exists or while no anchor is set.
    /// </summary>
    internal void UpdatePosition()
    {
      int x = default, y = default;
      if (handleCreated)
      {
        if (anchorControl != null)
        {
          switch (placement)
          {
            default:
            case HoverPlacement.Left:
              x = Left - anchorControl.Width - offsetX;
              y = Top + offsetY;
              break;

            case HoverPlacement.Right:
              x = Left + Width + offsetX;
              y = Top + offsetY;
              break;

            case HoverPlacement.Above:
              x = Left + offsetX;
              y = Top - anchorControl.Height - offsetY;
              break;

            case HoverPlacement.Below:
              x = Left + offsetX;
              y = Top + Height + offsetY;
              break;
          }

          anchorControl.Left = x;
          anchorControl.Top = y;
        }
      }
    }
    protected override void OnMove(EventArgs e) { base.OnMove(e); UpdatePosition(); }
    protected override void OnResize(EventArgs e) { base.OnResize(e); UpdatePosition(); }

    /// <summary>
    /// Direct values are dropped while translation is on and a key is set.
    /// </summary>
    public string ToolTipText { get => toolTipText; set { if (!translateToolTipText) toolTipText = value; else if (toolTipTextKey == null) toolTipText = value; } }
    public bool ShouldSerializeToolTipText() => ToolTipTextKey == null && ToolTipText != null;

    private bool translateToolTipText = true;
    public bool TranslateToolTipText { get => translateToolTipText; set => translateToolTipText = value; }
    public string ToolTipTextKey
    {
      get => toolTipTextKey;
      set
      {
        if (toolTipTextKey != value  ||  !translateToolTipText)
        {
          toolTipTextKey = value;
          // An empty key is stored as null. Translate is then called with the key, and its result
          // replaces the tool tip text.
          if (toolTipTextKey == "") toolTipTextKey = null;
          toolTipText = Translation.Translate(toolTipTextKey, null);
        }
      }
    }
    
    private string toolTipText;
    private string toolTipTextKey;
    private IntPtr tooltipHandle = IntPtr.Zero;
    
    /// <summary>
    /// Uses a compare-exchange retry loop, so concurrent subscribe or unsubscribe calls do not
    /// overwrite each other's delegate list.
    /// </summary>
    public event EventHandler BeforeTooltipShows
    {
      add
      {
        EventHandler current = beforeTooltipShows;
        EventHandler previous;
        do
        {
          previous = current;
          EventHandler combined = (EventHandler)Delegate.Combine(previous, value);
          current = System.Threading.Interlocked.CompareExchange(ref (beforeTooltipShows), combined, previous);
        } while (current != previous);
      }
      remove
      {
        EventHandler current = beforeTooltipShows;
        EventHandler previous;
        do
        {
          previous = current;
          EventHandler combined = (EventHandler)Delegate.Remove(previous, value);
          current = System.Threading.Interlocked.CompareExchange(ref (beforeTooltipShows), combined, previous);
        } while (current != previous);
      }
    }
    
    protected virtual void OnBeforeTooltipShows(EventArgs e) { if (beforeTooltipShows != null) beforeTooltipShows(this, e); }

    /// <summary>
    /// Raises BeforeTooltipShows first, so handlers can change the text that is read afterwards.
    /// </summary>
    private void ShowTooltip(IntPtr hwnd) { OnBeforeTooltipShows(EventArgs.Empty); Windowing.NativeToolTip.Show(hwnd, toolTipText, Screen.PrimaryScreen.Bounds.Width, ref tooltipHandle); }
    private void HideTooltip() => Windowing.NativeToolTip.Hide(ref tooltipHandle);

    /// <summary>
    /// The original color is saved only when the current color differs from the hover color. A
    /// second enter without a leave therefore does not save the hover color as the original. The
    /// tool tip is shown whether or not HoverEffect is on.
    /// </summary>
    protected override void OnMouseEnter(EventArgs e)
    {
      base.OnMouseEnter(e);
      if (hoverEffect)
      {
        if (BackColor != onMouseEnterBackColor)
        {
          originalBackColor = BackColor;
          BackColor = onMouseEnterBackColor;
        }
      }
      ShowTooltip(Handle);
    }

    protected override void OnMouseLeave(EventArgs e)
    {
      base.OnMouseLeave(e);
      // Restores the saved color, which is White until a first enter has recorded the real one.
      if (hoverEffect)
      {
        if (BackColor != originalBackColor)
          BackColor = originalBackColor;
      }   
      HideTooltip();
    }


    [System.ComponentModel.Browsable(false)] public new string Name => null;

    public virtual bool ShouldSerializeName() => false;


    protected override void OnHandleCreated(EventArgs e) { Initialize(); base.OnHandleCreated(e); }

    private void Initialize()
    {
      handleCreated = true;
      SuspendLayout();
      UpdatePosition();
      ResumeLayout(false);
      PerformLayout();
    }
    private EventHandler beforeTooltipShows;
    private bool handleCreated;

    /// <summary>
    /// The border follows ClientRectangle, so a size change repaints the whole control to draw the
    /// border at the new edges.
    /// </summary>
    protected override void OnSizeChanged(EventArgs e)
    {
      if (hasBorder) Invalidate();
      base.OnSizeChanged(e);
    }

    /// <summary>
    /// A one-pixel border is drawn first. For thicknesses above 1, a second border of that width is
    /// drawn over it on every side.
    /// </summary>
    protected override void OnPaint(PaintEventArgs e)
    {
      base.OnPaint(e);
      if (hasBorder) ControlPaint.DrawBorder(e.Graphics, ClientRectangle, borderColor, ButtonBorderStyle.Solid);
      if (hasBorder && borderLinesThickness > 1) ControlPaint.DrawBorder(e.Graphics, ClientRectangle, borderColor, borderLinesThickness, ButtonBorderStyle.Solid, borderColor, borderLinesThickness, ButtonBorderStyle.Solid, borderColor, borderLinesThickness, ButtonBorderStyle.Solid, borderColor, borderLinesThickness, ButtonBorderStyle.Solid);
    }
    private bool hasBorder;

    // the border's line width (HasBorder) and the margin of the mouse area around the picture (kept for the designer)
    public int BorderLinesThickness { get => borderLinesThickness; set { if (borderLinesThickness != value) { borderLinesThickness = value; Invalidate(); } } }
    private int borderLinesThickness = 1;
    public int MouseAreaMargin { get; set; }

    private bool hoverEffect;
    private Color onMouseEnterBackColor = Color.LightGray;

    private Color originalBackColor = Color.White;
  }
}
