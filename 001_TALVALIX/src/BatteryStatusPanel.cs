/*
 * Shows a battery summary (status, charge with power rate, remaining runtime, AC line state,
 * capacity and a drawn status icon) from the shared CacheHub.ValueCache.SecondValue snapshot. The
 * constructor builds the designer controls and a BatteryDisplay, then sets initialized. nhcRefresh
 * does nothing before that, and does nothing again once Dispose releases the display. Each refresh
 * asks BatteryDisplay.Draw for an icon, or else compares a set of last-seen values, and rebuilds
 * the labels only when something differed. ShowLabelLine collapses or restores the separator line
 * below the values.
 */
using DORBEZO;

namespace TALVALIX
{
    public partial class BatteryStatusPanel : Box
    {
        private const int NotSet = -1;

        public BatteryStatusPanel()
        {
            // Controls must exist before the display object and the flag are set, because
            // nhcRefresh uses both the labels and batteryDisplay once initialized is true.
            InitializeComponent();
            InitializeDisplay();
            initialized = true;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
            // Dropping the display and clearing initialized makes any later nhcRefresh return at
            // its first check instead of using a null batteryDisplay.
            ReleaseDisplay();
        }

        public bool IsInitialized
        {
            get
            {
                return initialized;
            }
        }

        /// <summary>
        /// Shows or hides the separator line
        /// </summary>
        public override bool ShowLabelLine
        {
            get
            {
                return labelLine.Visible;
            }
            // The first call stores the designer's minimum height (46) in lineHeight before any
            // hide can shrink it, so showing again restores that height. Hiding pins both minimum
            // and maximum size to a height of 1, so the collapsed line takes almost no room in the
            // auto-sized panel.
            set
            {
                //Let's just use the default size for this one as the reference
                if (lineHeight == -1)
                    lineHeight = labelLine.MinimumSize.Height;

                if (value)
                {
                    System.Drawing.Size size = new System.Drawing.Size(labelLine.MinimumSize.Width, lineHeight);
                    labelLine.MinimumSize = size;
                    labelLine.MaximumSize = size;
                    labelLine.Visible = value;
                }
                else
                {
                    System.Drawing.Size size = new System.Drawing.Size(labelLine.MinimumSize.Width, 1);
                    labelLine.MinimumSize = size;
                    labelLine.MaximumSize = size;
                    labelLine.Visible = value;
                }
            }
        }

        /// <summary>
        /// Returning false keeps the designer from writing ShowLabelLine into generated layout
        /// code.
        /// </summary>
        public override bool ShouldSerializeShowLabelLine()
        {
            return false;
        }
        int lineHeight = -1;
        /// <summary>
        /// The start values sit at or near the extremes of their types, so the first comparison in
        /// nhcRefresh normally records a change.
        /// </summary>
        int lastStatusVersion = -1;
        uint lastRemainingCapacity = uint.MaxValue;
        int lastLifeTime = int.MaxValue;

        int lastRate = int.MinValue;
        ValueDefinitions.SecondValueType batteryStatus;
        ValueDefinitions.FirstValueType lastAcLineStatus;
        bool initialized;

        BatteryDisplay batteryDisplay;
        /// <summary>
        /// Works as a reentrancy guard: it is set at the start of a refresh and cleared on every
        /// return after that, so a call made while labels are being updated returns at once.
        /// </summary>
        public bool IsRefreshing;

        private void InitializeDisplay()
        {
            batteryDisplay = new BatteryDisplay();
        }

        private void ReleaseDisplay()
        {
            batteryDisplay = null;
            initialized = false;
        }

        public override void nhcRefresh()
        {
            if (!initialized)
                return;

            if (IsRefreshing)
                return;

            IsRefreshing = true;

            // A null snapshot, or one reporting no battery, leads to the placeholder texts. Those
            // labels are reset only when Draw for 0% with no flags returns true; otherwise they
            // keep what they show.
            batteryStatus = CacheHub.ValueCache.SecondValue;
            if (batteryStatus == null || !batteryStatus.IsBatteryPresent)
            {
                if (batteryDisplay.Draw(0, ValueDefinitions.BatteryStatusFlags.None))
                {
                    pictureBoxStatusIcon.Image = batteryDisplay.OutputImage;
                    valueStatus.ValueDefault = "BATTERY_NOT_AVAILABLE";
                    valueStatus.ValueColorsCurrentData = 3;
                    valueCharge.ValueDefault = "TEXT_UNKNOWN";
                    valueCharge.ValueColorsCurrentData = 3;
                    valueRuntime.ValueDefault = "TEXT_UNAVAILABLE";
                    valueAcLine.ValueDefault = "BATTERY_ONLINE";
                    valueAcLine.ValueColorsCurrentData = 0;
                    labelCapacityInfo.Visible = false;
                }
                IsRefreshing = false;
                return;
            }

            bool changed = false;
            // When Draw returns true, the new icon alone counts as a change and the last-seen
            // fields are neither compared nor updated. Otherwise each field that differs is stored
            // and marks the labels for rebuilding.
            if (batteryDisplay.Draw(batteryStatus.BatteryLifePercent, batteryStatus.BatteryFlag))
            {
                pictureBoxStatusIcon.Image = batteryDisplay.OutputImage;
                changed = true;
            }
            else
            {
                if (lastStatusVersion != batteryStatus.StatusVersion)
                {
                    lastStatusVersion = batteryStatus.StatusVersion;
                    changed = true;
                }
                if (lastRemainingCapacity != batteryStatus.RemainingCapacity)
                {
                    lastRemainingCapacity = batteryStatus.RemainingCapacity;
                    changed = true;
                }
                if (lastLifeTime != batteryStatus.BatteryLifeTime)
                {
                    lastLifeTime = batteryStatus.BatteryLifeTime;
                    changed = true;
                }
                if (lastAcLineStatus != batteryStatus.AcLineStatus)
                {
                    lastAcLineStatus = batteryStatus.AcLineStatus;
                    changed = true;
                }
                if (lastRate != batteryStatus.Rate)
                {
                    lastRate = batteryStatus.Rate;
                    changed = true;
                }
            }

            // Nothing differed, so the labels keep their current text and colors.
            if (!changed)
            {
                IsRefreshing = false;
                return;
            }

            ValueDefinitions.BatteryStatusFlags flags = batteryStatus.BatteryFlag;
            byte percent = batteryStatus.BatteryLifePercent;
            string status;
            BatteryLevel level;

            // A percent of 255 is handled apart from 0–100. The status then comes from the
            // Critical flag alone, with no percentage in the text.
            if (percent == 255)
            {
                if ((flags & ValueDefinitions.BatteryStatusFlags.Critical) == 0)
                {
                    status = Translation.Translate("BATTERY_STATUS_NORMAL");
                    level = BatteryLevel.Normal;
                }
                else
                {
                    status = Translation.Translate("BATTERY_STATUS_CRITICAL");
                    level = BatteryLevel.Critical;
                }
            }
            else if ((flags & ValueDefinitions.BatteryStatusFlags.Critical) != 0 || percent < 5)
            {
                // Percent ranges: a Critical flag or a value under 5 is Critical (with the percent
                // shown), 5–29 is Low, 30–59 is Middle, and 60 or more is Normal. For example, 45
                // gives Middle.
                status = Translation.Translate("BATTERY_STATUS_CRITICAL") + " (" + percent + "%)";
                level = BatteryLevel.Critical;
            }
            else if (percent < 30)
            {
                status = Translation.Translate("BATTERY_STATUS_LOW");
                level = BatteryLevel.Low;
            }
            else if (percent < 60)
            {
                status = Translation.Translate("BATTERY_STATUS_MIDDLE");
                level = BatteryLevel.Middle;
            }
            else
            {
                status = Translation.Translate("BATTERY_STATUS_HIGH");
                level = BatteryLevel.Normal;
            }

            // The charging text is appended after a comma to whichever level text was chosen,
            // including the critical text with its percentage.
            if ((flags & ValueDefinitions.BatteryStatusFlags.Charging) != 0)
                status = status + ", " + Translation.Translate("BATTERY_STATUS_CHARGING");

            valueStatus.Value = status;
            // The level's number, from Critical 0 to Normal 3, is passed as the color state, in
            // the same 0–3 range as ValueColorsMaxData in the designer.
            valueStatus.ValueColorsCurrentData = (uint)level;

            if (percent == 255)
            {
                valueCharge.ValueDefault = "TEXT_UNKNOWN";
                valueCharge.ValueColorsCurrentData = 100;
            }
            else
            {
                string charge = percent + "%";
                if ((flags & ValueDefinitions.BatteryStatusFlags.Charging) != 0
                    || (flags & ValueDefinitions.BatteryStatusFlags.Discharging) != 0)
                {
                    // Only when the Charging or Discharging flag is set, Rate is shown in watts by
                    // dividing by 1000. For example, 12500 gives "+" followed by 12.5 formatted by
                    // Conversions.ToText and "W". A negative rate gets no added "+", and zero adds
                    // nothing.
                    if (batteryStatus.Rate > 0)
                        charge = charge + "  +" + CipherTables.Conversions.ToText(batteryStatus.Rate / 1000d) + "W";
                    else if (batteryStatus.Rate < 0)
                        charge = charge + "  " + CipherTables.Conversions.ToText(batteryStatus.Rate / 1000d) + "W";
                }
                valueCharge.Value = charge;
                valueCharge.ValueColorsCurrentData = (uint)level;
            }

            // Runtime shows the unavailable text when the lifetime is -1 or the AC line is online.
            if (batteryStatus.BatteryLifeTime == -1
                || batteryStatus.AcLineStatus == ValueDefinitions.FirstValueType.Online)
            {
                valueRuntime.ValueDefault = "TEXT_UNAVAILABLE";
            }
            else
            {
                // BatteryLifeTime is treated as seconds. For example, 5430 becomes 90 minutes,
                // then 1 hour and 30 minutes, and the singular words are used only for exactly 1.
                uint runtime = (uint)batteryStatus.BatteryLifeTime / 60;
                uint minutes = runtime % 60;
                uint hours = runtime / 60;
                string hoursText = hours == 1 ? Translation.Translate("BATTERY_HOUR") : Translation.Translate("BATTERY_HOURS");
                string minutesText = minutes == 1 ? Translation.Translate("BATTERY_MINUTE") : Translation.Translate("BATTERY_MINUTES");
                valueRuntime.Value = hours + " " + hoursText + ", " + minutes + " " + minutesText;
            }

            // Online maps to state 0 and every other AC status to 1, the two states allowed by
            // this box's ValueColorsMaxData of 1.
            if (batteryStatus.AcLineStatus == ValueDefinitions.FirstValueType.Online)
            {
                valueAcLine.ValueDefault = "BATTERY_ONLINE";
                valueAcLine.ValueColorsCurrentData = 0;
            }
            else
            {
                valueAcLine.ValueDefault = "BATTERY_OFFLINE";
                valueAcLine.ValueColorsCurrentData = 1;
            }

            // A capacity of 0 hides the label. A relative capacity is shown as the raw number with
            // the units text. Otherwise the value is divided by 1000 and shown in Wh, so 45230
            // reads 45.23 Wh. The tooltip adds the full-charged capacity in the same unit.
            if (batteryStatus.RemainingCapacity != 0)
            {
                labelCapacityInfo.Visible = true;
                if (batteryStatus.IsRelativeCapacity)
                {
                    labelCapacityInfo.Text = batteryStatus.RemainingCapacity + " " + Translation.Translate("BATTERY_INFO_UNITS_PER_HOUR");
                    labelCapacityInfo.ToolTipText = Translation.Translate("BATTERY_CURRENT_CAPACITY") + ": " + labelCapacityInfo.Text
                        + "\r\n" + Translation.Translate("BATTERY_FULL_CHARGED_CAPACITY") + ": " + batteryStatus.FullChargedCapacity
                        + " " + Translation.Translate("BATTERY_INFO_UNITS_PER_HOUR");
                }
                else
                {
                    labelCapacityInfo.Text = batteryStatus.RemainingCapacity / 1000d + " Wh";
                    labelCapacityInfo.ToolTipText = Translation.Translate("BATTERY_CURRENT_CAPACITY") + ": " + labelCapacityInfo.Text
                        + "\r\n" + Translation.Translate("BATTERY_FULL_CHARGED_CAPACITY") + ": " + batteryStatus.FullChargedCapacity / 1000d
                        + " Wh";
                }
            }
            else
            {
                labelCapacityInfo.Visible = false;
            }

            IsRefreshing = false;
        }

        /// <summary>
        /// These numeric values are cast into ValueColorsCurrentData. Good shares the value 3 with
        /// Normal, so both give the same color state.
        /// </summary>
        private enum BatteryLevel : uint
        {
            Critical = 0,
            Low = 1,
            Middle = 2,
            Normal = 3,
            Good = 3
        }

        private enum BatterySource : uint
        {
            None = 0,
            Battery = 1
        }
    }
}
