namespace TALVALIX {
    // Image holder over the embedded resources "TALVALIX.Info_Images" (TALVALIX.Info_Images.resx; missing art is one blank placeholder).
    internal class Info_Images {

        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("TALVALIX.Info_Images", typeof(Info_Images).Assembly);
                }
                return resourceMan;
            }
        }

        internal static global::System.Globalization.CultureInfo Culture {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        internal static System.Drawing.Bitmap ArrowSeaGreen {
            get {
                if (____ArrowSeaGreen == null) {
                    ____ArrowSeaGreen = (System.Drawing.Bitmap)ResourceManager.GetObject("ArrowSeaGreen", resourceCulture);
                }
                return ____ArrowSeaGreen;
            }
        }

        internal static System.Drawing.Bitmap form_blue_edit {
            get {
                if (____form_blue_edit == null) {
                    ____form_blue_edit = (System.Drawing.Bitmap)ResourceManager.GetObject("form_blue_edit", resourceCulture);
                }
                return ____form_blue_edit;
            }
        }

        internal static System.Drawing.Bitmap garvetra_icon {
            get {
                if (____garvetra_icon == null) {
                    ____garvetra_icon = (System.Drawing.Bitmap)ResourceManager.GetObject("garvetra_icon", resourceCulture);
                }
                return ____garvetra_icon;
            }
        }

        internal static System.Drawing.Bitmap key {
            get {
                if (____key == null) {
                    ____key = (System.Drawing.Bitmap)ResourceManager.GetObject("key", resourceCulture);
                }
                return ____key;
            }
        }

        internal static System.Drawing.Bitmap skiing {
            get {
                if (____skiing == null) {
                    ____skiing = (System.Drawing.Bitmap)ResourceManager.GetObject("skiing", resourceCulture);
                }
                return ____skiing;
            }
        }

        internal static System.Drawing.Bitmap snow_angle {
            get {
                if (____snow_angle == null) {
                    ____snow_angle = (System.Drawing.Bitmap)ResourceManager.GetObject("snow_angle", resourceCulture);
                }
                return ____snow_angle;
            }
        }

        internal static System.Drawing.Bitmap worker {
            get {
                if (____worker == null) {
                    ____worker = (System.Drawing.Bitmap)ResourceManager.GetObject("worker", resourceCulture);
                }
                return ____worker;
            }
        }

        internal static void Dispose() {
            if (____ArrowSeaGreen != null) {
                ____ArrowSeaGreen.Dispose();
                ____ArrowSeaGreen = null;
            }
            if (____form_blue_edit != null) {
                ____form_blue_edit.Dispose();
                ____form_blue_edit = null;
            }
            if (____garvetra_icon != null) {
                ____garvetra_icon.Dispose();
                ____garvetra_icon = null;
            }
            if (____key != null) {
                ____key.Dispose();
                ____key = null;
            }
            if (____skiing != null) {
                ____skiing.Dispose();
                ____skiing = null;
            }
            if (____snow_angle != null) {
                ____snow_angle.Dispose();
                ____snow_angle = null;
            }
            if (____worker != null) {
                ____worker.Dispose();
                ____worker = null;
            }
        }

        private static System.Drawing.Bitmap ____ArrowSeaGreen = null;
        private static System.Drawing.Bitmap ____form_blue_edit = null;
        private static System.Drawing.Bitmap ____garvetra_icon = null;
        private static System.Drawing.Bitmap ____key = null;
        private static System.Drawing.Bitmap ____skiing = null;
        private static System.Drawing.Bitmap ____snow_angle = null;
        private static System.Drawing.Bitmap ____worker = null;
    }
}
