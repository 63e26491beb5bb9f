namespace TALVALIX {
    // Image holder over the embedded resources "TALVALIX.Profile_Images" (TALVALIX.Profile_Images.resx; missing art is one blank placeholder).
    internal class Profile_Images {

        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("TALVALIX.Profile_Images", typeof(Profile_Images).Assembly);
                }
                return resourceMan;
            }
        }

        internal static global::System.Globalization.CultureInfo Culture {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        internal static System.Drawing.Bitmap profile_3d2 {
            get {
                if (____profile_3d2 == null) {
                    ____profile_3d2 = (System.Drawing.Bitmap)ResourceManager.GetObject("profile_3d2", resourceCulture);
                }
                return ____profile_3d2;
            }
        }

        internal static System.Drawing.Bitmap profile_power2 {
            get {
                if (____profile_power2 == null) {
                    ____profile_power2 = (System.Drawing.Bitmap)ResourceManager.GetObject("profile_power2", resourceCulture);
                }
                return ____profile_power2;
            }
        }

        internal static void Dispose() {
            if (____profile_3d2 != null) {
                ____profile_3d2.Dispose();
                ____profile_3d2 = null;
            }
            if (____profile_power2 != null) {
                ____profile_power2.Dispose();
                ____profile_power2 = null;
            }
        }

        private static System.Drawing.Bitmap ____profile_3d2 = null;
        private static System.Drawing.Bitmap ____profile_power2 = null;
    }
}
