/*
 * Builds a fixed-width box with a title, a clickable icon and a collapsible panel holding a
 * HardwareInfoView. The constructor lays out the controls, grows the view and panel to fit the
 * view's content, wires the icon click, then creates a resizer that OnLoad refreshes.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.IO.Ports;
using System.Reflection.Emit;
using ScintillaNet;
using System.Drawing.Drawing2D;


namespace TALVALIX
{
public class Hardware_Info_DMI : Box
{
  private System.ComponentModel.IContainer components;
  private garvetraPictureBox pictureBox2;
  private HardwareInfoView H_DMI;
  private CollapsiblePanel H_DMI_popout;
  private garvetraLabel Hardware_Info_DMI_Title;
  private DropDownResizer H_DMI_Resizer;

  protected override void Dispose(bool disposing)
  {
    if (disposing && (components != null))
    {
      components.Dispose();
    }
    base.Dispose(disposing);
  }

  private void InitializeComponent()
  {
    this.Hardware_Info_DMI_Title = new TALVALIX.garvetraLabel();
    this.H_DMI = new TALVALIX.HardwareInfoView();
    this.pictureBox2 = new TALVALIX.garvetraPictureBox();
    this.H_DMI_popout = new TALVALIX.CollapsiblePanel();
    ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
    this.H_DMI_popout.SuspendLayout();
    this.SuspendLayout();

    this.Hardware_Info_DMI_Title.AutoSize = true;
    this.Hardware_Info_DMI_Title.OffsetY = 8;
    this.Hardware_Info_DMI_Title.AnchorControl = this.pictureBox2;
    this.Hardware_Info_DMI_Title.Placement = garvetraLabel.TooltipPlacement.Below;
    this.Hardware_Info_DMI_Title.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
    this.Hardware_Info_DMI_Title.ForeColor = System.Drawing.Color.Turquoise;
    this.Hardware_Info_DMI_Title.Location = new System.Drawing.Point(0, 0);
    this.Hardware_Info_DMI_Title.MaximumSize = new System.Drawing.Size(630, 0);
    this.Hardware_Info_DMI_Title.Size = new System.Drawing.Size(512, 14);
    this.Hardware_Info_DMI_Title.TabIndex = 30;
    this.Hardware_Info_DMI_Title.TextKey = "HARDWARE_INFO_FROM_BIOS_DESCRIPTION";
    
    this.H_DMI.BackColor = System.Drawing.SystemColors.Window;
    this.H_DMI.Location = new System.Drawing.Point(13, 40);
    this.H_DMI.Size = new System.Drawing.Size(565, 50);
    this.H_DMI.TabIndex = 22;

    this.pictureBox2.Cursor = System.Windows.Forms.Cursors.Hand;
    this.pictureBox2.OffsetX = 8;
    this.pictureBox2.AnchorControl = this.H_DMI_popout;
    this.pictureBox2.Image = Hardware_Info_Images.DMI;
    this.pictureBox2.Location = new System.Drawing.Point(0, 22);
    this.pictureBox2.Size = new System.Drawing.Size(32, 32);
    this.pictureBox2.TabIndex = 21;
    this.pictureBox2.TabStop = false;
    this.pictureBox2.ToolTipTextKey = "HARDWARE_INFO_SHOW_BIOS_WINDOW";
    
    this.H_DMI_popout.Controls.Add(this.H_DMI);
    this.H_DMI_popout.ExpandedSize = 105;
    this.H_DMI_popout.HeaderColor = System.Drawing.Color.DarkTurquoise;
    this.H_DMI_popout.HeaderFont = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
    this.H_DMI_popout.Icon = Hardware_Info_Images.DMI_small;
    this.H_DMI_popout.Location = new System.Drawing.Point(40, 22);
    this.H_DMI_popout.SettingsKey = "HardwareInfoDMI";
    this.H_DMI_popout.UseSettings = true;
    this.H_DMI_popout.Size = new System.Drawing.Size(590, 105);
    this.H_DMI_popout.TabIndex = 29;
    this.H_DMI_popout.TextResourceKey = "HARDWARE_INFO_FROM_BIOS";

    this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
    this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
    this.AutoSize = true;
        this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
    this.Controls.Add(this.Hardware_Info_DMI_Title);
    this.Controls.Add(this.H_DMI_popout);
    this.Controls.Add(this.pictureBox2);
    this.MaximumSize = new System.Drawing.Size(630, 0);
    this.MinimumSize = new System.Drawing.Size(630, 0);
    this.Size = new System.Drawing.Size(630, 130);
    ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
    this.H_DMI_popout.ResumeLayout(false);
    this.H_DMI_popout.PerformLayout();
    this.ResumeLayout(false);
    this.PerformLayout();
  }
  
  public Hardware_Info_DMI()
  {
    InitializeComponent();
    this.SuspendLayout();
    Thread_Control();
    this.ResumeLayout();
    Attach_Events();
    // Created only after Thread_Control has grown the panel; OnLoad dereferences this field.
    H_DMI_Resizer = new DropDownResizer(H_DMI_popout, H_DMI, H_DMI_popout.Location.X, false);
  }
  
  protected override void OnLoad(EventArgs e)
  {
    base.OnLoad(e);
    H_DMI_Resizer.UpdateLayout();
  }

  private void Thread_Control()
  {
    // Both sizes grow by the same y so the panel keeps its margin, e.g. y=30 gives view 50→80 and
    // ExpandedSize 105→135.
    int y=H_DMI.GetOptimalHeight();
    H_DMI.Height+=y;
    
    H_DMI_popout.ExpandedSize+=y;
    return;
  }

  private void Attach_Events()
  {
    pictureBox2.Click+=new System.EventHandler(OnClick);  
  }
  
  
  private void OnClick(object sender, System.EventArgs e)
  {   
      // An open form is reactivated rather than a second one being created.
      if (DmiInfoForm.FormHelpers.IsActive) 
      {  
         Windowing.WindowHost.Activate(DmiInfoForm.FormHelpers.BoundForm); 
         return; 
      }
      DmiInfoForm HWInfoPanel = new DmiInfoForm(this);
      HWInfoPanel.Show(this);
      HWInfoPanel.BringToFront();
  }
}
}
