/*
 * Builds a status page from a designer layout with a title and a CPU graph image, plus a vertical
 * stack of section boxes chosen at construction. The constructor builds controls, then sections,
 * then marks the page valid. nhcRefresh refreshes each section in stacking order and replaces the
 * graph with a fresh render. Remove clears the valid flag first so later refreshes return at once.
 */
using System.ComponentModel;
using System.Windows.Forms;
using System;
using System.Collections.Generic;
using System.Drawing;
namespace TALVALIX
{
public class StatusPage : Box
{
	private IContainer components;
	protected override void Dispose(bool disposing)
	{
		if(disposing && components != null)
		{
		components.Dispose();
		}
		base.Dispose(disposing);
	}

	private TooltipPanel scrollPanel;
	private garvetraLabel titleLabel;
	private TooltipPanel graphPanel;
	private garvetraPictureBox packageImage;
	private ProcessorStatusPanel summarySection;
	private void InitializeComponent()
	{
		this.scrollPanel = new TALVALIX.TooltipPanel();
		this.summarySection = new ProcessorStatusPanel();
		this.packageImage = new garvetraPictureBox();
		this.titleLabel = new garvetraLabel();
		this.graphPanel = new TALVALIX.TooltipPanel();
		this.scrollPanel.SuspendLayout();
		((System.ComponentModel.ISupportInitialize)(this.packageImage)).BeginInit();
		this.SuspendLayout();
		this.scrollPanel.AutoScroll = true;
		this.scrollPanel.Controls.Add(this.summarySection);
		this.scrollPanel.Controls.Add(this.packageImage);
		this.scrollPanel.Controls.Add(this.titleLabel);
		this.scrollPanel.Controls.Add(this.graphPanel);
		this.scrollPanel.Dock = System.Windows.Forms.DockStyle.Fill;
		this.scrollPanel.Location = new System.Drawing.Point(0, 0);
		this.scrollPanel.Size = new System.Drawing.Size(656, 480);
		this.scrollPanel.TabIndex = 19;
		this.summarySection.AutoSize = true;
		this.summarySection.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
		this.summarySection.BackColor = System.Drawing.Color.White;
		this.summarySection.Location = new System.Drawing.Point(0, 38);
		this.summarySection.MaximumSize = new System.Drawing.Size(480, 0);
		this.summarySection.MinimumSize = new System.Drawing.Size(480, 0);
		this.summarySection.Size = new System.Drawing.Size(480, 198);
		this.summarySection.TabIndex = 22;
		this.packageImage.Cursor = System.Windows.Forms.Cursors.Hand;
		this.packageImage.Image = (System.Drawing.Image)(Status_Images.package);
		this.packageImage.Location = new System.Drawing.Point(566, 402);
		this.packageImage.Size = new System.Drawing.Size(64, 64);
		this.packageImage.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
		this.packageImage.TabIndex = 19;
		this.packageImage.TabStop = false;
		this.packageImage.Visible = false;
		this.titleLabel.AutoSize = true;
		this.titleLabel.Font = new System.Drawing.Font("Verdana", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
		this.titleLabel.ForeColor = System.Drawing.Color.CornflowerBlue;
		this.titleLabel.Location = new System.Drawing.Point(0, 0);
		this.titleLabel.Size = new System.Drawing.Size(62, 18);
		this.titleLabel.TabIndex = 15;
		this.titleLabel.TextKey = "MAIN_MENU_STATUS";
		this.graphPanel.BackColor = System.Drawing.Color.White;
		this.graphPanel.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
		this.graphPanel.Location = new System.Drawing.Point(480, 80);
		this.graphPanel.Size = new System.Drawing.Size(150, 150);
		this.graphPanel.TabIndex = 11;
		this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
		this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		this.AutoScroll = true;
		this.Controls.Add(this.scrollPanel);
		this.MaximumSize = new System.Drawing.Size(656, 480);
		this.MinimumSize = new System.Drawing.Size(656, 480);
		this.Size = new System.Drawing.Size(656, 480);
		this.scrollPanel.ResumeLayout(false);
		this.scrollPanel.PerformLayout();
		((System.ComponentModel.ISupportInitialize)(this.packageImage)).EndInit();
		this.ResumeLayout(false);
	}

	CpuGraphRenderer graphRenderer;
	public bool IsValid
	{
		get { return isValid; }
	}
	bool isValid;
	BatteryStatusPanel batteryPanel;
	SessionSection sessionSection;
	SYSTEM_STATUS infoSection;
	public StatusPage()
	{
		this.infoSection = new SYSTEM_STATUS();
		this.sections = new List<Box>(0);
		InitializeComponent();
		this.graphPanel.BackgroundImage = (System.Drawing.Image)(Main_talvaLixResource.status2);
		graphRenderer = new CpuGraphRenderer(CacheHub.DefinitionCache.NameDefinition.ProcessorCount);
		BuildSections();
		isValid = true;
	}
	public override void Remove()
	{
		isValid = false;
		base.Dispose();
		if(graphRenderer != null)
		{
			graphRenderer.ReleaseResources();
			graphRenderer = null;
		}
	}
	bool isRefreshing;
	List<Box> sections;
	/// <summary>
	/// A call arriving while a pass is running returns immediately, so passes never nest.
	/// </summary>
	public override void nhcRefresh()
	{
		if(!isValid)
		{
			return;
		}
		if(isRefreshing)
		{
			return;
		}
		isRefreshing = true;
		for(int index = 0; index < sections.Count; index++)
		{
			sections[index].nhcRefresh();
		}
		graphPanel.BackgroundImage = graphRenderer.RenderGraph();
		graphPanel.Refresh();
		isRefreshing = false;
	}
	/// <summary>
	/// Summary comes first; the session section is added only if it reports valid, otherwise it is
	/// disposed. The battery panel is added only when ImageState is valid. The info section is
	/// always last, so it alone drops its label line and gets 20 px bottom padding.
	/// </summary>
	void BuildSections()
	{
		AddSection(summarySection);
		if(Backend.Connection.Accessors.ConfigStore.SessionState.IsActive)
		{
			sessionSection = new SessionSection();
			if(sessionSection.IsValid)
			{
				AddSection(sessionSection);
			}
			else
			{
				sessionSection.Dispose();
				sessionSection = null;
			}
		}
		if(Backend.Connection.Accessors.ImageState.IsValid)
		{
			batteryPanel = new BatteryStatusPanel();
			AddSection(batteryPanel);
		}
		infoSection = new SYSTEM_STATUS();
		AddSection(infoSection);
		sections[sections.Count - 1].ShowLabelLine = false;
		sections[sections.Count - 1].Padding = new Padding(0, 0, 0, 20);
	}
	/// <summary>
	/// The first section keeps its location; each later one takes the previous Left and sits 1 px
	/// below its Bottom, e.g. top 38 and height 198 end at 236, so the next starts at 237.
	/// </summary>
	void AddSection(Box section)
	{
		sections.Add(section);
		if(sections.Count <= 1)
		{
			this.Controls.Add(section);
			section.Visible = true;
			section.BringToFront();
			return;
		}
		Box previous = sections[sections.Count - 2];
		section.Left = previous.Left;
		section.Top = previous.Bottom + 1;
		this.Controls.Add(section);
		section.Visible = true;
		section.BringToFront();
	}
}
}
