/*
 * Hosts one CPU panel inside a fixed 656x480 page, under a title label and beside a CPU image, and
 * passes refreshes down to that panel. The constructor builds the layout, loads the image and then
 * calls Initcpuctl, which picks the child panel from the field definition cache. IsInitialized
 * becomes true only after that, and Remove sets it back to false, so nhcRefresh does nothing
 * outside that window. When the page loads, a one-tick timer waits and then tries to navigate to
 * the processor configuration page, opening the config window if that works.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using Microsoft.Win32;

using System.Windows.Forms;
using System.Drawing.Drawing2D;
using System.Xml.Serialization;
using System.Resources;
using System.Threading;
using System.Security;
using ScintillaNet;
using System.Collections.Generic;

using DORBEZO;
using System.Drawing.Design;
using System.Windows.Forms.Design;


namespace TALVALIX
{
	public class CpuControl : Box
	{
		#region "Declarations"
		private const int graphic_width = 16;
		private const int graph_height = 190;
		private const int graph_distance = 16;
		private const int reserved_y = 42;




		private System.ComponentModel.IContainer  components = null;

		private TooltipPanel panel2G;

		private garvetraLabel lblCPU_Control_Title_02;
		private TooltipPanel panel1;


		private bool isInitialized = false;
		#endregion
		Box ctlInfo;

		#region "Dispose"
		protected override void Dispose( bool disposing )
		{

			if (disposing)
				if (components !=null)
					components.Dispose();

			base.Dispose( disposing );
		}
		#endregion

		#region "Intialize Component"
		private void InitializeComponent() {
			panel2G = new TooltipPanel();
			panel1 = new TooltipPanel();
			lblCPU_Control_Title_02 = new garvetraLabel();

			panel2G.SuspendLayout();
			this.SuspendLayout();
			// 
			panel2G.AutoScroll = true;
			panel2G.Controls.Add(panel1);
			panel2G.Controls.Add(lblCPU_Control_Title_02);
			panel2G.Dock = DockStyle.Fill;
			panel2G.Location = new System.Drawing.Point(0, 0);
			panel2G.Size = new System.Drawing.Size(656, 480);
			panel2G.TabIndex = 17;
			// 
			// panel1
			// 
			panel1.BackColor = System.Drawing.Color.White;
			panel1.BackgroundImageLayout = ImageLayout.Stretch;
			panel1.Location = new System.Drawing.Point(480, 80);
			panel1.Size = new System.Drawing.Size(150, 150);
			panel1.TabIndex = 11;
			// 
			// lblCPU_Control_Title_02
			// 
			lblCPU_Control_Title_02.AutoSize = true;
			lblCPU_Control_Title_02.Font = new System.Drawing.Font("Verdana", 11.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			lblCPU_Control_Title_02.ForeColor = System.Drawing.Color.CornflowerBlue;
			lblCPU_Control_Title_02.Location = new System.Drawing.Point(0, 0);
			lblCPU_Control_Title_02.Size = new System.Drawing.Size(209, 18);
			lblCPU_Control_Title_02.TabIndex = 15;
			lblCPU_Control_Title_02.TextKey = "CPU_CONTROL_TITLE_02";
			// 
			// CpuControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
			AutoScaleMode = AutoScaleMode.Font;
			this.AutoScroll = true;
			this.Controls.Add(this.panel2G);
			this.MaximumSize = new System.Drawing.Size(656, 480);
			this.MinimumSize = new System.Drawing.Size(656, 480);
			this.Size = new System.Drawing.Size(656, 480);
			this.panel2G.ResumeLayout(false);
			this.panel2G.PerformLayout();
			this.ResumeLayout(false);
		}
		#endregion

		public bool IsInitialized {
			get {
				return isInitialized;
			}
		}


		#region "Initialize NHC CPU Control"
		public CpuControl() {

			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			panel1.BackgroundImage = ProcessorPowerPanel.LoadCpuImage();

			panel1.Image = Main_talvaLixResource.cpu_control2;


			// When no image was loaded, the shipped picture is mirrored horizontally and moved 10
			// px right. Both branches then build the child panel and mark the control initialized.
			if (ProcessorPowerPanel.imageLoaded) {
				Initcpuctl();

				isInitialized = true;
			} else {
				panel1.Image.RotateFlip(RotateFlipType.RotateNoneFlipX);
				panel1.ImageLocation = new System.Drawing.Point(10, 0);

				Initcpuctl();

				isInitialized = true;
			}

		}
		#endregion


		/// <summary>
		/// Marks the control as no longer initialized and disposes it.
		/// </summary>
		public override void Remove() {

			isInitialized = false;
			Dispose();

		}

		private bool ctlIsRefreshing;
		/// <summary>
		/// The ctlIsRefreshing flag stops re-entrant refreshes: if ctlInfo.nhcRefresh leads back
		/// here, the nested call returns without doing anything.
		/// </summary>
		public override void nhcRefresh() {

			// Before the constructor finishes or after Remove, ctlInfo may not exist or may
			// already be disposed, so no refresh is passed on.
			if (!isInitialized)
				return;
			if (!ctlIsRefreshing) {
				ctlIsRefreshing = true;

				ctlInfo.nhcRefresh();
				ctlIsRefreshing = false;
			}
		}

		#region "Init CPU"

		protected override void OnLoad(EventArgs e) {
			base.OnLoad(e);


			VerifyAndQueryCpu();
		}


		public void VerifyAndQueryCpu() {
			// The 1 ms timer puts off navigation until the current load has finished. With no
			// current page key, nothing is scheduled.
			if (PageKeys.CurrentKey != null) {
				tmrWait = new System.Windows.Forms.Timer();
				tmrWait.Interval = 1;
				tmrWait.Tick += new EventHandler(tmrWait_Tick);
				tmrWait.Enabled = true;
			}

		}


		private System.Windows.Forms.Timer tmrWait;
		private void tmrWait_Tick(object sender, System.EventArgs e) {
			// The timer is stopped and disposed first so the tick body runs only once.
			tmrWait.Enabled = false;
			tmrWait.Dispose();
			tmrWait = null;
			List<string> l_b = null;

			if (!PageKeys.TryNavigate(PageKeys.PageKey.ProcessorControlConfigurationFile, ref l_b))
				return;
			CpuControlScreen.ShowConfigWindow(this);

		}




		private void Initcpuctl() {

			// If control is available, CpuPerformancePanel is used, and with voltage control the
			// title key changes to CPU_CONTROL_TITLE. Otherwise CpuFeatureControl is used and the
			// title stays CPU_CONTROL_TITLE_02.
			if (CacheHub.DefinitionCache.FieldDefinition.Cpu.ControlAvailable) {
				ctlInfo = new CpuPerformancePanel();
				if (CacheHub.DefinitionCache.FieldDefinition.Cpu.VoltageControlAvailable) {
					lblCPU_Control_Title_02.TextKey = "CPU_CONTROL_TITLE";
				}
			} else {
				ctlInfo = new CpuFeatureControl();
			}
			// Starting at y 38 leaves the title strip at the top clear.
			ctlInfo.Location = new System.Drawing.Point(0, 38);
			panel2G.Controls.Add(ctlInfo);
			ctlInfo.SendToBack();

		}
		#endregion
	}

}
