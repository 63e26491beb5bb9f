/*
 * Builds a fixed-size page of controls that turns the session's ACPI control option on or off,
 * lets the user pick a manufacturer and product entry, and creates or updates the class source
 * file for that choice. On construction it reads names and aliases from the session state, fills
 * both combo boxes with the aliases and their prefixes with duplicates removed, selects the
 * configured entries and checks the class file. Any selection change re-runs that check, which
 * sets a configuration state and shows the apply button only when the selection differs from the
 * configured one. Applying writes or updates the class file according to that state, stores the
 * new paths in the session state and restarts the host. The class editor and object explorer open
 * as modal dialogs, either from their links or from a one-shot timer after load when a page key
 * requests them.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Windows.Forms;
using System.CodeDom.Compiler;
using System.Drawing;

namespace TALVALIX 
{
    /// <summary>
    /// Q_ACPI_System: A Question Group with controls to
    ///- Enable or disable the ACPI control system
    ///- Select manufacturer and product entries of the control system setup
    ///- Create or update the control system class source file
    ///- Invoke the ACPI class editor and the ACPI object explorer
    /// </summary>
    public class Q_ACPI_System : Box
    {
        /// <summary>
        ///  Constant string for global acpi path (for IO Operations)
        /// </summary>
        private const string ACPIPath = "acpi";
        #region Designer generated Code

        /// <summary>
        /// Verwendete Komponenten.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private TooltipPanel gucACPI_Config;
        private garvetraLabel nLabel2;
        private TooltipPanel pictureBox;
        private garvetraLabel txtObjectExplorer;
        private garvetraPictureBox pcbArrow;
        private garvetraPictureBox pcbCSSetup;
        private garvetraLabel btnSetupExample;
        private garvetraTooltip btnObjectExplorer;
        private garvetraLabel lblSleepFans;
        private garvetraPictureBox nhcAppliCSSetup;
        private ControlCheckBox chkACPIToggle;
        private Label lblLine1;
        private LinkComboBox cboManufacturer;
        private LinkComboBox cboACPIControlSystem;
        private garvetraTooltip btnACPISetup;
        private Label lblLine2;
        private TooltipButton btnApply;
        private garvetraLabel nhcGenericControlText1;
        private NoteViewer nvConfigNote;
        private HyperlinkControl btnACPIHelp;
        #endregion

        /// <summary>
        /// True from the end of the constructor until Remove; nhcRefresh does nothing while it is
        /// false, and IsActive reports it.
        /// </summary>
        private bool m_Refresh;
        /// <summary>
        /// Static reference to the most recently constructed page; Remove sets it to null, and the
        /// object explorer only opens while it is set.
        /// </summary>
        public static Q_ACPI_System ACPICS;
        private bool m_AdminAccess;
        /// <summary>
        /// Re-entrancy guard for nhcRefresh, set only for the duration of one refresh.
        /// </summary>
        private bool m_Active;
        private System.Windows.Forms.Timer fInit;
        /// <summary>
        /// Holds the object explorer only while its modal dialog is open, so nhcRefresh can
        /// reinitialise its texts during that time.
        /// </summary>
        private MainForm2 m_ObjectExplorer;
        /// <summary>
        /// Parsed class definitions of the setup file; set by RefreshCSSetupWidgets only when
        /// parsing succeeds, reset to null at the start of every refresh.
        /// </summary>
        public NhcCodeGenerator.ParseState acpiCSetup;
        /// <summary>
        /// Group index per manufacturer combo entry, kept parallel to the combo's items: 0 for PC
        /// name entries, 1 for manufacturer entries, 2 for product entries.
        /// </summary>
        private List<int> m_CSSetupLabelIndex;
        /// <summary>
        /// Group index per product combo entry, kept parallel to its items; every entry added here
        /// gets 0.
        /// </summary>
        private List<int> m_CXIntrfacesGroupIndex;
        private string m_ManufacturerName;
        private string m_ProductName;
        private string m_ClassName;
        private string m_GeneratedClassName;
        private string m_CSSetupFileName;
        private string m_CSSetupFilePath;
        /// <summary>
        /// While true, combo ValueChanged events do not trigger RefreshCSSetupWidgets, so
        /// programmatic selection does not re-run the file check.
        /// </summary>
        private bool m_Updating;
        /// <summary>
        /// Outcome of the last RefreshCSSetupWidgets; btnApply_Click and SaveAndCompile branch on
        /// it.
        /// </summary>
        private ConfigState m_ConfigState;

        /// <summary>
        /// Note, that "disposing" is true if it is called by Dispose() and fals if
        /// it is called by Finalize()
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Disposes designer components only on an explicit Dispose call, not when called from
            // the finalizer.
            if (disposing && (components != null))
            {
                this.components.Dispose();
            }
            base.Dispose( disposing );
        }

        /// <summary>
        /// Erforderliche Methode für Designerunterstützung - 
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            NoteViewer.TextSegment textSegment1 = new NoteViewer.TextSegment();
            NoteViewer.TextSegment textSegment2 = new NoteViewer.TextSegment();
            this.gucACPI_Config = new TooltipPanel();
            this.btnACPIHelp = new HyperlinkControl();
            this.nvConfigNote = new NoteViewer();
            this.btnApply = new TooltipButton();
            this.lblLine2 = new System.Windows.Forms.Label();
            this.btnObjectExplorer = new garvetraTooltip();
            this.btnSetupExample = new garvetraLabel();
            this.txtObjectExplorer = new garvetraLabel();
            this.btnACPISetup = new garvetraTooltip();
            this.pcbArrow = new garvetraPictureBox();
            this.cboACPIControlSystem = new LinkComboBox();
            this.cboManufacturer = new LinkComboBox();
            this.lblLine1 = new System.Windows.Forms.Label();
            this.lblSleepFans = new garvetraLabel();
            this.nhcGenericControlText1 = new garvetraLabel();
            this.pcbCSSetup = new garvetraPictureBox();
            this.nhcAppliCSSetup = new garvetraPictureBox();
            this.chkACPIToggle = new ControlCheckBox();
            this.nLabel2 = new garvetraLabel();
            this.pictureBox = new TooltipPanel();
            this.gucACPI_Config.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pcbArrow)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pcbCSSetup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nhcAppliCSSetup)).BeginInit();
            this.SuspendLayout();
            // 
            // gucACPI_Config
            // 
            this.gucACPI_Config.AutoScroll = true;
            this.gucACPI_Config.Controls.Add(this.btnACPIHelp);
            this.gucACPI_Config.Controls.Add(this.nvConfigNote);
            this.gucACPI_Config.Controls.Add(this.btnApply);
            this.gucACPI_Config.Controls.Add(this.lblLine2);
            this.gucACPI_Config.Controls.Add(this.btnObjectExplorer);
            this.gucACPI_Config.Controls.Add(this.btnSetupExample);
            this.gucACPI_Config.Controls.Add(this.txtObjectExplorer);
            this.gucACPI_Config.Controls.Add(this.btnACPISetup);
            this.gucACPI_Config.Controls.Add(this.pcbArrow);
            this.gucACPI_Config.Controls.Add(this.cboACPIControlSystem);
            this.gucACPI_Config.Controls.Add(this.cboManufacturer);
            this.gucACPI_Config.Controls.Add(this.lblLine1);
            this.gucACPI_Config.Controls.Add(this.lblSleepFans);
            this.gucACPI_Config.Controls.Add(this.nhcGenericControlText1);
            this.gucACPI_Config.Controls.Add(this.pcbCSSetup);
            this.gucACPI_Config.Controls.Add(this.nhcAppliCSSetup);
            this.gucACPI_Config.Controls.Add(this.chkACPIToggle);
            this.gucACPI_Config.Controls.Add(this.nLabel2);
            this.gucACPI_Config.Controls.Add(this.pictureBox);
            this.gucACPI_Config.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gucACPI_Config.Location = new System.Drawing.Point(0, 0);
            this.gucACPI_Config.Size = new System.Drawing.Size(656, 480);
            this.gucACPI_Config.TabIndex = 17;
            // 
            // btnACPIHelp
            // 
            this.btnACPIHelp.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnACPIHelp.Image = Hardware_Images.help;
            this.btnACPIHelp.Location = new System.Drawing.Point(578, 288);
            this.btnACPIHelp.Size = new System.Drawing.Size(32, 32);
            this.btnACPIHelp.TabIndex = 225;
            // 
            // nvConfigNote
            // 
            this.nvConfigNote.AutoHeight = true;
            this.nvConfigNote.AutoHeightMove = NoteViewer.HeightMoveMode.Keep;
            this.nvConfigNote.Location = new System.Drawing.Point(0, 366);
            this.nvConfigNote.Size = new System.Drawing.Size(656, 114);
            this.nvConfigNote.TabIndex = 223;
            textSegment1.Indent = 2;
            textSegment1.TextColor = System.Drawing.Color.DarkOrange;
            textSegment1.TextFont = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            textSegment1.Text = "ACPI_CONTROL_SYSTEM_CONFIG";
            textSegment2.Indent = 0;
            textSegment2.TextColor = System.Drawing.Color.DeepSkyBlue;
            textSegment2.Text = "ACPI_CONTROL_SYSTEM_CONFIG_TEXT";
            this.nvConfigNote.Segments = new NoteViewer.TextSegment[] {
            textSegment1,
            textSegment2};
            // 
            // btnApply
            // 
            this.btnApply.AutoSize = true;
            this.btnApply.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.btnApply.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnApply.Location = new System.Drawing.Point(306, 126);
            this.btnApply.Padding = new System.Windows.Forms.Padding(8, 0, 8, 0);
            this.btnApply.Size = new System.Drawing.Size(65, 23);
            this.btnApply.TabIndex = 221;
            this.btnApply.TextKey = "TEXT_APPLY";
            this.btnApply.UseVisualStyleBackColor = true;
            this.btnApply.Visible = false;
            // 
            // lblLine2
            // 
            this.lblLine2.Image = Main_Images.orange_line;
            this.lblLine2.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblLine2.Location = new System.Drawing.Point(57, 261);
            this.lblLine2.Size = new System.Drawing.Size(230, 8);
            this.lblLine2.TabIndex = 220;
            // 
            // btnObjectExplorer
            // 
            this.btnObjectExplorer.AutoSize = true;
            this.btnObjectExplorer.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.btnObjectExplorer.OffsetX = 5;
            this.btnObjectExplorer.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnObjectExplorer.ForeColor = System.Drawing.Color.DodgerBlue;
            this.btnObjectExplorer.Label.AutoSize = true;
            this.btnObjectExplorer.Label.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnObjectExplorer.Label.Location = new System.Drawing.Point(20, 1);
            this.btnObjectExplorer.Label.Margin = new System.Windows.Forms.Padding(0);
            this.btnObjectExplorer.Label.Size = new System.Drawing.Size(182, 13);
            this.btnObjectExplorer.Label.TabIndex = 1;
            this.btnObjectExplorer.Label.TextKey = "ACPI_OBJECT_EXPLORER_SHOW";
            this.btnObjectExplorer.Location = new System.Drawing.Point(54, 314);
            this.btnObjectExplorer.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.btnObjectExplorer.Padding = new System.Windows.Forms.Padding(2);
            this.btnObjectExplorer.PictureBox.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnObjectExplorer.PictureBox.OffsetX = 2;
            this.btnObjectExplorer.PictureBox.OffsetY = -1;
            this.btnObjectExplorer.PictureBox.AnchorControl = this.btnObjectExplorer.Label;
            this.btnObjectExplorer.PictureBox.Image = Info_Images.ArrowSeaGreen;
            this.btnObjectExplorer.PictureBox.Location = new System.Drawing.Point(2, 2);
            this.btnObjectExplorer.PictureBox.Margin = new System.Windows.Forms.Padding(0);
            this.btnObjectExplorer.PictureBox.Size = new System.Drawing.Size(16, 16);
            this.btnObjectExplorer.PictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.btnObjectExplorer.PictureBox.TabIndex = 0;
            this.btnObjectExplorer.PictureBox.TabStop = false;
            this.btnObjectExplorer.Size = new System.Drawing.Size(204, 20);
            this.btnObjectExplorer.TabIndex = 31;
            // 
            // btnSetupExample
            // 
            this.btnSetupExample.AutoSize = true;
            this.btnSetupExample.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline);
            this.btnSetupExample.ForeColor = System.Drawing.Color.LimeGreen;
            this.btnSetupExample.Location = new System.Drawing.Point(75, 225);
            this.btnSetupExample.Size = new System.Drawing.Size(31, 13);
            this.btnSetupExample.TabIndex = 19;
            this.btnSetupExample.Text = "(...)";
            // 
            // txtObjectExplorer
            // 
            this.txtObjectExplorer.AutoSize = true;
            this.txtObjectExplorer.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtObjectExplorer.ForeColor = System.Drawing.Color.CornflowerBlue;
            this.txtObjectExplorer.Location = new System.Drawing.Point(54, 290);
            this.txtObjectExplorer.MaximumSize = new System.Drawing.Size(400, 0);
            this.txtObjectExplorer.Size = new System.Drawing.Size(144, 13);
            this.txtObjectExplorer.TabIndex = 28;
            this.txtObjectExplorer.TextKey = "ACPI_OBJECT_EXPLORER";
            // 
            // btnACPISetup
            // 
            this.btnACPISetup.AutoSize = true;
            this.btnACPISetup.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.btnACPISetup.OffsetX = 5;
            this.btnACPISetup.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnACPISetup.ForeColor = System.Drawing.Color.DodgerBlue;
            this.btnACPISetup.Label.AutoSize = true;
            this.btnACPISetup.Label.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnACPISetup.Label.Location = new System.Drawing.Point(20, 3);
            this.btnACPISetup.Label.Margin = new System.Windows.Forms.Padding(0);
            this.btnACPISetup.Label.Size = new System.Drawing.Size(324, 13);
            this.btnACPISetup.Label.TabIndex = 1;
            this.btnACPISetup.Label.TextKey = "ACPI_CONTROL_SYSTEM_SETUP_SHOW_CODE";
            this.btnACPISetup.Location = new System.Drawing.Point(54, 202);
            this.btnACPISetup.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.btnACPISetup.Padding = new System.Windows.Forms.Padding(2);
            this.btnACPISetup.PictureBox.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnACPISetup.PictureBox.OffsetX = 2;
            this.btnACPISetup.PictureBox.OffsetY = 1;
            this.btnACPISetup.PictureBox.AnchorControl = this.btnACPISetup.Label;
            this.btnACPISetup.PictureBox.Image = ACPI_ObjectExplorer_Images.csharp;
            this.btnACPISetup.PictureBox.Location = new System.Drawing.Point(2, 2);
            this.btnACPISetup.PictureBox.Margin = new System.Windows.Forms.Padding(0);
            this.btnACPISetup.PictureBox.Size = new System.Drawing.Size(16, 16);
            this.btnACPISetup.PictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.btnACPISetup.PictureBox.TabIndex = 0;
            this.btnACPISetup.PictureBox.TabStop = false;
            this.btnACPISetup.Size = new System.Drawing.Size(346, 20);
            this.btnACPISetup.TabIndex = 219;
            // 
            // pcbArrow
            // 
            this.pcbArrow.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pcbArrow.Image = Hardware_Images.icecube_thermometer;
            this.pcbArrow.Location = new System.Drawing.Point(0, 288);
            this.pcbArrow.Size = new System.Drawing.Size(48, 40);
            this.pcbArrow.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pcbArrow.TabIndex = 27;
            this.pcbArrow.TabStop = false;
            this.pcbArrow.ToolTipTextKey = "ACPI_OBJECT_EXPLORER_TOOTLTIP";
            // 
            // cboACPIControlSystem
            // 
            this.cboACPIControlSystem.AutoSize = true;
            this.cboACPIControlSystem.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.cboACPIControlSystem.ShowDefaultButton = true;
            this.cboACPIControlSystem.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold);
            this.cboACPIControlSystem.Location = new System.Drawing.Point(54, 173);
            this.cboACPIControlSystem.Margin = new System.Windows.Forms.Padding(8, 0, 8, 0);
            this.cboACPIControlSystem.Size = new System.Drawing.Size(105, 20);
            this.cboACPIControlSystem.TabIndex = 218;
            this.cboACPIControlSystem.TextKey = "ACPI_CONTROL_SYSTEM_SETUP_PRODUCT_NAME";
            this.cboACPIControlSystem.Separator = null;
            this.cboACPIControlSystem.AllowInput = false;
            this.cboACPIControlSystem.TranslateItems = false;
            // 
            // cboManufacturer
            // 
            this.cboManufacturer.AutoSize = true;
            this.cboManufacturer.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.cboManufacturer.ShowDefaultButton = true;
            this.cboManufacturer.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold);
            this.cboManufacturer.Location = new System.Drawing.Point(54, 151);
            this.cboManufacturer.Margin = new System.Windows.Forms.Padding(8, 0, 8, 0);
            this.cboManufacturer.Size = new System.Drawing.Size(142, 20);
            this.cboManufacturer.TabIndex = 217;
            this.cboManufacturer.TextKey = "ACPI_CONTROL_SYSTEM_SETUP_MANUFACTURER_NAME";
            this.cboManufacturer.Separator = null;
            this.cboManufacturer.AllowInput = false;
            this.cboManufacturer.TranslateItems = false;
            // 
            // lblLine1
            // 
            this.lblLine1.Image = Main_Images.orange_line;
            this.lblLine1.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblLine1.Location = new System.Drawing.Point(57, 102);
            this.lblLine1.Size = new System.Drawing.Size(230, 8);
            this.lblLine1.TabIndex = 216;
            // 
            // lblSleepFans
            // 
            this.lblSleepFans.AutoSize = true;
            this.lblSleepFans.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSleepFans.ForeColor = System.Drawing.Color.CornflowerBlue;
            this.lblSleepFans.Location = new System.Drawing.Point(54, 40);
            this.lblSleepFans.MaximumSize = new System.Drawing.Size(400, 0);
            this.lblSleepFans.Size = new System.Drawing.Size(141, 13);
            this.lblSleepFans.TabIndex = 33;
            this.lblSleepFans.TextKey = "ACPI_CONTROL_SYSTEM";
            // 
            // nhcGenericControlText1
            // 
            this.nhcGenericControlText1.AutoSize = true;
            this.nhcGenericControlText1.OffsetX = 70;
            this.nhcGenericControlText1.OffsetY = -5;
            this.nhcGenericControlText1.AnchorControl = this.btnApply;
            this.nhcGenericControlText1.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.nhcGenericControlText1.ForeColor = System.Drawing.Color.CornflowerBlue;
            this.nhcGenericControlText1.Location = new System.Drawing.Point(54, 131);
            this.nhcGenericControlText1.MaximumSize = new System.Drawing.Size(400, 0);
            this.nhcGenericControlText1.Size = new System.Drawing.Size(182, 13);
            this.nhcGenericControlText1.TabIndex = 28;
            this.nhcGenericControlText1.TextKey = "ACPI_CONTROL_SYSTEM_SETUP";
            // 
            // pcbCSSetup
            // 
            this.pcbCSSetup.Image = Hardware_Images.icecube_settings;
            this.pcbCSSetup.Location = new System.Drawing.Point(0, 129);
            this.pcbCSSetup.Size = new System.Drawing.Size(48, 40);
            this.pcbCSSetup.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pcbCSSetup.TabIndex = 27;
            this.pcbCSSetup.TabStop = false;
            this.pcbCSSetup.ToolTipTextKey = "ACPI_CONTROL_SYSTEM_SETUP_TOOLTIP";
            // 
            // nhcAppliCSSetup
            // 
            this.nhcAppliCSSetup.Image = Hardware_Images.icecube_flash;
            this.nhcAppliCSSetup.Location = new System.Drawing.Point(0, 38);
            this.nhcAppliCSSetup.Size = new System.Drawing.Size(48, 40);
            this.nhcAppliCSSetup.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.nhcAppliCSSetup.TabIndex = 32;
            this.nhcAppliCSSetup.TabStop = false;
            this.nhcAppliCSSetup.ToolTipTextKey = "ACPI_CONTROL_SYSTEM_TOOLTIP";
            // 
            // chkACPIToggle
            // 
            this.chkACPIToggle.AutoSize = true;
            this.chkACPIToggle.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkACPIToggle.ForeColor = System.Drawing.Color.CornflowerBlue;
            this.chkACPIToggle.Location = new System.Drawing.Point(57, 64);
            this.chkACPIToggle.SubText = "";
            this.chkACPIToggle.Size = new System.Drawing.Size(208, 17);
            this.chkACPIToggle.TabIndex = 31;
            this.chkACPIToggle.MetaField = "ACPI_CONTROL_SYSTEM_ENABLE";
            this.chkACPIToggle.UseVisualStyleBackColor = true;
            // 
            // nLabel2
            // 
            this.nLabel2.AutoSize = true;
            this.nLabel2.Font = new System.Drawing.Font("Verdana", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.nLabel2.ForeColor = System.Drawing.Color.CornflowerBlue;
            this.nLabel2.Location = new System.Drawing.Point(0, 0);
            this.nLabel2.Size = new System.Drawing.Size(152, 18);
            this.nLabel2.TabIndex = 15;
            this.nLabel2.TextKey = "HARDWARE_CONTROL_TITLE";
            // 
            // pictureBox
            // 
            this.pictureBox.BackColor = System.Drawing.Color.White;
            this.pictureBox.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pictureBox.Location = new System.Drawing.Point(480, 80);
            this.pictureBox.Size = new System.Drawing.Size(150, 150);
            this.pictureBox.TabIndex = 11;
            // 
            // Q_ACPI_System
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.Controls.Add(this.gucACPI_Config);
            this.MaximumSize = new System.Drawing.Size(656, 480);
            this.MinimumSize = new System.Drawing.Size(656, 480);
            this.Size = new System.Drawing.Size(656, 480);
            this.gucACPI_Config.ResumeLayout(false);
            this.gucACPI_Config.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pcbArrow)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pcbCSSetup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nhcAppliCSSetup)).EndInit();
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Reports m_Refresh, so it is true from construction until Remove is called.
        /// </summary>
        public bool IsActive
        {
            get
            {
                return m_Refresh;
            }
        }
        #region public  Functions

        /// <summary>
        /// Default Constructor: Will load all widgets and initialize all settings.
        /// </summary>
        public Q_ACPI_System()
        {
            // Publishes this instance before the controls are built, replacing any earlier
            // instance.
            ACPICS = this;
            /// Initialize all designer created widgets and other components
            InitializeComponent();
            // The designer leaves the picture panel without an image; it is assigned here.
            pictureBox.BackgroundImage = Main_talvaLixResource.hardware2;
            //Set up Control System Widgets
            SetUpCSWidgets();
            /// Read and Setup CSSetup Widgets
            LoadAndReadCSSetupFiles();
            /// Set up all Event Handlers
            InitEventHandlers();
            /// Mark as active Group
            m_Refresh = true;

        }

        /// <summary>
        /// Remove all resources used by this Page and remove all created instances.
        /// </summary>
        public override void Remove()
        {
            /// Mark as unactive Group
            m_Refresh = false;
            /// Release all setup data
            RemoveCSSetupWidgets();
            /// <summary>
            /// Remove all instances
            /// </summary>
            ACPICS = null;
            base.Dispose();
        }

        /// <summary>
        /// Will refresh the texts of the open object explorer and the note viewer.
        /// </summary>
        public override void nhcRefresh()
        {
            // Skips the refresh on a removed page, and the m_Active guard stops a nested call from
            // re-entering while texts are being set.
            if(m_Refresh)
            {
                if(!m_Active)
                {
                    m_Active = true;
                    // The explorer only exists while its modal dialog is open, so its method texts
                    // are reinitialised only then.
                    if (m_ObjectExplorer != null)
                        m_ObjectExplorer.init_ACPI_ObjectExplorer_Methods();

                    nvConfigNote.SetText();
                    m_Active = false;
                }
            }
        }

        #endregion
        #region OnLoad

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Runs after the base load so the requested dialog opens on a page that is already
            // loaded.
            ScheduleRequestedPage();
        }
        #endregion
        #region public void ScheduleRequestedPage()
        /// <summary>
        /// Will open the requested class editor or object explorer shortly after the page was loaded.
        /// </summary>
        public void ScheduleRequestedPage()
        {
            // Without a current page key no dialog is requested and no timer is created.
            if (PageKeys.CurrentKey != null)
            {
                // A 1 ms WinForms timer fires on the UI thread once the message loop resumes, so
                // the dialog opens after loading has finished rather than inside OnLoad.
                fInit = new System.Windows.Forms.Timer();
                fInit.Interval = 1;
                fInit.Tick += new EventHandler(fInit_Tick);
                fInit.Enabled = true;
            }    
        }

        void fInit_Tick(object sender, EventArgs e)
        {
            // Stops and disposes the timer before opening a modal dialog, so the tick runs only
            // once even though the dialog blocks here.
            fInit.Enabled = false;
            fInit.Dispose();
            fInit = null;
            List<string> lArguments = null;
            // The class editor key is tried first; the object explorer is opened only when the
            // class editor key does not match.
            if (!PageKeys.TryNavigate(PageKeys.PageKey.HardwareAcpiClassEditor, ref lArguments))
            {
                if (PageKeys.TryNavigate(PageKeys.PageKey.HardwareAcpiObjectExplorer, ref lArguments))
                {
                    Invoke_CS_EventHandler(null, null);
                }
            }
            else
            {
                Invoke_ACPI_AMLEDitor(null, null);
            }

        }
        /// <summary>
        /// Will set up the Control System Widgets due to the administrator access.
        /// </summary>
        void SetUpCSWidgets()
        {
            /// Quick check for Administrator access
            m_AdminAccess = Backend.Connection.Accessors.ConfigStore.SessionState.IsAdmin;

            // Without admin rights the toggle stays disabled and is not loaded from the session
            // state.
            if (!m_AdminAccess)
            {
                chkACPIToggle.Enabled = false;
            }
            else
            {
                /// Enable CheckBox
                chkACPIToggle.Enabled = true;
                // Setting Checked here happens before InitEventHandlers attaches the
                // CheckedChanged handler, so loading the value does not write it back to the
                // session state.
                chkACPIToggle.Checked = Backend.Connection.Accessors.ConfigStore.SessionState.AcpiControlEnabled;
            }
            // The help link shows its own URL as tooltip text.
            btnACPIHelp.Url = HelpMenuItem.OnlineHelpUrl;
            btnACPIHelp.ToolTipText = btnACPIHelp.Url;
        }
        #endregion
        #region CS Setup
        private void InitEventHandlers()
        {
            SetupEventHandlers();
            // Each toggle change is written straight to the session state; no apply step is
            // involved.
            chkACPIToggle.CheckedChanged += new EventHandler(chkACPIToggle_CheckedChanged);
            btnObjectExplorer.Click += new EventHandler(Invoke_CS_EventHandler);
            pcbArrow.Click += new EventHandler(Invoke_CS_EventHandler);
        }

        private void chkACPIToggle_CheckedChanged(object sender, EventArgs e)
        {
            Backend.Connection.Accessors.ConfigStore.SessionState.AcpiControlEnabled = chkACPIToggle.Checked;
        }

        private void Invoke_CS_EventHandler(object sender, EventArgs e)
        {

            // ShowPage decides whether the explorer may open; the modal dialog blocks until
            // closed, and the field is cleared right after so nhcRefresh stops addressing it.
            if(PageKeys.ShowPage(PageKeys.PageKey.HardwareAcpiObjectExplorer))
            {
                if(ACPICS != null)
                {
                    // A non-null field means a dialog is already open, so a second request is
                    // ignored.
                    if(m_ObjectExplorer == null)
                    {
                        m_ObjectExplorer = new MainForm2();
                        m_ObjectExplorer.ShowDialog(this);
                        m_ObjectExplorer.Dispose();
                        m_ObjectExplorer = null;
                    }
                }
            }

        }

        private void Invoke_ACPI_AMLEDitor(object sender, EventArgs e)
        {
            // The class editor receives this page, opens its default document and runs modally.
            if(PageKeys.ShowPage(PageKeys.PageKey.HardwareAcpiClassEditor))
            {
                fClassEditor a = new fClassEditor(this);
                a.OpenDefaultDocument();
                a.ShowDialog(this);
            }
        }
        #endregion

        public string CSSetupPath
        {
            get
            {
                // Exposes the full path built by the CSSetupFileName setter.
                return CSSetupFilePath;
            }
        }

        private string CSSetupFileName
        {
            get
            {
                return m_CSSetupFileName;
            }
            set
            {
                m_CSSetupFileName = value;
                // The path is rebuilt on every name assignment as ProcessLabel/acpi/name, so name
                // and path never get out of step.
                m_CSSetupFilePath = Path.Combine(Path.Combine(AppLauncher.ProcessLabel, ACPIPath), m_CSSetupFileName);
            }
        }

        private string CSSetupFilePath
        {
            get
            {
                return m_CSSetupFilePath;
            }
        }

        private void LoadAndReadCSSetupFiles()
        {
            // Must run first: it sets the configured manufacturer and product names that
            // SelectConfiguredEntries later looks up.
            Get_CSSetupNameTextHeader();
            // The alias array is read by position: 0 PC name, 1 manufacturer, 2 product, 3 to 5
            // three setup entries; any entry may be null and is then left out.
            string[] lSetup = Backend.Connection.Accessors.ConfigStore.SessionState.GetAliases();
            string sa_PCName = lSetup[0];
            string sa_Manufacturer = lSetup[1];
            string sa_Product = lSetup[2];
            string sa_Setup1 = lSetup[3];
            string sa_Setup2 = lSetup[4];
            string sa_Setup3 = lSetup[5];
            // Each prefix is added just before its full alias, so for "Abc_Board" the list gets
            // "Abc" then "Abc_Board".
            string oemPcName = GetNHCShortName(sa_PCName);
            string oemName = GetNHCShortName(sa_Manufacturer);
            string trueModel = GetNHCShortName(sa_Product);
            List<string> lLabelList = new List<string>(0);
            m_CSSetupLabelIndex = new List<int>(0);
            if(oemPcName != null)
            {
                lLabelList.Add(oemPcName);
                m_CSSetupLabelIndex.Add(0);
            }
            if(sa_PCName != null)
            {
                lLabelList.Add(sa_PCName);
                m_CSSetupLabelIndex.Add(0);
            }
            if(oemName != null)
            {
                lLabelList.Add(oemName);
                m_CSSetupLabelIndex.Add(1);
            }
            if(sa_Manufacturer != null)
            {
                lLabelList.Add(sa_Manufacturer);
                m_CSSetupLabelIndex.Add(1);
            }
            if(trueModel != null)
            {
                lLabelList.Add(trueModel);
                m_CSSetupLabelIndex.Add(2);
            }
            if(sa_Product != null)
            {
                lLabelList.Add(sa_Product);
                m_CSSetupLabelIndex.Add(2);
            }
            // Dedup keeps the first of equal names, so an alias without underscore, whose prefix
            // equals itself, appears once with the prefix's group index.
            lLabelList = GetSimilarFileNames(lLabelList, ref m_CSSetupLabelIndex);
            List<string> lProductList = new List<string>(0);
            m_CXIntrfacesGroupIndex = new List<int>(0);
            if(sa_Setup1 != null)
            {
                lProductList.Add(sa_Setup1);
                m_CXIntrfacesGroupIndex.Add(0);
            }
            if(sa_Setup2 != null)
            {
                lProductList.Add(sa_Setup2);
                m_CXIntrfacesGroupIndex.Add(0);
            }
            if(sa_Setup3 != null)
            {
                lProductList.Add(sa_Setup3);
                m_CXIntrfacesGroupIndex.Add(0);
            }
            lProductList = GetSimilarFileNames(lProductList, ref m_CXIntrfacesGroupIndex);
            // Lists are assigned before selection, because SelectConfiguredEntries searches these
            // item arrays.
            cboManufacturer.Items = lLabelList.ToArray();
            cboACPIControlSystem.Items = lProductList.ToArray();
            SelectConfiguredEntries();
            // Checks the setup file for the configured selection and sets the initial widget
            // state.
            RefreshCSSetupWidgets();
        }

        /// <summary>
        /// Selects the configured manufacturer and product entries and marks them as default.
        /// </summary>
        private void SelectConfiguredEntries()
        {
            // Suppresses the ValueChanged refresh while selection is set from code.
            m_Updating = true;
            // Both the selected and default index are set to the matching entry;
            // RefreshCSSetupWidgets treats any later difference between them as a change. When no
            // entry matches, both indexes keep their previous values.
            for(int a = 0;a < cboManufacturer.Items.Length;a++)
            {
                if(cboManufacturer.Items[a] == m_ManufacturerName)
                {
                    cboManufacturer.SelectedIndex = a;
                    cboManufacturer.DefaultIndex = a;
                    break;
                }
            }
            for(int b = 0;b < cboACPIControlSystem.Items.Length;b++)
            {
                if(cboACPIControlSystem.Items[b] == m_ProductName)
                {
                    cboACPIControlSystem.SelectedIndex = b;
                    cboACPIControlSystem.DefaultIndex = b;
                    break;
                }
            }
            m_Updating = false;
        }

        /// <summary>
        /// Returns the part before the first underscore, or null when it has fewer than two
        /// characters. Example: "Abc_Board_X" splits into "Abc" and "Board_X" and returns "Abc";
        /// "Abc" returns itself; "A_B" returns null.
        /// </summary>
        private string GetNHCShortName(string s)
        {
            if(s == null)
                return null;

            // The count of 2 stops splitting after the first separator; empty pieces are dropped.
            string[] sa = s.Split(new char[]{ '_'}, 2, StringSplitOptions.RemoveEmptyEntries);

            if(sa.Length > 0)
            {
                if(sa[0].Length >1)
                    return sa[0];
            }

            return null;
        }

        /// <summary>
        /// Removes duplicate names and keeps the group index of the first occurrence.
        /// </summary>
        public static List<string> GetSimilarFileNames(List<string> oemFileNames, ref List<int> oemCSFilesIndex)
        {
            // Null or empty input is returned as is and the index list is left untouched.
            if(oemFileNames == null)
                return oemFileNames;
            if(oemFileNames.Count < 1)
                return oemFileNames;

            // The dictionary only serves as a set of names already seen, compared with the default
            // ordinal, case-sensitive string comparer.
            Dictionary<string, int> oemCSDict = new Dictionary<string, int>();
            List<string> fileNames = new List<string>();
            List<int> groupIndex = new List<int>();
            for(int a = 0;a < oemFileNames.Count;a++)
            {
                // Example: names "Abc", "Abc_X", "Abc" with indexes 0, 0, 1 give names "Abc",
                // "Abc_X" and indexes 0, 0.
                if(oemCSDict.ContainsKey(oemFileNames[a]))
                    continue;
                oemCSDict.Add(oemFileNames[a],0);
                fileNames.Add(oemFileNames[a]);
                groupIndex.Add(oemCSFilesIndex[a]);
            }
            // Replaces the caller's index list, so it stays parallel to the returned names.
            oemCSFilesIndex = groupIndex;
            return fileNames;
        }

        private void Get_CSSetupNameTextHeader()
        {
            // Entries read by position: 0 manufacturer, 1 product, 2 setup file name, 3 class
            // name; null entries leave the current values unchanged.
            string[] laman = Backend.Connection.Accessors.ConfigStore.SessionState.GetNames();
            if(laman[0] != null)
                m_ManufacturerName = laman[0];
            if(laman[1] != null)
                m_ProductName = laman[1];
            // Without a stored file name it falls back to the manufacturer name plus ".cs"; a null
            // manufacturer gives just ".cs".
            if(laman[2] != null)
                CSSetupFileName = laman[2];
            else
                CSSetupFileName = m_ManufacturerName + ".cs";
            if(laman[3] != null)
                m_ClassName = laman[3];
        }

        /// <summary>
        /// Add all eventhandlers of the setup controls
        /// </summary>
        private void SetupEventHandlers()
        {
            cboManufacturer.ValueChanged += new EventHandler(cboManufacturer_SelectedIndexChanged);
            cboACPIControlSystem.ValueChanged += new EventHandler(cboACPIControlSystem_SelectedIndexChanged);
            btnACPISetup.Click += new EventHandler(Invoke_ACPI_AMLEDitor);
            btnApply.Click += new EventHandler(btnApply_Click);
        }

        private void RemoveCSSetupWidgets()
        {
            // Clears the parsed lines and entries before dropping the reference.
            if(acpiCSetup != null)
            {
                acpiCSetup.Lines = null;
                acpiCSetup.Entries = null;
                acpiCSetup = null;
            }
            m_CSSetupLabelIndex = null;
            m_CXIntrfacesGroupIndex = null;
            m_ManufacturerName = null;
            m_ProductName = null;
            m_ClassName = null;
            m_GeneratedClassName = null;
            m_CSSetupFileName = null;
            m_CSSetupFilePath = null;
        }

        /// <summary>
        /// Checks the selected setup, loads the class source file if it exists
        /// and updates the state of the setup widgets.
        /// </summary>
        public void RefreshCSSetupWidgets()
        {
            // Combos and setup link are disabled and the apply button hidden during the check;
            // only the combos are always re-enabled at the end.
            acpiCSetup = null;
            cboManufacturer.Enabled = false;
            cboACPIControlSystem.Enabled = false;
            btnACPISetup.Enabled = false;
            btnApply.Visible = false;
            // A change means either combo differs from the configured default set by
            // SelectConfiguredEntries.
            bool changed = (cboManufacturer.SelectedIndex != cboManufacturer.DefaultIndex) || (cboACPIControlSystem.SelectedIndex != cboACPIControlSystem.DefaultIndex);
            // Checks run in order: no selection, missing file, failed parse, success; the file
            // path comes from the current file name, not from the selection.
            if((cboManufacturer.SelectedIndex == -1) || (cboACPIControlSystem.SelectedIndex == -1))
            {
                m_ConfigState = ConfigState.Unconfigured;
            }
            else if(!File.Exists(CSSetupFilePath))
            {
                // Apply is offered for a changed selection in every state except Unconfigured.
                m_ConfigState = ConfigState.Missing;
                if(changed)
                    btnApply.Visible = true;
            }
            else if(!NhcCodeGenerator.ParseClassDefinitions(CSSetupFilePath, m_ManufacturerName, m_ClassName, ref acpiCSetup))
            {
                m_ConfigState = ConfigState.Invalid;
                if(changed)
                    btnApply.Visible = true;
            }
            else
            {
                m_ConfigState = ConfigState.Valid;
                if(changed)
                    btnApply.Visible = true;
                // The setup link is enabled only when the file exists and parses into acpiCSetup.
                btnACPISetup.Enabled = true;
            }
            SetSetupFileText();
            cboManufacturer.Enabled = true;
            cboACPIControlSystem.Enabled = true;
        }

        private void SetSetupFileText()
        {
            // Shows file and class only when both are known; otherwise the placeholder text is
            // restored.
            if((CSSetupFileName != null) && (CSSetupFileName != "") && (m_ClassName != null) && (m_ClassName != ""))
            {
                btnSetupExample.Text = "[" + Translation.Translate("TEXT_FILE") + ": " + Path.GetFileName(CSSetupFileName) + ", " + Translation.Translate("TEXT_CLASS") + ": " + m_ClassName + "]";
                return;
            }
            btnSetupExample.Text = "(...)";
        }

        /// <summary>
        /// Maps a position to a group name: 0 gives MAINBOARD, 1 gives SYSTEM, and any other value,
        /// including -1, gives PRODUCT.
        /// </summary>
        private string GetGroupName(int index)
        {
            if(index == 0)
                return "MAINBOARD";
            if(index == 1)
                return "SYSTEM";
            return "PRODUCT";
        }

        /// <summary>
        /// Event Listener Value Changed Handler.
        /// </summary>
        private void cboManufacturer_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!m_Updating)
            {
                RefreshCSSetupWidgets();
            }
        }

        private void cboACPIControlSystem_SelectedIndexChanged(object sender,EventArgs e)
        {
            if (!m_Updating)
            {
                RefreshCSSetupWidgets();
            }

        }

        private void btnApply_Click(object sender, EventArgs e)
        {
            bool applied = false;
            Translation.DialogResult2 result = Translation.Messages.ShowInfo("ACPI_CONTROL_SYSTEM_SETUP_SET_NEW_SETTINGS", Translation.Messages.TextMode.ResourceKey, Translation.ButtonSet.YesNo, Translation.DefaultButton.Button2);
            // The second warning is shown only in admin sessions; for other users the first Yes
            // already proceeds.
            if((result == Translation.DialogResult2.Yes) && m_AdminAccess)
            {
                result = Translation.Messages.ShowWarning("ACPI_CONTROL_SYSTEM_SETUP_CHANGE_CONFIG", Translation.Messages.TextMode.ResourceKey, Translation.ButtonSet.YesNo, Translation.DefaultButton.Button2);
            }
            if(result == Translation.DialogResult2.Yes)
            {
                bool addExample = Translation.Messages.ShowInfo("ACPI_CONTROL_SYSTEM_SETUP_ADD_EXAMPLE_CLASS", Translation.Messages.TextMode.ResourceKey, Translation.ButtonSet.YesNo, Translation.DefaultButton.Button2) == Translation.DialogResult2.Yes;
                // From here on the selection becomes the configuration, and the file name follows
                // the selected manufacturer.
                m_ManufacturerName = cboManufacturer.SelectedItem;
                m_ProductName = cboACPIControlSystem.SelectedItem;
                CSSetupFileName = m_ManufacturerName + ".cs";
                // When the manufacturer changed, the file is checked again so m_ConfigState
                // describes the new file; with the same manufacturer the state from the last check
                // is used.
                if(cboManufacturer.SelectedIndex != cboManufacturer.DefaultIndex)
                {
                    m_ClassName = null;  // the state of the newly chosen manufacturer's class file, not the configured one
                    RefreshCSSetupWidgets();
                }
                string xmlPath = Path.Combine(Path.Combine(AppLauncher.ProcessLabel, ACPIPath), m_ManufacturerName + ".xml");
                // The group name is taken from the position of the selected product entry.
                string groupName = GetGroupName(cboACPIControlSystem.SelectedIndex);
                // A missing file is written, an unparsable one updated, and both report the
                // generated class name; for a valid file the configured class name is used, else
                // the first parsed entry's name.
                if(m_ConfigState == ConfigState.Missing)
                    NhcCodeGenerator.WriteClassFile(addExample, CSSetupFilePath, m_ManufacturerName, m_ProductName, ref m_GeneratedClassName);
                else if(m_ConfigState == ConfigState.Invalid)
                    NhcCodeGenerator.UpdateClassFile(addExample, CSSetupFilePath, m_ManufacturerName, m_ProductName, ref m_GeneratedClassName);
                else
                    m_GeneratedClassName = m_ClassName ?? acpiCSetup.Entries[0].Name;
                Backend.Connection.Accessors.ConfigStore.SessionState.SetPaths(xmlPath, m_ManufacturerName, m_ProductName, groupName, m_GeneratedClassName, Path.GetFileName(CSSetupFilePath));
                applied = true;
            }
            // Resets the combos to the now configured names as defaults, so the change state
            // clears whether or not anything was applied.
            SelectConfiguredEntries();
            btnApply.Visible = false;
            if(applied)
            {
                // Only an applied change stores a Hardware page key in the session warnings and
                // restarts the host.
                Backend.Connection.Accessors.ConfigStore.SessionState.SetWarnings(PageKeys.BuildArguments(PageKeys.PageKey.Hardware));
                RestartHost();
            }
        }

        public void RestartHost()
        {
            // Without a host form instance no restart happens.
            if(ProgramHostForm.Instance != null)
            {
                ProgramHostForm.Instance.Restart();
            }
        }

        /// <summary>
        /// Writes the edited class source to its file and, if wanted, compiles it again.
        /// </summary>
        public void SaveAndCompile(object sender)
        {
            // Saving is possible only after a successful parse, since it writes the parsed
            // acpiCSetup back to its file.
            if(m_ConfigState == ConfigState.Valid)
            {
                ClassGeneratorWaitForm wait = new ClassGeneratorWaitForm();
                wait.Show();
                // DoEvents lets the wait form paint before the file write blocks the UI thread.
                Application.DoEvents();
                NhcCodeGenerator.WriteNodeTextToFile(ref acpiCSetup, CSSetupFilePath);
                wait.Close();
                wait.Dispose();
                Translation.DialogResult2 result = Translation.Messages.ShowInfo("ACPI_AML_METHOD_RELOAD_ACPICS", Translation.Messages.TextMode.ResourceKey, Translation.ButtonSet.YesNo, Translation.MessageIcon.Question, Translation.DefaultButton.Button1);
                // Declining the reload returns before IsCloseAllowed is called.
                if(result != Translation.DialogResult2.Yes)
                    return;
                bool compiled = false;
                // The library name is the source file name with a .dll extension, e.g. "Abc.cs"
                // gives "Abc.dll".
                string dllName = Path.GetFileNameWithoutExtension(CSSetupFilePath) + ".dll";
                List<CompilerError> errors = new List<CompilerError>(0);
                if(Backend.Connection.Accessors.ConfigStore.SessionState.TryGetErrors(CSSetupFilePath, dllName, ref errors))
                {
                    // Counts as compiled only if TryGetErrors succeeds and returns an empty,
                    // non-null list.
                    if((errors != null) && (errors.Count == 0))
                        compiled = true;
                }
                if(!compiled)
                {
                    string msg = Translation.Translate("ERROR_COMPILER_SOURCE_CODE") + "\r\n\r\n" + Translation.Translate("ERROR_COMPILER_LOAD_MODIFIED_CLASS_ACPICS");
                    Translation.Messages.ShowError(msg, Translation.Messages.TextMode.Literal);
                }
                // Called after every compile attempt, whether it succeeded or not.
                fClassEditor.IsCloseAllowed(sender);
            }
        }

        /// <summary>
        /// Outcome of the setup file check, in the order RefreshCSSetupWidgets tests it.
        /// </summary>
        private enum ConfigState : int
        {
            Unconfigured = 0,
            Missing = 1,
            Invalid = 2,
            Valid = 3,
        }
    }

}
