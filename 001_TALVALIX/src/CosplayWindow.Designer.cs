namespace TALVALIX
{
	partial class CosplayWindow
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
			this.mainPanel = new TALVALIX.TooltipPanel();
			this.titleLabel = new TALVALIX.garvetraLabel();
			this.picturePanel = new TALVALIX.TooltipPanel();
			this.mainPanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// mainPanel
			// 
			this.mainPanel.AutoScroll = true;
			this.mainPanel.Controls.Add( this.titleLabel );
			this.mainPanel.Controls.Add( this.picturePanel );
			this.mainPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.mainPanel.Location = new System.Drawing.Point( 0, 0 );
			this.mainPanel.Size = new System.Drawing.Size( 656, 480 );
			this.mainPanel.TabIndex = 17;
			// 
			// titleLabel
			// 
			this.titleLabel.AutoSize = true;
			this.titleLabel.Font = new System.Drawing.Font( "Verdana", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ( (byte) ( 0 ) ) );
			this.titleLabel.ForeColor = System.Drawing.Color.CornflowerBlue;
			this.titleLabel.Location = new System.Drawing.Point( 0, 0 );
			this.titleLabel.Size = new System.Drawing.Size( 280, 18 );
			this.titleLabel.TabIndex = 15;
			this.titleLabel.Text = "Not available in this beta version.";
			// 
			// picturePanel
			// 
			this.picturePanel.BackColor = System.Drawing.Color.White;
			this.picturePanel.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.picturePanel.Location = new System.Drawing.Point( 480, 80 );
			this.picturePanel.Size = new System.Drawing.Size( 150, 150 );
			this.picturePanel.TabIndex = 11;
			// 
			// CosplayWindow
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
			this.ResumeLayout( false );
		}

		private TooltipPanel mainPanel;
		private garvetraLabel titleLabel;
		private TooltipPanel picturePanel;
	}
}
