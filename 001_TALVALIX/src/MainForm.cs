using System.ComponentModel;
using System.Windows.Forms;

namespace TALVALIX
{
	public class MainForm : Form
	{
		#region Properties
		[Browsable(false)]
		public string HiddenName => default;
		
		public virtual bool ShouldSerializeName() => default;
		#endregion

		// Mono gives a ToolStripTextBox no width of its own: it keeps the one it was designed with.
		protected override void OnControlAdded(ControlEventArgs e)
		{
			base.OnControlAdded(e);
			if (e.Control is ToolStrip strip)
				foreach (ToolStripItem item in strip.Items)
					if (item is ToolStripTextBox box) box.TextBox.MinimumSize = new System.Drawing.Size(box.Width, 0);
		}
	}
}
