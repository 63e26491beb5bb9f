namespace TALVALIX
{
	/// <summary>
	/// Window Cosplay
	/// </summary>
	public partial class CosplayWindow : Box
	{
		bool booted = false;

		bool refreshing = false;

		/// <summary>
		/// Window booted?
		/// </summary>
		public bool IsBooted
		{
			get { return booted; }
		}

		/// <summary>
		/// Main
		/// </summary>
		public CosplayWindow()
		{
			InitializeComponent();

			picturePanel.BackgroundImage = Main_talvaLixResource.graphiccard2;

			booted = true;
		}

		/// <summary>
		/// Remove Form
		/// </summary>
		public override void Remove()
		{
			booted = false;
			base.Dispose();
		}

		/// <summary>
		/// Refresh Window
		/// </summary>
		public override void nhcRefresh()
		{
			if ( booted == true )
			{
				if ( refreshing == true )
				{
					return;
				}
				refreshing = true;

				refreshing = false;
			}
		}
	}
}
