/*
 * Shows a fixed-width 480 px notice with a 48 px icon and two localized text lines. lblMissing is
 * anchored 8 px below lblAdvice, so its position follows lblAdvice rather than its own Location.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using DORBEZO;


namespace TALVALIX
{
		public class CpuNotSupportedPanel : Box
		{

			#region "Declarations"



			private System.ComponentModel.IContainer components = null;
			private garvetraLabel lblMissing;

			private garvetraLabel lblAdvice;

			private garvetraPictureBox picMissing;
			#endregion

			public CpuNotSupportedPanel() {
				InitializeComponent();
			}

			#region "Dispose"
			protected override void Dispose(bool disposing) {

				if (disposing) {
					if (components !=null)
						components.Dispose();
				}
				base.Dispose(disposing);

			}
			#endregion

			#region "Intialize Component"
			private void InitializeComponent() {
				lblMissing = new garvetraLabel();

				lblAdvice = new garvetraLabel();

				picMissing = new garvetraPictureBox();

				((System.ComponentModel.ISupportInitialize)picMissing).BeginInit();
				this.SuspendLayout();

				//'
				//'"lblMissing"
				//'
				lblMissing.AutoSize = true;
				lblMissing.OffsetY = 8;
				lblMissing.AnchorControl = lblAdvice;
				lblMissing.Placement = garvetraLabel.TooltipPlacement.Below;
				lblMissing.Font = new System.Drawing.Font("Verdana", 8.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
				lblMissing.ForeColor = System.Drawing.Color.CornflowerBlue;
				lblMissing.Location = new System.Drawing.Point(54, 2);
				lblMissing.MaximumSize = new System.Drawing.Size(420, 0);
				lblMissing.RightToLeft = RightToLeft.No;
				lblMissing.Size = new System.Drawing.Size(362, 13);
				lblMissing.TabIndex = 227;
				lblMissing.TextKey = "CPU_CONTROL_NOT_SUPPORTED";
				//'
				//'"lblAdvice"
				//'
				lblAdvice.AutoSize = true;
				lblAdvice.Font = new System.Drawing.Font("Verdana", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
				lblAdvice.ForeColor = System.Drawing.Color.CornflowerBlue;
				lblAdvice.Location = new System.Drawing.Point(54, 23);
				lblAdvice.MaximumSize = new System.Drawing.Size(420, 0);
				lblAdvice.RightToLeft = RightToLeft.No;
				lblAdvice.Size = new System.Drawing.Size(412, 13);
				lblAdvice.TabIndex = 226;
				lblAdvice.TextKey = "CPU_CONTROL_NOT_SUPPORTED_INFO_02";
				//'
				//'"picMissing"
				//'
				picMissing.Cursor = Cursors.Default;
				picMissing.Image = (Image)global::TALVALIX.CPU_Control_Images.cpu_control_not_supported;
				picMissing.Location = new System.Drawing.Point(0, 0);
				picMissing.Size = new System.Drawing.Size(48, 48);
				picMissing.SizeMode = PictureBoxSizeMode.AutoSize;
				picMissing.TabIndex = 225;
				picMissing.TabStop = false;
				picMissing.ToolTipTextKey = "CPU_CONTROL_NOT_SUPPORTED_INFO_02";
				//'
				//'"CPU_Control_02"
				//'
				this.AutoScaleDimensions = new System.Drawing.SizeF(6.0f, 13.0f);
				this.AutoScaleMode = AutoScaleMode.Font;
				this.AutoSize = true;
				base.AutoSizeMode = AutoSizeMode.GrowAndShrink;
				this.Controls.Add(this.lblMissing);
				this.Controls.Add(this.lblAdvice);
				this.Controls.Add(this.picMissing);
				this.MaximumSize = new System.Drawing.Size(480, 0);
				this.MinimumSize = new System.Drawing.Size(480, 0);
				this.Size = new System.Drawing.Size(480, 51);
				((System.ComponentModel.ISupportInitialize)picMissing).EndInit();
				this.ResumeLayout(false);
				this.PerformLayout();
			}
			#endregion

		}
	}
