/*
 * A composite control made of a garvetraPictureBox icon and a garvetraLabel; the picture box
 * places the label beside itself through its AnchorControl. Mouse enter and leave on the control
 * or either child switch the background to a hover color and back. A border in
 * BorderColorMouseOver is painted while that hover color is showing. Clicks on either child are
 * re-raised as this control's Click. While Locked, hover changes are skipped and both children
 * show a hand cursor.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace TALVALIX
{
  internal class garvetraTooltip : UserControl
  {
    public garvetraPictureBox PictureBox => pictureBox;
    public garvetraLabel Label => label;

    public enum IconPlacement { Left, Right, Above, Below }

    public IconPlacement Placement { get => placement; set { if (placement != value) { placement = value; UpdatePosition(); } } }
    public int OffsetX { get => offsetX; set { if (offsetX != value) { offsetX = value; UpdatePosition(); } } }
    public int OffsetY { get => offsetY; set { if (offsetY != value) { offsetY = value; UpdatePosition(); } } }
    /// <summary>
    /// Moves the anchor relative to this whole control, with the same placement rules as the label
    /// and picture box.
    /// </summary>
    public Control AnchorControl { get => anchorControl; set { if (value != this) { if (anchorControl != value) { anchorControl = value; UpdatePosition(); } } } }

    private IconPlacement placement = IconPlacement.Right;
    private int offsetX, offsetY;
    private Control anchorControl;
    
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
            case IconPlacement.Left:
              x = Left - anchorControl.Width - offsetX;
              y = Top + offsetY;
              break;

            case IconPlacement.Right:
              x = Left + Width + offsetX;
              y = Top + offsetY;
              break;

            case IconPlacement.Above:
              x = Left + offsetX;
              y = Top - anchorControl.Height - offsetY;
              break;

            case IconPlacement.Below:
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

    private Color backColorMouseOver = Color.AliceBlue;
    /// <summary>
    /// Assigning Color.Empty resets the color to its default, AliceBlue here and CornflowerBlue for
    /// the border color below.
    /// </summary>
    public Color BackColorMouseOver { get => backColorMouseOver; set { if (backColorMouseOver != value) { backColorMouseOver = value; if (backColorMouseOver == Color.Empty) backColorMouseOver = Color.AliceBlue; } } }
    public bool ShouldSerializeBackColorMouseOver() => backColorMouseOver != Color.AliceBlue;
    private Color borderColorMouseOver = Color.CornflowerBlue;
    public Color BorderColorMouseOver { get => borderColorMouseOver; set { if (borderColorMouseOver != value) { borderColorMouseOver = value; if (borderColorMouseOver == Color.Empty) borderColorMouseOver = Color.CornflowerBlue; } } }
    public bool ShouldSerializeBorderColorMouseOver() => borderColorMouseOver != Color.CornflowerBlue;

    private bool locked;
    /// <summary>
    /// Changing the lock sets both children's cursors. While locked, SetHover does nothing, so the
    /// current back color stays.
    /// </summary>
    public bool Locked { get => locked; set { if (locked != value) { if (locked = value) { Label.Cursor = Cursors.Hand; PictureBox.Cursor = Cursors.Hand; } else { Label.Cursor = Cursors.Default; PictureBox.Cursor = Cursors.Default; } } } }

    public garvetraTooltip()
    {
      InitializeComponent();
      PictureBox.MouseEnter += OnPictureBoxMouseEnter;
      PictureBox.MouseLeave += OnPictureBoxMouseLeave;
      Label.MouseEnter += OnLabelMouseEnter;
      Label.MouseLeave += OnLabelMouseLeave;

      Label.LocationChanged += OnLabelLocationChanged;
      PictureBox.Click += OnPictureBoxClick;
      Label.Click += OnLabelClick;
    }
    

    protected override void OnHandleCreated(EventArgs e) { Initialize(); base.OnHandleCreated(e); }

    private void Initialize()
    {
      handleCreated = true;
      SuspendLayout();
      UpdatePosition();
      ResumeLayout(false);
      PerformLayout();
    }
    private bool handleCreated;

    protected override void OnMouseEnter(EventArgs e) { base.OnMouseEnter(e); SetHover(true); }
    protected override void OnMouseLeave(EventArgs e) { base.OnMouseLeave(e); SetHover(false); }

    private void OnLabelMouseLeave(object sender, EventArgs e) => SetHover(false);
    private void OnLabelMouseEnter(object sender, EventArgs e) => SetHover(true);
    private void OnPictureBoxMouseLeave(object sender, EventArgs e) => SetHover(false);
    private void OnPictureBoxMouseEnter(object sender, EventArgs e) => SetHover(true);
    /// <summary>
    /// Re-places the label beside the icon whenever something else moves it. The handler is
    /// detached during the call because UpdatePosition moves the label, which would raise this
    /// event again.
    /// </summary>
    private void OnLabelLocationChanged(object sender, EventArgs e) { Label.LocationChanged -= OnLabelLocationChanged; PictureBox.UpdatePosition(); Label.LocationChanged += OnLabelLocationChanged; }
    private void OnLabelClick(object sender, EventArgs e) => OnClick(e);
    private void OnPictureBoxClick(object sender, EventArgs e) => OnClick(e);

    protected override void OnPaintBackground(PaintEventArgs e)
    {
      base.OnPaintBackground(e);
      // The border is drawn only while the back color equals the hover color, which SetHover sets
      // while the mouse is over the control.
      if (BackColor == backColorMouseOver) ControlPaint.DrawBorder(e.Graphics, ClientRectangle, borderColorMouseOver, ButtonBorderStyle.Solid);
    }

    /// <summary>
    /// Entering saves the current color only when it is not already the hover color, so moving from
    /// the control onto a child does not overwrite the saved original. A leave from one part
    /// followed by an enter on another restores the original and then sets the hover color again.
    /// </summary>
    private void SetHover(bool hovered)
    {
      if (locked) return;
      if (hovered)
      {
        if (BackColor != backColorMouseOver) { originalBackColor = BackColor; BackColor = backColorMouseOver; }
      }
      else if (BackColor != originalBackColor) BackColor = originalBackColor;
    }
    private Color originalBackColor = Color.White;

    /// <summary>
    /// The disposing flag guards the components container, so it is released only during an
    /// explicit dispose.
    /// </summary>
    protected override void Dispose(bool disposing) { if (disposing && components != null) components.Dispose(); base.Dispose(disposing); }
    private System.ComponentModel.IContainer components = null;
    private garvetraPictureBox pictureBox;
    private garvetraLabel label;

    #region Component Designer generated code

    /// <summary>
    /// With placement Right, OffsetX 2 and OffsetY 1, the picture box at (2, 2) with width 16
    /// places the label at (2 + 16 + 2, 2 + 1) = (20, 3), the same location set here for the label.
    /// </summary>
    private void InitializeComponent()
    {
      label = new garvetraLabel();
      pictureBox = new garvetraPictureBox();
      ((System.ComponentModel.ISupportInitialize)(pictureBox)).BeginInit();
      SuspendLayout();
      // 
      // garvetraLabel1
      // 
      label.AutoSize = true;
      label.Cursor = Cursors.Hand;
      label.Location = new Point(20, 3);
      label.Margin = new Padding(0);
      label.Size = new Size(57, 13);
      label.TabIndex = 1;
      label.Text = "garvetraLabel1";
      // 
      // garvetraPictureBox1
      // 
      pictureBox.Cursor = Cursors.Hand;
      pictureBox.OffsetX = 2;
      pictureBox.OffsetY = 1;
      pictureBox.AnchorControl = label;
      pictureBox.Location = new Point(2, 2);
      pictureBox.Margin = new Padding(0);
      pictureBox.Size = new Size(16, 16);
      pictureBox.SizeMode = PictureBoxSizeMode.AutoSize;
      pictureBox.TabIndex = 0;
      pictureBox.TabStop = false;
      // 
      // garvetraTooltip
      // 
      AutoScaleDimensions = new SizeF(6F, 13F);
      AutoScaleMode = AutoScaleMode.Font;
      AutoSize = true;
      AutoSizeMode = AutoSizeMode.GrowAndShrink;
      Controls.Add(label);
      Controls.Add(pictureBox);
      Padding = new Padding(2);
      Size = new Size(79, 20);
      ((System.ComponentModel.ISupportInitialize)(pictureBox)).EndInit();
      ResumeLayout(false);
      PerformLayout();

    }
    #endregion
  }
}
