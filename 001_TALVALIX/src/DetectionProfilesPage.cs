/*
 * Builds a fixed 656 by 480 page that holds a bold title label and a 150-pixel square image panel
 * inside a scrolling panel. The constructor lays out the controls, then loads the panel's
 * stretched background image from the resource class and marks the page active.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace TALVALIX 
{
	/// <summary>
	/// Summary description for DetectionProfilesPage.
	/// </summary>
	public class DetectionProfilesPage : Box
	{
		#region Variable Declaration
		/// <summary>
		/// Set by the constructor and cleared by Remove; nhcRefresh returns without doing anything
		/// while it is false.
		/// </summary>
		private bool isActive;
		private bool isRefreshing;
		private TooltipPanel mainPanel;
		private garvetraLabel titleLabel;
		private TooltipPanel imagePanel;
		#endregion
		
		#region Constructors and Destructors
		public bool IsActive
		{
			get{return this.isActive;}
		}

		public DetectionProfilesPage()
		{
			this.InitializeComponent();

			this.imagePanel.BackgroundImage = (Image)(Main_talvaLixResource.profiles_3d_detection2);
			this.isActive = true;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		public override void Remove()
		{
			this.isActive = false;
			base.Dispose();
		}
		#endregion

		#region Windows Form Designer generated code
	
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

		private void InitializeComponent()
		{
			this.mainPanel = new TooltipPanel();
			this.titleLabel = new garvetraLabel();
			this.imagePanel = new TooltipPanel();
			this.mainPanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// mainPanel
			// 
			this.mainPanel.AutoScroll = true;
			this.mainPanel.Controls.Add(this.titleLabel);
			this.mainPanel.Controls.Add(this.imagePanel);
			this.mainPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.mainPanel.Location = new System.Drawing.Point(0, 0);
			this.mainPanel.Size = new System.Drawing.Size(656, 480);
			this.mainPanel.TabIndex = 17;
			// 
			// titleLabel
			// 
			this.titleLabel.AutoSize = true;
			this.titleLabel.Font = new System.Drawing.Font("Verdana", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.titleLabel.ForeColor = System.Drawing.Color.CornflowerBlue;
			this.titleLabel.Location = new System.Drawing.Point(0, 0);
			this.titleLabel.Size = new System.Drawing.Size(280, 18);
			this.titleLabel.TabIndex = 15;
			this.titleLabel.Text = "Not available in this beta version.";
			// 
			// imagePanel
			// 
			this.imagePanel.BackColor = System.Drawing.Color.White;
			this.imagePanel.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.imagePanel.Location = new System.Drawing.Point(480, 80);
			this.imagePanel.Size = new System.Drawing.Size(150, 150);
			this.imagePanel.TabIndex = 11;
			// 
			// DetectionProfilesPage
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

		#region Private variable
		private System.ComponentModel.IContainer components;

		protected override void Dispose( bool disposing )
		{
			if (disposing)
				if (components != null)
					components.Dispose();

			base.Dispose( disposing );
		}
		#endregion
	}
}
