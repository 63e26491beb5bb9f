namespace TALVALIX
{
	using System.ComponentModel;
	using System.Drawing;
	using System.Globalization;
	using System.Resources;

	[System.CodeDom.Compiler.GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
	[System.Diagnostics.DebuggerNonUserCode]
	internal class Hardware_Info_Images
	{
		private static ResourceManager resourceMan;
		private static CultureInfo resourceCulture;

		private static Bitmap dmiImage = null;
		private static Bitmap dmiSmallImage = null;
		private static Bitmap tzImage = null;
		private static Bitmap tzSmallImage = null;
		private static Bitmap wmiImage = null;
		private static Bitmap wmiSmallImage = null;

		internal Hardware_Info_Images()
		{
		}

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		internal static ResourceManager ResourceManager {
			get {
				if (object.ReferenceEquals(resourceMan, null)) {
					resourceMan = new ResourceManager("TALVALIX.Hardware_Info_Images", typeof(Hardware_Info_Images).Assembly);
				}
				return resourceMan;
			}
		}

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		internal static CultureInfo Culture {
			get { return resourceCulture; }
			set { resourceCulture = value; }
		}

		internal static Bitmap DMI {
			get {
				if (dmiImage == null)
					dmiImage = (Bitmap)ResourceManager.GetObject("DMI", resourceCulture);
				return dmiImage;
			}
		}

		internal static Bitmap DMI_small {
			get {
				if (dmiSmallImage == null)
					dmiSmallImage = (Bitmap)ResourceManager.GetObject("DMI_small", resourceCulture);
				return dmiSmallImage;
			}
		}

		internal static Bitmap TZ {
			get {
				if (tzImage == null)
					tzImage = (Bitmap)ResourceManager.GetObject("TZ", resourceCulture);
				return tzImage;
			}
		}

		internal static Bitmap TZ_small {
			get {
				if (tzSmallImage == null)
					tzSmallImage = (Bitmap)ResourceManager.GetObject("TZ_small", resourceCulture);
				return tzSmallImage;
			}
		}

		internal static Bitmap WMI {
			get {
				if (wmiImage == null)
					wmiImage = (Bitmap)ResourceManager.GetObject("WMI", resourceCulture);
				return wmiImage;
			}
		}

		internal static Bitmap WMI_small {
			get {
				if (wmiSmallImage == null)
					wmiSmallImage = (Bitmap)ResourceManager.GetObject("WMI_small", resourceCulture);
				return wmiSmallImage;
			}
		}

		internal static void Dispose()
		{
			if (dmiImage != null) {
				dmiImage.Dispose();
				dmiImage = null;
			}
			if (dmiSmallImage != null) {
				dmiSmallImage.Dispose();
				dmiSmallImage = null;
			}
			if (tzImage != null) {
				tzImage.Dispose();
				tzImage = null;
			}
			if (tzSmallImage != null) {
				tzSmallImage.Dispose();
				tzSmallImage = null;
			}
			if (wmiImage != null) {
				wmiImage.Dispose();
				wmiImage = null;
			}
			if (wmiSmallImage != null) {
				wmiSmallImage.Dispose();
				wmiSmallImage = null;
			}
		}
	}
}
