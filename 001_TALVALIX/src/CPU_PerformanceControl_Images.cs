namespace TALVALIX {
    // Image holder over the embedded resources "TALVALIX.CPU_PerformanceControl_Images" (TALVALIX.CPU_PerformanceControl_Images.resx; missing art is one blank placeholder).
    internal class CPU_PerformanceControl_Images {

        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("TALVALIX.CPU_PerformanceControl_Images", typeof(CPU_PerformanceControl_Images).Assembly);
                }
                return resourceMan;
            }
        }

        internal static global::System.Globalization.CultureInfo Culture {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        internal static System.Drawing.Bitmap cpu_stability {
            get {
                if (____cpu_stability == null) {
                    ____cpu_stability = (System.Drawing.Bitmap)ResourceManager.GetObject("cpu_stability", resourceCulture);
                }
                return ____cpu_stability;
            }
        }

        internal static System.Drawing.Bitmap cpu_warning {
            get {
                if (____cpu_warning == null) {
                    ____cpu_warning = (System.Drawing.Bitmap)ResourceManager.GetObject("cpu_warning", resourceCulture);
                }
                return ____cpu_warning;
            }
        }

        internal static System.Drawing.Bitmap flash {
            get {
                if (____flash == null) {
                    ____flash = (System.Drawing.Bitmap)ResourceManager.GetObject("flash", resourceCulture);
                }
                return ____flash;
            }
        }

        internal static System.Drawing.Bitmap important {
            get {
                if (____important == null) {
                    ____important = (System.Drawing.Bitmap)ResourceManager.GetObject("important", resourceCulture);
                }
                return ____important;
            }
        }

        internal static void Dispose() {
            if (____cpu_stability != null) {
                ____cpu_stability.Dispose();
                ____cpu_stability = null;
            }
            if (____cpu_warning != null) {
                ____cpu_warning.Dispose();
                ____cpu_warning = null;
            }
            if (____flash != null) {
                ____flash.Dispose();
                ____flash = null;
            }
            if (____important != null) {
                ____important.Dispose();
                ____important = null;
            }
        }

        private static System.Drawing.Bitmap ____cpu_stability = null;
        private static System.Drawing.Bitmap ____cpu_warning = null;
        private static System.Drawing.Bitmap ____flash = null;
        private static System.Drawing.Bitmap ____important = null;
    }
}
