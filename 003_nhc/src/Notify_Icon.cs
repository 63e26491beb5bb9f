/*
 * Drives up to three system-tray icons for CPU load, CPU clock and CPU temperature, each drawn at
 * runtime as a 16x16 icon with a tooltip. The outer Start, Stop and Refresh calls go to
 * NHC_Notify_Icon, whose Refresh tick asks each tray to redraw and then invalidates the shared
 * Sensors cache. Sensor getters read from the Bridge data channels only while their cached value
 * holds its Unset marker, so trays in one tick share readings and the next tick reads fresh ones.
 * Enabling a tray creates its NotifyIcon and its own context menu, disabling disposes them, and
 * each change recomputes the shared active flag that gates refreshes, balloon tips and sensor
 * resets. Icon caches remember the last value drawn and rebuild only when the displayed number
 * changes; ClockIconBuilder, TemperatureIconBuilder and LoadIconBuilder repeat the same drawing as
 * instances that own their bitmaps and pens.
 */
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using SOLVAVIA.ProgramInterface;

namespace SOLVAVIA
{
    public partial class Notify_Icon
    {
        /// <summary>
        /// Turns the tray display on through NHC_Notify_Icon.Start, which enables only the load
        /// icon with its clock line.
        /// </summary>
        public static void Start()
        {
            NHC_Notify_Icon.Start();
        }
        public static void Stop()
        {
            NHC_Notify_Icon.Stop();
        }
        /// <summary>
        /// Initializing is the same as starting; no separate setup step runs.
        /// </summary>
        public static void Initialize()
        {
            Start();
        }
        public static void Refresh()
        {
            NHC_Notify_Icon.Refresh();
        }

        /// <summary>
        /// Owns the three tray classes and the flag saying whether any of them is enabled. The flag
        /// is kept in step by UpdateActive, which Start, the Enabled setters of the clock and
        /// temperature trays and every Remove call.
        /// </summary>
        public static class NHC_Notify_Icon
        {
            /// <summary>
            /// True while at least one tray is enabled; Stop clears it directly. It gates Refresh,
            /// Sensors.Reset and the balloon tip path in TrayBalloon.
            /// </summary>
            static bool isActive;

            public static bool IsActive
            {
                get
                {
                    return isActive;
                }
            }

            /// <summary>
            /// Recomputes isActive from the three Enabled flags. It has to run after each enable or
            /// disable, or Refresh and Sensors.Reset keep acting on the old state.
            /// </summary>
            static void UpdateActive()
            {
                isActive = LoadTray.Enabled || ClockTray.Enabled || TemperatureTray.Enabled;
            }
            /// <summary>
            /// Enables only the load tray and turns on its clock line; the clock and temperature
            /// trays are left as they are. UpdateActive runs at the end because the
            /// LoadTray.Enabled setter does not update the flag itself, so the Sensors.Reset calls
            /// inside the setters still see the state from before Start.
            /// </summary>
            public static void Start()
            {
                LoadTray.Enabled = true;
                LoadTray.ClockLine = true;
                UpdateActive();
            }
            /// <summary>
            /// Disables all three trays, each of which disposes its icon and menu if it had one.
            /// isActive is then forced to false, even though each Remove already recomputes it when
            /// an icon existed.
            /// </summary>
            public static void Stop()
            {
                LoadTray.Enabled = false;
                ClockTray.Enabled = false;
                TemperatureTray.Enabled = false;
                isActive = false;
            }
            /// <summary>
            /// Redraws every tray, then calls Sensors.Invalidate. Invalidating last lets values
            /// read by the load tray be reused by the clock and temperature trays in the same tick,
            /// and makes the next tick read new values. Trays whose icon is not created skip their
            /// own work.
            /// </summary>
            public static void Refresh()
            {
                if (IsActive)
                {
                    LoadTray.Refresh();
                    ClockTray.Refresh();
                    TemperatureTray.Refresh();
                    Sensors.Invalidate();
                }
            }
            /// <summary>
            /// Shows the balloon tip on the first tray icon that is enabled
            /// </summary>
            public static bool ShowBalloon(string tooltip_title, string tooltip_text, ToolTipIcon tooltip_icon)
            {
                // Trays are tried in the fixed order load, clock, temperature, and the balloon
                // goes to the first enabled one. The timeout passed to ShowBalloonTip is
                // Int32.MaxValue milliseconds. Returning false means no tray was enabled and
                // nothing was shown.
                if (LoadTray.Enabled)
                {
                    LoadTray.TrayIcon.ShowBalloonTip(Int32.MaxValue, tooltip_title, tooltip_text, tooltip_icon);
                    return true;
                }
                if (ClockTray.Enabled)
                {
                    ClockTray.TrayIcon.ShowBalloonTip(Int32.MaxValue, tooltip_title, tooltip_text, tooltip_icon);
                    return true;
                }
                if (TemperatureTray.Enabled)
                {
                    TemperatureTray.TrayIcon.ShowBalloonTip(Int32.MaxValue, tooltip_title, tooltip_text, tooltip_icon);
                    return true;
                }
                return false;
            }

            /// <summary>
            /// Tray whose icon is a bar graph of total CPU load. Its tooltip is not built on each
            /// refresh but on the next mouse move over the icon, using tooltipState so the text is
            /// built at most once between two refreshes.
            /// </summary>
            private static class LoadTray
            {
                /// <summary>
                /// When true, the tooltip puts the CPU clock line above the load line; change it
                /// through ClockLine so the sensors are reset.
                /// </summary>
                public static bool ShowClock = false;
                static bool enabled = false;
                /// <summary>
                /// Outdated means the next mouse move must rebuild the tooltip; Refresh sets it and
                /// the mouse handler clears it to Current.
                /// </summary>
                static TooltipState tooltipState = TooltipState.Outdated;
                /// <summary>
                /// Null whenever the tray is disabled; ShowBalloon reads it only after checking
                /// Enabled.
                /// </summary>
                internal static NotifyIcon TrayIcon = null;

                /// <summary>
                /// Resets the sensors only when the value really changes. The reset clears the load
                /// sensor's last-seen value, so its next read rebuilds the text even if the load is
                /// unchanged; Sensors.Reset does this only while a tray is active.
                /// </summary>
                public static bool ClockLine
                {
                    get
                    {
                        return ShowClock;
                    }
                    set
                    {
                        if (ShowClock != value)
                        {
                            ShowClock = value;
                            Sensors.Reset();
                        }
                    }
                }
                /// <summary>
                /// Stores the flag before acting: false removes the icon and returns, true creates
                /// it if missing and resets the sensors. Enabling twice keeps the existing icon,
                /// since Create only builds one while TrayIcon is null.
                /// </summary>
                public static bool Enabled
                {
                    get
                    {
                        return enabled;
                    }
                    set
                    {
                        enabled = value;
                        if (!enabled)
                        {
                            Remove();
                            return;
                        }
                        Create();
                        Sensors.Reset();
                    }
                }
                /// <summary>
                /// Only the icon is updated here; marking the tooltip outdated defers the text work
                /// to the next mouse move. Reading CpuLoadSensor.Load triggers a channel read if
                /// the load is still Unset in this tick.
                /// </summary>
                public static void Refresh()
                {
                    if (TrayIcon != null)
                    {
                        TrayIcon.Icon = LoadIconRenderer.CreateIcon(Sensors.CpuLoadSensor.Load);
                        tooltipState = TooltipState.Outdated;
                    }
                }
                /// <summary>
                /// Pens are created before the icon so the first CreateIcon call can draw. The
                /// starting icon is drawn for a usage value of 25, and the menu comes from
                /// TrayMenuBuilder.Build, which returns a new menu each time, so this tray owns its
                /// own instance.
                /// </summary>
                static void Create()
                {
                    LoadIconRenderer.CreatePens();
                    if (TrayIcon == null)
                    {
                        TrayIcon = new NotifyIcon();
                        TrayIcon.Text = Lang.ProductInfo.Title;
                        TrayIcon.Icon = LoadIconRenderer.CreateIcon(25d);
                        TrayIcon.ContextMenuStrip = TrayMenuBuilder.Build();
                        // Only the load tray listens to MouseMove, since its tooltip is built
                        // lazily there; the other trays set their tooltip in Refresh.
                        TrayIcon.DoubleClick += new EventHandler(TrayIcon_DoubleClick);
                        TrayIcon.MouseMove += new MouseEventHandler(TrayIcon_MouseMove);
                        TrayIcon.Visible = true;
                    }
                }
                /// <summary>
                /// Pens are released first. The icon is hidden before disposal, and its menu is
                /// disposed separately because each tray built its own. Exceptions during teardown
                /// are swallowed so the field is still cleared and the active flag recomputed
                /// afterwards.
                /// </summary>
                public static void Remove()
                {
                    LoadIconRenderer.ReleasePens();
                    if (TrayIcon != null)
                    {
                        try
                        {
                            TrayIcon.Visible = false;
                            TrayIcon.ContextMenuStrip.Dispose();
                            TrayIcon.Dispose();
                        }
                        catch { }
                        TrayIcon = null;
                        UpdateActive();
                    }
                }
                static void TrayIcon_DoubleClick(object sender, EventArgs e)
                {
                    HardwareControlForm.Instance.ToggleMainWindow();
                }
                /// <summary>
                /// After the first move the state is Current and further moves do nothing until
                /// Refresh marks it Outdated. The clock line, if shown, ends with a newline so the
                /// load line follows it; SetTooltipText then adds the product title prefix when it
                /// fits.
                /// </summary>
                static void TrayIcon_MouseMove(object sender, MouseEventArgs e)
                {
                    if (tooltipState == TooltipState.Outdated)
                    {
                        tooltipState = TooltipState.Current;
                        string text = null;
                        if (ShowClock)
                            text = text + Sensors.CpuClockSensor.Text + "\n";
                        text += Sensors.CpuLoadSensor.Text;
                        NotifyIconHelper.SetTooltipText(TrayIcon, text);
                    }
                }

                /// <summary>
                /// Draws the load bar graph with static pens and keeps the last icon drawn.
                /// CreatePens must have run before a redraw, because the drawing uses the pen
                /// fields directly; ReleasePens sets them back to null.
                /// </summary>
                internal static class LoadIconRenderer
                {
                    static Icon icon = null;
                    /// <summary>
                    /// Last usage value passed in; a call with the same value returns the held icon
                    /// without any work.
                    /// </summary>
                    static double lastusage = 255d;
                    /// <summary>
                    /// Level from 1 to 5 of the icon currently held. It starts at 255, which no
                    /// level equals, so the first draw is never skipped by the level check;
                    /// afterwards several usages share one level and only a new level redraws.
                    /// </summary>
                    static double usagemem = 255d;
                    static Pen pen = null;
                    static Pen pen2 = null;
                    static Pen pen3 = null;
                    static Pen pen4 = null;

                    /// <summary>
                    /// pen draws the black frame and separator lines at 1 pixel; pen2, pen3 and
                    /// pen4 are the 2-pixel bar colors.
                    /// </summary>
                    public static void CreatePens()
                    {
                        pen = new Pen(Color.Black, 1f);
                        pen2 = new Pen(Color.FromArgb(255, 0, 255, 90), 2f);
                        pen3 = new Pen(Color.FromArgb(255, 255, 220, 0), 2f);
                        pen4 = new Pen(Color.FromArgb(255, 244, 103, 52), 2f);
                    }
                    public static void ReleasePens()
                    {
                        if (pen != null)
                        {
                            pen.Dispose();
                            pen = null;
                            pen2.Dispose();
                            pen2 = null;
                            pen3.Dispose();
                            pen3 = null;
                            pen4.Dispose();
                            pen4 = null;
                        }
                    }
                    /// <summary>
                    /// Two memo checks avoid redrawing: an identical usage returns the held icon at
                    /// once, and a different usage that falls on the same level updates lastusage
                    /// and still returns the held icon.
                    /// </summary>
                    public static Icon CreateIcon(double usage)
                    {
                        if (lastusage != usage)
                        {
                            lastusage = usage;
                            // Level is usage divided by 20, converted by NumberUtil.ToUInt, plus
                            // one, capped at 5. Example: usage 0 gives level 1, usage 40 gives 2 +
                            // 1 = 3, usage 100 gives 5 + 1 = 6, capped to 5.
                            byte level = (byte)(TALVALIX.NumberUtil.ToUInt(usage / 20d) + 1u);
                            if (level > 5)
                                level = 5;
                            if (usagemem == level)
                                return icon;
                            usagemem = level;

                            #region Draw image
                            Bitmap bitmap = new Bitmap(IconCanvas.IconSize.Width, IconCanvas.IconSize.Height);
                            Graphics graphics = Graphics.FromImage(bitmap);
                            // Levels 1 and 2 use pen2, levels 3 and 4 pen3, and only level 5 uses
                            // pen4.
                            Pen drawpen;
                            if (level < 3)
                                drawpen = pen2;
                            else if (level < 5)
                                drawpen = pen3;
                            else
                                drawpen = pen4;
                            // The two side rails rise from the bottom row y = 15 by 3 pixels per
                            // level; at level 5 they reach y = 0, the top of the 16x16 canvas.
                            graphics.DrawLine(pen, 13, 15, 13, 15 - level * 3);
                            graphics.DrawLine(pen, 2, 15, 2, 15 - level * 3);
                            // graphicsX holds the current y coordinate; it starts on the bottom
                            // row, where the black base line is drawn between the rails.
                            int graphicsX = 15;
                            graphics.DrawLine(pen, 3, graphicsX, 12, graphicsX);
                            // Each level moves up one pixel for a colored bar and two more for a
                            // black separator, three pixels in all, matching the rail height.
                            // Level 3 traced: colored rows 14, 11 and 8, black rows 12, 9 and 6,
                            // with the rails ending at 15 - 9 = 6.
                            for (int icounter = 0; icounter < level; icounter++)
                            {
                                graphicsX--;
                                graphics.DrawLine(drawpen, 3, graphicsX, 13, graphicsX);
                                graphicsX -= 2;
                                graphics.DrawLine(pen, 3, graphicsX, 12, graphicsX);
                            }
                            #endregion

                            // GetHicon creates an unmanaged icon handle. The Icon from FromHandle
                            // does not own that handle, so it is cloned into a self-contained Icon
                            // before DestroyIcon frees the handle.
                            IntPtr hicon = bitmap.GetHicon();
                            Icon ico = (Icon)Icon.FromHandle(hicon).Clone();
                            Native.NativeMethods.DestroyIcon(hicon);

                            #region Release the resources of the icon images as otherwise the resources images are not released totally
                            graphics.Dispose();
                            graphics = null;
                            bitmap.Dispose();
                            bitmap = null;
                            // The previous icon is disposed only after the new one exists; the
                            // caller then assigns the returned icon to the tray.
                            if (icon != null)
                            {
                                icon.Dispose();
                                icon = null;
                            }
                            #endregion
                            icon = ico;
                            return ico;
                        }
                        return icon;
                    }
                }
            }

            /// <summary>
            /// Cache of CPU readings shared by all trays. Each sensor keeps its current value with
            /// an Unset marker: Invalidate sets the marker so the next getter reads the channel
            /// again, while Reset also clears the last-seen values so the next read rebuilds the
            /// tooltip text even if the reading has not changed.
            /// </summary>
            private static class Sensors
            {
                static int coreCount = -1;

                public static void Invalidate()
                {
                    CpuLoadSensor.Invalidate();
                    CpuClockSensor.Invalidate();
                    CpuTemperatureSensor.Invalidate();
                }
                /// <summary>
                /// Skipped while no tray is active, so the last-seen values and the long-text
                /// request survive until a reset happens with a tray active.
                /// </summary>
                public static void Reset()
                {
                    if (IsActive)
                    {
                        CpuLoadSensor.Reset();
                        CpuClockSensor.Reset();
                        CpuTemperatureSensor.Reset();
                    }
                }
                /// <summary>
                /// Read once from the data channel and cached, with -1 meaning not read yet.
                /// Results below 1 are stored as 1, so callers get at least one core; neither Reset
                /// nor Invalidate clears it.
                /// </summary>
                public static int CoreCount
                {
                    get
                    {
                        if (coreCount == -1)
                        {
                            coreCount = Bridge.Channels.SensorData.ReadFirstCount();
                            if (coreCount < 1)
                                coreCount = 1;
                        }
                        return coreCount;
                    }
                }

                /// <summary>
                /// Holds the total CPU load and its tooltip text. The text is rebuilt only when the
                /// total, or with several cores one of the per-core loads, differs from the last
                /// values seen.
                /// </summary>
                public static class CpuLoadSensor
                {
                    /// <summary>
                    /// Marks a load not read since the last Invalidate; the getters compare against
                    /// it to decide whether to read.
                    /// </summary>
                    const double Unset = 255d;
                    static double load = Unset;
                    static string text = null;
                    /// <summary>
                    /// Set once a caller has asked for LongText; only then does ReadValues copy new
                    /// text into longText. Reset clears it.
                    /// </summary>
                    public static bool LongTextRequested = false;
                    static string longText = null;
                    static double lastLoad = Unset;
                    static double[] lastCoreLoads = null;

                    public static void Invalidate()
                    {
                        load = Unset;
                    }
                    public static double Load
                    {
                        get
                        {
                            if (load == Unset)
                                ReadValues();
                            return load;
                        }
                    }
                    public static string Text
                    {
                        get
                        {
                            if (load == Unset)
                                ReadValues();
                            return text;
                        }
                    }
                    /// <summary>
                    /// The first request after a Reset forces a read even if the load is cached, so
                    /// that read already runs with LongTextRequested set.
                    /// </summary>
                    public static string LongText
                    {
                        get
                        {
                            if (load == Unset || !LongTextRequested)
                            {
                                LongTextRequested = true;
                                ReadValues();
                            }
                            return longText;
                        }
                    }
                    public static void Reset()
                    {
                        Invalidate();
                        lastLoad = Unset;
                        lastCoreLoads = null;
                        LongTextRequested = false;
                    }
                    static void ReadValues()
                    {
                        ReadValues(false);
                    }
                    /// <summary>
                    /// load is zeroed before the channel fills it. If the read fails the method
                    /// returns with load 0 instead of Unset, so the getters do not retry until the
                    /// next Invalidate and text keeps its previous value.
                    /// </summary>
                    static void ReadValues(bool totalOnly)
                    {
                        double[] coreLoads = null;
                        bool changed;
                        load = 0d;
                        if (!Bridge.Channels.SensorData.ReadOptionalArray(ref load, ref coreLoads))
                            return;

                        #region Several cores
                        // The per-core path needs more than one core, an array of more than one
                        // entry and totalOnly false; in all other cases only the total is compared
                        // below.
                        if (CoreCount > 1 && !totalOnly && coreLoads != null && coreLoads.Length > 1)
                        {
                            changed = false;
                            // A changed total is enough to rebuild; the per-core array is compared
                            // only when the total is the same, so lastCoreLoads is not updated on
                            // ticks where the total moved.
                            if (lastLoad != load)
                            {
                                lastLoad = load;
                                changed = true;
                            }
                            else
                            {
                                // The first per-core comparison allocates the memo array, sized
                                // from the current reading and zero-filled, and counts as a
                                // change; the loop then copies in every value that differs from
                                // zero.
                                if (lastCoreLoads == null)
                                {
                                    lastCoreLoads = new double[coreLoads.Length];
                                    changed = true;
                                }
                                for (int index = 0; index < lastCoreLoads.Length; index++)
                                {
                                    if (lastCoreLoads[index] != coreLoads[index])
                                    {
                                        lastCoreLoads[index] = coreLoads[index];
                                        changed = true;
                                    }
                                }
                            }
                            // The text still shows only the total load; per-core changes just
                            // force it to be rebuilt.
                            if (changed)
                            {
                                text = FormatText();
                                if (LongTextRequested)
                                    longText = text;
                            }
                            // Returning here skips the total-only comparison below, which would
                            // otherwise see lastLoad already updated and do nothing.
                            return;
                        }
                        #endregion

                        if (lastLoad != load)
                        {
                            lastLoad = load;
                            text = FormatText();
                            if (LongTextRequested)
                                longText = text;
                        }
                    }
                    /// <summary>
                    /// Localized label, the value formatted by Conversions.ToText, and a percent
                    /// sign.
                    /// </summary>
                    static string FormatText()
                    {
                        return string.Concat(Lang.GetText("TEXT_CPU_UPPER"), " ", Lang.GetText("TEXT_LOAD"), ": ", TALVALIX.CipherTables.Conversions.ToText(load), "%");
                    }
                }

                /// <summary>
                /// Caches the current clock in MHz with -1 as Unset. A reading of zero or less is
                /// replaced by the maximum clock, so a missing reading shows the maximum instead.
                /// </summary>
                public static class CpuClockSensor
                {
                    const int Unset = -1;
                    static int mhz = Unset;
                    static int maxMhz = Unset;
                    static string text = null;
                    static int lastMhz = Unset;

                    public static void Invalidate()
                    {
                        mhz = Unset;
                    }
                    public static int Mhz
                    {
                        get
                        {
                            if (mhz == Unset)
                                ReadValues();
                            return mhz;
                        }
                    }
                    /// <summary>
                    /// Read from the channel on first use and kept; Reset and Invalidate do not
                    /// clear it.
                    /// </summary>
                    public static int MaxMhz
                    {
                        get
                        {
                            if (maxMhz == Unset)
                                maxMhz = Bridge.Channels.SensorData.ReadSecondCount();
                            return maxMhz;
                        }
                    }
                    public static string Text
                    {
                        get
                        {
                            if (mhz == Unset)
                                ReadValues();
                            return text;
                        }
                    }
                    public static void Reset()
                    {
                        Invalidate();
                        lastMhz = Unset;
                    }
                    static void ReadValues()
                    {
                        double first = 0d, second = 0d, third = 0d;
                        // The channel fills mhz together with three further values that this
                        // sensor ignores.
                        Bridge.Channels.SensorData.ReadTripleVector(ref mhz, ref first, ref second, ref third);
                        if (mhz <= 0)
                            mhz = MaxMhz;
                        // Text is rebuilt only for a new MHz value; Reset sets lastMhz to Unset so
                        // the next read rebuilds it.
                        if (lastMhz != mhz)
                        {
                            lastMhz = mhz;
                            text = string.Concat(Lang.GetText("TEXT_CPU_UPPER"), " ", Lang.GetText("TEXT_CLOCK"), ": ", mhz, "MHz");
                        }
                    }
                }

                /// <summary>
                /// Reads an optional ACPI temperature and an optional array of per-core
                /// temperatures in one call. CoreIndex chooses what Temperature reports: -1 means
                /// the ACPI value, 0 or more that core's entry. The tooltip lists whichever
                /// readings exist, in a layout chosen by the number of cores.
                /// </summary>
                public static class CpuTemperatureSensor
                {
                    /// <summary>
                    /// int.MinValue stored in the double fields marks an unread temperature; an int
                    /// converts to double exactly, so the equality checks against it hold.
                    /// </summary>
                    const int Unset = int.MinValue;
                    static int coreIndex = -1;
                    static double temperature = Unset;
                    static string text = null;
                    static double lastAcpiTemperature = Unset;
                    static double[] lastCoreTemperatures = null;

                    /// <summary>
                    /// Values outside -1 to CoreCount - 1 fall back to -1. Example: with CoreCount
                    /// 4, setting 4 or -2 stores -1 and setting 3 stores 3. Reading CoreCount here
                    /// may trigger its one-time channel read.
                    /// </summary>
                    public static int CoreIndex
                    {
                        get
                        {
                            return coreIndex;
                        }
                        set
                        {
                            coreIndex = value;
                            if (coreIndex >= CoreCount || coreIndex < -1)
                                coreIndex = -1;
                        }
                    }
                    public static void Invalidate()
                    {
                        temperature = Unset;
                    }
                    public static double Temperature
                    {
                        get
                        {
                            if (temperature == Unset)
                                ReadValues();
                            return temperature;
                        }
                    }
                    public static string Text
                    {
                        get
                        {
                            if (temperature == Unset)
                                ReadValues();
                            return text;
                        }
                    }
                    public static void Reset()
                    {
                        Invalidate();
                        lastAcpiTemperature = Unset;
                        lastCoreTemperatures = null;
                    }
                    static void ReadValues()
                    {
                        bool acpiAvailable = false;
                        double acpiTemperature = Unset;
                        bool coresAvailable = false;
                        double[] coreTemperatures = null;
                        bool acpiChanged = false, coresChanged;
                        string acpiText = null;
                        List<string> coreTexts = null;
                        int coreTextCount;

                        // If the channel read fails, nothing changes: temperature keeps its Unset
                        // marker and the getters try again on every access.
                        if (!Bridge.Channels.SensorData.ReadFlaggedArray(ref acpiAvailable, ref acpiTemperature, ref coresAvailable, ref coreTemperatures))
                            return;

                        #region ACPI temperature
                        // Temperature comes from ACPI only when no core is selected; with a core
                        // selected it is set further down from the core array.
                        if (acpiAvailable && coreIndex == -1)
                            temperature = acpiTemperature;
                        // acpiText is filled only when the ACPI value changed, so a null acpiText
                        // later means either no ACPI reading or an unchanged one.
                        if (acpiAvailable && lastAcpiTemperature != acpiTemperature)
                        {
                            lastAcpiTemperature = acpiTemperature;
                            acpiText = FormatTemperature(acpiTemperature);
                            acpiChanged = true;
                        }
                        #endregion

                        #region Core temperatures
                        // Core texts are rebuilt whenever the ACPI value changed too, because the
                        // tooltip below is assembled from both parts at once.
                        if (coresAvailable)
                        {
                            coresChanged = false;
                            if (acpiChanged)
                                coresChanged = true;
                            else if (lastCoreTemperatures == null)
                            {
                                // The first core reading allocates a zero-filled memo array sized
                                // to this reading and counts as a change without copying the
                                // values in.
                                lastCoreTemperatures = new double[coreTemperatures.Length];
                                coresChanged = true;
                            }
                            else
                            {
                                for (int index = 0; index < lastCoreTemperatures.Length; index++)
                                {
                                    if (lastCoreTemperatures[index] != coreTemperatures[index])
                                    {
                                        lastCoreTemperatures[index] = coreTemperatures[index];
                                        coresChanged = true;
                                    }
                                }
                            }
                            if (coresChanged)
                            {
                                // One formatted string per core in core order; its count chooses
                                // the tooltip layout below.
                                coreTexts = new List<string>(0);
                                for (int index = 0; index < coreTemperatures.Length; index++)
                                    coreTexts.Add(FormatTemperature(coreTemperatures[index]));
                            }
                            // A selected core that this reading does not include leaves
                            // temperature unset by this read.
                            if (coreIndex >= 0 && coreIndex < coreTemperatures.Length)
                                temperature = coreTemperatures[coreIndex];
                        }
                        #endregion

                        // When neither part produced new text, the existing text is kept and the
                        // method stops.
                        if (acpiText == null && coreTexts == null)
                            return;

                        #region Tooltip text
                        text = null;
                        coreTextCount = 0;
                        if (coreTexts != null)
                            coreTextCount = coreTexts.Count;
                        // With no core entries the text is a single line with the ACPI value, or
                        // stays null if there is no new ACPI text.
                        if (coreTextCount == 0)
                        {
                            if (acpiText != null)
                                text = string.Concat(Lang.GetText("TEXT_CPU_UPPER"), " ", Lang.GetText("TEXT_TEMPERATURE"), ": ", acpiText);
                            return;
                        }
                        // One or two cores use full labels: an ACPI line first if present, then
                        // one line per core numbered from 1, each separated by a newline.
                        if (coreTextCount < 3)
                        {
                            if (acpiText != null)
                                text = string.Concat(Lang.GetText("TEXT_ACPI_UPPER"), " ", Lang.GetText("TEXT_CPU_UPPER"), " ", Lang.GetText("TEXT_TEMPERATURE"), ": ", acpiText);
                            for (int index = 0; index < coreTexts.Count; index++)
                            {
                                if (text != null)
                                    text += "\n";
                                text = string.Concat(text, Lang.GetText("TEXT_CORE"), " ", index + 1, " ", Lang.GetText("TEXT_TEMPERATURE"), ": ", coreTexts[index]);
                            }
                            return;
                        }
                        // Three or more cores use shorter labels, with the TEXT_CORE label joined
                        // directly to the number and no temperature label per line.
                        if (acpiText != null)
                            text = string.Concat(text, Lang.GetText("TEXT_ACPI_UPPER"), ": ", acpiText);
                        for (int index = 0; index < coreTexts.Count; index++)
                        {
                            if (text != null)
                                text += "\n";
                            text = string.Concat(text, Lang.GetText("TEXT_CORE"), index + 1, ": ", coreTexts[index]);
                        }
                        // The header is prepended only if the total stays below
                        // NotifyIconHelper.MaxTextLength (128); otherwise the lines go without it.
                        string header = string.Concat(Lang.GetText("TEXT_CPU_UPPER"), " ", Lang.GetText("TEXT_TEMPERATURE"), "\n");
                        if (header.Length + text.Length < NotifyIconHelper.MaxTextLength)
                            text = string.Concat(header, text);
                        #endregion
                    }
                    /// <summary>
                    /// Input is in Celsius; with the Fahrenheit setting it is converted first. Both
                    /// round to one decimal, e.g. 45.67 gives 45.7.
                    /// </summary>
                    static string FormatTemperature(double value)
                    {
                        if (!TALVALIX.CacheHub.Temperature.Fahrenheit)
                            return string.Concat(Math.Round(value, 1), "°C");
                        return string.Concat(Math.Round(TALVALIX.CipherTables.Units.CelsiusToFahrenheit(value), 1), "°F");
                    }
                }
            }

            /// <summary>
            /// Tray showing the CPU clock as digits cut from a bitmap strip; unlike LoadTray, its
            /// tooltip is rebuilt on every Refresh.
            /// </summary>
            internal static class ClockTray
            {
                /// <summary>
                /// Adds the CPU load line under the clock line in the tooltip; change it through
                /// CpuLoadLine so the sensors are reset.
                /// </summary>
                public static bool ShowCpuLoad = false;
                static Color iconColor = Color.Black;
                static bool enabled = false;
                internal static NotifyIcon TrayIcon = null;

                public static bool CpuLoadLine
                {
                    get
                    {
                        return ShowCpuLoad;
                    }
                    set
                    {
                        if (ShowCpuLoad != value)
                        {
                            ShowCpuLoad = value;
                            Sensors.Reset();
                        }
                    }
                }
                /// <summary>
                /// Recolors the shared base bitmap in place and clears the icon memo so the next
                /// CreateIcon draws in the new color. Reading BaseBitmap here may first load it
                /// from the resources, already in the new color.
                /// </summary>
                public static Color IconColor
                {
                    get
                    {
                        return iconColor;
                    }
                    set
                    {
                        if (value != iconColor)
                        {
                            iconColor = value;
                            NotifyIconHelper.RecolorBitmap(ClockIconCache.BaseBitmap, iconColor);
                            ClockIconCache.Reset();
                        }
                    }
                }
                /// <summary>
                /// Unlike LoadTray, UpdateActive runs before Sensors.Reset, so the reset sees this
                /// tray as active and actually clears the sensor memos.
                /// </summary>
                public static bool Enabled
                {
                    get
                    {
                        return enabled;
                    }
                    set
                    {
                        enabled = value;
                        if (!enabled)
                        {
                            Remove();
                            return;
                        }
                        Create();
                        UpdateActive();
                        Sensors.Reset();
                    }
                }
                /// <summary>
                /// text starts as null, and adding a string to null gives that string, so the first
                /// line is the clock text alone. The cache redraws the icon only when the MHz value
                /// rounded to tens changes.
                /// </summary>
                public static void Refresh()
                {
                    if (TrayIcon != null)
                    {
                        string text = null;
                        text += Sensors.CpuClockSensor.Text;
                        if (ShowCpuLoad)
                            text = text + "\n" + Sensors.CpuLoadSensor.Text;
                        TrayIcon.Icon = ClockIconCache.CreateIcon(Sensors.CpuClockSensor.Mhz);
                        NotifyIconHelper.SetTooltipText(TrayIcon, text);
                    }
                }
                /// <summary>
                /// The first icon uses the maximum clock, read from the channel if not yet cached.
                /// </summary>
                static void Create()
                {
                    if (TrayIcon == null)
                    {
                        TrayIcon = new NotifyIcon();
                        TrayIcon.Text = Lang.ProductInfo.Title;
                        TrayIcon.Icon = ClockIconCache.CreateIcon(Sensors.CpuClockSensor.MaxMhz);
                        TrayIcon.ContextMenuStrip = TrayMenuBuilder.Build();
                        TrayIcon.DoubleClick += new EventHandler(TrayIcon_DoubleClick);
                        TrayIcon.Visible = true;
                    }
                }
                /// <summary>
                /// Same teardown as the load tray. Clearing BaseBitmap makes the next enable reload
                /// the digit strip from the resources in the current color.
                /// </summary>
                public static void Remove()
                {
                    if (TrayIcon != null)
                    {
                        try
                        {
                            TrayIcon.Visible = false;
                            TrayIcon.ContextMenuStrip.Dispose();
                            TrayIcon.Dispose();
                            ClockIconCache.BaseBitmap = null;
                        }
                        catch { }
                        TrayIcon = null;
                        UpdateActive();
                    }
                }
                static void TrayIcon_DoubleClick(object sender, EventArgs e)
                {
                    HardwareControlForm.Instance.ToggleMainWindow();
                }

                /// <summary>
                /// Holds the recolored digit strip and the last clock icon. pclockmem is the last
                /// raw MHz value and pclockmem2 the last value rounded to tens; a redraw happens
                /// only when the new call differs from both.
                /// </summary>
                internal static class ClockIconCache
                {
                    static Bitmap processorbitmap = null;
                    static Icon processorclock = null;
                    static int pclockmem = -1;
                    static int pclockmem2 = -2;

                    /// <summary>
                    /// Loaded lazily as a clone of the resource image, so recoloring changes only
                    /// the copy; any color other than black is applied on load.
                    /// </summary>
                    public static Bitmap BaseBitmap
                    {
                        get
                        {
                            if (processorbitmap == null)
                            {
                                Bitmap bitmap = (Bitmap)NotifyIcons_Images.cpu_clock_table.Clone();
                                if (iconColor != Color.Black)
                                    NotifyIconHelper.RecolorBitmap(bitmap, iconColor);
                                processorbitmap = bitmap;
                            }
                            return processorbitmap;
                        }
                        set
                        {
                            processorbitmap = value;
                        }
                    }
                    /// <summary>
                    /// Dropping the icon and setting both memos to -1 makes the next CreateIcon
                    /// redraw for any clock other than -1.
                    /// </summary>
                    public static void Reset()
                    {
                        processorclock = null;
                        pclockmem = -1;
                        pclockmem2 = -1;
                    }
                    public static Icon CreateIcon(int pclock)
                    {
                        int rounded, pclockmem3;
                        Bitmap bitmap2;
                        Graphics graphics;
                        IntPtr hicon;
                        if (pclockmem != pclock)
                        {
                            pclockmem = pclock;
                            #region Round to tens
                            // Rounds to the nearest ten, half up: 2345 has remainder 5 and becomes
                            // 2350, 2341 has remainder 1 and becomes 2340. If 2343 follows 2341,
                            // both round to 2340 and the held icon is returned.
                            rounded = pclock;
                            pclockmem3 = rounded % 10;
                            if (pclockmem3 >= 5)
                                rounded = rounded + 10 - pclockmem3;
                            else
                                rounded -= pclockmem3;
                            #endregion
                            if (pclockmem2 == rounded)
                                return processorclock;
                            pclockmem2 = rounded;

                            #region Create new image bitmap
                            bitmap2 = new Bitmap(16, 16, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
                            graphics = Graphics.FromImage(bitmap2);
                            // From 1000 MHz up the icon shows thousands, hundreds and tens of the
                            // raw value, e.g. 2345 draws 2, 3 and 4, and copies the strip pixel at
                            // (39,15) to (5,6) between the first two digits. Below 1000 it shows
                            // hundreds, tens and units, e.g. 800 draws 8, 0 and 0.
                            if (pclock >= 1000)
                            {
                                graphics.DrawImageUnscaled(DigitBitmap(pclock / 1000), 0, 0);  //# Draws thousands
                                bitmap2.SetPixel(5, 6, BaseBitmap.GetPixel(39, 15));
                                graphics.DrawImageUnscaled(DigitBitmap(pclock / 100 % 10), 7, 0);
                                graphics.DrawImageUnscaled(DigitBitmap(pclock / 10 % 10), 12, 0);
                                // The lower 7 rows take a 16-pixel-wide label from the strip: from
                                // x 0 in the thousands layout, from x 20 in the other.
                                Rectangle clonefrom = new Rectangle(0, 9, 16, 7);
                                graphics.DrawImageUnscaled(BaseBitmap.Clone(clonefrom, System.Drawing.Imaging.PixelFormat.Format32bppArgb), 0, 9);
                            }
                            else
                            {
                                graphics.DrawImageUnscaled(DigitBitmap(pclock / 100), 0, 0);  //# Draws hundreds
                                graphics.DrawImageUnscaled(DigitBitmap(pclock / 10 % 10), 5, 0);
                                graphics.DrawImageUnscaled(DigitBitmap(pclock % 10), 10, 0);
                                Rectangle clonefrom = new Rectangle(20, 9, 16, 7);
                                graphics.DrawImageUnscaled(BaseBitmap.Clone(clonefrom, System.Drawing.Imaging.PixelFormat.Format32bppArgb), 0, 9);
                            }
                            #endregion

                            // Same handle rule as for the load icon: clone the icon, then destroy
                            // the handle.
                            hicon = bitmap2.GetHicon();
                            Icon ico = (Icon)Icon.FromHandle(hicon).Clone();

                            #region Release the resources of the icon images as otherwise the resources images are not released totally
                            Native.NativeMethods.DestroyIcon(hicon);
                            graphics.Dispose();
                            graphics = null;
                            bitmap2.Dispose();
                            bitmap2 = null;
                            if (processorclock != null)
                            {
                                processorclock.Dispose();
                                processorclock = null;
                            }
                            #endregion

                            processorclock = ico;
                            return ico;
                        }
                        return processorclock;
                    }
                    /// <summary>
                    /// The strip's top 8 rows hold digits 0 to 9 side by side, 4 pixels each, so
                    /// digit 7 is cut from x 28. Values above 9 are drawn as 9.
                    /// </summary>
                    static Bitmap DigitBitmap(int digit)
                    {
                        if (digit > 9)
                            digit = 9;
                        Rectangle clone = new Rectangle(digit * 4, 0, 4, 8);
                        return BaseBitmap.Clone(clone, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
                    }
                }
            }

            /// <summary>
            /// Tray showing the selected CPU temperature as digits; with ShowLongText its tooltip
            /// also lists the clock and the long load text.
            /// </summary>
            internal static class TemperatureTray
            {
                public static bool ShowLongText = false;
                static Color iconColor = Color.Black;
                static bool enabled = false;
                internal static NotifyIcon TrayIcon = null;

                /// <summary>
                /// Changing it resets the sensors so the next read rebuilds every text.
                /// </summary>
                public static bool LongTextLine
                {
                    get
                    {
                        return ShowLongText;
                    }
                    set
                    {
                        if (ShowLongText != value)
                        {
                            ShowLongText = value;
                            Sensors.Reset();
                        }
                    }
                }
                public static Color IconColor
                {
                    get
                    {
                        return iconColor;
                    }
                    set
                    {
                        if (value != iconColor)
                        {
                            iconColor = value;
                            NotifyIconHelper.RecolorBitmap(TemperatureIconCache.BaseBitmap, iconColor);
                            TemperatureIconCache.Reset();
                        }
                    }
                }
                /// <summary>
                /// As with the clock tray, UpdateActive runs before Sensors.Reset so the reset is
                /// not skipped.
                /// </summary>
                public static bool Enabled
                {
                    get
                    {
                        return enabled;
                    }
                    set
                    {
                        enabled = value;
                        if (!enabled)
                        {
                            Remove();
                            return;
                        }
                        Create();
                        UpdateActive();
                        Sensors.Reset();
                    }
                }
                /// <summary>
                /// With the long text on, the clock and load lines come first, each followed by a
                /// newline, then the temperature text. Reading CpuLoadSensor.LongText sets
                /// LongTextRequested, after which the load sensor keeps longText up to date.
                /// </summary>
                public static void Refresh()
                {
                    if (TrayIcon != null)
                    {
                        string text = null;
                        if (ShowLongText)
                            text = string.Concat(text, Sensors.CpuClockSensor.Text, "\n", Sensors.CpuLoadSensor.LongText, "\n");
                        text += Sensors.CpuTemperatureSensor.Text;
                        TrayIcon.Icon = TemperatureIconCache.CreateIcon(Sensors.CpuTemperatureSensor.Temperature);
                        NotifyIconHelper.SetTooltipText(TrayIcon, text);
                    }
                }
                /// <summary>
                /// The first icon is drawn for 25 degrees Celsius.
                /// </summary>
                static void Create()
                {
                    if (TrayIcon == null)
                    {
                        TrayIcon = new NotifyIcon();
                        TrayIcon.Text = Lang.ProductInfo.Title;
                        TrayIcon.Icon = TemperatureIconCache.CreateIcon(25d);
                        TrayIcon.ContextMenuStrip = TrayMenuBuilder.Build();
                        TrayIcon.DoubleClick += new EventHandler(TrayIcon_DoubleClick);
                        TrayIcon.Visible = true;
                    }
                }
                /// <summary>
                /// Same teardown as the clock tray, including clearing the base bitmap so it is
                /// reloaded in the current color.
                /// </summary>
                public static void Remove()
                {
                    if (TrayIcon != null)
                    {
                        try
                        {
                            TrayIcon.Visible = false;
                            TrayIcon.ContextMenuStrip.Dispose();
                            TrayIcon.Dispose();
                            TemperatureIconCache.BaseBitmap = null;
                        }
                        catch { }
                        TrayIcon = null;
                        UpdateActive();
                    }
                }
                static void TrayIcon_DoubleClick(object sender, EventArgs e)
                {
                    HardwareControlForm.Instance.ToggleMainWindow();
                }

                /// <summary>
                /// tempmem is the last raw value passed in and tempmem2 the last whole number
                /// drawn, in the display unit; a redraw needs both to differ.
                /// </summary>
                internal static class TemperatureIconCache
                {
                    static Bitmap temperaturebitmap = null;
                    static Icon temperature = null;
                    static double tempmem = -1d;
                    static int tempmem2 = -2;

                    public static Bitmap BaseBitmap
                    {
                        get
                        {
                            if (temperaturebitmap == null)
                            {
                                Bitmap bitmap = (Bitmap)NotifyIcons_Images.temperature_table.Clone();
                                if (iconColor != Color.Black)
                                    NotifyIconHelper.RecolorBitmap(bitmap, iconColor);
                                temperaturebitmap = bitmap;
                            }
                            return temperaturebitmap;
                        }
                        set
                        {
                            temperaturebitmap = value;
                        }
                    }
                    public static void Reset()
                    {
                        temperature = null;
                        tempmem = -1d;
                        tempmem2 = -1;
                    }
                    public static Icon CreateIcon(double temper)
                    {
                        Bitmap bitmap2;
                        Graphics graphics;
                        IntPtr hicon;
                        bool celorfahr;
                        int temp;
                        if (tempmem != temper)
                        {
                            tempmem = temper;
                            // Negative readings are shown as 0. Others round half up by their
                            // fraction: 36.6 truncates to 36 and the fraction 0.6 lifts it to 37,
                            // while 36.4 stays 36.
                            temp = (int)temper;
                            #region Round to whole degrees
                            if (temp >= 0)
                            {
                                if (temper % 1d >= 0.5d)
                                    temp++;
                            }
                            else
                                temp = 0;
                            #endregion
                            // Conversion uses the already rounded Celsius value, so 37 becomes
                            // whatever integer NumberUtil.ToInt makes of 98.6.
                            celorfahr = TALVALIX.CacheHub.Temperature.Fahrenheit;
                            if (celorfahr)
                                temp = TALVALIX.NumberUtil.ToInt(TALVALIX.CipherTables.Units.CelsiusToFahrenheit(temp));
                            // The unit setting is read on each call, but a change in it redraws
                            // only once the raw value changes too and the converted number
                            // differs.
                            if (tempmem2 == temp)
                                return temperature;
                            tempmem2 = temp;

                            #region Create new image bitmap
                            bitmap2 = new Bitmap(16, 16, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
                            graphics = Graphics.FromImage(bitmap2);
                            // Three-digit values use the small 4x8 digits at x 1, 6 and 11, with a
                            // 10x7 unit label under them at (3,9), taken from row 17 for
                            // Fahrenheit and row 9 for Celsius. Example: 104 draws 1, 0 and 4.
                            if (temp >= 100)
                            {
                                graphics.DrawImageUnscaled(DigitBitmap(temp / 100), 1, 0);  //# Draws tripple digits
                                graphics.DrawImageUnscaled(DigitBitmap(temp / 10 % 10), 6, 0);
                                graphics.DrawImageUnscaled(DigitBitmap(temp % 10), 11, 0);
                                Rectangle clonefrom = new Rectangle(26, celorfahr ? 17 : 9, 10, 7);
                                graphics.DrawImageUnscaled(BaseBitmap.Clone(clonefrom, System.Drawing.Imaging.PixelFormat.Format32bppArgb), 3, 9);
                            }
                            else
                            {
                                // Two-digit values use the larger 5x9 digits at x 1 and 7, moved
                                // down to y 4, followed by a 3x3 piece at x 13. Example: 37 draws
                                // 3 and 7; a value below 10 draws a leading 0.
                                graphics.DrawImageUnscaled(LargeDigitBitmap(temp / 10), 1, 4);  //# Draws double digits
                                graphics.DrawImageUnscaled(LargeDigitBitmap(temp % 10), 7, 4);
                                Rectangle clonefrom = new Rectangle(26, 9, 3, 3); //# Clone from "°" bitmap
                                graphics.DrawImageUnscaled(BaseBitmap.Clone(clonefrom, System.Drawing.Imaging.PixelFormat.Format32bppArgb), 13, 4);
                            }
                            #endregion

                            hicon = bitmap2.GetHicon();
                            Icon ico = (Icon)Icon.FromHandle(hicon).Clone();

                            #region Release the resources of the icon images as otherwise the resources images are not released totally
                            Native.NativeMethods.DestroyIcon(hicon);
                            graphics.Dispose();
                            graphics = null;
                            bitmap2.Dispose();
                            bitmap2 = null;
                            if (temperature != null)
                            {
                                temperature.Dispose();
                                temperature = null;
                            }
                            #endregion

                            temperature = ico;
                            return ico;
                        }
                        return temperature;
                    }
                    static Bitmap DigitBitmap(int digit)
                    {
                        if (digit > 9)
                            digit = 9;
                        Rectangle clone = new Rectangle(digit * 4, 0, 4, 8);
                        return BaseBitmap.Clone(clone, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
                    }
                    /// <summary>
                    /// Large digits sit in two rows of five: 0 to 4 from y 8, 5 to 9 from y 17,
                    /// each 5 pixels wide. Example: 7 becomes column 2 of the second row, x 10.
                    /// Values above 9 become 9.
                    /// </summary>
                    static Bitmap LargeDigitBitmap(int digit)
                    {
                        int row = 8;
                        if (digit > 4)
                        {
                            row = 17;
                            if (digit > 9)
                                digit = 9;
                            digit = digit - 5;
                        }
                        Rectangle clone = new Rectangle(digit * 5, row, 5, 9);
                        return BaseBitmap.Clone(clone, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
                    }
                }
            }
        }

        public static class IconCanvas
        {
            /// <summary>
            /// Size of the load icon canvas; the load drawing coordinates run from 0 to 15 and
            /// assume 16x16.
            /// </summary>
            public static Size IconSize = new Size(16, 16);

            public static void Initialize()
            {
            }
        }

        /// <summary>
        /// Instance form of the clock icon drawing: each builder owns its recolored strip and last
        /// icon, and Release disposes both. Digit pieces pass through one ref variable, so each new
        /// piece disposes the previous one and the last is disposed after drawing.
        /// </summary>
        public class ClockIconBuilder
        {
            Bitmap processorbitmap;
            Icon processorclock;
            /// <summary>
            /// Recolors the owned strip in place but leaves the memo fields, so the new color
            /// appears with the next icon drawn for a different rounded clock.
            /// </summary>
            public Color IconColor
            {
                get
                {
                    return _clockcolor;
                }
                set
                {
                    if (_clockcolor != value)
                    {
                        _clockcolor = value;
                        NotifyIconHelper.RecolorBitmap(processorbitmap, _clockcolor);
                    }
                }
            }
            Color _clockcolor = Color.Black;
            int pclockmem = -1;
            int pclockmem2 = -2;

            /// <summary>
            /// Clones the resource strip so recoloring changes only this builder's copy.
            /// </summary>
            public ClockIconBuilder(Color color)
            {
                _clockcolor = color;
                processorbitmap = (Bitmap)NotifyIcons_Images.cpu_clock_table.Clone();
                if (_clockcolor != Color.Black)
                    NotifyIconHelper.RecolorBitmap(processorbitmap, _clockcolor);
            }
            /// <summary>
            /// After Release the strip is null, so CreateIcon must not be asked to draw again.
            /// </summary>
            public void Release()
            {
                if (processorbitmap != null)
                {
                    processorbitmap.Dispose();
                    processorbitmap = null;
                }
                if (processorclock != null)
                {
                    processorclock.Dispose();
                    processorclock = null;
                }
            }
            /// <summary>
            /// Same rounding to tens and two memo checks as ClockIconCache.CreateIcon; the branches
            /// are swapped but draw the same layouts.
            /// </summary>
            public Icon CreateIcon(int pclock)
            {
                int rounded, pclockmem3;
                Bitmap bitmap = null, bitmap2;
                Graphics graphics;
                IntPtr hicon;
                if (pclockmem != pclock)
                {
                    pclockmem = pclock;
                    #region Round to tens
                    rounded = pclock;
                    pclockmem3 = rounded % 10;
                    if (pclockmem3 >= 5)
                        rounded = rounded + 10 - pclockmem3;
                    else
                        rounded -= pclockmem3;
                    #endregion
                    if (pclockmem2 == rounded)
                        return processorclock;
                    pclockmem2 = rounded;

                    #region Create new image bitmap
                    bitmap2 = new Bitmap(16, 16, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
                    graphics = Graphics.FromImage(bitmap2);
                    if (pclock < 1000)
                    {
                        // Each DigitBitmap call disposes the previous piece before cutting a new
                        // one. The argument is evaluated before DrawImageUnscaled runs, so every
                        // piece is drawn before the next call disposes it.
                        graphics.DrawImageUnscaled(DigitBitmap(pclock / 100, ref bitmap), 0, 0);  //# Draws hundreds
                        graphics.DrawImageUnscaled(DigitBitmap(pclock / 10 % 10, ref bitmap), 5, 0);
                        graphics.DrawImageUnscaled(DigitBitmap(pclock % 10, ref bitmap), 10, 0);
                        graphics.DrawImageUnscaled(UnitBitmap(false, ref bitmap), 0, 9);
                    }
                    else
                    {
                        graphics.DrawImageUnscaled(DigitBitmap(pclock / 1000, ref bitmap), 0, 0);  //# Draws thousands
                        bitmap2.SetPixel(5, 6, processorbitmap.GetPixel(39, 15));
                        graphics.DrawImageUnscaled(DigitBitmap(pclock / 100 % 10, ref bitmap), 7, 0);
                        graphics.DrawImageUnscaled(DigitBitmap(pclock / 10 % 10, ref bitmap), 12, 0);
                        graphics.DrawImageUnscaled(UnitBitmap(true, ref bitmap), 0, 9);
                    }
                    #endregion

                    hicon = bitmap2.GetHicon();
                    Icon ico = (Icon)Icon.FromHandle(hicon).Clone();

                    #region Release the resources of the icon images as otherwise the resources images are not released totally
                    Native.NativeMethods.DestroyIcon(hicon);
                    // bitmap still holds the last piece, the unit label, and is disposed here.
                    bitmap.Dispose();
                    bitmap = null;
                    graphics.Dispose();
                    graphics = null;
                    bitmap2.Dispose();
                    bitmap2 = null;
                    if (processorclock != null)
                    {
                        processorclock.Dispose();
                        processorclock = null;
                    }
                    #endregion

                    processorclock = ico;
                    return processorclock;
                }
                return processorclock;
            }
            /// <summary>
            /// Cuts a 4x8 digit from the top row of the strip; values above 9 become 9.
            /// </summary>
            Bitmap DigitBitmap(int pclock, ref Bitmap bitmap)
            {
                #region Create new image bitmap
                if (bitmap != null)
                {
                    bitmap.Dispose();  //# Release the bitmap of the last icon image as otherwise the resources images are not released totally
                    bitmap = null;
                }
                if (pclock > 9)
                    pclock = 9;
                Rectangle clone = new Rectangle(pclock * 4, 0, 4, 8);
                bitmap = processorbitmap.Clone(clone, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
                return bitmap;
                #endregion
            }
            /// <summary>
            /// Cuts the 16x7 label from row 9: x 0 when thousands is true, x 20 otherwise.
            /// </summary>
            Bitmap UnitBitmap(bool thousands, ref Bitmap bitmap)
            {
                if (bitmap != null)
                {
                    bitmap.Dispose();  //# Release the bitmap of the last icon image as otherwise the resources images are not released totally
                    bitmap = null;
                }
                if (thousands == true)
                {
                    Rectangle clonefrom = new Rectangle(0, 9, 16, 7);
                    bitmap = processorbitmap.Clone(clonefrom, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
                }
                else
                {
                    Rectangle clonefrom = new Rectangle(20, 9, 16, 7);
                    bitmap = processorbitmap.Clone(clonefrom, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
                }
                return bitmap;
            }
        }
        /// <summary>
        /// Instance form of the temperature icon drawing with its own strip and last icon; Release
        /// disposes both, and pieces are chained through a ref variable as in ClockIconBuilder.
        /// </summary>
        public class TemperatureIconBuilder
        {
            Bitmap temperaturebitmap;
            Icon temperature;
            public Color IconColor
            {
                get
                {
                    return _tempcolor;
                }
                set
                {
                    if (_tempcolor != value)
                    {
                        _tempcolor = value;
                        // Only the strip is recolored; the memo fields stay, so the new color
                        // shows once a different whole number is drawn.
                        NotifyIconHelper.RecolorBitmap(temperaturebitmap, _tempcolor);
                    }
                }
            }
            Color _tempcolor = Color.Black;
            double tempmem = -1;
            int tempmem2 = -2;

            /// <summary>
            /// Clones the resource strip so recoloring changes only this builder's copy.
            /// </summary>
            public TemperatureIconBuilder(Color color)
            {
                _tempcolor = color;
                temperaturebitmap = (Bitmap)NotifyIcons_Images.temperature_table.Clone();
                if (_tempcolor != Color.Black)
                    NotifyIconHelper.RecolorBitmap(temperaturebitmap, _tempcolor);
            }
            public void Release()
            {
                if (temperaturebitmap != null)
                {
                    temperaturebitmap.Dispose();
                    temperaturebitmap = null;
                }
                if (temperature != null)
                {
                    temperature.Dispose();
                    temperature = null;
                }
            }
            /// <summary>
            /// Rounding to whole degrees, unit conversion and the whole-number memo follow
            /// TemperatureIconCache.CreateIcon.
            /// </summary>
            public Icon CreateIcon(double temper)
            {
                if (tempmem != temper)
                {
                    tempmem = temper;
                    int temp = (int)temper;
                    bool celorfahr;
                    #region Round to whole degrees
                    if (temp < 0)
                        temp = 0;
                    else if (temper % 1d >= 0.5d)
                        temp++;
                    #endregion
                    celorfahr = TALVALIX.CacheHub.Temperature.Fahrenheit;
                    if (celorfahr)
                        temp = TALVALIX.NumberUtil.ToInt(TALVALIX.CipherTables.Units.CelsiusToFahrenheit(temp));
                    if (tempmem2 == temp)
                        return temperature;
                    tempmem2 = temp;

                    #region Create new image
                    Bitmap bitmap, bitmap2;
                    Graphics graphics;
                    IntPtr hicon;
                    bitmap = null;
                    bitmap2 = new Bitmap(16, 16, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
                    graphics = Graphics.FromImage(bitmap2);
                    // From 100 up, UnitBitmap(false, ...) supplies the 3x3 piece from (26,9),
                    // drawn under the digits at (3,9); below 100 the large digits are followed by
                    // the 10x7 unit label at (13,4), chosen by celorfahr.
                    if (temp >= 100)
                    {
                        graphics.DrawImageUnscaled(DigitBitmap(temp / 100, ref bitmap), 1, 0);  //# Up over 99 draws tripple digits
                        graphics.DrawImageUnscaled(DigitBitmap(temp / 10 % 10, ref bitmap), 6, 0);
                        graphics.DrawImageUnscaled(DigitBitmap(temp % 10, ref bitmap), 11, 0);
                        graphics.DrawImageUnscaled(UnitBitmap(false, celorfahr, ref bitmap), 3, 9);
                    }
                    else
                    {
                        graphics.DrawImageUnscaled(LargeDigitBitmap(temp / 10, ref bitmap), 1, 4);  //# Draws double digits
                        graphics.DrawImageUnscaled(LargeDigitBitmap(temp % 10, ref bitmap), 7, 4);  //# Draws single digit
                        graphics.DrawImageUnscaled(UnitBitmap(true, celorfahr, ref bitmap), 13, 4);
                    }
                    #endregion

                    hicon = bitmap2.GetHicon();
                    Icon ico = (Icon)Icon.FromHandle(hicon).Clone();

                    #region Release the resources of the icon images as otherwise the resources images are not released totally
                    Native.NativeMethods.DestroyIcon(hicon);
                    // bitmap holds the unit piece, the last one cut, and is disposed here.
                    bitmap.Dispose();
                    bitmap = null;
                    graphics.Dispose();
                    graphics = null;
                    bitmap2.Dispose();
                    bitmap2 = null;
                    if (temperature != null)
                    {
                        temperature.Dispose();
                        temperature = null;
                    }
                    #endregion

                    temperature = ico;
                    return temperature;
                }
                return temperature;
            }
            Bitmap DigitBitmap(int digits, ref Bitmap bitmap)
            {
                #region Create new image bitmap
                if (bitmap != null)
                {
                    bitmap.Dispose();  //# Release the bitmap of the last icon image as otherwise the resources images are not released totally
                    bitmap = null;
                }
                if (digits > 9)
                    digits = 9;
                Rectangle clone = new Rectangle(digits * 4, 0, 4, 8);
                bitmap = temperaturebitmap.Clone(clone, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
                return bitmap;
                #endregion
            }
            Bitmap LargeDigitBitmap(int digit, ref Bitmap bitmap)
            {
                #region Create new image bitmap
                if (bitmap != null)  //# Release the bitmap of the last icon image as otherwise the resources images are not released totally
                {
                    bitmap.Dispose();
                    bitmap = null;
                }
                int row = 8;
                if (digit > 4)
                {
                    row = 17;
                    if (digit > 9)
                        digit = 9;
                    digit = digit - 5;
                }
                Rectangle clone = new Rectangle(digit * 5, row, 5, 9);
                bitmap = temperaturebitmap.Clone(clone, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
                return bitmap;
                #endregion
            }
            /// <summary>
            /// unit true selects the 10x7 label, from row 17 when celorfahr is true and row 9
            /// otherwise; unit false selects only the 3x3 piece at (26,9).
            /// </summary>
            Bitmap UnitBitmap(bool unit, bool celorfahr, ref Bitmap bitmap)
            {
                if (bitmap != null)
                {
                    bitmap.Dispose();  //# Release the bitmap of the last icon image as otherwise the resources images are not released totally
                    bitmap = null;
                }
                if (unit == true)
                {
                    Rectangle clonefrom;
                    if (celorfahr == false)
                        clonefrom = new Rectangle(26, 9, 10, 7);
                    else
                        clonefrom = new Rectangle(26, 17, 10, 7);
                    bitmap = temperaturebitmap.Clone(clonefrom, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
                }
                else
                {
                    Rectangle clonefrom = new Rectangle(26, 9, 3, 3); //# Clone from "°" bitmap
                    bitmap = temperaturebitmap.Clone(clonefrom, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
                }
                return bitmap;
            }
        }
        /// <summary>
        /// Instance form of LoadIconRenderer: pens are created in the constructor and freed by
        /// Release, and the level rule and bar layout are the same.
        /// </summary>
        public class LoadIconBuilder
        {
            #region Declarations
            Icon taskmanager;
            Pen pen, pen2, pen3, pen4;
            double lastusage = 255d;
            double usagemem = 255d;
            #endregion

            public LoadIconBuilder()
            {
                pen = new Pen(Color.Black, 1);
                pen2 = new Pen(Color.FromArgb(255, 0, 255, 90), 2);
                pen3 = new Pen(Color.FromArgb(255, 255, 220, 0), 2);
                pen4 = new Pen(Color.FromArgb(255, 244, 103,52), 2);
            }
            /// <summary>
            /// A second Release does nothing because the first one leaves pen null; no redraw may
            /// follow it.
            /// </summary>
            public void Release()
            {
                if (pen != null)
                {
                    pen.Dispose();
                    pen = null;
                    pen2.Dispose();
                    pen2 = null;
                    pen3.Dispose();
                    pen3 = null;
                    pen4.Dispose();
                    pen4 = null;
                }
            }
            /// <summary>
            /// Same memo checks, level rule and bar layout as LoadIconRenderer.CreateIcon; e.g.
            /// usage 0 gives level 1, one bar drawn with pen2 and rails up to y 12.
            /// </summary>
            public Icon CreateIcon(double usage)
            {
                if (lastusage != usage)
                {
                    lastusage = usage;
                    byte level = (byte)(TALVALIX.NumberUtil.ToUInt(usage / 20d) + 1u);
                    if (level > 5)
                        level = 5;
                    if (usagemem == level)
                        return taskmanager;
                    usagemem = level;

                    #region create new image bitmap
                    Bitmap bitmap;
                    Graphics graphics;
                    IntPtr hicon;
                    bitmap = new Bitmap(IconCanvas.IconSize.Width, IconCanvas.IconSize.Height);
                    graphics = Graphics.FromImage(bitmap);
                    #endregion

                    #region Draw image
                    Pen drawpen;
                    if (level < 3)
                        drawpen = pen2;
                    else if (level < 5)
                        drawpen = pen3;
                    else
                        drawpen = pen4;
                    graphics.DrawLine(pen, 13, 15, 13, 15 - level * 3);
                    graphics.DrawLine(pen, 2, 15, 2, 15 - level * 3);
                    int graphicsX = 15;
                    graphics.DrawLine(pen, 3, graphicsX, 12, graphicsX);
                    for (int icounter = 0; icounter < level; icounter++)  //# Drawing of the bargraph
                    {
                        graphicsX--;
                        graphics.DrawLine(drawpen, 3, graphicsX, 13, graphicsX);
                        graphicsX -= 2;
                        graphics.DrawLine(pen, 3, graphicsX, 12, graphicsX);
                    }
                    #endregion

                    hicon = bitmap.GetHicon();
                    Icon ico = (Icon)Icon.FromHandle(hicon).Clone();
                    Native.NativeMethods.DestroyIcon(hicon);

                    #region Release the resources of the icon images as otherwise the resources images are not released totally
                    graphics.Dispose();
                    graphics = null;
                    bitmap.Dispose();
                    bitmap = null;
                    if (taskmanager != null)
                    {
                        taskmanager.Dispose();
                        taskmanager = null;
                    }
                    #endregion
                    taskmanager = ico;
                    return ico;
                }

                return taskmanager;
            }
        }
    }
}
