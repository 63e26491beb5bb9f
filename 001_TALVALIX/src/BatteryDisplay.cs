/*
 * Renders a battery indicator bitmap from a charge percentage and a status flag set, and provides
 * cached bitmap resources for that drawing. BatteryDisplay takes its source images from
 * Battery_Controls_Widget_Images once, in its constructor. Each Draw call normalises its input and
 * returns early when the input matches the previous call. Otherwise it builds a fresh copy of the
 * background with level cells, a status icon, and either a percent or an hh:mm readout cut from a
 * digit sheet. The newest bitmap and its Graphics are kept in fields while the previous pair is
 * disposed, so OutputImage stays valid only until the next Draw that returns true. The two
 * resource classes each load their bitmaps on first access and free them in Dispose.
 */
using System.Drawing;
using System.CodeDom;
using System.ComponentModel;
using System.Windows.Forms;
using System.Xml.Serialization;
using DORBEZO;

namespace TALVALIX
{
    // ---------------------------------------------------------------
    // draw battery in image
    public class BatteryDisplay
    {
        /// <summary>
        /// Serves two roles: as a status bit mask (value 8, which selects the error icon), and,
        /// added to DRAWU_CHARGING_TIME, as the pixel offset for empty cells.
        /// </summary>
        const int DRAWU_RESERVE_POWER = 8;
        /// <summary>
        /// Value 4 is the status bit that selects the charge icon, and also the second part of the
        /// 12-pixel empty-cell offset.
        /// </summary>
        const int DRAWU_CHARGING_TIME = 4;
        /// <summary>
        /// The source images below are the shared static resource bitmaps, not copies, and this
        /// class never disposes them.
        /// </summary>
        Bitmap drawu_introduce;
        Bitmap drawu_readed;
        Bitmap drawu_unreaded;
        Bitmap drawu_full;
        Bitmap drawu_charge;
        Bitmap drawu_discharge;
        Bitmap drawu_error;
        /// <summary>
        /// The digit sheet holds 4x7 glyphs for 0-4 in the row at y 0 and for 5-9 in the row at y
        /// 7, plus the extra glyphs read by the two Tiny helpers.
        /// </summary>
        Bitmap drawu_number;
        /// <summary>
        /// These four fields form the cache key of the last drawn image, and Draw compares against
        /// them before doing any work.
        /// </summary>
        byte drawu_lastProcessed;
        ValueDefinitions.BatteryStatusFlags drawu_lastStatus;
        Bitmap drawu_lastImage;
        Graphics drawu_lastGraphic;
        /// <summary>
        /// This starts at int.MaxValue, but the first Draw is still rendered because
        /// drawu_lastImage is null at that point.
        /// </summary>
        int drawu_lastType = int.MaxValue;

        public BatteryDisplay()
        {
            // The bitmaps must be assigned before any Draw, because Draw copies drawu_introduce
            // and draws the others without null checks.
            initBitmaps();
        }
        void initBitmaps()
        {
            // Each property read loads its resource on first use, so later instances receive the
            // same cached objects.
            drawu_introduce = Battery_Controls_Widget_Images.battery_background;
            drawu_readed = Battery_Controls_Widget_Images.battery_change;
            drawu_unreaded = Battery_Controls_Widget_Images.battery_empty;
            drawu_full = Battery_Controls_Widget_Images.battery_full;
            drawu_charge = Battery_Controls_Widget_Images.battery_charge;
            drawu_discharge = Battery_Controls_Widget_Images.battery_discharge;
            drawu_error = Battery_Controls_Widget_Images.battery_error;
            drawu_number = Battery_Controls_Widget_Images.battery_numbers;
        }
        //--------------------------------------------------
        // IMAGE: Draw return battery image
        public Bitmap OutputImage
        {
            // Returns null before the first Draw. The bitmap is owned by this instance and is
            // disposed by the next Draw that returns true, so a caller keeping it longer must copy
            // it.
            get
            {
                return drawu_lastImage;
            }
        }
        public bool Draw(byte percent, ValueDefinitions.BatteryStatusFlags status)
        {
            // Draws without a time readout; the -1 is passed but ignored because showTime is
            // false.
            return Draw(percent, status, false, 0);
        }
        /// <summary>
        /// Returns true when a new image was produced, and false when the normalised input matches
        /// the previous call and OutputImage is unchanged.
        /// </summary>
        public bool Draw(byte percent, ValueDefinitions.BatteryStatusFlags status, bool showTime, int remainingSeconds)
        {
            Bitmap firstImage;
            Graphics firstGraphic;
            int batteryPosition, loopCount;
            uint totalMinutes, tempHour, tempMinute;

            // value check
            if (status == 0)
            {
                // A zero status shows no level: the bar is drawn empty and only the error icon
                // appears.
                percent = 0;
            }
            else if (percent > 100)
            {
                // 255 is treated like a zero status, clearing both values. Any other value above
                // 100, such as 150, is clamped to 100.
                if (percent == 255)
                {
                    percent = 0;
                    status = 0;
                }
                else
                {
                    percent = 100;
                }
            }

            // nothing changed since the last image
            if (drawu_lastProcessed == percent && drawu_lastStatus == status && drawu_lastType == (showTime ? remainingSeconds : -1) && drawu_lastImage != null && drawu_lastGraphic != null)
            {
                // The comparison runs after normalisation, so inputs of 150 and 200 with the same
                // status match a previous input of 100.
                return false;
            }
            drawu_lastProcessed = percent;
            drawu_lastStatus = status;
            // Storing -1 when showTime is false gives a time call with remainingSeconds -1 the
            // same key as a percent call. Both render the same picture, since the time branch also
            // requires remainingSeconds != -1.
            drawu_lastType = showTime ? remainingSeconds : -1;

            // Constructing a new Bitmap copies the background, so drawing never touches the shared
            // resource.
            firstImage = new Bitmap(drawu_introduce);
            firstGraphic = Graphics.FromImage(firstImage);
            firstGraphic.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
            firstGraphic.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBilinear;

            // battery level
            batteryPosition = percent / 5;
            // batteryPosition runs from 0 to 20, one cell per 5 percent. At 73 percent it is 14,
            // so this image goes at x 22, filled cells at x 8-21, and empty cells for indices
            // 14-19 at x 26-31.
            firstGraphic.DrawImage(drawu_readed, batteryPosition + 8, 0);
            for (loopCount = 0; loopCount < batteryPosition; loopCount++)
            {
                firstGraphic.DrawImage(drawu_full, loopCount + 8, 0);
            }
            for (loopCount = batteryPosition; loopCount < 20; loopCount++)
            {
                // The empty-cell x offset is the sum of the two constants, 12 pixels, while filled
                // cells use 8.
                firstGraphic.DrawImage(drawu_unreaded, loopCount + DRAWU_RESERVE_POWER + DRAWU_CHARGING_TIME, 0);
            }

            // battery state
            if (status == 0 || ((int)status & DRAWU_RESERVE_POWER) != 0)
            {
                // The checks run in order, so the error icon wins over discharge and charge when
                // several bits are set. With none of bits 8, 2 or 4 set, no icon is drawn.
                firstGraphic.DrawImage(drawu_error, 0, 0);
            }
            else if (((int)status & 2) != 0)
            {
                // Bit value 2 is tested as a literal and takes priority over bit 4.
                firstGraphic.DrawImage(drawu_discharge, 0, 0);
            }
            else if (((int)status & DRAWU_CHARGING_TIME) != 0)
            {
                firstGraphic.DrawImage(drawu_charge, 0, 0);
            }

            // A remainingSeconds of -1 falls back to the percent readout below.
            if (showTime && remainingSeconds != -1)
            {
                // remaining time hh:mm
                totalMinutes = (uint)remainingSeconds / 60;
                // The seconds are cast to uint before dividing. 5400 seconds gives 90 minutes, so
                // tempHour is 1 and tempMinute is 30, drawn as 0, 1, separator, 3, 0.
                tempMinute = totalMinutes % 60;
                tempHour = totalMinutes / 60;
                // Each digit is 4 pixels wide on a 5-pixel pitch. Hours of 100 or more give a tens
                // value above 9, which du_GetNumbers clamps to 9.
                firstGraphic.DrawImageUnscaled(du_GetNumbers(tempHour / 10), 7, 7);
                firstGraphic.DrawImageUnscaled(du_GetNumbers(tempHour % 10), 12, 7);
                // A one-pixel-wide separator glyph sits at x 17, so the minutes start at 19.
                firstGraphic.DrawImageUnscaled(du_GetNumbersTiny2(), 17, 7);
                firstGraphic.DrawImageUnscaled(du_GetNumbers(tempMinute / 10), 19, 7);
                firstGraphic.DrawImageUnscaled(du_GetNumbers(tempMinute % 10), 24, 7);
            }
            else if (status != 0)
            {
                // percent
                if (percent == 100)
                {
                    // Text is skipped entirely when status is zero, leaving just the error icon.
                    // For 100, three digits (1, 0, 0) go at x 7, 12 and 17, with the 7-pixel glyph
                    // at 22.
                    firstGraphic.DrawImageUnscaled(du_GetNumbers((uint)percent / 100), 7, 7);
                    firstGraphic.DrawImageUnscaled(du_GetNumbers((uint)percent / 10 % 10), 12, 7);
                    firstGraphic.DrawImageUnscaled(du_GetNumbers((uint)percent % 10), 17, 7);
                    firstGraphic.DrawImageUnscaled(du_GetNumbersTiny(), 22, 7);
                }
                else if (percent >= 10)
                {
                    // Two digits shift right to x 10 and 15 so the glyph stays at 20; 42 draws 4
                    // and then 2.
                    firstGraphic.DrawImageUnscaled(du_GetNumbers((uint)percent / 10), 10, 7);
                    firstGraphic.DrawImageUnscaled(du_GetNumbers((uint)percent % 10), 15, 7);
                    firstGraphic.DrawImageUnscaled(du_GetNumbersTiny(), 20, 7);
                }
                else
                {
                    // A single digit goes at x 15, keeping it in the same column as the last digit
                    // of the two-digit case.
                    firstGraphic.DrawImageUnscaled(du_GetNumbers(percent), 15, 7);
                    firstGraphic.DrawImageUnscaled(du_GetNumbersTiny(), 20, 7);
                }
            }

            // last image clear
            if (drawu_lastGraphic != null)
            {
                // The previous Graphics is released before its bitmap, because it draws onto that
                // bitmap.
                drawu_lastGraphic.Dispose();
            }
            drawu_lastGraphic = null;

            // final image draw
            if (drawu_lastImage != null)
            {
                // Disposing here invalidates any reference a caller still holds from OutputImage.
                drawu_lastImage.Dispose();
                drawu_lastImage = null;
            }
            // The new Graphics is kept alive alongside its bitmap and freed on the next Draw that
            // returns true.
            drawu_lastGraphic = firstGraphic;
            drawu_lastImage = firstImage;
            return true;
        }
        /// <summary>
        /// Maps a digit to its cell: 0-4 sit in row y 0 at x = digit*4, and 5-9 in row y 7 at x =
        /// (digit-5)*4, so 7 gives x 8, y 7. Values above 9 are treated as 9.
        /// </summary>
        Bitmap du_GetNumbers(uint batteryNumber)
        {
            int rowPosition = 0;

            if (batteryNumber > 4)
            {
                rowPosition = 7;
                if (batteryNumber > 9)
                {
                    batteryNumber = 9;
                }
                batteryNumber -= 5;
            }

            Rectangle rectStore1 = new Rectangle((int)batteryNumber * 4, rowPosition, 4, 7);
            // Each call returns a new 32-bit ARGB bitmap cut from the sheet.
            return drawu_number.Clone(rectStore1, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
        }
        Bitmap du_GetNumbersTiny()
        {
            // Returns the seven-pixel-wide glyph at x 20 on the top row, which is drawn after the
            // percent digits.
            Rectangle rectStore1 = new Rectangle(20, 0, 7, 7);
            return drawu_number.Clone(rectStore1, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
        }
        Bitmap du_GetNumbersTiny2()
        {
            // Returns the one-pixel column at x 21 on the bottom row, which serves as the hh:mm
            // separator.
            Rectangle rectStore1 = new Rectangle(21, 7, 1, 7);
            return drawu_number.Clone(rectStore1, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
        }

    }

    /// <summary>
    /// Loads bitmaps by name from the assembly's TALVALIX.Battery_Controls_Widget_Images resources
    /// and caches each in a static field until Dispose.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal class Battery_Controls_Widget_Images
    {
        private static global::System.Resources.ResourceManager resourceMan;

        /// <summary>
        /// Null unless set through Culture. It is passed to every GetObject call, and a null value
        /// makes the lookup use the current UI culture.
        /// </summary>
        private static global::System.Globalization.CultureInfo resourceCulture;

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Battery_Controls_Widget_Images()
        {
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                // The manager is created on first access and reused for every later lookup.
                if (object.ReferenceEquals(resourceMan, null))
                {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("TALVALIX.Battery_Controls_Widget_Images", typeof(Battery_Controls_Widget_Images).Assembly);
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

        internal static System.Drawing.Bitmap battery_background
        {
            get
            {
                // The first read loads the image and caches it. After Dispose the field is null
                // again, so the next read reloads it.
                if(____battery_background==null)
                {
                    object obj = ResourceManager.GetObject("battery_background", resourceCulture);
                    // The cast throws if the resource holds something other than a Bitmap. A
                    // missing resource returns null, so the field stays null and the lookup
                    // repeats on the next read.
                    ____battery_background = ((System.Drawing.Bitmap)(obj));
                }
                return ____battery_background;
            }
        }

        internal static System.Drawing.Bitmap battery_change
        {
            get
            {
                if(____battery_change==null)
                {
                    object obj = ResourceManager.GetObject("battery_change", resourceCulture);
                    ____battery_change = ((System.Drawing.Bitmap)(obj));
                }
                return ____battery_change;
            }
        }

        internal static System.Drawing.Bitmap battery_charge
        {
            get
            {
                if(____battery_charge==null)
                {
                    object obj = ResourceManager.GetObject("battery_charge", resourceCulture);
                    ____battery_charge = ((System.Drawing.Bitmap)(obj));
                }
                return ____battery_charge;
            }
        }

        internal static System.Drawing.Bitmap battery_discharge
        {
            get
            {
                if(____battery_discharge==null)
                {
                object obj = ResourceManager.GetObject("battery_discharge", resourceCulture);
                ____battery_discharge = ((System.Drawing.Bitmap)(obj));
                }
                return ____battery_discharge;
            }
        }

        internal static System.Drawing.Bitmap battery_empty
        {
            get
            {
                if(____battery_empty==null)
                {
                object obj = ResourceManager.GetObject("battery_empty", resourceCulture);
                ____battery_empty = ((System.Drawing.Bitmap)(obj));
                }
                return ____battery_empty;
            }
        }

        internal static System.Drawing.Bitmap battery_error
        {
            get
            {
                if(____battery_error==null)
                {
                    object obj = ResourceManager.GetObject("battery_error", resourceCulture);
                    ____battery_error = ((System.Drawing.Bitmap)(obj));
                }
                return ____battery_error;
            }
        }

        internal static System.Drawing.Bitmap battery_full
        {
            get
            {
                if(____battery_full==null)
                {
                    object obj = ResourceManager.GetObject("battery_full", resourceCulture);
                    ____battery_full = ((System.Drawing.Bitmap)(obj));
                }
                return ____battery_full;
            }
        }

        internal static System.Drawing.Bitmap battery_numbers
        {
            get
            {
                if(____battery_numbers==null)
                {
                    object obj = ResourceManager.GetObject("battery_numbers", resourceCulture);
                    ____battery_numbers = ((System.Drawing.Bitmap)(obj));
                }
                return ____battery_numbers;
            }
        }

        /// <summary>
        /// These are the backing caches for the properties above; null means not yet loaded or
        /// already disposed.
        /// </summary>
        private static System.Drawing.Bitmap ____battery_background = null;
        private static System.Drawing.Bitmap ____battery_change = null;
        private static System.Drawing.Bitmap ____battery_charge = null;
        private static System.Drawing.Bitmap ____battery_discharge = null;
        private static System.Drawing.Bitmap ____battery_empty = null;
        private static System.Drawing.Bitmap ____battery_error = null;
        private static System.Drawing.Bitmap ____battery_full = null;
        private static System.Drawing.Bitmap ____battery_numbers = null;
        /// <summary>
        /// Frees every cached bitmap and clears its field. BatteryDisplay reads these properties
        /// only in its constructor, so instances made before this call keep the disposed bitmaps
        /// and new instances must be created afterwards.
        /// </summary>
        internal static void Dispose()
        {
            if(____battery_background!=null)
            {
                ____battery_background.Dispose();
                ____battery_background = null;
            }
            if(____battery_change!=null)
            {
                ____battery_change.Dispose();
                ____battery_change = null;
            }
            if(____battery_charge!=null)
            {
                ____battery_charge.Dispose();
                ____battery_charge = null;
            }
            if(____battery_discharge!=null)
            {
                ____battery_discharge.Dispose();
                ____battery_discharge = null;
            }
            if(____battery_empty!=null)
            {
                ____battery_empty.Dispose();
                ____battery_empty = null;
            }
            if(____battery_error!=null)
            {
                ____battery_error.Dispose();
                ____battery_error = null;
            }
            if(____battery_full!=null)
            {
                ____battery_full.Dispose();
                ____battery_full = null;
            }
            if(____battery_numbers!=null)
            {
                ____battery_numbers.Dispose();
                ____battery_numbers = null;
            }
        }
    }

    /// <summary>
    /// Uses the same load-on-first-read and cache pattern for the two bitmaps in the
    /// TALVALIX.Battery_Images resources.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal class Battery_Images {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Battery_Images() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                // The manager is built once with this class's own resource name and reused for
                // both bitmaps.
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("TALVALIX.Battery_Images", typeof(Battery_Images).Assembly);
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
        
        internal static System.Drawing.Bitmap battery_info {
            get {
                // The bitmap is loaded on first read and cached until Dispose clears the field.
                if(____battery_info==null)
                    {
                    object obj = ResourceManager.GetObject("battery_info", resourceCulture);
                    ____battery_info = ((System.Drawing.Bitmap)(obj));
                    }
                return ____battery_info;
            }
        }
        
        internal static System.Drawing.Bitmap battery_status {
            get {
                if(____battery_status==null)
                    {
                    object obj = ResourceManager.GetObject("battery_status", resourceCulture);
                    ____battery_status = ((System.Drawing.Bitmap)(obj));
                    }
                return ____battery_status;
            }
        }

        /// <summary>
        /// Null here means the bitmap is not loaded yet or was disposed.
        /// </summary>
        private static System.Drawing.Bitmap ____battery_info = null;
        private static System.Drawing.Bitmap ____battery_status = null;
        /// <summary>
        /// Frees both cached bitmaps; each reloads on its next property access.
        /// </summary>
        internal static void Dispose()
        {
            if(____battery_info!=null)
            {
                ____battery_info.Dispose();
                ____battery_info = null;
            }
            if(____battery_status!=null)
            {
                ____battery_status.Dispose();
                ____battery_status = null;
            }
        }
    }
}
