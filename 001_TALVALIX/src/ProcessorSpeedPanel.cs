/*
 * Shows and edits processor speed modes for AC and battery (DC) power, a flag for whether speed
 * control is on, which power source is active, and the current power scheme name from the
 * registry. The constructor fills both combo boxes, runs a refresh that reads the settings from
 * the device buffer, then wires change handlers only when those settings report Available. User
 * edits are written back through DeviceBuffer.SetBytes and SetReady; later refreshes pull the
 * buffer again and reselect items only when a mode differs. The updating flag keeps programmatic
 * selections from being written back.
 */
namespace TALVALIX
{
   using System;
   using System.Windows.Forms;
   using System.Drawing;
   using DORBEZO;

   public class ProcessorSpeedPanel : Box
   {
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

      void InitializeComponent()
      {
         this.cbxDC = new TooltipComboBox();
         this.cbxAC = new TooltipComboBox();
         this.lblTitle = new garvetraLabel();
         this.chkSpeedControl = new ControlCheckBox();
         this.lnkPowerCfg = new garvetraTooltip();
         this.lblPowerScheme = new ValueLabelBox();
         this.pbxWarning = new garvetraPictureBox();
         this.pbxArrowDC = new garvetraPictureBox();
         this.pbxArrowAC = new garvetraPictureBox();
         this.lblLine2 = new System.Windows.Forms.Label();
         this.lblLine1 = new System.Windows.Forms.Label();
         this.pbxPowerScheme = new garvetraPictureBox();
         this.pbxDC = new garvetraPictureBox();
         this.pbxAC = new garvetraPictureBox();
         this.pbxProcessor = new garvetraPictureBox();
         ((System.ComponentModel.ISupportInitialize)(this.pbxWarning)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.pbxArrowDC)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.pbxArrowAC)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.pbxPowerScheme)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.pbxDC)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.pbxAC)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.pbxProcessor)).BeginInit();
         this.SuspendLayout();
         // 
         // cbxDC
         // 
         this.cbxDC.DropDownListHeight = 497;
         this.cbxDC.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         this.cbxDC.ForeColor = System.Drawing.Color.CornflowerBlue;
         this.cbxDC.IntegralHeight = false;
         this.cbxDC.Location = new System.Drawing.Point(55, 55);
         this.cbxDC.Size = new System.Drawing.Size(240, 21);
         this.cbxDC.TabIndex = 263;
         // 
         // cbxAC
         // 
         this.cbxAC.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
         this.cbxAC.DropDownListHeight = 497;
         this.cbxAC.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         this.cbxAC.ForeColor = System.Drawing.Color.CornflowerBlue;
         this.cbxAC.IntegralHeight = false;
         this.cbxAC.Location = new System.Drawing.Point(55, 26);
         this.cbxAC.Size = new System.Drawing.Size(240, 22);
         this.cbxAC.TabIndex = 262;
         // 
         // lblTitle
         // 
         this.lblTitle.AutoSize = true;
         this.lblTitle.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         this.lblTitle.ForeColor = System.Drawing.Color.CornflowerBlue;
         this.lblTitle.Location = new System.Drawing.Point(54, 2);
         this.lblTitle.MaximumSize = new System.Drawing.Size(400, 0);
         this.lblTitle.Size = new System.Drawing.Size(167, 13);
         this.lblTitle.TabIndex = 259;
         this.lblTitle.TextKey = "PROCESSOR_SPEED_CONTROL";
         // 
         // chkSpeedControl
         // 
         this.chkSpeedControl.AutoSize = true;
         this.chkSpeedControl.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         this.chkSpeedControl.ForeColor = System.Drawing.Color.CornflowerBlue;
         this.chkSpeedControl.Location = new System.Drawing.Point(55, 88);
         this.chkSpeedControl.Size = new System.Drawing.Size(360, 17);
         this.chkSpeedControl.TabIndex = 270;
         this.chkSpeedControl.MetaField = "PROCESSOR_SPEED_CONTROL_CHECK";
         this.chkSpeedControl.UseVisualStyleBackColor = true;
         // 
         // lnkPowerCfg
         // 
         this.lnkPowerCfg.AutoSize = true;
         this.lnkPowerCfg.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
         this.lnkPowerCfg.OffsetX = 5;
         this.lnkPowerCfg.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         this.lnkPowerCfg.ForeColor = System.Drawing.Color.DodgerBlue;
         this.lnkPowerCfg.Label.AutoSize = true;
         this.lnkPowerCfg.Label.Cursor = System.Windows.Forms.Cursors.Hand;
         this.lnkPowerCfg.Label.Location = new System.Drawing.Point(20, 1);
         this.lnkPowerCfg.Label.Margin = new System.Windows.Forms.Padding(0);
         this.lnkPowerCfg.Label.Size = new System.Drawing.Size(275, 13);
         this.lnkPowerCfg.Label.TabIndex = 1;
         this.lnkPowerCfg.Label.TextKey = "POWER_SCHEME_SHOW_WINDOWS_OPTIONS";
         this.lnkPowerCfg.Location = new System.Drawing.Point(58, 186);
         this.lnkPowerCfg.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
         this.lnkPowerCfg.Padding = new System.Windows.Forms.Padding(2);
         this.lnkPowerCfg.PictureBox.Cursor = System.Windows.Forms.Cursors.Hand;
         this.lnkPowerCfg.PictureBox.OffsetX = 2;
         this.lnkPowerCfg.PictureBox.OffsetY = -1;
         this.lnkPowerCfg.PictureBox.AnchorControl = this.lnkPowerCfg.Label;
         this.lnkPowerCfg.PictureBox.Image = global::TALVALIX.Info_Images.ArrowSeaGreen;
         this.lnkPowerCfg.PictureBox.Location = new System.Drawing.Point(2, 2);
         this.lnkPowerCfg.PictureBox.Margin = new System.Windows.Forms.Padding(0);
         this.lnkPowerCfg.PictureBox.Size = new System.Drawing.Size(16, 16);
         this.lnkPowerCfg.PictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
         this.lnkPowerCfg.PictureBox.TabIndex = 0;
         this.lnkPowerCfg.PictureBox.TabStop = false;
         this.lnkPowerCfg.Size = new System.Drawing.Size(297, 20);
         this.lnkPowerCfg.TabIndex = 271;
         // 
         // lblPowerScheme
         // 
         this.lblPowerScheme.AutoSize = true;
         this.lblPowerScheme.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
         this.lblPowerScheme.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         this.lblPowerScheme.Location = new System.Drawing.Point(55, 163);
         this.lblPowerScheme.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
         this.lblPowerScheme.Size = new System.Drawing.Size(189, 13);
         this.lblPowerScheme.TabIndex = 280;
         this.lblPowerScheme.TextFormat = "POWER_SCHEME_CURRENT";
         this.lblPowerScheme.Value = ". . .";
         // 
         // pbxWarning
         // 
         this.pbxWarning.Image = global::TALVALIX.CPU_PerformanceControl_Images.important;
         this.pbxWarning.Location = new System.Drawing.Point(352, 26);
         this.pbxWarning.Size = new System.Drawing.Size(32, 32);
         this.pbxWarning.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
         this.pbxWarning.TabIndex = 279;
         this.pbxWarning.TabStop = false;
         this.pbxWarning.ToolTipText = "";
         // 
         // pbxArrowDC
         // 
         this.pbxArrowDC.Image = global::TALVALIX.CPU_Speed_Images.arrow_left_red_16x16;
         this.pbxArrowDC.Location = new System.Drawing.Point(304, 58);
         this.pbxArrowDC.Size = new System.Drawing.Size(16, 16);
         this.pbxArrowDC.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
         this.pbxArrowDC.TabIndex = 278;
         this.pbxArrowDC.TabStop = false;
         this.pbxArrowDC.ToolTipTextKey = "PROCESSOR_SPEED_CONTROL_ACTIVE_DC";
         // 
         // pbxArrowAC
         // 
         this.pbxArrowAC.Image = global::TALVALIX.CPU_Speed_Images.arrow_left_red_16x16;
         this.pbxArrowAC.Location = new System.Drawing.Point(304, 30);
         this.pbxArrowAC.Size = new System.Drawing.Size(16, 16);
         this.pbxArrowAC.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
         this.pbxArrowAC.TabIndex = 277;
         this.pbxArrowAC.TabStop = false;
         this.pbxArrowAC.ToolTipTextKey = "PROCESSOR_SPEED_CONTROL_ACTIVE_AC";
         // 
         // lblLine2
         // 
         this.lblLine2.AutoSize = true;
         this.lblLine2.Image = global::TALVALIX.Main_Images.orange_line;
         this.lblLine2.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
         this.lblLine2.Location = new System.Drawing.Point(58, 212);
         this.lblLine2.MaximumSize = new System.Drawing.Size(230, 46);
         this.lblLine2.MinimumSize = new System.Drawing.Size(230, 46);
         this.lblLine2.Size = new System.Drawing.Size(230, 46);
         this.lblLine2.TabIndex = 275;
         // 
         // lblLine1
         // 
         this.lblLine1.AutoSize = true;
         this.lblLine1.Image = global::TALVALIX.Main_Images.orange_line;
         this.lblLine1.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
         this.lblLine1.Location = new System.Drawing.Point(58, 110);
         this.lblLine1.MaximumSize = new System.Drawing.Size(230, 46);
         this.lblLine1.MinimumSize = new System.Drawing.Size(230, 46);
         this.lblLine1.Size = new System.Drawing.Size(230, 46);
         this.lblLine1.TabIndex = 269;
         // 
         // pbxPowerScheme
         // 
         this.pbxPowerScheme.Image = global::TALVALIX.CPU_Speed_Images.cpu_power_plan;
         this.pbxPowerScheme.Location = new System.Drawing.Point(0, 159);
         this.pbxPowerScheme.Size = new System.Drawing.Size(48, 48);
         this.pbxPowerScheme.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
         this.pbxPowerScheme.TabIndex = 267;
         this.pbxPowerScheme.TabStop = false;
         this.pbxPowerScheme.ToolTipTextKey = "POWER_SCHEME_CURRENT";
         // 
         // pbxDC
         // 
         this.pbxDC.Image = global::TALVALIX.CPU_Speed_Images.battery_24x24;
         this.pbxDC.Location = new System.Drawing.Point(24, 54);
         this.pbxDC.Size = new System.Drawing.Size(24, 24);
         this.pbxDC.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
         this.pbxDC.TabIndex = 261;
         this.pbxDC.TabStop = false;
         this.pbxDC.ToolTipTextKey = "PROCESSOR_SPEED_CONTROL_DC";
         // 
         // pbxAC
         // 
         this.pbxAC.Image = global::TALVALIX.CPU_Speed_Images.plug_24x24;
         this.pbxAC.Location = new System.Drawing.Point(24, 25);
         this.pbxAC.Size = new System.Drawing.Size(24, 24);
         this.pbxAC.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
         this.pbxAC.TabIndex = 260;
         this.pbxAC.TabStop = false;
         this.pbxAC.ToolTipTextKey = "PROCESSOR_SPEED_CONTROL_AC";
         // 
         // pbxProcessor
         // 
         this.pbxProcessor.Image = global::TALVALIX.CPU_Speed_Images.nhc_leopard;
         this.pbxProcessor.Location = new System.Drawing.Point(0, 0);
         this.pbxProcessor.Size = new System.Drawing.Size(48, 48);
         this.pbxProcessor.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
         this.pbxProcessor.TabIndex = 258;
         this.pbxProcessor.TabStop = false;
         this.pbxProcessor.ToolTipTextKey = "PROCESSOR_SPEED_CONTROL";
         // 
         // ProcessorSpeedPanel
         // 
         this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
         this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
         this.AutoSize = true;
         this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
         this.Controls.Add(this.lblPowerScheme);
         this.Controls.Add(this.pbxWarning);
         this.Controls.Add(this.pbxArrowDC);
         this.Controls.Add(this.pbxArrowAC);
         this.Controls.Add(this.lblLine2);
         this.Controls.Add(this.lnkPowerCfg);
         this.Controls.Add(this.chkSpeedControl);
         this.Controls.Add(this.lblLine1);
         this.Controls.Add(this.pbxPowerScheme);
         this.Controls.Add(this.cbxDC);
         this.Controls.Add(this.cbxAC);
         this.Controls.Add(this.pbxDC);
         this.Controls.Add(this.pbxAC);
         this.Controls.Add(this.lblTitle);
         this.Controls.Add(this.pbxProcessor);
         this.MaximumSize = new System.Drawing.Size(480, 0);
         this.MinimumSize = new System.Drawing.Size(480, 0);
         this.Size = new System.Drawing.Size(480, 258);
         ((System.ComponentModel.ISupportInitialize)(this.pbxWarning)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.pbxArrowDC)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.pbxArrowAC)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.pbxPowerScheme)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.pbxDC)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.pbxAC)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.pbxProcessor)).EndInit();
         this.ResumeLayout(false);
         this.PerformLayout();
      }

      TooltipComboBox cbxDC;
      TooltipComboBox cbxAC;
      garvetraPictureBox pbxDC;
      garvetraPictureBox pbxAC;
      garvetraLabel lblTitle;
      garvetraPictureBox pbxProcessor;
      garvetraPictureBox pbxPowerScheme;
      System.Windows.Forms.Label lblLine1;
      ControlCheckBox chkSpeedControl;
      garvetraTooltip lnkPowerCfg;
      System.Windows.Forms.Label lblLine2;
      garvetraPictureBox pbxArrowAC;
      garvetraPictureBox pbxArrowDC;
      garvetraPictureBox pbxWarning;
      ValueLabelBox lblPowerScheme;

      #endregion

      /// <summary>
      /// Null until the first LoadSpeedModes; InitializeControls and AttachEvents read it, so they
      /// rely on the refresh inside InitializeControls having run first.
      /// </summary>
      DORBEZO.SpeedDefinitions.SpeedModeSettings speedSettings;

      public ProcessorSpeedPanel()
      {
         InitializeComponent();
         // Order matters: InitializeControls loads speedSettings, which AttachEvents needs, and
         // the first selections happen before any handler exists, so nothing is written back at
         // startup.
         InitializeControls();
         AttachEvents();
      }

      public override void nhcRefresh()
      {
         UpdateArrowVisibility();
         LoadSpeedModes();
         ShowCurrentPowerScheme();
      }

      private void InitializeControls()
      {
         // Item order must match the index mapping in SelectSpeedMode and GetSpeedMode: 0 maximum
         // performance, 1 dynamic switching, 2 battery optimized, 3 maximum battery.
         cbxAC.Items.Clear();
         cbxAC.Items.Add(Translation.Translate("PROCESSOR_SPEED_MAXIMUM_PERFORMANCE"));
         cbxAC.Items.Add(Translation.Translate("PROCESSOR_SPEED_DYNAMIC_SWITCHING"));
         cbxAC.Items.Add(Translation.Translate("PROCESSOR_SPEED_BATTERY_OPTIMIZED"));
         cbxAC.Items.Add(Translation.Translate("PROCESSOR_SPEED_MAXIMUM_BATTERY"));

         cbxDC.Items.Clear();
         cbxDC.Items.Add(Translation.Translate("PROCESSOR_SPEED_MAXIMUM_PERFORMANCE"));
         cbxDC.Items.Add(Translation.Translate("PROCESSOR_SPEED_DYNAMIC_SWITCHING"));
         cbxDC.Items.Add(Translation.Translate("PROCESSOR_SPEED_BATTERY_OPTIMIZED"));
         cbxDC.Items.Add(Translation.Translate("PROCESSOR_SPEED_MAXIMUM_BATTERY"));

         nhcRefresh();

         // Set before AttachEvents, so this initial value does not call SetReady.
         chkSpeedControl.Checked = speedSettings.Controlled;

         if (speedSettings.Available)
         {
            pbxWarning.Visible = false;
         }
         else
         {
            // When unavailable, the inputs are disabled, no change handlers are attached, and the
            // warning icon stays visible with the explanation as its tooltip.
            cbxAC.Enabled = false;
            cbxDC.Enabled = false;
            chkSpeedControl.Enabled = false;

            pbxWarning.ToolTipText = Translation.Translate("PROCESSOR_SPEED_NOT_AVAILABLE") + "\r\n\r\n" + Translation.Translate("ADMIN_RIGHTS_SERVICE_INFO");
         }
      }

      void SelectSpeedMode(TooltipComboBox comboBox, ProcessorSpeedMode mode)
      {
         switch (mode)
         {
            // Any unlisted mode value is shown as maximum performance.
            default:
            case ProcessorSpeedMode.MaximumPerformance:
               comboBox.SelectedIndex = 0;
               break;
            case ProcessorSpeedMode.DynamicSwitching:
               comboBox.SelectedIndex = 1;
               break;
            case ProcessorSpeedMode.BatteryOptimized:
               comboBox.SelectedIndex = 2;
               break;
            case ProcessorSpeedMode.MaximumBattery:
               comboBox.SelectedIndex = 3;
               break;
         }
      }

      private void AttachEvents()
      {
         if (speedSettings.Available)
         {
            cbxAC.SelectedIndexChanged += new System.EventHandler(cbxAC_SelectedIndexChanged);
            cbxDC.SelectedIndexChanged += new System.EventHandler(cbxDC_SelectedIndexChanged);
            chkSpeedControl.CheckedChanged += new System.EventHandler(chkSpeedControl_CheckedChanged);
         }

         lnkPowerCfg.Click += new System.EventHandler(lnkPowerCfg_Click);
      }

      void cbxDC_SelectedIndexChanged(object sender, EventArgs e)
      {
         ApplySpeedModes();
      }

      void cbxAC_SelectedIndexChanged(object sender, EventArgs e)
      {
         ApplySpeedModes();
      }

      bool updating;
      void ApplySpeedModes()
      {
         // Also true while LoadSpeedModes reselects items, so those programmatic changes are not
         // sent back to the device buffer.
         if (updating) return;

         updating = true;

         speedSettings.AcMode = GetSpeedMode(cbxAC);
         speedSettings.BatteryMode = GetSpeedMode(cbxDC);

         // Both modes are always sent together as bytes, even when only one combo box changed.
         Backend.Connection.Accessors.Devices.DeviceBuffer.SetBytes((byte)speedSettings.AcMode, (byte)speedSettings.BatteryMode);

         updating = false;
      }

      ProcessorSpeedMode GetSpeedMode(TooltipComboBox comboBox)
      {
         switch (comboBox.SelectedIndex)
         {
            // An index of -1, meaning no selection, also maps to maximum performance.
            case 0:
            default:
               return ProcessorSpeedMode.MaximumPerformance;
            case 1:
               return ProcessorSpeedMode.DynamicSwitching;
            case 2:
               return ProcessorSpeedMode.BatteryOptimized;
            case 3:
               return ProcessorSpeedMode.MaximumBattery;
         }
      }

      private void chkSpeedControl_CheckedChanged(object sender, EventArgs e)
      {
         speedSettings.Controlled = chkSpeedControl.Checked;

         Backend.Connection.Accessors.Devices.DeviceBuffer.SetReady(speedSettings.Controlled);
      }

      public void UpdateArrowVisibility()
      {
         // Online shows the AC arrow and hides the DC one; any other value does the reverse;
         // checking Visible first avoids redundant property sets.
         if (CacheHub.ValueCache.FirstValue == ValueDefinitions.FirstValueType.Online)
         {
            if (!pbxArrowAC.Visible) pbxArrowAC.Visible = true;

            if (pbxArrowDC.Visible) pbxArrowDC.Visible = false;
         }
         else
         {
            if (pbxArrowAC.Visible) pbxArrowAC.Visible = false;

            if (!pbxArrowDC.Visible) pbxArrowDC.Visible = true;
         }
      }

      void LoadSpeedModes()
      {
         DORBEZO.SpeedDefinitions.SpeedModeSettings buffer = Backend.Connection.Accessors.Devices.DeviceBuffer.GetBuffer();

         // On the first load the buffer is adopted as is and both combo boxes are set to match it.
         if (speedSettings == null)
         {
            speedSettings = buffer;

            updating = true;

            SelectSpeedMode(cbxAC, speedSettings.AcMode);
            SelectSpeedMode(cbxDC, speedSettings.BatteryMode);

            updating = false;

            return;
         }

         // Later loads replace speedSettings only when a mode differs, so a change in the buffer's
         // Controlled or Available alone is not picked up here.
         if(speedSettings.AcMode != buffer.AcMode || speedSettings.BatteryMode != buffer.BatteryMode)
         {
            speedSettings = buffer;

            updating = true;

            SelectSpeedMode(cbxAC, speedSettings.AcMode);
            SelectSpeedMode(cbxDC, speedSettings.BatteryMode);

            updating = false;
         }
      }

      private void ShowCurrentPowerScheme()
      {
         try
         {
            // Reads CurrentPowerPolicy, then PowerPolicies\<policy>\Name; a missing key yields
            // null and throws inside the try, leaving the label at its previous text, initially ".
            // . .".
            var key = Microsoft.Win32.Registry.CurrentUser.OpenSubKey("Control Panel\\PowerCfg\\");

            var currentPowerPolicy = (string)key.GetValue("CurrentPowerPolicy", "");

            if (currentPowerPolicy == "")
            {
               key.Close();

               return;
            }

            key = key.OpenSubKey("PowerPolicies\\" + currentPowerPolicy);

            var name = (string)key.GetValue("Name", "");

            if (name == "")
            {
               key.Close();

               return;
            }

            lblPowerScheme.Value = name;

            key.Close();
         }
         catch
         {
         }
      }

      private void lnkPowerCfg_Click(object sender, EventArgs e)
      {
         // Builds the rundll32 arguments shell32.dll,Control_RunDLL "<system dir>\powercfg.cpl" to
         // open the power options control panel.
         string param = Environment.SystemDirectory + @"\" + @"shell32.dll,Control_RunDLL """ + Environment.SystemDirectory + @"\powercfg.cpl""";

         try
         {
         // A failed launch raises Win32Exception, which is ignored, so the click simply does
         // nothing.
         System.Diagnostics.Process.Start(Environment.SystemDirectory + @"\" + @"rundll32.exe", param);
         }
         catch (System.ComponentModel.Win32Exception)
         {
         }
      }
   }
}
