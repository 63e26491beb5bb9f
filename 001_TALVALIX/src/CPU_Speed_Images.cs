namespace TALVALIX {
    // Image holder over the embedded resources "TALVALIX.CPU_Speed_Images" (TALVALIX.CPU_Speed_Images.resx; missing art is one blank placeholder).
    internal class CPU_Speed_Images {

        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("TALVALIX.CPU_Speed_Images", typeof(CPU_Speed_Images).Assembly);
                }
                return resourceMan;
            }
        }

        internal static global::System.Globalization.CultureInfo Culture {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        internal static System.Drawing.Bitmap arrow_left_red_16x16 {
            get {
                if (____arrow_left_red_16x16 == null) {
                    ____arrow_left_red_16x16 = (System.Drawing.Bitmap)ResourceManager.GetObject("arrow_left_red_16x16", resourceCulture);
                }
                return ____arrow_left_red_16x16;
            }
        }

        internal static System.Drawing.Bitmap battery_16x16 {
            get {
                if (____battery_16x16 == null) {
                    ____battery_16x16 = (System.Drawing.Bitmap)ResourceManager.GetObject("battery_16x16", resourceCulture);
                }
                return ____battery_16x16;
            }
        }

        internal static System.Drawing.Bitmap battery_24x24 {
            get {
                if (____battery_24x24 == null) {
                    ____battery_24x24 = (System.Drawing.Bitmap)ResourceManager.GetObject("battery_24x24", resourceCulture);
                }
                return ____battery_24x24;
            }
        }

        internal static System.Drawing.Bitmap cpu_power_plan {
            get {
                if (____cpu_power_plan == null) {
                    ____cpu_power_plan = (System.Drawing.Bitmap)ResourceManager.GetObject("cpu_power_plan", resourceCulture);
                }
                return ____cpu_power_plan;
            }
        }

        internal static System.Drawing.Bitmap link {
            get {
                if (____link == null) {
                    ____link = (System.Drawing.Bitmap)ResourceManager.GetObject("link", resourceCulture);
                }
                return ____link;
            }
        }

        internal static System.Drawing.Bitmap load_default {
            get {
                if (____load_default == null) {
                    ____load_default = (System.Drawing.Bitmap)ResourceManager.GetObject("load_default", resourceCulture);
                }
                return ____load_default;
            }
        }

        internal static System.Drawing.Bitmap lock_close {
            get {
                if (____lock_close == null) {
                    ____lock_close = (System.Drawing.Bitmap)ResourceManager.GetObject("lock_close", resourceCulture);
                }
                return ____lock_close;
            }
        }

        internal static System.Drawing.Bitmap lock_open {
            get {
                if (____lock_open == null) {
                    ____lock_open = (System.Drawing.Bitmap)ResourceManager.GetObject("lock_open", resourceCulture);
                }
                return ____lock_open;
            }
        }

        internal static System.Drawing.Bitmap message2 {
            get {
                if (____message2 == null) {
                    ____message2 = (System.Drawing.Bitmap)ResourceManager.GetObject("message2", resourceCulture);
                }
                return ____message2;
            }
        }

        internal static System.Drawing.Bitmap nhc_leopard {
            get {
                if (____nhc_leopard == null) {
                    ____nhc_leopard = (System.Drawing.Bitmap)ResourceManager.GetObject("nhc_leopard", resourceCulture);
                }
                return ____nhc_leopard;
            }
        }

        internal static System.Drawing.Bitmap plug_16x16 {
            get {
                if (____plug_16x16 == null) {
                    ____plug_16x16 = (System.Drawing.Bitmap)ResourceManager.GetObject("plug_16x16", resourceCulture);
                }
                return ____plug_16x16;
            }
        }

        internal static System.Drawing.Bitmap plug_24x24 {
            get {
                if (____plug_24x24 == null) {
                    ____plug_24x24 = (System.Drawing.Bitmap)ResourceManager.GetObject("plug_24x24", resourceCulture);
                }
                return ____plug_24x24;
            }
        }

        internal static void Dispose() {
            if (____arrow_left_red_16x16 != null) {
                ____arrow_left_red_16x16.Dispose();
                ____arrow_left_red_16x16 = null;
            }
            if (____battery_16x16 != null) {
                ____battery_16x16.Dispose();
                ____battery_16x16 = null;
            }
            if (____battery_24x24 != null) {
                ____battery_24x24.Dispose();
                ____battery_24x24 = null;
            }
            if (____cpu_power_plan != null) {
                ____cpu_power_plan.Dispose();
                ____cpu_power_plan = null;
            }
            if (____link != null) {
                ____link.Dispose();
                ____link = null;
            }
            if (____load_default != null) {
                ____load_default.Dispose();
                ____load_default = null;
            }
            if (____lock_close != null) {
                ____lock_close.Dispose();
                ____lock_close = null;
            }
            if (____lock_open != null) {
                ____lock_open.Dispose();
                ____lock_open = null;
            }
            if (____message2 != null) {
                ____message2.Dispose();
                ____message2 = null;
            }
            if (____nhc_leopard != null) {
                ____nhc_leopard.Dispose();
                ____nhc_leopard = null;
            }
            if (____plug_16x16 != null) {
                ____plug_16x16.Dispose();
                ____plug_16x16 = null;
            }
            if (____plug_24x24 != null) {
                ____plug_24x24.Dispose();
                ____plug_24x24 = null;
            }
        }

        private static System.Drawing.Bitmap ____arrow_left_red_16x16 = null;
        private static System.Drawing.Bitmap ____battery_16x16 = null;
        private static System.Drawing.Bitmap ____battery_24x24 = null;
        private static System.Drawing.Bitmap ____cpu_power_plan = null;
        private static System.Drawing.Bitmap ____link = null;
        private static System.Drawing.Bitmap ____load_default = null;
        private static System.Drawing.Bitmap ____lock_close = null;
        private static System.Drawing.Bitmap ____lock_open = null;
        private static System.Drawing.Bitmap ____message2 = null;
        private static System.Drawing.Bitmap ____nhc_leopard = null;
        private static System.Drawing.Bitmap ____plug_16x16 = null;
        private static System.Drawing.Bitmap ____plug_24x24 = null;
    }
}
