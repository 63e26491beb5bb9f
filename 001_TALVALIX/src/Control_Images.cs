/*
 * Exposes bitmaps stored in this assembly's resources as static properties. Each bitmap is loaded
 * on its first read through a single, lazily created ResourceManager and then cached in its own
 * static field. Later reads return the same cached Bitmap instance until Dispose releases all of
 * them and clears the fields; the next read after that loads a fresh copy. Culture is passed to
 * each lookup, so changing it affects only bitmaps that are not yet cached.
 */
namespace TALVALIX
{
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal class Control_Images
    {

        /// <summary>
        /// Created on the first read of ResourceManager and reused by every bitmap lookup after
        /// that.
        /// </summary>
        private static global::System.Resources.ResourceManager resourceMan;

        /// <summary>
        /// Null by default; ResourceManager treats a null culture as the calling thread's current
        /// UI culture.
        /// </summary>
        private static global::System.Globalization.CultureInfo resourceCulture;

        /// <summary>
        /// All members are static, so an instance created through this constructor holds no state
        /// of its own.
        /// </summary>
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Control_Images()
        {
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                {
                    // The resources must be embedded, under this base name, in the assembly that
                    // defines this class.
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("TALVALIX.Control_Images", typeof(Control_Images).Assembly);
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
            // Setting the culture does not reload bitmaps that are already cached. Call Dispose
            // first so they are looked up again under the new culture.
            set
            {
                resourceCulture = value;
            }
        }

        internal static global::System.Drawing.Bitmap _default
        {
            get
            {
                // Because of this cache check, the lookup runs only once per bitmap. If GetObject
                // yields null, the field stays null and every later read repeats the lookup.
                if (_____default != null)
                    return _____default;
                object obj = ResourceManager.GetObject("_default", resourceCulture);
                // The cast throws InvalidCastException if the stored resource is not a Bitmap; a
                // null result passes through the cast unchanged.
                _____default = ((global::System.Drawing.Bitmap)(obj));
                return _____default;
            }
        }

        /// <summary>
        /// bell1 and bell2 are cached separately, so the first read of each costs its own resource
        /// lookup.
        /// </summary>
        internal static global::System.Drawing.Bitmap bell1
        {
            get
            {
                if (____bell1 != null)
                    return ____bell1;
                object obj = ResourceManager.GetObject("bell1", resourceCulture);
                ____bell1 = ((global::System.Drawing.Bitmap)(obj));
                return ____bell1;
            }
        }

        internal static global::System.Drawing.Bitmap bell2
        {
            get
            {
                if (____bell2 != null)
                    return ____bell2;
                object obj = ResourceManager.GetObject("bell2", resourceCulture);
                ____bell2 = ((global::System.Drawing.Bitmap)(obj));
                return ____bell2;
            }
        }

        internal static global::System.Drawing.Bitmap book1
        {
            get
            {
                if (____book1 != null)
                    return ____book1;
                object obj = ResourceManager.GetObject("book1", resourceCulture);
                ____book1 = ((global::System.Drawing.Bitmap)(obj));
                return ____book1;
            }
        }

        internal static global::System.Drawing.Bitmap book2
        {
            get
            {
                if (____book2 != null)
                    return ____book2;
                object obj = ResourceManager.GetObject("book2", resourceCulture);
                ____book2 = ((global::System.Drawing.Bitmap)(obj));
                return ____book2;
            }
        }

        internal static global::System.Drawing.Bitmap cancel
        {
            get
            {
                if (____cancel != null)
                    return ____cancel;
                object obj = ResourceManager.GetObject("cancel", resourceCulture);
                ____cancel = ((global::System.Drawing.Bitmap)(obj));
                return ____cancel;
            }
        }

        /// <summary>
        /// ResourceManager lookups are case-sensitive by default, so this key has to keep the exact
        /// capitalisation of the stored resource name.
        /// </summary>
        internal static global::System.Drawing.Bitmap InputBox
        {
            get
            {
                if (____InputBox != null)
                    return ____InputBox;
                object obj = ResourceManager.GetObject("InputBox", resourceCulture);
                ____InputBox = ((global::System.Drawing.Bitmap)(obj));
                return ____InputBox;
            }
        }

        /// <summary>
        /// Reading this property loads only this bitmap; the others stay unloaded until they are
        /// read.
        /// </summary>
        internal static global::System.Drawing.Bitmap mini_arrow_blue_down
        {
            get
            {
                if (____mini_arrow_blue_down != null)
                    return ____mini_arrow_blue_down;
                object obj = ResourceManager.GetObject("mini_arrow_blue_down", resourceCulture);
                ____mini_arrow_blue_down = ((global::System.Drawing.Bitmap)(obj));
                return ____mini_arrow_blue_down;
            }
        }

        internal static global::System.Drawing.Bitmap mini_arrow_red_up
        {
            get
            {
                if (____mini_arrow_red_up != null)
                    return ____mini_arrow_red_up;
                object obj = ResourceManager.GetObject("mini_arrow_red_up", resourceCulture);
                ____mini_arrow_red_up = ((global::System.Drawing.Bitmap)(obj));
                return ____mini_arrow_red_up;
            }
        }

        internal static global::System.Drawing.Bitmap mini_info_turquoise
        {
            get
            {
                if (____mini_info_turquoise != null)
                    return ____mini_info_turquoise;
                object obj = ResourceManager.GetObject("mini_info_turquoise", resourceCulture);
                ____mini_info_turquoise = ((global::System.Drawing.Bitmap)(obj));
                return ____mini_info_turquoise;
            }
        }

        internal static global::System.Drawing.Bitmap ok
        {
            get
            {
                if (____ok != null)
                    return ____ok;
                object obj = ResourceManager.GetObject("ok", resourceCulture);
                ____ok = ((global::System.Drawing.Bitmap)(obj));
                return ____ok;
            }
        }

        /// <summary>
        /// Any caller still holding a Bitmap returned by these properties is left with a disposed
        /// object after this runs, because the properties hand out the cached instance itself.
        /// </summary>
        internal static void Dispose()
        {
            // Each field is set to null after disposal, so the matching property reloads the
            // resource on its next read instead of returning the disposed bitmap.
            if (_____default != null) { _____default.Dispose(); _____default = null; }
            if (____bell1 != null) { ____bell1.Dispose(); ____bell1 = null; }
            if (____bell2 != null) { ____bell2.Dispose(); ____bell2 = null; }
            if (____book1 != null) { ____book1.Dispose(); ____book1 = null; }
            if (____book2 != null) { ____book2.Dispose(); ____book2 = null; }
            if (____cancel != null) { ____cancel.Dispose(); ____cancel = null; }
            if (____InputBox != null) { ____InputBox.Dispose(); ____InputBox = null; }
            if (____mini_arrow_blue_down != null) { ____mini_arrow_blue_down.Dispose(); ____mini_arrow_blue_down = null; }
            if (____mini_arrow_red_up != null) { ____mini_arrow_red_up.Dispose(); ____mini_arrow_red_up = null; }
            if (____mini_info_turquoise != null) { ____mini_info_turquoise.Dispose(); ____mini_info_turquoise = null; }
            if (____ok != null) { ____ok.Dispose(); ____ok = null; }
        }
        /// <summary>
        /// Backing caches for the bitmap properties; null means the bitmap is not loaded yet or was
        /// released by Dispose.
        /// </summary>
        private static global::System.Drawing.Bitmap _____default = null;
        private static global::System.Drawing.Bitmap ____bell1 = null;
        private static global::System.Drawing.Bitmap ____bell2 = null;
        private static global::System.Drawing.Bitmap ____book1 = null;
        private static global::System.Drawing.Bitmap ____book2 = null;
        private static global::System.Drawing.Bitmap ____cancel = null;
        private static global::System.Drawing.Bitmap ____InputBox = null;
        private static global::System.Drawing.Bitmap ____mini_arrow_blue_down = null;
        private static global::System.Drawing.Bitmap ____mini_arrow_red_up = null;
        private static global::System.Drawing.Bitmap ____mini_info_turquoise = null;
        private static global::System.Drawing.Bitmap ____ok = null;
    }

}
