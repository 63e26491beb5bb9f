/*
 * Wraps a control as a menu item, the only kind the auto-sizing menu resizes.
 */
namespace TALVALIX
{
	public class HostedControlItem : System.Windows.Forms.ToolStripControlHost
	{
		#region Constructors
		public HostedControlItem(System.Windows.Forms.Control c)
		: base(c)
		{
		}
		public HostedControlItem(System.Windows.Forms.Control c, string name)
		: base(c, name)
		{
		}
		#endregion
	}
}
