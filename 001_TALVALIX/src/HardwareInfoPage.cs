namespace TALVALIX;

using System.Drawing;
using System.Windows.Forms;

public class HardwareInfoPage : Box
{
   private const string Indent = "    ";

   private bool active;

   public bool IsActive => active;

   bool refreshing = false;

   private readonly Color highlightColor = Color.Blue;
   private readonly Color backgroundColor = Color.AliceBlue;
   private readonly Color valueColor = Color.Green;
   private readonly Color textColor = Color.Black;

   public HardwareInfoPage()
   {
      #if !FORMS_DESIGNER
      InitializeComponent();
      #endif
      active = true;
   }

   public override void Remove()
   {
      active = false;

      Dispose();
   }

   public override void nhcRefresh()
   {
      if (active)
      {
         if (refreshing) return;
         refreshing = true;
         diskPanel.nhcRefresh();
         refreshing = false;
      }
   }

   protected override void Dispose(bool disposing)
   {
      if (disposing)
      {
         if (components != null)
         {
            components.Dispose();
         }
      }
      base.Dispose(disposing);
   }



   #region Code Designer

   private System.ComponentModel.IContainer components;
   private TooltipPanel contentPanel;
   private garvetraLabel titleLabel;
   private HardwareInfoControl memoryPanel;
   private Hardware_Info_DMI cpuPanel;
   private AcpiThermalZone diskPanel;



   private void InitializeComponent()
   {
      contentPanel = new TooltipPanel();

      memoryPanel = new HardwareInfoControl();
      cpuPanel = new Hardware_Info_DMI();
      diskPanel = new AcpiThermalZone();

      titleLabel = new garvetraLabel();

      contentPanel.SuspendLayout();
      SuspendLayout();
      // 
      // contentPanel
      // 
      contentPanel.AutoScroll = true;

      contentPanel.Controls.Add(memoryPanel);
      contentPanel.Controls.Add(cpuPanel);
      contentPanel.Controls.Add(diskPanel);

      contentPanel.Controls.Add(titleLabel);
      contentPanel.Dock        = DockStyle.Fill;
      contentPanel.Location = new Point(0, 0);
      contentPanel.Size = new Size(656, 480);
      contentPanel.TabIndex = 17;
      // 
      // memoryPanel
      // 
      memoryPanel.AutoSize = true;
      memoryPanel.AutoSizeMode = AutoSizeMode.GrowAndShrink;
      memoryPanel.BackColor = Color.White;
      memoryPanel.Location = new Point(0, 192);
      memoryPanel.MaximumSize = new Size(630, 0);
      memoryPanel.MinimumSize = new Size(630, 0);
      memoryPanel.Size = new Size(630, 57);
      memoryPanel.TabIndex = 18;
      // 
      // cpuPanel
      // 
      cpuPanel.AutoSize = true;
      cpuPanel.AutoSizeMode = AutoSizeMode.GrowAndShrink;
      cpuPanel.BackColor = Color.White;
      cpuPanel.VerticalOffset = 20;
      cpuPanel.AttachedControl = memoryPanel;
      cpuPanel.Side = UserControlExt.AttachSide.Top;
      cpuPanel.Location = new Point(0, 115);
      cpuPanel.MaximumSize = new Size(630, 0);
      cpuPanel.MinimumSize = new Size(630, 0);
      cpuPanel.Size = new Size(630, 57);
      cpuPanel.TabIndex = 17;
      // 
      // diskPanel
      // 
      diskPanel.AutoSize = true;
      diskPanel.AutoSizeMode = AutoSizeMode.GrowAndShrink;
      diskPanel.BackColor = Color.White;
      diskPanel.VerticalOffset = 20;
      diskPanel.AttachedControl = cpuPanel;
      diskPanel.Side = UserControlExt.AttachSide.Top;
      diskPanel.Location = new Point(0, 38);
      diskPanel.MaximumSize = new Size(630, 0);
      diskPanel.MinimumSize = new Size(630, 0);
      diskPanel.Size = new Size(630, 57);
      diskPanel.TabIndex = 16;
      // 
      // titleLabel
      // 
      titleLabel.AutoSize = true;
      titleLabel.OffsetY = 20;
      titleLabel.Placement = garvetraLabel.TooltipPlacement.Above;
      titleLabel.Font = new Font("Verdana", 11.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
      titleLabel.ForeColor = Color.CornflowerBlue;

      titleLabel.Location = new Point(0, 0);
      titleLabel.Size = new Size(213, 18);
      titleLabel.TabIndex = 15;
      titleLabel.TextKey = "HARDWARE_INFO_TITLE";
      // 
      // HardwareInfoPage
      // 
      AutoScaleDimensions = new SizeF(6F, 13F);
      AutoScaleMode = AutoScaleMode.Font;
      AutoScroll = true;
      Controls.Add(contentPanel);
      MaximumSize = new Size(656, 480);
      MinimumSize = new Size(656, 480);
      Size = new Size(656, 480);

      contentPanel.ResumeLayout(false);
      contentPanel.PerformLayout();
      ResumeLayout(false);
   }
}

#endregion
