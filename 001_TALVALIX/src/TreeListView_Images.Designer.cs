namespace TALVALIX {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal class TreeListView_Images {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal TreeListView_Images() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("TALVALIX.TreeListView_Images", typeof(TreeListView_Images).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        internal static System.Drawing.Bitmap sort_dw {
            get {
                if (____sort_dw != null) {
                    return ____sort_dw;
                }
                object obj = ResourceManager.GetObject("sort_dw", resourceCulture);
                ____sort_dw = ((System.Drawing.Bitmap)(obj));
                return ____sort_dw;
            }
        }
        
        internal static System.Drawing.Bitmap sort_up {
            get {
                if (____sort_up != null) {
                    return ____sort_up;
                }
                object obj = ResourceManager.GetObject("sort_up", resourceCulture);
                ____sort_up = ((System.Drawing.Bitmap)(obj));
                return ____sort_up;
            }
        }
        
        internal static System.Drawing.Bitmap tv_minus {
            get {
                if (____tv_minus != null) {
                    return ____tv_minus;
                }
                object obj = ResourceManager.GetObject("tv_minus", resourceCulture);
                ____tv_minus = ((System.Drawing.Bitmap)(obj));
                return ____tv_minus;
            }
        }
        
        internal static System.Drawing.Bitmap tv_plus {
            get {
                if (____tv_plus != null) {
                    return ____tv_plus;
                }
                object obj = ResourceManager.GetObject("tv_plus", resourceCulture);
                ____tv_plus = ((System.Drawing.Bitmap)(obj));
                return ____tv_plus;
            }
        }

        private static System.Drawing.Bitmap ____sort_dw = null;

        private static System.Drawing.Bitmap ____sort_up = null;

        private static System.Drawing.Bitmap ____tv_minus = null;

        private static System.Drawing.Bitmap ____tv_plus = null;

        internal static void Dispose() {
            if (____sort_dw != null) {
                ____sort_dw.Dispose();
                ____sort_dw = null;
            }
            if (____tv_plus != null) {
                ____tv_plus.Dispose();
                ____tv_plus = null;
            }
            if (____tv_minus != null) {
                ____tv_minus.Dispose();
                ____tv_minus = null;
            }
            if (____sort_up != null) {
                ____sort_up.Dispose();
                ____sort_up = null;
            }
        }
    }
}
