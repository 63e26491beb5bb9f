/*
 * Shows the details of one battery chosen from a combo box, reading from the shared cache at
 * CacheHub.ValueCache.ThirdValue. nhcRefresh rebuilds the battery list when the count changes or
 * the list was disabled, then compares a few live readings with the last values seen and rewrites
 * the labels only when one of them changed or the display state was reset. The selection handler
 * checks the chosen index, stores it, resets the state to Idle and calls nhcRefresh again.
 * setBatteryInfo fills the labels and stacks the visible optional rows through arrangeControl,
 * while clearBatteryInfo hides those rows.
 */
using System;
using System.Windows.Forms;
using NHC_BatteryStaticInfo = DORBEZO.ValueDefinitions.ThirdValueType.NHC_BatteryStaticInfo;

namespace TALVALIX
{
    /// <summary>
    /// Usercontrol that provides battery information. The user can select which battery is used.
    /// </summary>
    public partial class BatteryInfo : Box
    {
        /// <summary>
        /// Set to true once the constructor has built the controls and attached the handler.
        /// </summary>
        private bool isCreated;
        /// <summary>
        /// Idle forces the next refresh to redraw, Shown means the labels match the cached
        /// readings, and Unavailable means the rows have already been cleared.
        /// </summary>
        private DisplayState displayState;
        /// <summary>
        /// Guards against re-entry: setting SelectedIndex inside nhcRefresh can raise
        /// SelectedIndexChanged, whose handler calls nhcRefresh again.
        /// </summary>
        private bool isRefreshing;
        /// <summary>
        /// Starts at -1 so the first non-empty battery list always differs from it and the combo
        /// box is filled.
        /// </summary>
        private int oldBatteryCount = -1;
        /// <summary>
        /// Index into batteryValues.batteries, or -1 when no battery is selected or the selected
        /// one is missing or not present.
        /// </summary>
        private int selectedBatteryIndex = -1;
        /// <summary>
        /// The old* readings start at extreme values so the first comparison in nhcRefresh always
        /// counts as a change.
        /// </summary>
        private UInt32 oldCurrentCapacity = UInt32.MaxValue;
        private UInt32 oldFullChargedCapacity = UInt32.MaxValue;
        private Double oldWearLevel = -Double.MaxValue;
        private UInt32 oldVoltage = UInt32.MaxValue;
        private Double oldTemperature = -Double.MaxValue;
        /// <summary>
        /// The cache snapshot from the last refresh; the selection handler reads it without
        /// fetching it again.
        /// </summary>
        private DORBEZO.ValueDefinitions.ThirdValueType batteryValues;

        #region constructors
        /// <summary>
        /// Default Constructor
        /// </summary>
        public BatteryInfo()
        {
            // The designer must build the controls before the handler below can be attached to the
            // combo box.
            InitializeComponent();
            initializeControlHandlers();
            isCreated = true;
        }

        private void initializeControlHandlers()
        {
            // The handler changes the selection and then calls nhcRefresh.
            this.cbAvailableBatteries.SelectedIndexChanged += new System.EventHandler(cbAvailableBatteries_SelectedIndexChanged);
        }
        #endregion

        #region properties
        public bool IsCreated
        {
            // Read-only; there is no way to set it back to false.
            get { return isCreated; }
        }

        #endregion

        #region public m


        /// <summary>
        /// Refresh control labels
        /// </summary>
        public override void nhcRefresh()
        {
            // Stays null when no battery is selected, because then the else branch that reads it
            // is skipped.
            NHC_BatteryStaticInfo currentBattery = null;
            if (isRefreshing)
                return;

            isRefreshing = true;
            batteryValues = CacheHub.ValueCache.ThirdValue;

            // With no battery data the combo box is disabled and shows a single unavailable entry.
            // The enabled check makes this happen once, not on every refresh.
            if (batteryValues == null || batteryValues.batteries == null || batteryValues.batteries.Count == 0)
            {
                if (cbAvailableBatteries.Enabled)
                {
                    cbAvailableBatteries.Enabled = false;
                    cbAvailableBatteries.Items.Clear();
                    cbAvailableBatteries.Items.Add(Translation.Translate("TEXT_UNAVAILABLE"));
                    // Set before SelectedIndex, and the handler leaves it alone: with an empty or
                    // null list, the handler returns before it touches the index.
                    selectedBatteryIndex = -1;
                    cbAvailableBatteries.SelectedIndex = 0;
                }
            }
            else if (!cbAvailableBatteries.Enabled || oldBatteryCount != batteryValues.batteries.Count)
            {
                oldBatteryCount = batteryValues.batteries.Count;
                cbAvailableBatteries.Enabled = true;
                cbAvailableBatteries.Items.Clear();
                for (int i = 1; i <= batteryValues.batteries.Count; i++)
                    cbAvailableBatteries.Items.Add(Translation.Translate("TEXT_BATTERY") + " " + i);

                // Setting SelectedIndex next can raise the handler, which may change this to -1 if
                // battery 0 is null or not present. The nested nhcRefresh call then returns at
                // once because isRefreshing is set.
                selectedBatteryIndex = 0;
                cbAvailableBatteries.SelectedIndex = 0;
            }

            if (selectedBatteryIndex == -1)
            {
                // The clear runs once when entering the unavailable state, not on every refresh.
                if (displayState != DisplayState.Unavailable)
                {
                    displayState = DisplayState.Unavailable;
                    clearBatteryInfo();
                }
            }
            else
            {
                // Only the current and full capacity, wear level, voltage and temperature are
                // compared. A change in the other fields alone does not redraw until one of these
                // changes or the state is reset.
                currentBattery = batteryValues.batteries[selectedBatteryIndex];

                if (oldCurrentCapacity != currentBattery.currentCapacity
                    || oldFullChargedCapacity != currentBattery.fullChargedCapacity
                    || oldWearLevel != currentBattery.wearLevel
                    || oldVoltage != currentBattery.voltageMiliVolt
                    || oldTemperature != currentBattery.temperature)
                {
                    oldCurrentCapacity = currentBattery.currentCapacity;
                    oldFullChargedCapacity = currentBattery.fullChargedCapacity;
                    oldWearLevel = currentBattery.wearLevel;
                    oldVoltage = currentBattery.voltageMiliVolt;
                    oldTemperature = currentBattery.temperature;
                    // Marking Idle makes the check below redraw the labels with the new readings.
                    displayState = DisplayState.Idle;
                }

                if (displayState != DisplayState.Shown)
                {
                    displayState = DisplayState.Shown;
                    setBatteryInfo(currentBattery);
                }
            }

            // Reset only at the end. Any exception thrown earlier would leave it true and block
            // later refreshes.
            isRefreshing = false;
        }
        #endregion

        #region event handlers
        private void cbAvailableBatteries_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Moves focus forward from the picture box to the next control, not only tab stops,
            // without descending into nested controls and without wrapping.
            this.SelectNextControl(pbBatteryImage, true, false, false, false);
                
            int newIndex = cbAvailableBatteries.SelectedIndex;
            // Out-of-range indexes, including -1 after Items.Clear and index 0 of the unavailable
            // entry, leave the selection unchanged.
            if (batteryValues == null || batteryValues.batteries == null || newIndex < 0 || newIndex >= batteryValues.batteries.Count)
                return;

            // A null or not-present battery sets the selection to -1, so nhcRefresh will clear the
            // rows instead of showing stale data.
            if (batteryValues.batteries[newIndex] != null && batteryValues.batteries[newIndex].isPresent)
                selectedBatteryIndex = newIndex;
            else
                selectedBatteryIndex = -1;

            // Resetting to Idle makes nhcRefresh redraw even when the readings match the previous
            // battery's values.
            displayState = DisplayState.Idle;
            nhcRefresh();
        }
        #endregion

        #region private m
        private void clearBatteryInfo()
        {
            // The four capacity and wear labels are always visible and only get the unavailable
            // default. The optional rows are hidden and moved to the wear-level row so nothing
            // leaves a gap.
            int currBatteryInfoVertOffset = 0;

            lbCurrentCapacityValue.ValueDefault = "TEXT_UNAVAILABLE";
            lbFullChargedCapacityValue.ValueDefault = "TEXT_UNAVAILABLE";
            lbDesignedCapacityValue.ValueDefault = "TEXT_UNAVAILABLE";
            lbWearLevelValue.ValueDefault = "TEXT_UNAVAILABLE";

            currBatteryInfoVertOffset = lbWearLevelValue.Top;

            lbVoltageValue.Visible = false;
            lbVoltageValue.Top = currBatteryInfoVertOffset;
            lbTechnologyValue.Visible = false;
            lbTechnologyValue.Top = currBatteryInfoVertOffset;
            lbChemistryValue.Visible = false;
            lbChemistryValue.Top = currBatteryInfoVertOffset;
            lbTemperatureValue.Visible = false;
            lbTemperatureValue.Top = currBatteryInfoVertOffset;
            lbManufacturerValue.Visible = false;
            lbManufacturerValue.Top = currBatteryInfoVertOffset;
            lbDateOfManufactureValue.Visible = false;
            lbDateOfManufactureValue.Top = currBatteryInfoVertOffset;
            lbSerialNumberValue.Visible = false;
            lbSerialNumberValue.Top = currBatteryInfoVertOffset;
        }

        private void setBatteryInfo(NHC_BatteryStaticInfo battery)
        {
            int rowSpacing = 0;
            int currBatteryInfoVertOffset = 0;
            String chemistry = null;

            // A capacity of 0 is treated as unknown. Otherwise the raw value is shown with the
            // translated per-hour unit, or divided by 1000 as Wh: 45000 becomes 45 Wh.
            if (battery.currentCapacity == 0)
                lbCurrentCapacityValue.ValueDefault = "TEXT_UNAVAILABLE";
            else if (battery.batteryIsAmpsUnits)
                lbCurrentCapacityValue.Value = battery.currentCapacity + " " + Translation.Translate("BATTERY_INFO_UNITS_PER_HOUR");
            else
                lbCurrentCapacityValue.Value = battery.currentCapacity / 1000d + " Wh";

            if (battery.fullChargedCapacity == 0)
                lbFullChargedCapacityValue.ValueDefault = "TEXT_UNAVAILABLE";
            else if (battery.batteryIsAmpsUnits)
                lbFullChargedCapacityValue.Value = battery.fullChargedCapacity + " " + Translation.Translate("BATTERY_INFO_UNITS_PER_HOUR");
            else
                lbFullChargedCapacityValue.Value = battery.fullChargedCapacity / 1000d + " Wh";

            if (battery.designedCapacity == 0)
                lbDesignedCapacityValue.ValueDefault = "TEXT_UNAVAILABLE";
            else if (battery.batteryIsAmpsUnits)
                lbDesignedCapacityValue.Value = battery.designedCapacity + " " + Translation.Translate("BATTERY_INFO_UNITS_PER_HOUR");
            else
                lbDesignedCapacityValue.Value = battery.designedCapacity / 1000d + " Wh";

            // Always shown, even when 0, so 0 reads as 0%.
            lbWearLevelValue.Value = battery.wearLevel + "%";

            // The spacing between rows comes from the designer layout: 85 - 66 = 19 pixels. Each
            // optional row is then placed relative to the wear-level row.
            rowSpacing = lbWearLevelValue.Top - lbDesignedCapacityValue.Top;
            currBatteryInfoVertOffset = lbWearLevelValue.Top;

            // A voltage of 0 is treated as unknown. Otherwise millivolts are converted to volts:
            // 11100 becomes 11.1 V.
            if (battery.voltageMiliVolt != 0)                               // check battery voltage
            {
                lbVoltageValue.Visible = true;
                lbVoltageValue.Value = battery.voltageMiliVolt / 1000d + " V";
            }
            else
                lbVoltageValue.Visible = false;
            arrangeControl(lbVoltageValue, rowSpacing, ref currBatteryInfoVertOffset);

            // Always visible. Any nonzero technology value shows the rechargeable text.
            lbTechnologyValue.Visible = true;
            if (battery.batteryTechnology != 0)
                lbTechnologyValue.Value = Translation.Translate("BATTERY_INFO_RECHARGEABLE");
            else
                lbTechnologyValue.Value = Translation.Translate("BATTERY_INFO_NORECHARGEABLE");
            arrangeControl(lbTechnologyValue, rowSpacing, ref currBatteryInfoVertOffset);

            // The switch is case-sensitive. Known codes map to translation keys, and any other
            // non-empty code is shown as it is.
            if (battery.chemistry != null && battery.chemistry.Length > 0)  // check battery chemistry
            {
                lbChemistryValue.Visible = true;                            // set Chemistry label visible
                switch (battery.chemistry)
                {
                    case "PbAc":
                        chemistry = Translation.Translate("BATTERY_INFO_CHEMISTRY_PBAC");
                        break;
                    case "LION":
                        chemistry = Translation.Translate("BATTERY_INFO_CHEMISTRY_LION");
                        break;
                    case "Li-I":
                        chemistry = Translation.Translate("BATTERY_INFO_CHEMISTRY_LI_I");
                        break;
                    case "NiCd":
                        chemistry = Translation.Translate("BATTERY_INFO_CHEMISTRY_NICD");
                        break;
                    case "NiMH":
                        chemistry = Translation.Translate("BATTERY_INFO_CHEMISTRY_NIMH");
                        break;
                    case "NiZn":
                        chemistry = Translation.Translate("BATTERY_INFO_CHEMISTRY_NIZN");
                        break;
                    case "RAM":
                        chemistry = Translation.Translate("BATTERY_INFO_CHEMISTRY_RAM");
                        break;
                    default:
                        chemistry = battery.chemistry;
                        break;
                }
                lbChemistryValue.Value = chemistry;
            }
            else                                                            // battery chemistry is missing
                lbChemistryValue.Visible = false;                           // hide battery chemistry label
            arrangeControl(lbChemistryValue, rowSpacing, ref currBatteryInfoVertOffset);

            // The value 4294967295.0, which is UInt32.MaxValue as a double, means no reading and
            // hides the row. The display unit follows the shared Fahrenheit setting.
            if (battery.temperature != 4294967295.0)                        // check battery temperature
            {
                lbTemperatureValue.Visible = true;
                if (CacheHub.Temperature.Fahrenheit)
                    lbTemperatureValue.Value = CipherTables.Units.CelsiusToFahrenheit(battery.temperature) + "°F";
                else
                    lbTemperatureValue.Value = battery.temperature + "°C";
            }
            else
                lbTemperatureValue.Visible = false;
            arrangeControl(lbTemperatureValue, rowSpacing, ref currBatteryInfoVertOffset);

            if (battery.batteryManufacturer != null && battery.batteryManufacturer.Length > 0)  // check battery manufacturer
            {                                                               //
                lbManufacturerValue.Visible = true;                         // set manufacturer label visible
                lbManufacturerValue.Value = battery.batteryManufacturer;
            }
            else                                                            // battery manufacturer is missing
                lbManufacturerValue.Visible = false;                        // manufacturer label is invisible
            arrangeControl(lbManufacturerValue, rowSpacing, ref currBatteryInfoVertOffset);

            if (battery.batteryDateOfManufacture != null && battery.batteryDateOfManufacture.Length > 0)  // check battery date of manufacture
            {                                                                                       //
                lbDateOfManufactureValue.Visible = true;                                            // set manufacture date label visible
                lbDateOfManufactureValue.Value = battery.batteryDateOfManufacture;
            }
            else                                                                           // battery date of manufacture is missing
                lbDateOfManufactureValue.Visible = false;                                  // hide manufacture date label
            arrangeControl(lbDateOfManufactureValue, rowSpacing, ref currBatteryInfoVertOffset);

            if (battery.batterySerialNumber != null && battery.batterySerialNumber.Length > 0)      // check battery serial number
            {                                                                                       //
                lbSerialNumberValue.Visible = true;                                                 // set serial number label visible
                lbSerialNumberValue.Value = battery.batterySerialNumber;
            }
            else
                lbSerialNumberValue.Visible = false;
            arrangeControl(lbSerialNumberValue, rowSpacing, ref currBatteryInfoVertOffset);
        }

        /// <summary>
        /// A visible control is placed one rowSpacing below the running offset and becomes the new
        /// offset. A hidden one is parked at the offset without moving it forward. Example: with
        /// voltage hidden, voltage sits at 85 and technology goes to 85 + 19 = 104.
        /// </summary>
        private void arrangeControl(Control control, int rowSpacing, ref int currBatteryInfoVertOffset)
        {
            if (control.Visible)
            {
                control.Top = currBatteryInfoVertOffset + rowSpacing;
                currBatteryInfoVertOffset = control.Top;
                return;
            }
            control.Top = currBatteryInfoVertOffset;
        }
        #endregion

        /// <summary>
        /// Used only by nhcRefresh and the selection handler to decide whether the labels need
        /// redrawing.
        /// </summary>
        private enum DisplayState
        {
            Idle = 0,
            Unavailable = 1,
            Shown = 2,
        }
    }
}
