using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;

namespace TALVALIX
{
	partial class OptionsWindow
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose( bool disposing )
		{
			if ( disposing && components != null )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			TALVALIX.NoteViewer.TextSegment textSegment1 = new TALVALIX.NoteViewer.TextSegment();
			TALVALIX.NoteViewer.TextSegment textSegment2 = new TALVALIX.NoteViewer.TextSegment();
			this.mainPanel = new TALVALIX.TooltipPanel();
			this.runStartupCheckBox = new TALVALIX.ControlCheckBox();
			this.startupScopeSelector = new TALVALIX.LinkComboBox();
			this.lineLabel2 = new System.Windows.Forms.Label();
			this.lineLabel1 = new System.Windows.Forms.Label();
			this.languageSelector = new TALVALIX.LinkComboBox();
			this.languageLabel = new TALVALIX.garvetraLabel();
			this.languageIcon = new TALVALIX.garvetraPictureBox();
			this.transparencySelector = new TALVALIX.LinkComboBox();
			this.fahrenheitCheckBox = new TALVALIX.ControlCheckBox();
			this.checkUpdatesCheckBox = new TALVALIX.ControlCheckBox();
			this.serviceNoteViewer = new TALVALIX.NoteViewer();
			this.settingsLabel = new TALVALIX.garvetraLabel();
			this.settingsIcon = new TALVALIX.garvetraPictureBox();
			this.serviceCheckBox = new TALVALIX.ControlCheckBox();
			this.serviceLabel = new TALVALIX.garvetraLabel();
			this.serviceIcon = new TALVALIX.garvetraPictureBox();
			this.titleLabel = new TALVALIX.garvetraLabel();
			this.picturePanel = new TALVALIX.TooltipPanel();
			this.mainPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.languageIcon)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.settingsIcon)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.serviceIcon)).BeginInit();
			this.SuspendLayout();
			// 
			// mainPanel
			// 
			this.mainPanel.AutoScroll = true;
			this.mainPanel.Controls.Add( this.runStartupCheckBox );
			this.mainPanel.Controls.Add( this.lineLabel2 );
			this.mainPanel.Controls.Add( this.lineLabel1 );
			this.mainPanel.Controls.Add( this.startupScopeSelector );
			this.mainPanel.Controls.Add( this.languageSelector );
			this.mainPanel.Controls.Add( this.languageLabel );
			this.mainPanel.Controls.Add( this.languageIcon );
			this.mainPanel.Controls.Add( this.transparencySelector );
			this.mainPanel.Controls.Add( this.fahrenheitCheckBox );
			this.mainPanel.Controls.Add( this.checkUpdatesCheckBox );
			this.mainPanel.Controls.Add( this.serviceNoteViewer );
			this.mainPanel.Controls.Add( this.settingsLabel );
			this.mainPanel.Controls.Add( this.settingsIcon );
			this.mainPanel.Controls.Add( this.serviceCheckBox );
			this.mainPanel.Controls.Add( this.serviceLabel );
			this.mainPanel.Controls.Add( this.serviceIcon );
			this.mainPanel.Controls.Add( this.titleLabel );
			this.mainPanel.Controls.Add( this.picturePanel );
			this.mainPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.mainPanel.Location = new System.Drawing.Point( 0, 0 );
			this.mainPanel.Size = new System.Drawing.Size( 656, 480 );
			this.mainPanel.TabIndex = 17;
			// 
			// runStartupCheckBox
			// 
			this.runStartupCheckBox.AutoSize = true;
			this.runStartupCheckBox.OffsetY = -3;
			this.runStartupCheckBox.AnchorControl = this.startupScopeSelector;
			this.runStartupCheckBox.Font = new System.Drawing.Font( "Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ( (byte) ( 0 ) ) );
			this.runStartupCheckBox.ForeColor = System.Drawing.Color.CornflowerBlue;
			this.runStartupCheckBox.Location = new System.Drawing.Point( 57, 201 );
			this.runStartupCheckBox.Size = new System.Drawing.Size( 199, 17 );
			this.runStartupCheckBox.TabIndex = 223;
			this.runStartupCheckBox.MetaField = "OPTION_RUN_NHC_STARTUP";
			this.runStartupCheckBox.UseVisualStyleBackColor = true;
			// 
			// startupScopeSelector
			// 
			this.startupScopeSelector.AutoSize = true;
			this.startupScopeSelector.AutoSizeMode = AutoSizeMode.GrowAndShrink;
			this.startupScopeSelector.ShowDefaultButton = true;
			this.startupScopeSelector.VerticalOffset = 4;
			this.startupScopeSelector.Font = new System.Drawing.Font( "Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ( (byte) ( 0 ) ) );
			this.startupScopeSelector.Location = new System.Drawing.Point( 256, 198 );
			this.startupScopeSelector.Margin = new System.Windows.Forms.Padding( 4, 3, 4, 3 );
			this.startupScopeSelector.SelectColor = System.Drawing.Color.DarkTurquoise;
			this.startupScopeSelector.Size = new System.Drawing.Size( 23, 20 );
			this.startupScopeSelector.Items = new string[] {
        "OPTION_FOR_CURRENT_USER",
        "OPTION_FOR_EVERY_USER"};
			this.startupScopeSelector.TabIndex = 233;
			this.startupScopeSelector.Brackets = "[]";
			this.startupScopeSelector.Separator = "";
			this.startupScopeSelector.ValueColor = System.Drawing.Color.DarkTurquoise;
			// 
			// lineLabel2
			// 
			this.lineLabel2.AutoSize = true;
			this.lineLabel2.Image = global::TALVALIX.Main_Images.orange_line;
			this.lineLabel2.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.lineLabel2.Location = new System.Drawing.Point( 58, 243 );
			this.lineLabel2.MaximumSize = new System.Drawing.Size( 230, 46 );
			this.lineLabel2.MinimumSize = new System.Drawing.Size( 230, 46 );
			this.lineLabel2.Size = new System.Drawing.Size( 230, 46 );
			this.lineLabel2.TabIndex = 235;
			// 
			// lineLabel1
			// 
			this.lineLabel1.AutoSize = true;
			this.lineLabel1.Image = global::TALVALIX.Main_Images.orange_line;
			this.lineLabel1.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.lineLabel1.Location = new System.Drawing.Point( 58, 84 );
			this.lineLabel1.MaximumSize = new System.Drawing.Size( 230, 46 );
			this.lineLabel1.MinimumSize = new System.Drawing.Size( 230, 46 );
			this.lineLabel1.Size = new System.Drawing.Size( 230, 46 );
			this.lineLabel1.TabIndex = 234;
			// 
			// languageSelector
			// 
			this.languageSelector.AutoSize = true;
			this.languageSelector.AutoSizeMode = AutoSizeMode.GrowAndShrink;
			this.languageSelector.Font = new System.Drawing.Font( "Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ( (byte) ( 0 ) ) );
			this.languageSelector.Location = new System.Drawing.Point( 54, 307 );
			this.languageSelector.Margin = new System.Windows.Forms.Padding( 4, 3, 4, 3 );
			this.languageSelector.Size = new System.Drawing.Size( 78, 20 );
			this.languageSelector.TabIndex = 232;
			this.languageSelector.TextKey = "TEXT_LANGUAGE";
			this.languageSelector.TranslateItems = false;
			this.languageSelector.ValueColor = System.Drawing.Color.FromArgb( 5, 171, 70 );
			// 
			// languageLabel
			// 
			this.languageLabel.AutoSize = true;
			this.languageLabel.OffsetX = 70;
			this.languageLabel.OffsetY = -5;
			this.languageLabel.Font = new System.Drawing.Font( "Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ( (byte) ( 0 ) ) );
			this.languageLabel.ForeColor = System.Drawing.Color.CornflowerBlue;
			this.languageLabel.Location = new System.Drawing.Point( 54, 291 );
			this.languageLabel.MaximumSize = new System.Drawing.Size( 400, 0 );
			this.languageLabel.Size = new System.Drawing.Size( 127, 13 );
			this.languageLabel.TabIndex = 231;
			this.languageLabel.TextKey = "OPTION_PROGRAM_LANGUAGE";
			// 
			// languageIcon
			// 
			this.languageIcon.Image = global::TALVALIX.Options_Images.language;
			this.languageIcon.Location = new System.Drawing.Point( 0, 289 );
			this.languageIcon.Size = new System.Drawing.Size( 48, 40 );
			this.languageIcon.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
			this.languageIcon.TabIndex = 230;
			this.languageIcon.TabStop = false;
			this.languageIcon.ToolTipTextKey = "OPTION_PROGRAM_LANGUAGE_TOOLTIP";
			// 
			// transparencySelector
			// 
			this.transparencySelector.AutoSize = true;
			this.transparencySelector.AutoSizeMode = AutoSizeMode.GrowAndShrink;
			this.transparencySelector.Font = new System.Drawing.Font( "Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ( (byte) ( 0 ) ) );
			this.transparencySelector.Location = new System.Drawing.Point( 73, 220 );
			this.transparencySelector.Margin = new System.Windows.Forms.Padding( 4, 3, 4, 3 );
			this.transparencySelector.Size = new System.Drawing.Size( 159, 20 );
			this.transparencySelector.Items = new string[] {
        "0%",
        "10%",
        "20%",
        "30%",
        "40%",
        "50%",
        "60%",
        "70%",
        "80%"};
			this.transparencySelector.TabIndex = 227;
			this.transparencySelector.TextKey = "OPTION_WINDOW_TRANSPARENCY";
			this.transparencySelector.TranslateItems = false;
			// 
			// fahrenheitCheckBox
			// 
			this.fahrenheitCheckBox.AutoSize = true;
			this.fahrenheitCheckBox.Font = new System.Drawing.Font( "Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ( (byte) ( 0 ) ) );
			this.fahrenheitCheckBox.ForeColor = System.Drawing.Color.CornflowerBlue;
			this.fahrenheitCheckBox.Location = new System.Drawing.Point( 57, 155 );
			this.fahrenheitCheckBox.Size = new System.Drawing.Size( 267, 17 );
			this.fahrenheitCheckBox.TabIndex = 226;
			this.fahrenheitCheckBox.MetaField = "OPTION_TEMPERATURE_FAHRENHEIT";
			this.fahrenheitCheckBox.UseVisualStyleBackColor = true;
			// 
			// checkUpdatesCheckBox
			// 
			this.checkUpdatesCheckBox.AutoSize = true;
			this.checkUpdatesCheckBox.Font = new System.Drawing.Font( "Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ( (byte) ( 0 ) ) );
			this.checkUpdatesCheckBox.ForeColor = System.Drawing.Color.CornflowerBlue;
			this.checkUpdatesCheckBox.Location = new System.Drawing.Point( 57, 178 );
			this.checkUpdatesCheckBox.Size = new System.Drawing.Size( 382, 17 );
			this.checkUpdatesCheckBox.TabIndex = 225;
			this.checkUpdatesCheckBox.MetaField = "OPTION_CHECK_UPDATES_INTERNET";
			this.checkUpdatesCheckBox.UseVisualStyleBackColor = true;
			// 
			// serviceNoteViewer
			// 
			this.serviceNoteViewer.AutoHeight = true;
			this.serviceNoteViewer.AutoHeightMove = TALVALIX.NoteViewer.HeightMoveMode.Keep;
			this.serviceNoteViewer.Location = new System.Drawing.Point( 0, 366 );
			this.serviceNoteViewer.Size = new System.Drawing.Size( 656, 114 );
			this.serviceNoteViewer.TabIndex = 224;
			textSegment1.Indent = 2;
			textSegment1.TextColor = System.Drawing.Color.DarkOrange;
			textSegment1.TextFont = new System.Drawing.Font( "Arial", 8.25F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ( (byte) ( 0 ) ) );
			textSegment1.Text = "SERVICE_INFO";
			textSegment2.Indent = 0;
			textSegment2.TextColor = System.Drawing.Color.DeepSkyBlue;
			textSegment2.Text = "SERVICE_INFO_TEXT";
			this.serviceNoteViewer.Segments = new TALVALIX.NoteViewer.TextSegment[] {
        textSegment1,
        textSegment2};
			// 
			// settingsLabel
			// 
			this.settingsLabel.AutoSize = true;
			this.settingsLabel.OffsetX = 70;
			this.settingsLabel.OffsetY = -5;
			this.settingsLabel.Font = new System.Drawing.Font( "Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ( (byte) ( 0 ) ) );
			this.settingsLabel.ForeColor = System.Drawing.Color.CornflowerBlue;
			this.settingsLabel.Location = new System.Drawing.Point( 54, 131 );
			this.settingsLabel.MaximumSize = new System.Drawing.Size( 400, 0 );
			this.settingsLabel.Size = new System.Drawing.Size( 119, 13 );
			this.settingsLabel.TabIndex = 222;
			this.settingsLabel.TextKey = "OPTION_PROGRAM_SETTINGS";
			// 
			// settingsIcon
			// 
			this.settingsIcon.Image = global::TALVALIX.Options_Images.common;
			this.settingsIcon.Location = new System.Drawing.Point( 0, 129 );
			this.settingsIcon.Size = new System.Drawing.Size( 48, 40 );
			this.settingsIcon.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
			this.settingsIcon.TabIndex = 221;
			this.settingsIcon.TabStop = false;
			this.settingsIcon.ToolTipTextKey = "OPTION_PROGRAM_SETTINGS_TOOLTIP";
			// 
			// serviceCheckBox
			// 
			this.serviceCheckBox.AutoSize = true;
			this.serviceCheckBox.Enabled = false;
			this.serviceCheckBox.Font = new System.Drawing.Font( "Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ( (byte) ( 0 ) ) );
			this.serviceCheckBox.ForeColor = System.Drawing.Color.CornflowerBlue;
			this.serviceCheckBox.Location = new System.Drawing.Point( 57, 64 );
			this.serviceCheckBox.Size = new System.Drawing.Size( 307, 17 );
			this.serviceCheckBox.TabIndex = 17;
			this.serviceCheckBox.MetaField = "SERVICE_ENABLE";
			this.serviceCheckBox.UseVisualStyleBackColor = true;
			// 
			// serviceLabel
			// 
			this.serviceLabel.AutoSize = true;
			this.serviceLabel.Font = new System.Drawing.Font( "Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ( (byte) ( 0 ) ) );
			this.serviceLabel.ForeColor = System.Drawing.Color.CornflowerBlue;
			this.serviceLabel.Location = new System.Drawing.Point( 54, 40 );
			this.serviceLabel.MaximumSize = new System.Drawing.Size( 400, 0 );
			this.serviceLabel.Size = new System.Drawing.Size( 86, 13 );
			this.serviceLabel.TabIndex = 219;
			this.serviceLabel.TextKey = "SERVICE_NHC";
			this.serviceLabel.TranslateText = false;
			// 
			// serviceIcon
			// 
			this.serviceIcon.Image = global::TALVALIX.Options_Images.service;
			this.serviceIcon.Location = new System.Drawing.Point( 0, 38 );
			this.serviceIcon.Size = new System.Drawing.Size( 48, 40 );
			this.serviceIcon.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
			this.serviceIcon.TabIndex = 218;
			this.serviceIcon.TabStop = false;
			this.serviceIcon.ToolTipTextKey = "SERVICE_TOOLTIP";
			// 
			// titleLabel
			// 
			this.titleLabel.AutoSize = true;
			this.titleLabel.Font = new System.Drawing.Font( "Verdana", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ( (byte) ( 0 ) ) );
			this.titleLabel.ForeColor = System.Drawing.Color.CornflowerBlue;
			this.titleLabel.Location = new System.Drawing.Point( 0, 0 );
			this.titleLabel.Size = new System.Drawing.Size( 179, 18 );
			this.titleLabel.TabIndex = 15;
			this.titleLabel.TextKey = "OPTIONS_AND_SETTINGS";
			// 
			// picturePanel
			// 
			this.picturePanel.BackColor = System.Drawing.Color.White;
			this.picturePanel.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.picturePanel.Location = new System.Drawing.Point( 480, 80 );
			this.picturePanel.Size = new System.Drawing.Size( 150, 150 );
			this.picturePanel.TabIndex = 11;
			// 
			// OptionsWindow
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF( 6F, 13F );
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.AutoScroll = true;
			this.Controls.Add( this.mainPanel );
			this.MaximumSize = new System.Drawing.Size( 656, 480 );
			this.MinimumSize = new System.Drawing.Size( 656, 480 );
			this.Size = new System.Drawing.Size( 656, 480 );
			this.mainPanel.ResumeLayout( false );
			this.mainPanel.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.languageIcon)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.settingsIcon)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.serviceIcon)).EndInit();
			this.ResumeLayout( false );
		}

		private TooltipPanel mainPanel;
		private garvetraPictureBox serviceIcon;
		private garvetraLabel settingsLabel;
		private garvetraPictureBox settingsIcon;
		private ControlCheckBox serviceCheckBox;
		private garvetraLabel serviceLabel;
		private garvetraLabel titleLabel;
		private TooltipPanel picturePanel;
		private ControlCheckBox fahrenheitCheckBox;
		private ControlCheckBox checkUpdatesCheckBox;
		private NoteViewer serviceNoteViewer;
		private LinkComboBox transparencySelector;
		private garvetraPictureBox languageIcon;
		private garvetraLabel languageLabel;
		private ControlCheckBox runStartupCheckBox;
		private LinkComboBox languageSelector;
		private Label lineLabel1;
		private Label lineLabel2;
		private LinkComboBox startupScopeSelector;
	}
}
