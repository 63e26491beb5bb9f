namespace TALVALIX {
    // Image holder over the embedded resources "TALVALIX.Hardware_Images" (TALVALIX.Hardware_Images.resx; missing art is one blank placeholder).
    internal class Hardware_Images {

        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("TALVALIX.Hardware_Images", typeof(Hardware_Images).Assembly);
                }
                return resourceMan;
            }
        }

        internal static global::System.Globalization.CultureInfo Culture {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        internal static System.Drawing.Bitmap help {
            get {
                if (____help == null) {
                    ____help = (System.Drawing.Bitmap)ResourceManager.GetObject("help", resourceCulture);
                }
                return ____help;
            }
        }

        internal static System.Drawing.Bitmap icecube_flash {
            get {
                if (____icecube_flash == null) {
                    ____icecube_flash = (System.Drawing.Bitmap)ResourceManager.GetObject("icecube_flash", resourceCulture);
                }
                return ____icecube_flash;
            }
        }

        internal static System.Drawing.Bitmap icecube_settings {
            get {
                if (____icecube_settings == null) {
                    ____icecube_settings = (System.Drawing.Bitmap)ResourceManager.GetObject("icecube_settings", resourceCulture);
                }
                return ____icecube_settings;
            }
        }

        internal static System.Drawing.Bitmap icecube_thermometer {
            get {
                if (____icecube_thermometer == null) {
                    ____icecube_thermometer = (System.Drawing.Bitmap)ResourceManager.GetObject("icecube_thermometer", resourceCulture);
                }
                return ____icecube_thermometer;
            }
        }

        internal static void Dispose() {
            if (____help != null) {
                ____help.Dispose();
                ____help = null;
            }
            if (____icecube_flash != null) {
                ____icecube_flash.Dispose();
                ____icecube_flash = null;
            }
            if (____icecube_settings != null) {
                ____icecube_settings.Dispose();
                ____icecube_settings = null;
            }
            if (____icecube_thermometer != null) {
                ____icecube_thermometer.Dispose();
                ____icecube_thermometer = null;
            }
        }

        private static System.Drawing.Bitmap ____help = null;
        private static System.Drawing.Bitmap ____icecube_flash = null;
        private static System.Drawing.Bitmap ____icecube_settings = null;
        private static System.Drawing.Bitmap ____icecube_thermometer = null;
    }
}
