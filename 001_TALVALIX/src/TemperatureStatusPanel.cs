/*
 * Lays out a 480-pixel-wide, auto-height temperature block: an icon, an underlined heading, four
 * value rows (processor ACPI, core 0, core 1, hard disk) and an orange line image below them. The
 * row values are the literal strings given in InitializeComponent. ShowLabelLine hides or shows
 * that line and pins its height, using the height captured on first use as its reference.
 */
using System.Windows.Forms;
using System.Drawing;
using DORBEZO;

namespace TALVALIX
{
    public class TemperatureStatusPanel : Box
    {
        /// <summary>
        /// Sentinel meaning the line's original height has not yet been captured.
        /// </summary>
        private const int AutoHeightValue = -1;
        private int _LabelLine_Min = AutoHeightValue;
        private System.ComponentModel.IContainer components;
        private garvetraPictureBox nhcPictureBox_Temperature;
        private Label Label_Line;
        private ValueLabelBox NHC_TemperatureInfo_Hard_Drive_;
        private ValueLabelBox NHC_TemperatureInfo_Processor_ACPI_;
        private ValueLabelBox NHC_TemperatureInfo_Processor_Core_0;
        private ValueLabelBox NHC_TemperatureInfo_Processor_Core_1;
        private garvetraLabel nhcLabel1;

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
            this.NHC_TemperatureInfo_Processor_Core_1 = new TALVALIX.ValueLabelBox();
            this.NHC_TemperatureInfo_Processor_Core_0 = new TALVALIX.ValueLabelBox();
            this.NHC_TemperatureInfo_Processor_ACPI_ = new TALVALIX.ValueLabelBox();
            this.NHC_TemperatureInfo_Hard_Drive_ = new TALVALIX.ValueLabelBox();
            this.nhcLabel1 = new TALVALIX.garvetraLabel();
            this.Label_Line = new System.Windows.Forms.Label();
            this.nhcPictureBox_Temperature = new TALVALIX.garvetraPictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.nhcPictureBox_Temperature)).BeginInit();
            this.SuspendLayout();
            // 
            // NHC_TemperatureInfo_Hard_Drive_
            // 
            this.NHC_TemperatureInfo_Hard_Drive_.AutoSize = true;
            this.NHC_TemperatureInfo_Hard_Drive_.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.NHC_TemperatureInfo_Hard_Drive_.FixedWidth = 180;
            this.NHC_TemperatureInfo_Hard_Drive_.WidthText = "NHC_PARAMETER_STATUS_VALUE_DISTANCE";
            this.NHC_TemperatureInfo_Hard_Drive_.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold);
            this.NHC_TemperatureInfo_Hard_Drive_.Location = new System.Drawing.Point(54, 79);
            this.NHC_TemperatureInfo_Hard_Drive_.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.NHC_TemperatureInfo_Hard_Drive_.Size = new System.Drawing.Size(115, 13);
            this.NHC_TemperatureInfo_Hard_Drive_.TabIndex = 242;
            this.NHC_TemperatureInfo_Hard_Drive_.Text_ = "Hard Disk";
            this.NHC_TemperatureInfo_Hard_Drive_.Value = "39°C";
            this.NHC_TemperatureInfo_Hard_Drive_.UseDefaultValue = false;
            this.NHC_TemperatureInfo_Hard_Drive_.ValueColors = new System.Drawing.Color[] {
        System.Drawing.Color.OrangeRed,
        System.Drawing.Color.HotPink,
        System.Drawing.Color.DeepSkyBlue,
        System.Drawing.Color.CornflowerBlue};
            this.NHC_TemperatureInfo_Hard_Drive_.ValueColorsCurrentData = 3;
            this.NHC_TemperatureInfo_Hard_Drive_.ValueColorsMaxData = 3;
            // 
            // NHC_TemperatureInfo_Processor_Core_1
            // 
            this.NHC_TemperatureInfo_Processor_Core_1.AutoSize = true;
            this.NHC_TemperatureInfo_Processor_Core_1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.NHC_TemperatureInfo_Processor_Core_1.FixedWidth = 180;
            this.NHC_TemperatureInfo_Processor_Core_1.WidthText = "NHC_PARAMETER_STATUS_VALUE_DISTANCE";
            this.NHC_TemperatureInfo_Processor_Core_1.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold);
            this.NHC_TemperatureInfo_Processor_Core_1.Location = new System.Drawing.Point(54, 60);
            this.NHC_TemperatureInfo_Processor_Core_1.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.NHC_TemperatureInfo_Processor_Core_1.Size = new System.Drawing.Size(175, 13);
            this.NHC_TemperatureInfo_Processor_Core_1.TabIndex = 245;
            this.NHC_TemperatureInfo_Processor_Core_1.Text_ = "Processor (Core 1)";
            this.NHC_TemperatureInfo_Processor_Core_1.Value = "66°C";
            this.NHC_TemperatureInfo_Processor_Core_1.UseDefaultValue = false;
            this.NHC_TemperatureInfo_Processor_Core_1.ValueColors = new System.Drawing.Color[] {
        System.Drawing.Color.OrangeRed,
        System.Drawing.Color.HotPink,
        System.Drawing.Color.DeepSkyBlue,
        System.Drawing.Color.CornflowerBlue};
            this.NHC_TemperatureInfo_Processor_Core_1.ValueColorsCurrentData = 3;
            this.NHC_TemperatureInfo_Processor_Core_1.ValueColorsMaxData = 3;
            // 
            // NHC_TemperatureInfo_Processor_Core_0
            // 
            this.NHC_TemperatureInfo_Processor_Core_0.AutoSize = true;
            this.NHC_TemperatureInfo_Processor_Core_0.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.NHC_TemperatureInfo_Processor_Core_0.FixedWidth = 180;
            this.NHC_TemperatureInfo_Processor_Core_0.WidthText = "NHC_PARAMETER_STATUS_VALUE_DISTANCE";
            this.NHC_TemperatureInfo_Processor_Core_0.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold);
            this.NHC_TemperatureInfo_Processor_Core_0.Location = new System.Drawing.Point(54, 41);
            this.NHC_TemperatureInfo_Processor_Core_0.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.NHC_TemperatureInfo_Processor_Core_0.Size = new System.Drawing.Size(175, 13);
            this.NHC_TemperatureInfo_Processor_Core_0.TabIndex = 244;
            this.NHC_TemperatureInfo_Processor_Core_0.Text_ = "Processor (Core 0)";
            this.NHC_TemperatureInfo_Processor_Core_0.Value = "67°C";
            this.NHC_TemperatureInfo_Processor_Core_0.UseDefaultValue = false;
            this.NHC_TemperatureInfo_Processor_Core_0.ValueColorsCurrentData = 3;
            this.NHC_TemperatureInfo_Processor_Core_0.ValueColorsMaxData = 3;
            // 
            // NHC_TemperatureInfo_Processor_ACPI_
            // 
            this.NHC_TemperatureInfo_Processor_ACPI_.AutoSize = true;
            this.NHC_TemperatureInfo_Processor_ACPI_.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.NHC_TemperatureInfo_Processor_ACPI_.FixedWidth = 180;
            this.NHC_TemperatureInfo_Processor_ACPI_.WidthText = "NHC_PARAMETER_STATUS_VALUE_DISTANCE";
            this.NHC_TemperatureInfo_Processor_ACPI_.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold);
            this.NHC_TemperatureInfo_Processor_ACPI_.Location = new System.Drawing.Point(54, 22);
            this.NHC_TemperatureInfo_Processor_ACPI_.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.NHC_TemperatureInfo_Processor_ACPI_.Size = new System.Drawing.Size(164, 13);
            this.NHC_TemperatureInfo_Processor_ACPI_.TabIndex = 243;
            this.NHC_TemperatureInfo_Processor_ACPI_.Text_ = "Processor (ACPI)";
            this.NHC_TemperatureInfo_Processor_ACPI_.Value = "65°C";
            this.NHC_TemperatureInfo_Processor_ACPI_.UseDefaultValue = false;
            this.NHC_TemperatureInfo_Processor_ACPI_.ValueColors = new System.Drawing.Color[] {
        System.Drawing.Color.OrangeRed,
        System.Drawing.Color.HotPink,
        System.Drawing.Color.DeepSkyBlue,
        System.Drawing.Color.CornflowerBlue};
            this.NHC_TemperatureInfo_Processor_ACPI_.ValueColorsCurrentData = 3;
            this.NHC_TemperatureInfo_Processor_ACPI_.ValueColorsMaxData = 3;
            // 
            // nhcLabel1
            // 
            this.nhcLabel1.AutoSize = true;
            this.nhcLabel1.Font = new System.Drawing.Font("Verdana", 8.25F, ((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline)));
            this.nhcLabel1.ForeColor = System.Drawing.Color.CornflowerBlue;
            this.nhcLabel1.Location = new System.Drawing.Point(54, 2);
            this.nhcLabel1.Size = new System.Drawing.Size(137, 13);
            this.nhcLabel1.TabIndex = 249;
            this.nhcLabel1.Text = "Temperature Status";
            // 
            // Label_Line
            // 
            this.Label_Line.AutoSize = true;
            this.Label_Line.Image = Main_Images.orange_line;
            this.Label_Line.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.Label_Line.Location = new System.Drawing.Point(58, 95);
            this.Label_Line.MaximumSize = new System.Drawing.Size(230, 46);
            this.Label_Line.MinimumSize = new System.Drawing.Size(230, 46);
            this.Label_Line.Size = new System.Drawing.Size(230, 46);
            this.Label_Line.TabIndex = 241;
            // 
            // nhcPictureBox_Temperature
            // 
            this.nhcPictureBox_Temperature.Image = Status_Images.temperature;
            this.nhcPictureBox_Temperature.Location = new System.Drawing.Point(0, 0);
            this.nhcPictureBox_Temperature.Size = new System.Drawing.Size(42, 42);
            this.nhcPictureBox_Temperature.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.nhcPictureBox_Temperature.TabIndex = 239;
            this.nhcPictureBox_Temperature.TabStop = false;
            this.nhcPictureBox_Temperature.ToolTipTextKey = "BATTERY_CURRENT_INFO";
            //
            // TemperatureStatusPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.Controls.Add(this.nhcLabel1);
            this.Controls.Add(this.NHC_TemperatureInfo_Processor_Core_1);
            this.Controls.Add(this.NHC_TemperatureInfo_Processor_Core_0);
            this.Controls.Add(this.NHC_TemperatureInfo_Processor_ACPI_);
            this.Controls.Add(this.NHC_TemperatureInfo_Hard_Drive_);
            this.Controls.Add(this.Label_Line);
            this.Controls.Add(this.nhcPictureBox_Temperature);
            this.MaximumSize = new System.Drawing.Size(480, 0);
            this.MinimumSize = new System.Drawing.Size(480, 0);
            this.Size = new System.Drawing.Size(480, 141);
            ((System.ComponentModel.ISupportInitialize)(this.nhcPictureBox_Temperature)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        public override bool ShowLabelLine
        {
            get
            {
                return Label_Line.Visible;
            }
            set
            {
                Size LineSize;

                // The designer height (46) is captured only on the first set, so repeated false
                // sets do not keep halving it: false gives 46 / 2 = 23, and a later true restores
                // 46.
                if (_LabelLine_Min == AutoHeightValue)
                {
                    _LabelLine_Min = Label_Line.MinimumSize.Height;
                }

                if (value == true)
                {
                    LineSize = new Size(Label_Line.MinimumSize.Width, _LabelLine_Min);
                }
                else
                {
                    // Integer division, so an odd height rounds down, e.g. 45 becomes 22.
                    LineSize = new Size(Label_Line.MinimumSize.Width, _LabelLine_Min / 2);
                }
                // Minimum and maximum are both set to the same size so the AutoSize label keeps
                // exactly this height.
                Label_Line.MinimumSize = LineSize;
                Label_Line.MaximumSize = LineSize;
                Label_Line.Visible = value;
            }
        }

        /// <summary>
        /// Returning false keeps the designer from writing ShowLabelLine into generated code.
        /// </summary>
        public override bool ShouldSerializeShowLabelLine()
        {
            return false;
        }


        #region RefreshProcess
        /// <summary>
        /// All child controls and their displayed values come from InitializeComponent.
        /// </summary>
        public TemperatureStatusPanel()
        {
            InitializeComponent();
        }
        #endregion


        #region RefreshProcess
        public override void nhcRefresh()
        {

        }
        #endregion
    }
}
