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
	}
}
