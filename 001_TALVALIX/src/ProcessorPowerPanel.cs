/*
 * Builds a fixed 656x480 processor page with a title, a status panel, a CPU picture and one
 * power-control panel chosen by operating system version. The constructor lays out the designer
 * controls, assigns the shared CPU image, then creates the power panel and docks the status panel
 * under it before marking the page initialized. Refresh calls go to both the power panel and the
 * status panel, and settings calls go only to the power panel.
 */
namespace TALVALIX
{
   using System;
   using System.Drawing;
   using System.Windows.Forms;

   public class ProcessorPowerPanel : Box
   {
      /// <summary>
      /// Thresholds are compared with the integer value of OperatingSystemInfo.Version: below 4
      /// gets ProcessorSpeedPanel, exactly 4 gets CpuSpeedVista, and 5 or more gets CPU_Speed.
      /// </summary>
      const int WindowsVistaVersion = 4;
      const int Windows7Version = 5;

      System.ComponentModel.IContainer components;

      /// <summary> 
      /// Clean up any resources being used. 
      /// </summary> 
      protected override void Dispose(bool disposing)
      {
         if (disposing && (components != null))
         {
            components.Dispose();
         }

         base.Dispose(disposing);
      }

      #region Windows Form Designer Code
      /// <summary> 
      /// Required method for Designer support - do not modify 
      /// the contents of this method with the code editor. 
      /// </summary> 
      void InitializeComponent()
      {
         this.pnlContent = new TooltipPanel();
         this.pnlInfo = new TALVALIX.ProcessorStatusPanel();
         this.lblTitle = new garvetraLabel();
         this.pnlImage = new TooltipPanel();
         this.pnlContent.SuspendLayout();
         this.SuspendLayout();
         // 
         // pnlContent
         // 
         this.pnlContent.AutoScroll = true;
         this.pnlContent.Controls.Add(this.pnlInfo);
         this.pnlContent.Controls.Add(this.lblTitle);
         this.pnlContent.Controls.Add(this.pnlImage);
         this.pnlContent.Dock = System.Windows.Forms.DockStyle.Fill;
         this.pnlContent.Location = new System.Drawing.Point(0, 0);
         this.pnlContent.Size = new System.Drawing.Size(656, 480);
         this.pnlContent.TabIndex = 17;
         // 
         // pnlInfo
         // 
         this.pnlInfo.AutoSize = true;
         this.pnlInfo.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
         this.pnlInfo.BackColor = System.Drawing.Color.White;
         this.pnlInfo.Location = new System.Drawing.Point(0, 302);
         this.pnlInfo.MaximumSize = new System.Drawing.Size(480, 0);
         this.pnlInfo.MinimumSize = new System.Drawing.Size(480, 0);
         this.pnlInfo.Size = new System.Drawing.Size(480, 198);
         this.pnlInfo.TabIndex = 19;
         // 
         // lblTitle
         // 
         this.lblTitle.AutoSize = true;
         this.lblTitle.Font = new System.Drawing.Font("Verdana", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         this.lblTitle.ForeColor = System.Drawing.Color.CornflowerBlue;
         this.lblTitle.Location = new System.Drawing.Point(0, 0);
         this.lblTitle.Size = new System.Drawing.Size(89, 18);
         this.lblTitle.TabIndex = 15;
         this.lblTitle.TextKey = "TEXT_PROCESSOR";
         // 
         // pnlImage
         // 
         this.pnlImage.BackColor = System.Drawing.Color.White;
         this.pnlImage.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
         this.pnlImage.Location = new System.Drawing.Point(480, 80);
         this.pnlImage.Size = new System.Drawing.Size(150, 150);
         this.pnlImage.TabIndex = 11;
         // 
         // ProcessorPowerPanel
         // 
         this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
         this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
         this.AutoScroll = true;
         this.Controls.Add(this.pnlContent);
         this.MaximumSize = new System.Drawing.Size(656, 480);
         this.MinimumSize = new System.Drawing.Size(656, 480);
         this.Size = new System.Drawing.Size(656, 480);
         this.pnlContent.ResumeLayout(false);
         this.pnlContent.PerformLayout();
         this.ResumeLayout(false);
      }

      TooltipPanel pnlContent;
      garvetraLabel lblTitle;
      TooltipPanel pnlImage;
      TALVALIX.ProcessorStatusPanel pnlInfo;

      #endregion

      bool initialized;
      public bool IsInitialized { get { return initialized; } }

      /// <summary>
      /// Static, so one image is shared by every instance; imageLoaded turns true only when the
      /// configured file loads, not when the built-in resource is used.
      /// </summary>
      static System.Drawing.Image cpuImage;
      public static bool imageLoaded;

      public ProcessorPowerPanel()
      {
         InitializeComponent();

         this.pnlImage.BackgroundImage = LoadCpuImage();

         CreatePowerPanel();

         initialized = true;
      }

      public static System.Drawing.Image LoadCpuImage()
      {
         // Once set, the cached image is returned without touching the disk again.
         if (cpuImage != null) return cpuImage;

         if (CacheHub.DefinitionCache.FieldDefinition.Clock.ImageFile != null)
         {
            // The path is ProcessLabel\cpu\images\ImageFile, for example
            // ProcessLabel\cpu\images\chip.png when ImageFile is "chip.png".
            var str = System.IO.Path.Combine(System.IO.Path.Combine(System.IO.Path.Combine(AppLauncher.ProcessLabel, "cpu"), "images"), CacheHub.DefinitionCache.FieldDefinition.Clock.ImageFile);

            if (System.IO.File.Exists(str))
            {
               try
               {
                  cpuImage = System.Drawing.Image.FromFile(str, true);
                  imageLoaded = true;
               }
               catch
               {
               }
            }
         }

         // A missing setting, missing file or failed load all end here with the built-in resource.
         if (cpuImage == null)
         {
            cpuImage = Main_talvaLixResource.cpu2;
         }

         return cpuImage;
      }

      public override void Remove()
      {
         initialized = false;

         base.Dispose();
      }

      bool refreshing;
      public override void nhcRefresh()
      {
         // Skips calls made before construction finishes or after Remove; since initialized is set
         // after CreatePowerPanel, pnlPower is never null past this check.
         if (!initialized) return;

         // Blocks a nested refresh while the child panels are refreshing.
         if (refreshing) return;

         refreshing = true;

         pnlPower.nhcRefresh();
         pnlInfo.nhcRefresh();

         refreshing = false;
      }

      Box pnlPower;
      public void ApplyPanelSettings()
      {
         // Exact type comparison, so a subclass of either panel matches neither branch, and
         // ProcessorSpeedPanel gets no action.
         var type = pnlPower.GetType();

         if (type == typeof(CPU_Speed))
         {
            ((CPU_Speed)pnlPower).BindProfiles();
            return;
         }

         if (type == typeof(CpuSpeedVista))
         {
            ((CpuSpeedVista)pnlPower).RefreshPlanList();
         }
      }

      private void CreatePowerPanel()
      {
         pnlInfo.ShowLabelLine = false;

         if ((int)OperatingSystemInfo.Version < WindowsVistaVersion)
         {
            pnlPower = new ProcessorSpeedPanel();
         }
         else if ((int)OperatingSystemInfo.Version >= Windows7Version)
         {
            pnlPower = new CPU_Speed();
         }
         else
         {
            pnlPower = new CpuSpeedVista();
         }

         this.pnlContent.Controls.Add(pnlPower);
         // The panel goes to the front of the scrollable content and sits at y=38, below the
         // title, with pnlInfo attached to its bottom side.
         pnlPower.BringToFront();
         pnlPower.Location = new System.Drawing.Point(0, 38);
         pnlPower.AttachedControl = pnlInfo;
         pnlPower.Side = UserControlExt.AttachSide.Bottom;
      }
   }
}
