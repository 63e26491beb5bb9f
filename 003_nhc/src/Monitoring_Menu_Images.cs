/*
 * Gives typed, cached access to the menu bitmaps stored as embedded resources. A single
 * ResourceManager is created on first use, and each property fetches its bitmap once in
 * resourceCulture and keeps it in a static field. Dispose frees every cached bitmap and clears the
 * fields, so the next read loads a fresh copy. Because bitmaps are cached, changing Culture
 * affects only bitmaps not yet loaded or reloaded after Dispose.
 */
#pragma warning disable 1591

namespace SOLVAVIA {
    
    
    /// <summary>
    ///   Strongly-typed and parameterized string resources, useful for things like localization.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal class Monitoring_Menu_Images {
        
        /// <summary>
        /// Created on first read of ResourceManager and kept for the process lifetime.
        /// </summary>
        private static global::System.Resources.ResourceManager resourceMan;
        
        /// <summary>
        /// When null, lookups use the thread's current UI culture.
        /// </summary>
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Monitoring_Menu_Images() {
        }
        
        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if ((resourceMan == null)) {
                    // The base name must match the embedded resource's namespace-qualified name,
                    // or every GetObject call fails.
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("SOLVAVIA.Monitoring_Menu_Images", typeof(Monitoring_Menu_Images).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Overrides the current thread's CurrentUICulture property for all
        ///   resource lookups using this strongly typed resource class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            // Changing this does not replace bitmaps already cached in the fields below.
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        internal static System.Drawing.Bitmap lock_window {
            get {
                if (____lock_window == null) {
                    // GetObject returns null for a missing name. The null is cached, so the lookup
                    // runs again on the next read.
                    object obj = ResourceManager.GetObject("lock_window", resourceCulture);
                    // The cast throws if the stored object is not a Bitmap.
                    ____lock_window = ((System.Drawing.Bitmap)(obj));
                }
                return ____lock_window;
            }
        }
        
        /// <summary>
        /// Same load-once pattern as lock_window, keyed by "options".
        /// </summary>
        internal static System.Drawing.Bitmap options {
            get {
                if (____options == null) {
                    object obj = ResourceManager.GetObject("options", resourceCulture);
                    ____options = ((System.Drawing.Bitmap)(obj));
                }
                return ____options;
            }
        }
        
        /// <summary>
        /// Loaded once, keyed by "remove"; Dispose frees it.
        /// </summary>
        internal static System.Drawing.Bitmap remove {
            get {
                if (____remove == null) {
                    object obj = ResourceManager.GetObject("remove", resourceCulture);
                    ____remove = ((System.Drawing.Bitmap)(obj));
                }
                return ____remove;
            }
        }
        
        /// <summary>
        /// Loaded once, keyed by "show_as_chart".
        /// </summary>
        internal static System.Drawing.Bitmap show_as_chart {
            get {
                if (____show_as_chart == null) {
                    object obj = ResourceManager.GetObject("show_as_chart", resourceCulture);
                    ____show_as_chart = ((System.Drawing.Bitmap)(obj));
                }
                return ____show_as_chart;
            }
        }
        
        /// <summary>
        /// Loaded once, keyed by "show_as_text".
        /// </summary>
        internal static System.Drawing.Bitmap show_as_text {
            get {
                if (____show_as_text == null) {
                    object obj = ResourceManager.GetObject("show_as_text", resourceCulture);
                    ____show_as_text = ((System.Drawing.Bitmap)(obj));
                }
                return ____show_as_text;
            }
        }
        
        /// <summary>
        /// Loaded once, keyed by "stop_monitoring".
        /// </summary>
        internal static System.Drawing.Bitmap stop_monitoring {
            get {
                if (____stop_monitoring == null) {
                    object obj = ResourceManager.GetObject("stop_monitoring", resourceCulture);
                    ____stop_monitoring = ((System.Drawing.Bitmap)(obj));
                }
                return ____stop_monitoring;
            }
        }
        
        /// <summary>
        /// Loaded once, keyed by "transparent".
        /// </summary>
        internal static System.Drawing.Bitmap transparent {
            get {
                if (____transparent == null) {
                    object obj = ResourceManager.GetObject("transparent", resourceCulture);
                    ____transparent = ((System.Drawing.Bitmap)(obj));
                }
                return ____transparent;
            }
        }
        
        /// <summary>
        /// Loaded once, keyed by "unlock_window".
        /// </summary>
        internal static System.Drawing.Bitmap unlock_window {
            get {
                if (____unlock_window == null) {
                    object obj = ResourceManager.GetObject("unlock_window", resourceCulture);
                    ____unlock_window = ((System.Drawing.Bitmap)(obj));
                }
                return ____unlock_window;
            }
        }
        
        /// <summary>
        /// Loaded once, keyed by "window".
        /// </summary>
        internal static System.Drawing.Bitmap window {
            get {
                if (____window == null) {
                    object obj = ResourceManager.GetObject("window", resourceCulture);
                    ____window = ((System.Drawing.Bitmap)(obj));
                }
                return ____window;
            }
        }
        
        /// <summary>
        /// Loaded once, keyed by "zoom_in".
        /// </summary>
        internal static System.Drawing.Bitmap zoom_in {
            get {
                if (____zoom_in == null) {
                    object obj = ResourceManager.GetObject("zoom_in", resourceCulture);
                    ____zoom_in = ((System.Drawing.Bitmap)(obj));
                }
                return ____zoom_in;
            }
        }
        
        /// <summary>
        /// Loaded once, keyed by "zoom_out".
        /// </summary>
        internal static System.Drawing.Bitmap zoom_out {
            get {
                if (____zoom_out == null) {
                    object obj = ResourceManager.GetObject("zoom_out", resourceCulture);
                    ____zoom_out = ((System.Drawing.Bitmap)(obj));
                }
                return ____zoom_out;
            }
        }
        
        /// <summary>
        /// Frees each loaded bitmap and resets its field to null, so later reads load fresh copies.
        /// Bitmaps never read are skipped. Any menu item still showing a freed bitmap holds a
        /// disposed image, so call this only once the menus no longer use them.
        /// </summary>
        internal static void Dispose() {
            if (____lock_window != null) {
                ____lock_window.Dispose();
                ____lock_window = null;
            }
            if (____options != null) {
                ____options.Dispose();
                ____options = null;
            }
            if (____remove != null) {
                ____remove.Dispose();
                ____remove = null;
            }
            if (____show_as_chart != null) {
                ____show_as_chart.Dispose();
                ____show_as_chart = null;
            }
            if (____show_as_text != null) {
                ____show_as_text.Dispose();
                ____show_as_text = null;
            }
            if (____stop_monitoring != null) {
                ____stop_monitoring.Dispose();
                ____stop_monitoring = null;
            }
            if (____transparent != null) {
                ____transparent.Dispose();
                ____transparent = null;
            }
            if (____unlock_window != null) {
                ____unlock_window.Dispose();
                ____unlock_window = null;
            }
            if (____window != null) {
                ____window.Dispose();
                ____window = null;
            }
            if (____zoom_in != null) {
                ____zoom_in.Dispose();
                ____zoom_in = null;
            }
            if (____zoom_out != null) {
                ____zoom_out.Dispose();
                ____zoom_out = null;
            }
        }
        
        /// <summary>
        /// Each field backs the property of the same name. Null means not loaded yet or freed by
        /// Dispose.
        /// </summary>
        private static System.Drawing.Bitmap ____lock_window = null;
        
        private static System.Drawing.Bitmap ____options = null;
        
        private static System.Drawing.Bitmap ____remove = null;
        
        private static System.Drawing.Bitmap ____show_as_chart = null;
        
        private static System.Drawing.Bitmap ____show_as_text = null;
        
        private static System.Drawing.Bitmap ____stop_monitoring = null;
        
        private static System.Drawing.Bitmap ____transparent = null;
        
        private static System.Drawing.Bitmap ____unlock_window = null;
        
        private static System.Drawing.Bitmap ____window = null;
        
        private static System.Drawing.Bitmap ____zoom_in = null;
        
        private static System.Drawing.Bitmap ____zoom_out = null;
    }
}
#pragma warning restore 1591
