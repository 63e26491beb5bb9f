/*
 * Builds a fixed-width panel that reports whether CPU control is available, based on the cached
 * processor definitions, and offers two links. One link opens the vendor's XML configuration file
 * in an editor and the other opens an MSR read/write form. The constructor lays out the controls,
 * sets the status text and colours once, then attaches the click handlers. Both window openers
 * first reuse an already active window before creating a new one.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace TALVALIX
{
    public class CpuControlScreen : Box
    {

        /// <summary>
        /// Sentinel for labelLineHeight until the first ShowLabelLine assignment records the line's
        /// real height.
        /// </summary>
        private const int NotMeasured = -1;

        private System.ComponentModel.IContainer components = null;
        private garvetraTooltip msrReadWriteLink;
        private garvetraTooltip configFileLink;
        private garvetraLabel statusLabel;
        private garvetraLabel statusInfoLabel;
        private garvetraPictureBox configIcon;
        private System.Windows.Forms.Label labelLine;


        protected override void Dispose(bool disposing)
        {
            // The standard designer dispose pattern: container components are released only on an
            // explicit dispose, never during finalization.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }



        /// <summary>
        /// Designer layout. The controls set AnchorControl in a chain: statusLabel to
        /// statusInfoLabel, statusInfoLabel to configFileLink, configFileLink to msrReadWriteLink,
        /// and msrReadWriteLink to labelLine. Only the MSR link's click is wired here.
        /// </summary>
        private void InitializeComponent()
        {
            this.msrReadWriteLink = new garvetraTooltip();
            this.labelLine = new System.Windows.Forms.Label();
            this.configFileLink = new garvetraTooltip();
            this.statusLabel = new garvetraLabel();
            this.statusInfoLabel = new garvetraLabel();
            this.configIcon = new garvetraPictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.configIcon)).BeginInit();
            this.SuspendLayout();
            // 
            // msrReadWriteLink
            // 
            this.msrReadWriteLink.AutoSize = true;
            this.msrReadWriteLink.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.msrReadWriteLink.OffsetX = ((byte)(3));
            this.msrReadWriteLink.OffsetY = 4;
            this.msrReadWriteLink.AnchorControl = this.labelLine;
            this.msrReadWriteLink.Placement = garvetraTooltip.IconPlacement.Below;
            this.msrReadWriteLink.Font = new System.Drawing.Font("Verdana", 8.25F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline))), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.msrReadWriteLink.ForeColor = System.Drawing.Color.MediumTurquoise;
            // 
            // msrReadWriteLink.Label
            // 
            this.msrReadWriteLink.Label.AutoSize = true;
            this.msrReadWriteLink.Label.Cursor = System.Windows.Forms.Cursors.Hand;
            this.msrReadWriteLink.Label.Location = new System.Drawing.Point(20, 3);
            this.msrReadWriteLink.Label.Margin = new System.Windows.Forms.Padding(0);
            this.msrReadWriteLink.Label.Size = new System.Drawing.Size(141, 13);
            this.msrReadWriteLink.Label.TabIndex = 1;
            this.msrReadWriteLink.Label.TextKey = "CPU_MSR_READ_WRITE";
            this.msrReadWriteLink.Location = new System.Drawing.Point(55, 82);
            this.msrReadWriteLink.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.msrReadWriteLink.Padding = new System.Windows.Forms.Padding(2);
            this.msrReadWriteLink.Size = new System.Drawing.Size(163, 20);
            this.msrReadWriteLink.TabIndex = 226;
            // 
            // msrReadWriteLink.PictureBox
            // 
            this.msrReadWriteLink.PictureBox.Cursor = System.Windows.Forms.Cursors.Hand;
            this.msrReadWriteLink.PictureBox.OffsetX = ((byte)(2));
            this.msrReadWriteLink.PictureBox.OffsetY = 1;
            this.msrReadWriteLink.PictureBox.AnchorControl = this.msrReadWriteLink.Label;
            this.msrReadWriteLink.PictureBox.Image = CPU_Control_Images.show_cpu_msr;
            this.msrReadWriteLink.PictureBox.Location = new System.Drawing.Point(2, 2);
            this.msrReadWriteLink.PictureBox.Margin = new System.Windows.Forms.Padding(0);
            this.msrReadWriteLink.PictureBox.Size = new System.Drawing.Size(16, 16);
            this.msrReadWriteLink.PictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.msrReadWriteLink.PictureBox.TabIndex = 0;
            this.msrReadWriteLink.PictureBox.TabStop = false;
            this.msrReadWriteLink.Click += new System.EventHandler(this.OnMsrReadWriteClick);
            // 
            // labelLine
            // 
            this.labelLine.AutoSize = true;
            this.labelLine.Image = Main_Images.orange_line;
            this.labelLine.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.labelLine.Location = new System.Drawing.Point(58, 106);
            this.labelLine.MaximumSize = new System.Drawing.Size(230, 46);
            this.labelLine.MinimumSize = new System.Drawing.Size(230, 46);
            this.labelLine.Size = new System.Drawing.Size(230, 46);
            this.labelLine.TabIndex = 245;
            // 
            // configFileLink
            // 
            this.configFileLink.AutoSize = true;
            this.configFileLink.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.configFileLink.OffsetY = 11;
            this.configFileLink.AnchorControl = this.msrReadWriteLink;
            this.configFileLink.Placement = garvetraTooltip.IconPlacement.Below;
            this.configFileLink.Font = new System.Drawing.Font("Verdana", 8.25F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline))), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.configFileLink.ForeColor = System.Drawing.Color.DodgerBlue;
            // 
            // configFileLink.Label
            // 
            this.configFileLink.Label.AutoSize = true;
            this.configFileLink.Label.Cursor = System.Windows.Forms.Cursors.Hand;
            this.configFileLink.Label.Location = new System.Drawing.Point(20, 3);
            this.configFileLink.Label.Margin = new System.Windows.Forms.Padding(0);
            this.configFileLink.Label.Size = new System.Drawing.Size(256, 13);
            this.configFileLink.Label.TabIndex = 1;
            this.configFileLink.Label.TextKey = "CPU_CONTROL_SHOW_CONFIGURATION_FILE";
            this.configFileLink.Label.TranslateText = false;
            this.configFileLink.Location = new System.Drawing.Point(55, 51);
            this.configFileLink.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.configFileLink.Padding = new System.Windows.Forms.Padding(2);
            this.configFileLink.Size = new System.Drawing.Size(278, 20);
            this.configFileLink.TabIndex = 225;
            // 
            // configFileLink.PictureBox
            // 
            this.configFileLink.PictureBox.Cursor = System.Windows.Forms.Cursors.Hand;
            this.configFileLink.PictureBox.OffsetX = ((byte)(2));
            this.configFileLink.PictureBox.OffsetY = 1;
            this.configFileLink.PictureBox.AnchorControl = this.configFileLink.Label;
            this.configFileLink.PictureBox.Image = CPU_Control_Images.source_xml_small;
            this.configFileLink.PictureBox.Location = new System.Drawing.Point(2, 2);
            this.configFileLink.PictureBox.Margin = new System.Windows.Forms.Padding(0);
            this.configFileLink.PictureBox.Size = new System.Drawing.Size(16, 16);
            this.configFileLink.PictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.configFileLink.PictureBox.TabIndex = 0;
            this.configFileLink.PictureBox.TabStop = false;
            // 
            // statusLabel
            // 
            this.statusLabel.AutoSize = true;
            this.statusLabel.OffsetY = ((byte)(8));
            this.statusLabel.AnchorControl = this.statusInfoLabel;
            this.statusLabel.Placement = garvetraLabel.TooltipPlacement.Below;
            this.statusLabel.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.statusLabel.Location = new System.Drawing.Point(54, 2);
            this.statusLabel.MaximumSize = new System.Drawing.Size(420, 0);
            this.statusLabel.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.statusLabel.Size = new System.Drawing.Size(27, 13);
            this.statusLabel.TabIndex = 224;
            this.statusLabel.Text = ". . .";
            // 
            // statusInfoLabel
            // 
            this.statusInfoLabel.AutoSize = true;
            this.statusInfoLabel.OffsetX = ((byte)(1));
            this.statusInfoLabel.OffsetY = 15;
            this.statusInfoLabel.AnchorControl = this.configFileLink;
            this.statusInfoLabel.Placement = garvetraLabel.TooltipPlacement.Below;
            this.statusInfoLabel.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.statusInfoLabel.Location = new System.Drawing.Point(54, 23);
            this.statusInfoLabel.MaximumSize = new System.Drawing.Size(420, 0);
            this.statusInfoLabel.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.statusInfoLabel.Size = new System.Drawing.Size(27, 13);
            this.statusInfoLabel.TabIndex = 223;
            this.statusInfoLabel.Text = ". . .";
            // 
            // configIcon
            // 
            this.configIcon.Cursor = System.Windows.Forms.Cursors.Default;
            this.configIcon.Location = new System.Drawing.Point(0, 0);
            this.configIcon.Size = new System.Drawing.Size(48, 48);
            this.configIcon.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.configIcon.TabIndex = 222;
            this.configIcon.TabStop = false;
            this.configIcon.ToolTipTextKey = "CPU_CONTROL_SHOW_CONFIGURATION_FILE";
            // 
            // CpuControlScreen
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.Controls.Add(this.labelLine);
            this.Controls.Add(this.msrReadWriteLink);
            this.Controls.Add(this.configFileLink);
            this.Controls.Add(this.statusLabel);
            this.Controls.Add(this.statusInfoLabel);
            this.Controls.Add(this.configIcon);
            this.MaximumSize = new System.Drawing.Size(480, 0);
            this.MinimumSize = new System.Drawing.Size(480, 0);
            this.Size = new System.Drawing.Size(480, 152);
            ((System.ComponentModel.ISupportInitialize)(this.configIcon)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }



        public override bool ShowLabelLine
        {
            get
            {
                return labelLine.Visible;
            }
            set
            {
                // The height is captured once, on the first assignment, so repeated hiding halves
                // the original 46 rather than the already shrunk value.
                if (labelLineHeight == NotMeasured)
                {
                    labelLineHeight = labelLine.MinimumSize.Height;
                }

                if (value)
                {
                    System.Drawing.Size currentSize = labelLine.MinimumSize;
                    var fullSize = new System.Drawing.Size(currentSize.Width, labelLineHeight);
                    labelLine.MinimumSize = fullSize;
                    labelLine.MaximumSize = fullSize;
                }
                else
                {
                    System.Drawing.Size currentSize = labelLine.MinimumSize;
                    // With the designer height of 46, hiding fixes the line at 23 pixels high,
                    // keeping some spacing; showing again restores 46.
                    var halfSize = new System.Drawing.Size(currentSize.Width, labelLineHeight / 2);
                    labelLine.MinimumSize = halfSize;
                    labelLine.MaximumSize = halfSize;
                }
                labelLine.Visible = value;
            }
        }



        /// <summary>
        /// Returning false keeps the designer from writing this property into generated code.
        /// </summary>
        public override bool ShouldSerializeShowLabelLine()
        {
            return false;
        }


        private int labelLineHeight = NotMeasured;

        public CpuControlScreen()
        {
            InitializeComponent();  
            // Status text and handlers are applied inside a layout suspension so the auto-sized
            // labels relayout once. ResumeLayout(false) defers that layout.
            SuspendLayout();
            ApplyStatus();
            AttachEvents();
            ResumeLayout(false);
        }
  

        private void ApplyStatus()
        {

            garvetraLabel linkLabel = configFileLink.Label;
            // The label has TranslateText off, so the appended vendor file name stays as written.
            // This runs once, from the constructor.
            linkLabel.Text += " (" + CacheHub.DefinitionCache.NameDefinition.Processor.GetVendorName(CacheHub.DefinitionCache.NameDefinition.Processor.Vendor) + ".xml)";


            // There are three outcomes. Control available (blue, with the message key depending on
            // voltage control) returns early. Invalid field definitions (orange warning icon) also
            // return early. Otherwise a valid definition without control support falls through to
            // the blue "not supported" state.
            if (CacheHub.DefinitionCache.FieldDefinition.Cpu.ControlAvailable)
            {
                if (!CacheHub.DefinitionCache.FieldDefinition.Cpu.VoltageControlAvailable)
                {
                    statusLabel.TextKey = "CPU_CONTROL_AVAILABLE_02";
                }
                else
                {
                    statusLabel.TextKey = "CPU_CONTROL_AVAILABLE";
                }

                statusInfoLabel.TextKey = "CPU_CONTROL_AVAILABLE_INFO_01";
                configIcon.Image = CPU_Control_Images.xml;
                statusLabel.ForeColor = Color.CornflowerBlue;
                statusInfoLabel.ForeColor = Color.CornflowerBlue;
                return;
            }

            if (!CacheHub.DefinitionCache.FieldDefinition.IsValid)
            {
                statusLabel.TextKey = "CPU_CONTROL_NOT_AVAILABLE";
                statusInfoLabel.TextKey = "CPU_CONTROL_NOT_AVAILABLE_INFO_01";
                configIcon.Image = CPU_Control_Images.xml_warning;
                statusLabel.ForeColor = Color.Orange;
                statusInfoLabel.ForeColor = Color.Orange;
                return;
            }

            statusLabel.TextKey = "CPU_CONTROL_NOT_SUPPORTED";
            statusInfoLabel.TextKey = "CPU_CONTROL_NOT_SUPPORTED_INFO_01";
            configIcon.Image = CPU_Control_Images.xml;
            statusLabel.ForeColor = Color.CornflowerBlue;
            statusInfoLabel.ForeColor = Color.CornflowerBlue;
        }

        private void AttachEvents()
        {
            configIcon.Click += OnConfigIconClick;
            configFileLink.Click += OnConfigFileLinkClick;
        }


        private void OnConfigIconClick(object sender, EventArgs e)
        {
            ShowConfigWindow(this);
        }

        private void OnConfigFileLinkClick(object sender, EventArgs e)
        {
            ShowConfigWindow(this);
        }

        public static void ShowConfigWindow(Control owner)
        {
            // Nothing opens unless PageKeys.ShowPage allows this page.
            if (PageKeys.ShowPage(PageKeys.PageKey.ProcessorControlConfigurationFile))
            {
                // An editor that is already open is brought forward instead of opening a second
                // one.
                if (XmlEditorForm.Utilities.IsActive)
                {
                    Windowing.WindowHost.Activate(XmlEditorForm.Utilities.BoundForm);
                    return;
                }

                string fileName = CacheHub.DefinitionCache.NameDefinition.Processor.GetVendorName(CacheHub.DefinitionCache.NameDefinition.Processor.Vendor) + ".xml";

                // For a vendor name V, this resolves to ProcessLabel\cpu\V.xml.
                string filePath = System.IO.Path.Combine(AppLauncher.ProcessLabel, "cpu", fileName);

                XmlEditorForm editor = new XmlEditorForm(XmlEditorForm.EditorType.Standard, owner);
                editor.OpenFile(filePath);
                editor.Show(owner);
                editor.BringToFront();
            }
        }

        private void OnMsrReadWriteClick(object sender, EventArgs e)
        {
            ShowMsrReadWrite();
        }

        private void ShowMsrReadWrite()
        {
            // Only one MSR form is reused at a time; an active one is just activated.
            if (CpuMsrBlockReadForm.formHelper.IsActive)
            {
                Windowing.WindowHost.Activate(CpuMsrBlockReadForm.formHelper.BoundForm);
                return;
            }


            // The second button (No) is the default, so pressing Enter declines opening the form.
            Translation.DialogResult2 answer = Translation.Messages.ShowInfo("CPU_CONTROL_CPUMSR_MESSAGE", Translation.Messages.TextMode.ResourceKey, 
                Translation.ButtonSet.YesNo, Translation.DefaultButton.Button2);

            if (answer == Translation.DialogResult2.Yes)
            {
                var form = new CpuMsrBlockReadForm(this);
                form.Show(this);
                form.BringToFront();
                return;
            }

            // On No, or if the dialog is dismissed, focus returns to the main host form.
            Windowing.WindowHost.Activate(ProgramHostForm.Instance);

        }

    }
}
