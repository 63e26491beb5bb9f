namespace TALVALIX
{
	/// <summary>
	/// Processor monitoring selection control.
	/// </summary>
	
	public partial class MonitoringCoreControlMaximumTemperature
	{
        private void InitializeComponent()
        {
            insSUB_TITLE = new garvetraLabel();
            insIMAGE = new garvetraPictureBox();
            insLINE = new System.Windows.Forms.Label();
            insPROCESSOR_CLOCK = new ControlCheckBox();
            insPROCESSOR_LOAD = new ControlCheckBox();
            insPROCESSOR_MULTIPLIER = new ControlCheckBox();
            insPROCESSOR_VOLTAGE = new ControlCheckBox();
            insPROCESSOR_POWER = new ControlCheckBox();
            insPROCESSOR_CORE_TEMPERATURE = new ControlCheckBox();
            insPROCESSOR_ACPI_TEMPERATURE = new ControlCheckBox();
            ((System.ComponentModel.ISupportInitialize)insIMAGE).BeginInit();
            SuspendLayout();
            // 
            // insSUB_TITLE
            // 
            insSUB_TITLE.AutoSize = true;
            insSUB_TITLE.Font = new System.Drawing.Font("Verdana", 8.25F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline))));
            insSUB_TITLE.ForeColor = System.Drawing.Color.CornflowerBlue;
            insSUB_TITLE.Location = new System.Drawing.Point(54, 2);
            insSUB_TITLE.Size = new System.Drawing.Size(145, 13);
            insSUB_TITLE.TabIndex = 250;
            insSUB_TITLE.TextKey = "MONITORING_PROCESSOR_TITLE";
            // 
            // insIMAGE
            // 
            insIMAGE.Image = Status_Images.cpu_status;
            insIMAGE.Location = new System.Drawing.Point(0, 0);
            insIMAGE.Size = new System.Drawing.Size(48, 48);
            insIMAGE.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            insIMAGE.TabIndex = 249;
            insIMAGE.TabStop = false;
            insIMAGE.ToolTipTextKey = "MONITORING_PROCESSOR_TITLE";
            // 
            // insLINE
            // 
            insLINE.AutoSize = true;
            insLINE.Image = Main_Images.orange_line;
            insLINE.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            insLINE.Location = new System.Drawing.Point(58, 156);
            insLINE.MaximumSize = new System.Drawing.Size(230, 46);
            insLINE.MinimumSize = new System.Drawing.Size(230, 46);
            insLINE.Size = new System.Drawing.Size(230, 46);
            insLINE.TabIndex = 251;
            // 
            // insPROCESSOR_CLOCK
            // 
            insPROCESSOR_CLOCK.AutoSize = true;
            insPROCESSOR_CLOCK.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            insPROCESSOR_CLOCK.ForeColor = System.Drawing.Color.DarkTurquoise;
            insPROCESSOR_CLOCK.Location = new System.Drawing.Point(57, 22);
            insPROCESSOR_CLOCK.Size = new System.Drawing.Size(61, 17);
            insPROCESSOR_CLOCK.TabIndex = 252;
            insPROCESSOR_CLOCK.MetaField = "TEXT_CLOCK";
            insPROCESSOR_CLOCK.UseVisualStyleBackColor = true;
            // 
            // insPROCESSOR_LOAD
            // 
            insPROCESSOR_LOAD.AutoSize = true;
            insPROCESSOR_LOAD.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            insPROCESSOR_LOAD.ForeColor = System.Drawing.Color.DarkTurquoise;
            insPROCESSOR_LOAD.Location = new System.Drawing.Point(57, 41);
            insPROCESSOR_LOAD.Size = new System.Drawing.Size(57, 17);
            insPROCESSOR_LOAD.TabIndex = 253;
            insPROCESSOR_LOAD.MetaField = "TEXT_LOAD";
            insPROCESSOR_LOAD.UseVisualStyleBackColor = true;
            // 
            // insPROCESSOR_MULTIPLIER
            // 
            insPROCESSOR_MULTIPLIER.AutoSize = true;
            insPROCESSOR_MULTIPLIER.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            insPROCESSOR_MULTIPLIER.ForeColor = System.Drawing.Color.DarkTurquoise;
            insPROCESSOR_MULTIPLIER.Location = new System.Drawing.Point(57, 60);
            insPROCESSOR_MULTIPLIER.Size = new System.Drawing.Size(87, 17);
            insPROCESSOR_MULTIPLIER.TabIndex = 254;
            insPROCESSOR_MULTIPLIER.MetaField = "TEXT_MULTIPLIER";
            insPROCESSOR_MULTIPLIER.UseVisualStyleBackColor = true;
            // 
            // insPROCESSOR_VOLTAGE
            // 
            insPROCESSOR_VOLTAGE.AutoSize = true;
            insPROCESSOR_VOLTAGE.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            insPROCESSOR_VOLTAGE.ForeColor = System.Drawing.Color.DarkTurquoise;
            insPROCESSOR_VOLTAGE.Location = new System.Drawing.Point(57, 79);
            insPROCESSOR_VOLTAGE.Size = new System.Drawing.Size(75, 17);
            insPROCESSOR_VOLTAGE.TabIndex = 255;
            insPROCESSOR_VOLTAGE.MetaField = "TEXT_VOLTAGE";
            insPROCESSOR_VOLTAGE.UseVisualStyleBackColor = true;
            // 
            // insPROCESSOR_POWER
            // 
            insPROCESSOR_POWER.AutoSize = true;
            insPROCESSOR_POWER.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            insPROCESSOR_POWER.ForeColor = System.Drawing.Color.DarkTurquoise;
            insPROCESSOR_POWER.Location = new System.Drawing.Point(57, 98);
            insPROCESSOR_POWER.Size = new System.Drawing.Size(66, 17);
            insPROCESSOR_POWER.TabIndex = 256;
            insPROCESSOR_POWER.MetaField = "TEXT_POWER";
            insPROCESSOR_POWER.UseVisualStyleBackColor = true;
            // 
            // insPROCESSOR_CORE_TEMPERATURE
            // 
            insPROCESSOR_CORE_TEMPERATURE.AutoSize = true;
            insPROCESSOR_CORE_TEMPERATURE.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            insPROCESSOR_CORE_TEMPERATURE.ForeColor = System.Drawing.Color.DarkTurquoise;
            insPROCESSOR_CORE_TEMPERATURE.Location = new System.Drawing.Point(57, 117);
            insPROCESSOR_CORE_TEMPERATURE.Size = new System.Drawing.Size(145, 17);
            insPROCESSOR_CORE_TEMPERATURE.TabIndex = 257;
            insPROCESSOR_CORE_TEMPERATURE.MetaField = "MONITORING_CORE_TEMPERATURE";
            insPROCESSOR_CORE_TEMPERATURE.UseVisualStyleBackColor = true;
            // 
            // insPROCESSOR_ACPI_TEMPERATURE
            // 
            insPROCESSOR_ACPI_TEMPERATURE.AutoSize = true;
            insPROCESSOR_ACPI_TEMPERATURE.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            insPROCESSOR_ACPI_TEMPERATURE.ForeColor = System.Drawing.Color.DarkTurquoise;
            insPROCESSOR_ACPI_TEMPERATURE.Location = new System.Drawing.Point(57, 136);
            insPROCESSOR_ACPI_TEMPERATURE.Size = new System.Drawing.Size(143, 17);
            insPROCESSOR_ACPI_TEMPERATURE.TabIndex = 258;
            insPROCESSOR_ACPI_TEMPERATURE.MetaField = "MONITORING_ACPI_TEMPERATURE";
            insPROCESSOR_ACPI_TEMPERATURE.UseVisualStyleBackColor = true;
            // 
            // MonitoringCoreControlMaximumTemperature
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            AutoSize = true;
            AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            Controls.Add(insPROCESSOR_ACPI_TEMPERATURE);
            Controls.Add(insPROCESSOR_CORE_TEMPERATURE);
            Controls.Add(insPROCESSOR_POWER);
            Controls.Add(insPROCESSOR_VOLTAGE);
            Controls.Add(insPROCESSOR_MULTIPLIER);
            Controls.Add(insPROCESSOR_LOAD);
            Controls.Add(insPROCESSOR_CLOCK);
            Controls.Add(insLINE);
            Controls.Add(insSUB_TITLE);
            Controls.Add(insIMAGE);
            MaximumSize = new System.Drawing.Size(480, 0);
            MinimumSize = new System.Drawing.Size(480, 0);
            Size = new System.Drawing.Size(480, 202);
            ((System.ComponentModel.ISupportInitialize)insIMAGE).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
