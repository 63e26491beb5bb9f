/*
 * Builds a fixed-width box whose collapsible panel holds a hardware info list, enlarges both by
 * the list's item height before layout resumes, and, on a picture box click, brings an already
 * active info window to the front or opens a new one.
 */
using System;

using System.Windows.Forms;

namespace TALVALIX
{
	public partial class HardwareInfoControl : Box
	{ 
        private DropDownResizer resizer;

		public HardwareInfoControl() {
            InitializeComponent();
			this.SuspendLayout();

            AdjustContentHeight();
            this.ResumeLayout();
            HookEvents();

            resizer = new DropDownResizer(wmiContainerPanel, hardwareInfoPanel, wmiContainerPanel.Location.X, false);
        }

        protected override void OnLoad(EventArgs e) {
            base.OnLoad(e);
            resizer.UpdateLayout();
        }
        
        private void AdjustContentHeight() {
            int increase = hardwareInfoPanel.ListItemViewHeight();
            hardwareInfoPanel.Height += increase;

            // Grows the expanded size by the same amount as the child. For example, with an
            // increase of 20, the child goes from 50 to 70 and the expanded size from 105 to 125.
            wmiContainerPanel.ExpandedSize += increase;
        }

        private void HookEvents() {
            wmiPictureBox.Click += WmiPictureBox_Click;
        }

        private void WmiPictureBox_Click(object sender, EventArgs e) {
            if (InfoWindow.Helper.IsActive) {
                // Já encontrou alguém, incluindo ele mesmo, então vamos trazê-lo para a frente.
                Windowing.WindowHost.Activate(InfoWindow.Helper.BoundForm);
                return;
            }

            // The new window is shown with this control as its owner.
            var janela = new InfoWindow(this);
            janela.Show(this);
            janela.BringToFront();
        }
	}
}
