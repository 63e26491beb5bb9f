/*
 * Shows a main panel with a ProcessorStatusPanel attached to its bottom edge. The main panel is
 * CpuNotSupportedPanel when the field definition is valid, otherwise CpuControlScreen.
 * InitializeComponent has to run before InitMainPanel, because InitMainPanel configures the status
 * panel that InitializeComponent creates.
 */
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using DORBEZO;

namespace TALVALIX
{
		public class CpuFeatureControl : Box
		{

			Box panelMain;
			private System.ComponentModel.IContainer components = null;
			private ProcessorStatusPanel panelMain_Paint_Area_2;

			public CpuFeatureControl() : base() {
				InitializeComponent();

				this.SuspendLayout();
				InitMainPanel();


				this.ResumeLayout(false);
			}
			private void InitMainPanel() {
				if (CacheHub.DefinitionCache.FieldDefinition.IsValid) {
					panelMain = new CpuNotSupportedPanel();
				} else {
					panelMain = new CpuControlScreen();
				}

				panelMain.ShowLabelLine = false;
				this.Controls.Add(panelMain);

				// The status panel is placed 1 px below the bottom of panelMain through
				// AttachedControl rather than by fixed coordinates.
				panelMain_Paint_Area_2.Side = UserControlExt.AttachSide.Bottom;
				panelMain_Paint_Area_2.VerticalOffset = 1;
				panelMain_Paint_Area_2.AttachedControl = panelMain;


			}
			/// <summary>
			/// Only the status panel is refreshed, and panelMain gets no refresh call from here.
			/// </summary>
			public override void nhcRefresh() {
				panelMain_Paint_Area_2.nhcRefresh();
			}
			#region "Dispose"
			protected override void Dispose(bool disposing) {

				if (disposing)
					if (components !=null)
						components.Dispose();
				base.Dispose(disposing);
			}
			#endregion

			#region "Intialize Component"
			private void InitializeComponent() {

				panelMain_Paint_Area_2 = new ProcessorStatusPanel();

				this.SuspendLayout();
				//'
				//'"panelMain_Paint_Area_2"
				//'
				this.panelMain_Paint_Area_2.AutoSize = true;
				this.panelMain_Paint_Area_2.AutoSizeMode = AutoSizeMode.GrowAndShrink;
				this.panelMain_Paint_Area_2.BackColor = System.Drawing.Color.White;
				this.panelMain_Paint_Area_2.Location = new System.Drawing.Point(0, 0);
				this.panelMain_Paint_Area_2.MaximumSize = new System.Drawing.Size(480, 0);
				this.panelMain_Paint_Area_2.MinimumSize = new System.Drawing.Size(480, 0);
				this.panelMain_Paint_Area_2.Size = new System.Drawing.Size(480, 198);
				this.panelMain_Paint_Area_2.TabIndex = 19;
				//'
				//'"cpu_control_01"
				//'
				this.AutoScaleDimensions = new System.Drawing.SizeF(6.0f, 13.0f);
				this.AutoScaleMode = AutoScaleMode.Font;
				this.AutoSize = true;
				base.AutoSizeMode = AutoSizeMode.GrowAndShrink;
				this.Controls.Add(this.panelMain_Paint_Area_2);
				this.MaximumSize = new System.Drawing.Size(630, 0);
				this.MinimumSize = new System.Drawing.Size(630, 0);
				this.Size = new System.Drawing.Size(630, 201);
				this.ResumeLayout(false);
				this.PerformLayout();

			}

			#endregion

		}
}
