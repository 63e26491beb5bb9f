namespace TALVALIX
{
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal class Status_Images
    {
        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        internal Status_Images()
        {
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("TALVALIX.Status_Images", typeof(Status_Images).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture
        {
            get
            {
                return resourceCulture;
            }
            set
            {
                resourceCulture = value;
            }
        }

        internal static global::System.Drawing.Bitmap cpu_status
        {
            get
            {
                if (____cpu_status == null)
                {
                    object obj = ResourceManager.GetObject("cpu_status", resourceCulture);
                    ____cpu_status = (global::System.Drawing.Bitmap)obj;
                }
                return ____cpu_status;
            }
        }

        internal static global::System.Drawing.Bitmap greencube
        {
            get
            {
                if (____greencube == null)
                {
                    object obj = ResourceManager.GetObject("greencube", resourceCulture);
                    ____greencube = (global::System.Drawing.Bitmap)obj;
                }
                return ____greencube;
            }
        }

        internal static global::System.Drawing.Bitmap icecube
        {
            get
            {
                if (____icecube == null)
                {
                    object obj = ResourceManager.GetObject("icecube", resourceCulture);
                    ____icecube = (global::System.Drawing.Bitmap)obj;
                }
                return ____icecube;
            }
        }

        internal static global::System.Drawing.Bitmap package
        {
            get
            {
                if (____package == null)
                {
                    object obj = ResourceManager.GetObject("package", resourceCulture);
                    ____package = (global::System.Drawing.Bitmap)obj;
                }
                return ____package;
            }
        }

        internal static global::System.Drawing.Bitmap temperature
        {
            get
            {
                if (____temperature == null)
                {
                    object obj = ResourceManager.GetObject("temperature", resourceCulture);
                    ____temperature = (global::System.Drawing.Bitmap)obj;
                }
                return ____temperature;
            }
        }

        internal static void Dispose()
        {
            if (____cpu_status != null)
            {
                ____cpu_status.Dispose();
                ____cpu_status = null;
            }
            if (____greencube != null)
            {
                ____greencube.Dispose();
                ____greencube = null;
            }
            if (____icecube != null)
            {
                ____icecube.Dispose();
                ____icecube = null;
            }
            if (____package != null)
            {
                ____package.Dispose();
                ____package = null;
            }
            if (____temperature != null)
            {
                ____temperature.Dispose();
                ____temperature = null;
            }
        }

        private static global::System.Drawing.Bitmap ____cpu_status = null;
        private static global::System.Drawing.Bitmap ____greencube = null;
        private static global::System.Drawing.Bitmap ____icecube = null;
        private static global::System.Drawing.Bitmap ____package = null;
        private static global::System.Drawing.Bitmap ____temperature = null;
    }
}
