namespace SOLVAVIA {
    // Image holder over the embedded resources "SOLVAVIA.nhcImages" (SOLVAVIA.nhcImages.resx; missing art is one blank placeholder).
    internal class nhcImages {

        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("SOLVAVIA.nhcImages", typeof(nhcImages).Assembly);
                }
                return resourceMan;
            }
        }

        internal static global::System.Globalization.CultureInfo Culture {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        internal static System.Drawing.Icon nhc {
            get {
                if (____nhc == null) {
                    ____nhc = (System.Drawing.Icon)ResourceManager.GetObject("nhc", resourceCulture);
                }
                return ____nhc;
            }
        }

        internal static System.Drawing.Bitmap nhc_logo2 {
            get {
                if (____nhc_logo2 == null) {
                    ____nhc_logo2 = (System.Drawing.Bitmap)ResourceManager.GetObject("nhc_logo2", resourceCulture);
                }
                return ____nhc_logo2;
            }
        }

        internal static void Dispose() {
            if (____nhc != null) {
                ____nhc.Dispose();
                ____nhc = null;
            }
            if (____nhc_logo2 != null) {
                ____nhc_logo2.Dispose();
                ____nhc_logo2 = null;
            }
        }

        private static System.Drawing.Icon ____nhc = null;
        private static System.Drawing.Bitmap ____nhc_logo2 = null;
    }
}
