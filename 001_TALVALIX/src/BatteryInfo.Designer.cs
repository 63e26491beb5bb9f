namespace TALVALIX
{
    partial class BatteryInfo
    {
        private System.ComponentModel.IContainer components;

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
            this.components = new System.ComponentModel.Container();
            this.imageList = new System.Windows.Forms.ImageList(this.components);
            this.lbTemperatureValue = new ValueLabelBox();
            this.lbSerialNumberValue = new ValueLabelBox();
            this.lbDateOfManufactureValue = new ValueLabelBox();
            this.lbManufacturerValue = new ValueLabelBox();
            this.lbChemistryValue = new ValueLabelBox();
            this.lbTechnologyValue = new ValueLabelBox();
            this.lbVoltageValue = new ValueLabelBox();
            this.lbWearLevelValue = new ValueLabelBox();
            this.cbAvailableBatteries = new TooltipComboBox();
            this.lbDesignedCapacityValue = new ValueLabelBox();
            this.lbFullChargedCapacityValue = new ValueLabelBox();
            this.lbCurrentCapacityValue = new ValueLabelBox();
            this.pbBatteryImage = new garvetraPictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.pbBatteryImage)).BeginInit();
            this.SuspendLayout();
            // 
            // imageList
            // 
            this.imageList.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            this.imageList.ImageSize = new System.Drawing.Size(16, 16);
            this.imageList.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // lbTemperatureValue
            // 
            this.lbTemperatureValue.AutoSize = true;
            this.lbTemperatureValue.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.lbTemperatureValue.FixedWidth = 180;
            this.lbTemperatureValue.WidthText = "NHC_PARAMETER_STATUS_VALUE_DISTANCE";
            this.lbTemperatureValue.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold);
            this.lbTemperatureValue.Location = new System.Drawing.Point(54, 161);
            this.lbTemperatureValue.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.lbTemperatureValue.Size = new System.Drawing.Size(184, 13);
            this.lbTemperatureValue.TabIndex = 252;
            this.lbTemperatureValue.TextFormat = "TEXT_TEMPERATURE";
            this.lbTemperatureValue.ValueDefault = "TEXT_UNAVAILABLE";
            this.lbTemperatureValue.UseDefaultValue = false;
            // 
            // lbSerialNumberValue
            // 
            this.lbSerialNumberValue.AutoSize = true;
            this.lbSerialNumberValue.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.lbSerialNumberValue.FixedWidth = 180;
            this.lbSerialNumberValue.WidthText = "NHC_PARAMETER_STATUS_VALUE_DISTANCE";
            this.lbSerialNumberValue.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold);
            this.lbSerialNumberValue.Location = new System.Drawing.Point(54, 218);
            this.lbSerialNumberValue.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.lbSerialNumberValue.Size = new System.Drawing.Size(192, 13);
            this.lbSerialNumberValue.TabIndex = 251;
            this.lbSerialNumberValue.TextFormat = "BATTERY_SERIAL_NUMBER";
            this.lbSerialNumberValue.ValueDefault = "TEXT_UNAVAILABLE";
            this.lbSerialNumberValue.UseDefaultValue = false;
            // 
            // lbDateOfManufactureValue
            // 
            this.lbDateOfManufactureValue.AutoSize = true;
            this.lbDateOfManufactureValue.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.lbDateOfManufactureValue.FixedWidth = 180;
            this.lbDateOfManufactureValue.WidthText = "NHC_PARAMETER_STATUS_VALUE_DISTANCE";
            this.lbDateOfManufactureValue.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold);
            this.lbDateOfManufactureValue.Location = new System.Drawing.Point(54, 199);
            this.lbDateOfManufactureValue.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.lbDateOfManufactureValue.Size = new System.Drawing.Size(231, 13);
            this.lbDateOfManufactureValue.TabIndex = 250;
            this.lbDateOfManufactureValue.TextFormat = "BATTERY_DATE_OF_MANUFACTURE";
            this.lbDateOfManufactureValue.ValueDefault = "TEXT_UNAVAILABLE";
            this.lbDateOfManufactureValue.UseDefaultValue = false;
            // 
            // lbManufacturerValue
            // 
            this.lbManufacturerValue.AutoSize = true;
            this.lbManufacturerValue.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.lbManufacturerValue.FixedWidth = 180;
            this.lbManufacturerValue.WidthText = "NHC_PARAMETER_STATUS_VALUE_DISTANCE";
            this.lbManufacturerValue.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold);
            this.lbManufacturerValue.Location = new System.Drawing.Point(54, 180);
            this.lbManufacturerValue.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.lbManufacturerValue.Size = new System.Drawing.Size(186, 13);
            this.lbManufacturerValue.TabIndex = 249;
            this.lbManufacturerValue.TextFormat = "TEXT_MANUFACTURER";
            this.lbManufacturerValue.ValueDefault = "TEXT_UNAVAILABLE";
            this.lbManufacturerValue.UseDefaultValue = false;
            // 
            // lbChemistryValue
            // 
            this.lbChemistryValue.AutoSize = true;
            this.lbChemistryValue.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.lbChemistryValue.FixedWidth = 180;
            this.lbChemistryValue.WidthText = "NHC_PARAMETER_STATUS_VALUE_DISTANCE";
            this.lbChemistryValue.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold);
            this.lbChemistryValue.Location = new System.Drawing.Point(54, 142);
            this.lbChemistryValue.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.lbChemistryValue.Size = new System.Drawing.Size(165, 13);
            this.lbChemistryValue.TabIndex = 248;
            this.lbChemistryValue.TextFormat = "TEXT_CHEMISTRY";
            this.lbChemistryValue.ValueDefault = "TEXT_UNAVAILABLE";
            this.lbChemistryValue.UseDefaultValue = false;
            // 
            // lbTechnologyValue
            // 
            this.lbTechnologyValue.AutoSize = true;
            this.lbTechnologyValue.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.lbTechnologyValue.FixedWidth = 180;
            this.lbTechnologyValue.WidthText = "NHC_PARAMETER_STATUS_VALUE_DISTANCE";
            this.lbTechnologyValue.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold);
            this.lbTechnologyValue.Location = new System.Drawing.Point(54, 123);
            this.lbTechnologyValue.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.lbTechnologyValue.Size = new System.Drawing.Size(174, 13);
            this.lbTechnologyValue.TabIndex = 247;
            this.lbTechnologyValue.TextFormat = "TEXT_TECHNOLOGY";
            this.lbTechnologyValue.ValueDefault = "TEXT_UNAVAILABLE";
            this.lbTechnologyValue.UseDefaultValue = false;
            // 
            // lbVoltageValue
            // 
            this.lbVoltageValue.AutoSize = true;
            this.lbVoltageValue.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.lbVoltageValue.FixedWidth = 180;
            this.lbVoltageValue.WidthText = "NHC_PARAMETER_STATUS_VALUE_DISTANCE";
            this.lbVoltageValue.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold);
            this.lbVoltageValue.Location = new System.Drawing.Point(54, 104);
            this.lbVoltageValue.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.lbVoltageValue.Size = new System.Drawing.Size(148, 13);
            this.lbVoltageValue.TabIndex = 246;
            this.lbVoltageValue.TextFormat = "TEXT_VOLTAGE";
            this.lbVoltageValue.ValueDefault = "TEXT_UNAVAILABLE";
            this.lbVoltageValue.UseDefaultValue = false;
            // 
            // lbWearLevelValue
            // 
            this.lbWearLevelValue.AutoSize = true;
            this.lbWearLevelValue.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.lbWearLevelValue.FixedWidth = 180;
            this.lbWearLevelValue.WidthText = "NHC_PARAMETER_STATUS_VALUE_DISTANCE";
            this.lbWearLevelValue.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold);
            this.lbWearLevelValue.Location = new System.Drawing.Point(54, 85);
            this.lbWearLevelValue.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.lbWearLevelValue.Size = new System.Drawing.Size(172, 13);
            this.lbWearLevelValue.TabIndex = 245;
            this.lbWearLevelValue.TextFormat = "BATTERY_WEAR_LEVEL";
            this.lbWearLevelValue.ValueDefault = "TEXT_UNAVAILABLE";
            this.lbWearLevelValue.UseDefaultValue = false;
            // 
            // cbAvailableBatteries
            // 
            this.cbAvailableBatteries.AutoWidth = true;
            this.cbAvailableBatteries.DropDownListHeight = 525;
            this.cbAvailableBatteries.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cbAvailableBatteries.ForeColor = System.Drawing.Color.CornflowerBlue;
            this.cbAvailableBatteries.IntegralHeight = false;
            this.cbAvailableBatteries.Location = new System.Drawing.Point(55, 0);
            this.cbAvailableBatteries.Size = new System.Drawing.Size(116, 21);
            this.cbAvailableBatteries.TabIndex = 244;
            // 
            // lbDesignedCapacityValue
            // 
            this.lbDesignedCapacityValue.AutoSize = true;
            this.lbDesignedCapacityValue.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.lbDesignedCapacityValue.FixedWidth = 180;
            this.lbDesignedCapacityValue.WidthText = "NHC_PARAMETER_STATUS_VALUE_DISTANCE";
            this.lbDesignedCapacityValue.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold);
            this.lbDesignedCapacityValue.Location = new System.Drawing.Point(54, 66);
            this.lbDesignedCapacityValue.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.lbDesignedCapacityValue.Size = new System.Drawing.Size(219, 13);
            this.lbDesignedCapacityValue.TabIndex = 243;
            this.lbDesignedCapacityValue.TextFormat = "BATTERY_DESIGNED_CAPACITY";
            this.lbDesignedCapacityValue.ValueDefault = "TEXT_UNAVAILABLE";
            this.lbDesignedCapacityValue.UseDefaultValue = false;
            // 
            // lbFullChargedCapacityValue
            // 
            this.lbFullChargedCapacityValue.AutoSize = true;
            this.lbFullChargedCapacityValue.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.lbFullChargedCapacityValue.FixedWidth = 180;
            this.lbFullChargedCapacityValue.WidthText = "NHC_PARAMETER_STATUS_VALUE_DISTANCE";
            this.lbFullChargedCapacityValue.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold);
            this.lbFullChargedCapacityValue.Location = new System.Drawing.Point(54, 47);
            this.lbFullChargedCapacityValue.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.lbFullChargedCapacityValue.Size = new System.Drawing.Size(240, 13);
            this.lbFullChargedCapacityValue.TabIndex = 242;
            this.lbFullChargedCapacityValue.TextFormat = "BATTERY_FULL_CHARGED_CAPACITY";
            this.lbFullChargedCapacityValue.ValueDefault = "TEXT_UNAVAILABLE";
            this.lbFullChargedCapacityValue.UseDefaultValue = false;
            // 
            // lbCurrentCapacityValue
            // 
            this.lbCurrentCapacityValue.AutoSize = true;
            this.lbCurrentCapacityValue.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.lbCurrentCapacityValue.FixedWidth = 180;
            this.lbCurrentCapacityValue.WidthText = "NHC_PARAMETER_STATUS_VALUE_DISTANCE";
            this.lbCurrentCapacityValue.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold);
            this.lbCurrentCapacityValue.Location = new System.Drawing.Point(54, 28);
            this.lbCurrentCapacityValue.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.lbCurrentCapacityValue.Size = new System.Drawing.Size(208, 13);
            this.lbCurrentCapacityValue.TabIndex = 241;
            this.lbCurrentCapacityValue.TextFormat = "BATTERY_CURRENT_CAPACITY";
            this.lbCurrentCapacityValue.ValueDefault = "TEXT_UNAVAILABLE";
            this.lbCurrentCapacityValue.UseDefaultValue = false;
            // 
            // pbBatteryImage
            // 
            this.pbBatteryImage.Image = Battery_Images.battery_info;
            this.pbBatteryImage.Location = new System.Drawing.Point(0, 0);
            this.pbBatteryImage.Size = new System.Drawing.Size(42, 42);
            this.pbBatteryImage.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pbBatteryImage.TabIndex = 238;
            this.pbBatteryImage.TabStop = false;
            this.pbBatteryImage.ToolTipTextKey = "BATTERY_CURRENT_INFO";
            // 
            // BatteryInfo
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.Controls.Add(this.lbTemperatureValue);
            this.Controls.Add(this.lbSerialNumberValue);
            this.Controls.Add(this.lbDateOfManufactureValue);
            this.Controls.Add(this.lbManufacturerValue);
            this.Controls.Add(this.lbChemistryValue);
            this.Controls.Add(this.lbTechnologyValue);
            this.Controls.Add(this.lbVoltageValue);
            this.Controls.Add(this.lbWearLevelValue);
            this.Controls.Add(this.cbAvailableBatteries);
            this.Controls.Add(this.lbDesignedCapacityValue);
            this.Controls.Add(this.lbFullChargedCapacityValue);
            this.Controls.Add(this.lbCurrentCapacityValue);
            this.Controls.Add(this.pbBatteryImage);
            this.MaximumSize = new System.Drawing.Size(480, 0);
            this.MinimumSize = new System.Drawing.Size(480, 0);
            this.Size = new System.Drawing.Size(480, 234);
            ((System.ComponentModel.ISupportInitialize)(this.pbBatteryImage)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private garvetraPictureBox pbBatteryImage;
        private ValueLabelBox lbDesignedCapacityValue;
        private ValueLabelBox lbFullChargedCapacityValue;
        private ValueLabelBox lbCurrentCapacityValue;
        private TooltipComboBox cbAvailableBatteries;
        private System.Windows.Forms.ImageList imageList;
        private ValueLabelBox lbWearLevelValue;
        private ValueLabelBox lbVoltageValue;
        private ValueLabelBox lbTechnologyValue;
        private ValueLabelBox lbChemistryValue;
        private ValueLabelBox lbManufacturerValue;
        private ValueLabelBox lbDateOfManufactureValue;
        private ValueLabelBox lbSerialNumberValue;
        private ValueLabelBox lbTemperatureValue;
    }
}
