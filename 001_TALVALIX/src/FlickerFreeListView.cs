/*
 * ListView that reduces flicker by drawing through double buffering, all inside WM_PAINT, with no
 * separate background pass, and that keeps notify message 0x14 from the base handler.
 */
using System.ComponentModel;
using System.Windows.Forms;

namespace TALVALIX
{
	public class FlickerFreeListView : ListView
	{
		private Container components;

		public FlickerFreeListView()
		{
			this.InitializeComponent();

			this.SetStyle(ControlStyles.ResizeRedraw | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
			// Without EnableNotifyMessage, OnNotifyMessage below would never be called.
			this.SetStyle(ControlStyles.EnableNotifyMessage, true);
		}

		protected override void OnNotifyMessage(Message m)
		{
			if (m.Msg != 0x14)
			{
				base.OnNotifyMessage(m);
			}
		}

		/// <summary>
		/// Left empty so the background is not erased separately before each paint.
		/// </summary>
		protected override void OnPaintBackground(PaintEventArgs pea)
		{

		}

		protected override void OnPaint(PaintEventArgs pea)
		{
			base.OnPaint(pea);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			components = new Container();
		}

		[Browsable(false)]
		public string ControlName
		{
			get
			{
				return null;
			}
		}

		public virtual bool ShouldSerializeName()
		{
			return false;
		}
	}
}
