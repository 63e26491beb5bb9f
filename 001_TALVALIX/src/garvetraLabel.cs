/*
 * A Label that keeps its displayed text in its own field and, once the window handle exists,
 * writes it to the base text with an optional unit suffix. Text, tool tip and unit can each come
 * from a key passed to Translation.Translate. While translation is on, a key blocks direct
 * assignment of the plain value. Another control set as AnchorControl is moved next to this label
 * whenever the label moves or resizes. When the mouse enters, the label raises BeforeTooltipShows
 * and opens a native tool tip, and it hides the tool tip when the mouse leaves.
 */
using System;
using System.Windows.Forms;

namespace TALVALIX
{
  public class garvetraLabel : Label
  {
    private bool translateText = true;
    /// <summary>
    /// The getter returns the stored text without unit or spacing. The setter is ignored while
    /// translation is on and a key is set, so a plain value cannot replace the translated text.
    /// </summary>
    public new string Text { get => text; set { if (!translateText || textKey == null) SetText(value); } }
    public bool ShouldSerializeText() => TextKey == null && Text != null;   
    private string text;
    /// <summary>
    /// Turns an empty string into null. Before the handle exists only the field changes, and
    /// Initialize later pushes it to the base text. Example: value "12", Spacing 2 and Unit "kg"
    /// show "12  kg"; with no unit the value is shown alone.
    /// </summary>
    private void SetText(string value)
    {
      if (value == "") value = null;
      text = value;
      if (handleCreated)
        if(unit == null) base.Text = value;
        else if (spacing != 0) base.Text = value + GetSpacing() + unit;
        else base.Text = value + unit;
    }

    public bool TranslateText { get => translateText; set => translateText = value; }    
    public string TextKey
    {
      get => textKey;
      set
      {
        // When translation is off, assigning the same key again still reapplies it, so the text
        // can be refreshed on demand.
        if (textKey != value  ||  !translateText)
        {
          textKey = value;
          if (textKey == "") textKey = null;
          // An empty key is stored as null before the text is rebuilt.
          SetText(textKey != null ? Translation.Translate(textKey, null) : Name);
        }
      }
    }

    private string textKey;


    /// <summary>
    /// A direct value is kept only when translation is off or no key is set.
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
          if (toolTipTextKey == "") toolTipTextKey = null;
          // Translate is called with the key even when it has just been cleared to null, and its
          // result replaces the previous tool tip text.
          toolTipText = Translation.Translate(toolTipTextKey, null);
        }
      }
    }
    
    private string toolTipText;
    private string toolTipTextKey;
    private IntPtr tooltipHandle = IntPtr.Zero;
    
    public enum TooltipPlacement { Left, Right, Above, Below }
    private TooltipPlacement placement = TooltipPlacement.Right;
    
    public TooltipPlacement Placement { get => placement; set { if (placement != value) { placement = value; UpdatePosition(); } } }
    public int OffsetX { get => offsetX; set { if (offsetX != value) { offsetX = value; UpdatePosition(); } } }
    public int OffsetY { get => offsetY; set { if (offsetY != value) { offsetY = value; UpdatePosition(); } } }

    public Control AnchorControl
    {
      get => anchorControl;
      set
      {
        if (value != this)
          if (anchorControl != value) { anchorControl = value; UpdatePosition(); }
      }
    }


    private int offsetX, offsetY;
    private Control anchorControl;
    
    
    /// <summary>
    /// Moves AnchorControl relative to this label, and does nothing until the handle exists or
    /// while no anchor is set. Left and Above subtract the anchor's own size, so its far edge sits
    /// at the offset from this label. Example: Left 10, Width 50, OffsetX 4 and placement Right put
    /// the anchor at x 64. A placement value outside the enum falls through to Left.
    /// </summary>
    private void UpdatePosition()
    {
      int x = default, y = default;
      if (handleCreated)
      {
        if (anchorControl != null)
        {
          switch (placement)
          {
            default:
            case TooltipPlacement.Left:
              x = Left - anchorControl.Width - offsetX;
              y = Top + offsetY;
              break;

            case TooltipPlacement.Right:
              x = Left + Width + offsetX;
              y = Top + offsetY;
              break;

            case TooltipPlacement.Above:
              x = Left + offsetX;
              y = Top - anchorControl.Height - offsetY;
              break;

            case TooltipPlacement.Below:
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

    public string Unit
    {
      get => unit;
      set
      {
        // While units are enabled and a UnitFormat is set, a direct Unit is ignored. With units
        // disabled, any new value is accepted. Each accepted change re-runs SetText so the shown
        // suffix updates.
        if (unitEnabled)
        {
          if (unitFormat == null && unit != value) { unit = value; if (unit == "") unit = null; SetText(text); }
        }
        else if (unit != value) { unit = value; if (unit == "") unit = null; SetText(text); }
      }
    }

    public bool ShouldSerializeUnit() => UnitFormat == null && Unit != null;   

    private bool unitEnabled = true;
    public bool UnitEnabled { get => unitEnabled; set => unitEnabled = value; }

    public string UnitFormat
    {
      get => unitFormat;
      set
      {
        // With units disabled, the format is reapplied even when it has not changed. The unit
        // becomes the translation of the format, and the text is rebuilt with it.
        if (unitFormat != value || !unitEnabled)
        {
          unitFormat = value;
          if (unitFormat == "") unitFormat = null;
          unit = Translation.Translate(unitFormat, Name);
          SetText(text);
        }
      }
    }

    public int Spacing { get => spacing; set { if (spacing != value) { spacing = value; SetText(text); } } }

    private string unit;
    private string unitFormat;
    private int spacing;
    
    /// <summary>
    /// Builds a string of Spacing blanks. For zero or a negative count the loop does not run and
    /// null is returned, which string concatenation treats as empty.
    /// </summary>
    private string GetSpacing()
    {
      string spaces = null;
      for (int i = default; i < spacing; i++)
        spaces += " ";
      return spaces;
    }


    /// <summary>
    /// Hides the base Name from the property grid and from code using this type. Inside this class
    /// Name always reads null, and ShouldSerializeName keeps it out of designer code.
    /// </summary>
    [System.ComponentModel.Browsable(false)] public new string Name => null;

    public virtual bool ShouldSerializeName() => false;


    public garvetraLabel()
    {
      SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint, true);

    }

    /// <summary>
    /// Initialize runs before the base handler, so the base text and the anchor position are set
    /// before HandleCreated subscribers see the control.
    /// </summary>
    protected override void OnHandleCreated(EventArgs e) { Initialize(); base.OnHandleCreated(e); }

    private void Initialize()
    {
      handleCreated = true;
      SuspendLayout();
      SetText(text);
      UpdatePosition();
      ResumeLayout(false);
      PerformLayout();
    }
    private bool handleCreated;

    /// <summary>
    /// Subscribers are added and removed with a compare-exchange loop. The combined delegate is
    /// stored only if the field still holds the value it was built from; otherwise the loop retries
    /// with the newer value, so concurrent changes are not lost.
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
    
    /// <summary>
    /// The tool tip text is read after this call, so a handler that changes ToolTipText changes
    /// what is shown.
    /// </summary>
    protected virtual void OnBeforeTooltipShows(EventArgs e) { if (beforeTooltipShows != null) beforeTooltipShows(this, e); }
    
    private bool showTooltip = true;
    /// <summary>False: the label shows no tooltip when the mouse is over it.</summary>
    public bool ShowTooltip { get => showTooltip; set => showTooltip = value; }
    /// <summary>
    /// Passes the tool tip text, the primary screen's width and the stored handle by reference to
    /// the native helper.
    /// </summary>
    private void ShowTooltipWindow(IntPtr hwnd) { OnBeforeTooltipShows(EventArgs.Empty); Windowing.NativeToolTip.Show(hwnd, toolTipText, Screen.PrimaryScreen.Bounds.Width, ref tooltipHandle); }
    private void HideTooltip() => Windowing.NativeToolTip.Hide(ref tooltipHandle);
    
    protected override void OnMouseEnter(EventArgs e) { base.OnMouseEnter(e); if (showTooltip) ShowTooltipWindow(Handle); }
    protected override void OnMouseLeave(EventArgs e) { base.OnMouseLeave(e); HideTooltip(); }
    private EventHandler beforeTooltipShows;

    // Mono measures an autosized label on one line; with a maximum width it wraps the text, as Windows Forms does
    public override System.Drawing.Size GetPreferredSize(System.Drawing.Size proposedSize)
    {
      System.Drawing.Size size = base.GetPreferredSize(proposedSize);
      // Returns the base size unchanged unless AutoSize is on, a maximum width is set and the base
      // width reaches it. Example: MaximumSize.Width 200 with a horizontal padding of 4 measures
      // the text wrapped in 196 pixels. The result is 200 wide and as tall as the wrapped lines
      // plus the vertical padding.
      if (!AutoSize || MaximumSize.Width <= 0 || size.Width < MaximumSize.Width) return size;
      int width = MaximumSize.Width - Padding.Horizontal;
      return new System.Drawing.Size(MaximumSize.Width, TextRenderer.MeasureText(base.Text, Font, new System.Drawing.Size(width, int.MaxValue), TextFormatFlags.WordBreak).Height + Padding.Vertical);
    }
  }
}
