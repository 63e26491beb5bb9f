/*
 * Sets a tray icon's tooltip and recolors bitmaps for tray icons. SetTooltipText writes
 * NotifyIcon's private text field through reflection, then asks the icon to redraw itself if it is
 * already shown; if any reflection step fails, it falls back to the public Text property.
 * RecolorBitmap edits a bitmap's pixels in place and reports success as a bool instead of
 * throwing.
 */
using System;
using System.Drawing;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

namespace SOLVAVIA
{
    public partial class Notify_Icon
    {
        public static class NotifyIconHelper
        {
            /// <summary>
            /// Tooltips built here stay below this, at most 127 characters.
            /// </summary>
            public const int MaxTextLength = 128;
            /// <summary>
            /// The product title and a newline are prepended only when the combined text still
            /// fits.
            /// </summary>
            static string tooltipPrefix = string.Concat(Lang.ProductInfo.Title, "\n");

            public static void SetTooltipText(NotifyIcon notifyicon, string text)
            {
                string tooltip;
                // A null icon or text leaves the tooltip unchanged.
                if (notifyicon == null || text == null)
                    return;
                // Example: a 130-character text is cut to its first 127 characters, with no
                // prefix.
                if (text.Length >= MaxTextLength)
                    tooltip = text.Substring(0, MaxTextLength - 1);
                else if (text.Length + tooltipPrefix.Length >= MaxTextLength)
                    tooltip = text;
                else
                    tooltip = tooltipPrefix + text;
                try
                {
                    Type type = typeof(NotifyIcon);
                    BindingFlags bindingflags = BindingFlags.Instance | BindingFlags.NonPublic;
                    // Writing the field directly skips the length check of the public Text setter.
                    type.GetField("text", bindingflags).SetValue(notifyicon, tooltip);
                    // The field is named differently on Mono, so both names are tried.
                    FieldInfo added = type.GetField("added", bindingflags) ?? type.GetField("systray_active", bindingflags);  //# Mono: systray_active
                    // Only an icon already in the tray is pushed to redraw.
                    if ((bool)added.GetValue(notifyicon))
                    {
                        MethodInfo updateicon = type.GetMethod("UpdateIcon", bindingflags);
                        if (updateicon != null)
                            updateicon.Invoke(notifyicon, new object[] { true });
                        else
                            type.GetMethod("UpdateSystray", bindingflags).Invoke(notifyicon, null);  //# Mono
                    }
                }
                catch
                {
                    // The fallback path uses the public setter, so the text is cut to 63
                    // characters.
                    if (text.Length >= 64)
                        text = text.Substring(0, 63);
                    notifyicon.Text = text;
                }
            }

            public static bool RecolorBitmap(Bitmap bitmap, Color color)
            {
                System.Drawing.Imaging.BitmapData bitmapdata = null;
                IntPtr scan0;
                int length;
                int[] array;
                int argb;
                int array2;
                bool result;
                try
                {
                    argb = color.ToArgb();
                    // Locking as 32bpp ARGB makes each pixel exactly one int in the array.
                    bitmapdata = bitmap.LockBits(new Rectangle(0, 0, bitmap.Width, bitmap.Height), System.Drawing.Imaging.ImageLockMode.ReadWrite, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
                    scan0 = bitmapdata.Scan0;
                    length = bitmap.Width * bitmap.Height;
                    array = new int[length];
                    #region Copy arry from the locked bitmap
                    System.Runtime.InteropServices.Marshal.Copy(scan0, array, 0, length);
                    #endregion
                    // The top-left pixel's value counts as background and is left untouched
                    // everywhere.
                    array2 = array[0];
                    for (var counter = 0; counter < array.Length; counter++)
                    {
                        if (array[counter] == array2)  //# Keep spots that have the same value as the first item
                            continue;
                        // All other pixels become the full ARGB colour, alpha included.
                        array[counter] = argb;
                    }
                    #region Copy arry to the locked bitmap
                    System.Runtime.InteropServices.Marshal.Copy(array, 0, scan0, length);
                    #endregion
                    bitmap.UnlockBits(bitmapdata);
                    result = true;
                }
                catch
                {
                    try
                    {
                        #region Sleep thread 0 ms
                        Thread.Sleep(0);
                        #endregion
                        // The bitmap is unlocked only if LockBits succeeded, and errors there are
                        // ignored.
                        if (bitmapdata != null)
                            bitmap.UnlockBits(bitmapdata);
                    }
                    catch { }
                    result = false;
                }
                return result;
            }
        }
    }
}
