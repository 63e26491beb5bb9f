/*
 * Builds a fixed 656 by 480 page of stacked panels, together with a note viewer holding three
 * coloured text segments and an image panel. The status, info and overview panels each name the
 * next panel as their AttachedControl on the bottom side, with a 20-pixel offset. The constructor
 * loads the image and, when the overview panel starts collapsed, hides the detail panel.
 */
using System;
using System.Windows.Forms;

namespace TALVALIX 
{
	/// <summary>
	/// Summary description for SystemInfoPage.
	/// </summary>
	public class SystemInfoPage : Box
	{

		#region Private variable
		private System.ComponentModel.IContainer components;
		private TooltipPanel mainPanel;
		private TooltipPanel imagePanel;
		private NoteViewer noteViewer;
		private AboutForm2 statusPanel;
		private InfoPanel infoPanel;
		private OverviewPanel overviewPanel;
		private WorkerInfoHeader detailPanel;
		private bool isActive;
		protected override void Dispose( bool disposing )
		{
			if (disposing)
				if (components != null)
					components.Dispose();

			base.Dispose( disposing );
		}
		#endregion
		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.mainPanel = new TooltipPanel();
			this.detailPanel = new WorkerInfoHeader();
			this.overviewPanel = new OverviewPanel();
			this.infoPanel = new InfoPanel();
			this.statusPanel = new AboutForm2();
			this.noteViewer = new NoteViewer();
			this.imagePanel = new TooltipPanel();
			this.mainPanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// mainPanel
			// 
			this.mainPanel.AutoScroll = true;
			this.mainPanel.Controls.Add(this.detailPanel);
			this.mainPanel.Controls.Add(this.overviewPanel);
			this.mainPanel.Controls.Add(this.infoPanel);
			this.mainPanel.Controls.Add(this.statusPanel);
			this.mainPanel.Controls.Add(this.noteViewer);
			this.mainPanel.Controls.Add(this.imagePanel);
			this.mainPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.mainPanel.Location = new System.Drawing.Point(0, 0);
			this.mainPanel.Size = new System.Drawing.Size(656, 480);
			this.mainPanel.TabIndex = 17;
			// 
			// detailPanel
			// 
			this.detailPanel.AutoSize = true;
			this.detailPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.detailPanel.Location = new System.Drawing.Point(0, 232);
			this.detailPanel.Size = new System.Drawing.Size(584, 46);
			this.detailPanel.TabIndex = 239;
			// 
			// overviewPanel
			// 
			this.overviewPanel.AutoSize = true;
			this.overviewPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.overviewPanel.VerticalOffset = 20;
			this.overviewPanel.AttachedControl = this.detailPanel;
			this.overviewPanel.Side = UserControlExt.AttachSide.Bottom;
			this.overviewPanel.Location = new System.Drawing.Point(0, 130);
			this.overviewPanel.MinimumSize = new System.Drawing.Size(460, 65);
			this.overviewPanel.Size = new System.Drawing.Size(460, 82);
			this.overviewPanel.TabIndex = 238;
			// 
			// infoPanel
			// 
			this.infoPanel.AutoSize = true;
			this.infoPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.infoPanel.VerticalOffset = 20;
			this.infoPanel.AttachedControl = this.overviewPanel;
			this.infoPanel.Side = UserControlExt.AttachSide.Bottom;
			this.infoPanel.Location = new System.Drawing.Point(0, 38);
			this.infoPanel.Size = new System.Drawing.Size(84, 72);
			this.infoPanel.TabIndex = 237;
			// 
			// statusPanel
			// 
			this.statusPanel.AutoSize = true;
			this.statusPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.statusPanel.VerticalOffset = 20;
			this.statusPanel.AttachedControl = this.infoPanel;
			this.statusPanel.Side = UserControlExt.AttachSide.Bottom;
			this.statusPanel.Location = new System.Drawing.Point(0, 0);
			this.statusPanel.MaximumSize = new System.Drawing.Size(656, 0);
			this.statusPanel.MinimumSize = new System.Drawing.Size(656, 0);
			this.statusPanel.Size = new System.Drawing.Size(656, 18);
			this.statusPanel.TabIndex = 236;
			// 
			// noteViewer
			// 
			this.noteViewer.AutoHeight = true;
			this.noteViewer.AutoHeightMove = NoteViewer.HeightMoveMode.Keep;
			this.noteViewer.Location = new System.Drawing.Point(0, 321);
			this.noteViewer.Size = new System.Drawing.Size(656, 159);
			this.noteViewer.TabIndex = 223;
			NoteViewer.TextSegment titleSegment = new NoteViewer.TextSegment();
			NoteViewer.TextSegment textSegment = new NoteViewer.TextSegment();
			NoteViewer.TextSegment idSegment = new NoteViewer.TextSegment();
			titleSegment.Indent = 2;
			titleSegment.TextColor = System.Drawing.Color.DarkOrange;
			titleSegment.TextFont = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			titleSegment.Text = "NHC_DESCRIPTION_TITLE";
			textSegment.Indent = 2;
			textSegment.TextColor = System.Drawing.Color.DeepSkyBlue;
			textSegment.Text = "NHC_DESCRIPTION_TEXT";
			idSegment.Indent = 0;
			idSegment.TextColor = System.Drawing.Color.MediumTurquoise;
			idSegment.Text = "ACPI_CONTROL_SYSTEM_INFO_ID";
			this.noteViewer.Segments = new NoteViewer.TextSegment[] {
																			titleSegment, 
																			textSegment, 
																			idSegment};
			// 
			// imagePanel
			// 
			this.imagePanel.BackColor = System.Drawing.Color.White;
			this.imagePanel.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.imagePanel.Location = new System.Drawing.Point(480, 80);
			this.imagePanel.Size = new System.Drawing.Size(150, 150);
			this.imagePanel.TabIndex = 11;
			// 
			// SystemInfoPage
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.AutoScroll = true;
			this.Controls.Add(this.mainPanel);
			this.MaximumSize = new System.Drawing.Size(656, 480);
			this.MinimumSize = new System.Drawing.Size(656, 480);
			this.Size = new System.Drawing.Size(656, 480);
			this.mainPanel.ResumeLayout(false);
			this.mainPanel.PerformLayout();
			this.ResumeLayout(false);

		}
		#endregion

		#region Contractor
		public bool IsActive
		{
			get{return this.isActive;}
		}

		public SystemInfoPage()
		{
			this.InitializeComponent();
			this.imagePanel.BackgroundImage = (System.Drawing.Image)(Main_talvaLixResource.info2);
			if(this.overviewPanel.Collapsed)
			{
				this.detailPanel.Visible = false;
				// Adds 15 to the info panel's offset, so the default 20 becomes 35.
				this.infoPanel.VerticalOffset += 15;
			}
			isActive = true;
		}
		#endregion

		#region Variable Declaration
		private bool isRefreshing;
		#endregion

		#region Remove
		public override void Remove()
		{
			this.isActive = false;
			base.Dispose();
		}
		#endregion

		#region nhcRefresh
		public override void nhcRefresh()
		{
			if(isActive)
			{
				if(this.isRefreshing){}
				else
				{
					this.isRefreshing = true;
					this.isRefreshing = false;
				}
			}
		}
		#endregion
	}
}
