/*
 * Shows one clickable icon-and-label link whose text comes from the ABOUT_SHOW_LICENSING_INFO key;
 * a click opens the licence window through LicenceForm.ShowLicence, which reuses one that is
 * already open.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace TALVALIX
{
	public class LicenceLinkPanel : UserControlExt
	{
		private IContainer components;
		private garvetraTooltip licenceLink;

		public LicenceLinkPanel()
		{
			InitializeComponent();

			// Hooked after InitializeComponent, because licenceLink exists only from then on.
			this.licenceLink.Click += new EventHandler(licenceLink_Click);
		}

		private void licenceLink_Click(object sender, EventArgs e)
		{
			LicenceForm.ShowLicence(this);
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing == true )
			{
				if( components == null == false )
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		private void InitializeComponent()
		{
			this.licenceLink = new garvetraTooltip();

			this.SuspendLayout();

			//
			// licenceLink
			//
			this.licenceLink.AutoSize = true;
			this.licenceLink.AutoSizeMode = AutoSizeMode.GrowAndShrink;
			this.licenceLink.OffsetX = 5;
			this.licenceLink.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.licenceLink.ForeColor = System.Drawing.Color.DodgerBlue;
			this.licenceLink.Label.AutoSize = true;
			this.licenceLink.Label.Cursor = System.Windows.Forms.Cursors.Hand;
			this.licenceLink.Label.Location = new System.Drawing.Point(20, 3);
			this.licenceLink.Label.Margin = new System.Windows.Forms.Padding(0);
			this.licenceLink.Label.Size = new System.Drawing.Size(213, 13);
			this.licenceLink.Label.TabIndex = 1;
			this.licenceLink.Label.TextKey = "ABOUT_SHOW_LICENSING_INFO";
			this.licenceLink.Location = new System.Drawing.Point(0, 0);
			this.licenceLink.Margin = new System.Windows.Forms.Padding(4, 3, 4, 20);
			this.licenceLink.Padding = new System.Windows.Forms.Padding(2);
			this.licenceLink.PictureBox.Cursor = System.Windows.Forms.Cursors.Hand;
			this.licenceLink.PictureBox.BorderLinesThickness = 2;
			this.licenceLink.PictureBox.MouseAreaMargin = 1;
			this.licenceLink.PictureBox.AnchorControl = this.licenceLink.Label;
			this.licenceLink.PictureBox.Image = Info_Images.form_blue_edit;
			this.licenceLink.PictureBox.Location = new System.Drawing.Point(2, 2);
			this.licenceLink.PictureBox.Margin = new System.Windows.Forms.Padding(0);
			this.licenceLink.PictureBox.Size = new System.Drawing.Size(16, 16);
			this.licenceLink.PictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
			this.licenceLink.PictureBox.TabIndex = 0;
			this.licenceLink.PictureBox.TabStop = false;

			this.licenceLink.Size = new System.Drawing.Size(235, 20);
			this.licenceLink.TabIndex = 232;

			//
			// USER_CONTROL
			//
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.AutoSize = true;
			this.AutoSizeMode = AutoSizeMode.GrowAndShrink;
			this.Controls.Add(licenceLink);
			this.Size = new System.Drawing.Size(239, 40);

			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
