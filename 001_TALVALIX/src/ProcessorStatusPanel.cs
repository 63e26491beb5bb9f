/*
 * Shows a processor status panel with rows for speed mode, clock, load, multiplier, voltage, power
 * and temperature, all read from the backend's CPU sensor accessors and the shared CacheHub
 * definitions. The constructor builds the controls, hides the rows whose data or control is not
 * available, and stacks the rest before setting the loaded flag. Each call to nhcRefresh then runs
 * four update methods in turn. Each one keeps the last shown values in fields and writes to its
 * label only when a value changes. Tooltip handlers build their text on demand from those same
 * cached fields, so they show what the last refresh saw.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;

using DORBEZO;

namespace TALVALIX
{
    public class ProcessorStatusPanel : Box
    {
        /// <summary>
        /// Sentinel meaning the label line's full height has not been captured yet; valid heights
        /// are never negative.
        /// </summary>
        private const int NoLabelLineHeight = -1;

        /// <summary>
        /// Set only at the end of the constructor; nhcRefresh does nothing until then.
        /// </summary>
        private bool bLoaded = false;
        /// <summary>
        /// Re-entrancy guard so a refresh triggered during another refresh is skipped rather than
        /// nested.
        /// </summary>
        private bool bRefreshing = false;
        /// <summary>
        /// Last values written to the clock, multiplier and voltage labels; they start at zero and
        /// are also read by the clock tooltip to derive the bus speed.
        /// </summary>
        private int iLastClock;
        private int iLabelLineHeight = NoLabelLineHeight;
        /// <summary>
        /// Nominal multiplier saved when the clock mini icon is shown, used by the clock tooltip to
        /// compute the clock without turbo or idle state.
        /// </summary>
        private double dNominalMultiplier;
        private double dLastMultiplier;
        private double dLastVoltage;
        private double dLoad;
        /// <summary>
        /// Per-core loads from the last accepted sample; the load tooltip lists them.
        /// </summary>
        private double[] dcCoreLoads;
        /// <summary>
        /// Both flags are written by the backend through ReadTemperatureState on every temperature
        /// read, not only at construction.
        /// </summary>
        private bool bHasCpuTemperature;
        private bool bHasCoreTemperatures;
        private double dCpuTemperature;
        private double[] dcCoreTemperatures;

        public bool IsLoaded { get { return bLoaded; } }

        public override bool ShowLabelLine
        {
            get { return lblLine.Visible; }
            set
            {
                // Captures the designer height once, before any change, so toggling repeatedly
                // never halves an already halved height.
                if (iLabelLineHeight == NoLabelLineHeight)
                {
                    iLabelLineHeight = lblLine.MinimumSize.Height;
                }

                Size nSize;
                if (value)
                {
                    nSize = new Size(lblLine.MinimumSize.Width, iLabelLineHeight);
                }
                else
                {
                    Size cSize = lblLine.MinimumSize;
                    // Hiding keeps half the height as spacing, e.g. a 46 px line becomes 23 px,
                    // rather than collapsing it.
                    nSize = new Size(cSize.Width, iLabelLineHeight / 2);
                }
                lblLine.MinimumSize = nSize;
                lblLine.MaximumSize = nSize;
                lblLine.Visible = value;
            }
        }

        /// <summary>
        /// Returning false keeps the designer from persisting ShowLabelLine.
        /// </summary>
        public override bool ShouldSerializeShowLabelLine()
        {
            return false;
        }

        public ProcessorStatusPanel()
        {
            // Controls must exist before InitializeParameters changes their visibility and stacks
            // them, and before handlers are attached.
            this.InitializeComponent();

            this.SuspendLayout();

            this.InitializeParameters();

            this.ResumeLayout(false);

            this.AttachTooltipHandlers();

            bLoaded = true;
        }

        public override void nhcRefresh()
        {
            if (bLoaded)
            {
                if (!bRefreshing)
                {
                    // The flag is set before the four updates and cleared after them; if an update
                    // throws, it stays set and later refreshes are skipped.
                    bRefreshing = true;

                    UpdateSpeedControl();
                    UpdateClockDisplay();
                    UpdateLoadDisplay();
                    UpdateTemperatureDisplay();

                    bRefreshing = false;
                }
            }
        }

        private void InitializeParameters()
        {
            // Must run first: the temperature flags it fills decide below whether the temperature
            // row is shown at all.
            ReadTemperatureState();
            if (CacheHub.DefinitionCache.FieldDefinition.Cpu.ControlAvailable)
            {
                if (!CacheHub.DefinitionCache.FieldDefinition.Cpu.VoltageControlAvailable)
                {
                    pvVoltage.Visible = false;
                }
            }
            else
            {
                pvMultiplier.Visible = false;
                pvVoltage.Visible = false;
                pvPower.Visible = false;
            }

            if (bHasCpuTemperature || bHasCoreTemperatures)
            {
                if (CacheHub.Temperature.Fahrenheit)
                {
                    pvTemperature.Unit = "°F";
                }
            }
            else
            {
                pvTemperature.Visible = false;
            }

            // The order of the AddIfVisible calls is the order in which the rows are handed to the
            // stacker before ArrangeControls.
            var pSM = new ControlStacker(pvSpeedControl, pvClock, pvTemperature, lblLine);
            pSM.AddIfVisible(pvSpeedControl);
            pSM.AddIfVisible(pvClock);
            pSM.AddIfVisible(pvLoad);
            pSM.AddIfVisible(pvMultiplier);
            pSM.AddIfVisible(pvVoltage);
            pSM.AddIfVisible(pvPower);
            pSM.AddIfVisible(pvTemperature);
            pSM.ArrangeControls();
        }

        public void UpdateSpeedControl()
        {
            DORBEZO.SpeedModes pIX = Backend.Connection.Accessors.CpuSensors.GetDefinition();
            ProcessorSpeedMode eMode;
            // When FirstValue equals its type's default the AC speed mode is shown; any other
            // value selects the battery mode.
            if (CacheHub.ValueCache.FirstValue == default(ValueDefinitions.FirstValueType))
            {
                eMode = pIX.AcMode;
            }
            else
            {
                eMode = pIX.BatteryMode;
            }

            switch (eMode)
            {
                case ProcessorSpeedMode.BatteryOptimized:
                    SetSpeedControlState(eMode, "PROCESSOR_SPEED_BATTERY_OPTIMIZED");
                    break;
                case ProcessorSpeedMode.MaximumBattery:
                    SetSpeedControlState(eMode, "PROCESSOR_SPEED_MAXIMUM_BATTERY");
                    break;
                case ProcessorSpeedMode.DynamicSwitching:
                    SetSpeedControlState(eMode, "PROCESSOR_SPEED_DYNAMIC_SWITCHING");
                    break;
                // Any mode not matched above, including future enum values, is shown as maximum
                // performance.
                default:
                    SetSpeedControlState(eMode, "PROCESSOR_SPEED_MAXIMUM_PERFORMANCE");
                    break;
            }
        }

        private void SetSpeedControlState(ProcessorSpeedMode eState, string sText)
        {
            // The mode last shown is kept in Tag, so the label text and tooltip key are rewritten
            // only when the mode changes; a null Tag forces the first write.
            if (pvSpeedControl.Tag == null || (ProcessorSpeedMode)pvSpeedControl.Tag != eState)
            {
                pvSpeedControl.Tag = eState;
                pvSpeedControl.ValueDefault = sText;
                // The tooltip key is the value key with "_INFO" appended.
                pvSpeedControl.ToolTipTextFormat = sText + "_INFO";
            }
        }

        public void UpdateClockDisplay()
        {
            int iClock = 0;
            double dNominal = 0.0;
            double dMultiplier = 0.0;
            double dVoltage = 0.0;
            // The four values stay zero if the backend fills none of them.
            Backend.Connection.Accessors.CpuSensors.TryGetVector(ref iClock, ref dNominal, ref dMultiplier, ref dVoltage);

            if (iLastClock != iClock)
            {
                iLastClock = iClock;
                pvClock.Value = iClock.ToString();
            }

            // Without CPU control the multiplier, voltage and power rows are hidden, so the method
            // stops after the clock and clears the trend icon.
            if (!CacheHub.DefinitionCache.FieldDefinition.Cpu.ControlAvailable)
            {
                pvClock.ShowMiniIcon = false;
                return;
            }

            if (dLastMultiplier != dMultiplier)
            {
                dLastMultiplier = dMultiplier;
                pvMultiplier.Value = dMultiplier.ToString();

                // Power is looked up from the P-state table by the frequency ID of the current
                // multiplier.
                uint uiID = CacheHub.DefinitionCache.FieldDefinition.Cpu.Scales.Multiplier.ToFid(dMultiplier);
                double dPower = 0.0;
                for (int i = 0; i < CacheHub.DefinitionCache.FieldDefinition.Cpu.PStates.Table.Entries.Count; i++)
                {
                    if (uiID == CacheHub.DefinitionCache.FieldDefinition.Cpu.PStates.Table.Entries[i].Fid)
                    {
                        dPower = CacheHub.DefinitionCache.FieldDefinition.Cpu.PStates.Table.Entries[i].Power;
                        dPower = Math.Round(dPower / 1000d, 3);
                        break;
                    }
                    // While scanning, the power of the entry whose FID equals the boost top FID is
                    // remembered as a fallback; an exact FID match later still wins because it
                    // breaks out.
                    if (CacheHub.DefinitionCache.FieldDefinition.Cpu.PStates.Table.Entries[i].Fid == CacheHub.DefinitionCache.FieldDefinition.Cpu.Boost.TopFid)
                    {
                        dPower = CacheHub.DefinitionCache.FieldDefinition.Cpu.PStates.Table.Entries[i].Power;
                        // Table power is divided by 1000 and rounded to three places, e.g. 35000
                        // becomes 35.0.
                        dPower = Math.Round(dPower / 1000d, 3);
                    }
                }

                // No match and no boost entry leaves zero, so the cached LowestClockScale value is
                // shown instead.
                if (dPower == 0.0)
                {
                    dPower = LowestClockScale;
                }
                pvPower.Value = CipherTables.Conversions.ToText(dPower);
            }

            if (CacheHub.DefinitionCache.FieldDefinition.Cpu.VoltageControlAvailable)
            {
                if (dLastVoltage != dVoltage)
                {
                    dLastVoltage = dVoltage;
                    pvVoltage.Value = CipherTables.Conversions.ToText(dVoltage);
                }
            }

            // A nominal multiplier below the current one marks the clock as rising; above it marks
            // it falling; equal hides the icon.
            if (!(dNominal >= dMultiplier))
            {
                dNominalMultiplier = dNominal;
                pvClock.MiniIconType = ValueLabelBox.IconKind.Rising;
                pvClock.ShowMiniIcon = true;
            }
            else if (dNominal > dMultiplier)
            {
                dNominalMultiplier = dNominal;
                pvClock.MiniIconType = ValueLabelBox.IconKind.Falling;
                pvClock.ShowMiniIcon = true;
            }
            else
            {
                pvClock.ShowMiniIcon = false;
            }
        }

        /// <summary>
        /// Computed once and cached in dClockScale; the double.MinValue sentinel marks it as not
        /// yet computed. Returns 0 without caching when CPU control is unavailable.
        /// </summary>
        public static double LowestClockScale
        {
            get
            {
                if (CacheHub.DefinitionCache.FieldDefinition.Cpu.ControlAvailable)
                {
                    if (dClockScale == double.MinValue)
                    {
                        dClockScale = 0.0;
                        for (int i = 0; i < CacheHub.DefinitionCache.FieldDefinition.Cpu.PStates.Table.Entries.Count; i++)
                        {
                            // Keeps the largest DefaultPower in the table; e.g. entries 15000 and
                            // 25000 give 25000, then 25.0 after dividing by 1000 and rounding to
                            // two places.
                            if (!(dClockScale >= CacheHub.DefinitionCache.FieldDefinition.Cpu.PStates.Table.Entries[i].DefaultPower))
                            {
                                dClockScale = CacheHub.DefinitionCache.FieldDefinition.Cpu.PStates.Table.Entries[i].DefaultPower;
                            }
                        }
                        dClockScale = Math.Round(dClockScale / 1000d, 2);
                    }
                    return dClockScale;
                }
                return 0.0;
            }
        }
        private static double dClockScale = Double.MinValue;

        private void UpdateLoadDisplay()
        {
            double dValue = 0.0;
            double[] dcLoads = null;

            // A failed sample leaves every field and the label unchanged.
            if (!Backend.Connection.Accessors.CpuSensors.TryGetSample(ref dValue, ref dcLoads))
            {
                return;
            }

            bool bChanged = false;
            // Change is detected only from the total load, the core count or a missing previous
            // array; new per-core values alone do not replace dcCoreLoads.
            if (dcCoreLoads == null || dValue != dLoad || dcCoreLoads.Length != dcLoads.Length)
            {
                bChanged = true;
            }

            if (bChanged)
            {
                dLoad = dValue;
                dcCoreLoads = dcLoads;
                pvLoad.Value = CipherTables.Conversions.ToText(dValue);
                // The mini icon, and with it the per-core tooltip, appears only for more than one
                // core.
                if (dcLoads.Length > 1)
                {
                    pvLoad.ShowMiniIcon = true;
                    return;
                }
                pvLoad.ShowMiniIcon = false;
            }
        }

        private void UpdateTemperatureDisplay()
        {
            if (!bHasCpuTemperature && !bHasCoreTemperatures)
            {
                return;
            }

            double dCpu = 0.0;
            double[] dcCores = null;
            // This read also rewrites the two availability flags through their ref parameters.
            ReadTemperatureState(ref dCpu, ref dcCores);

            bool bChanged = false;
            if (bHasCpuTemperature && dCpuTemperature != dCpu)
            {
                bChanged = true;
            }

            if (bHasCoreTemperatures && !bChanged)
            {
                if (dcCoreTemperatures == null)
                {
                    bChanged = true;
                }
                else
                {
                    // Compares element by element over the new array's length against the stored
                    // array.
                    for (int i = 0; i < dcCores.Length; i++)
                    {
                        if (dcCoreTemperatures[i] != dcCores[i])
                        {
                            bChanged = true;
                            break;
                        }
                    }
                }
            }

            if (!bChanged)
            {
                return;
            }

            dCpuTemperature = dCpu;
            dcCoreTemperatures = dcCores;

            // Starting value for the maximum search, so with no CPU reading any core above -100
            // replaces it.
            double dVIN_Temperature = -100.0;
            if (!bHasCoreTemperatures)
            {
                dVIN_Temperature = dCpu;
            }
            else if (!bHasCpuTemperature && dcCores.Length == 1)
            {
                dVIN_Temperature = dcCores[0];
                pvTemperature.ShowMiniIcon = false;
            }
            else
            {
                // Otherwise the highest of the CPU and core readings is shown, e.g. CPU 55 and
                // cores 60, 58 give 60.
                SelectMaximumTemperature(dCpu, dcCores, ref dVIN_Temperature);
                pvTemperature.ShowMiniIcon = true;
            }

            // Values are kept in Celsius and converted only for display.
            if (CacheHub.Temperature.Fahrenheit)
            {
                dVIN_Temperature = CipherTables.Units.CelsiusToFahrenheit(dVIN_Temperature);
            }
            pvTemperature.Value = CipherTables.Conversions.ToText(dVIN_Temperature);
        }

        private void SelectMaximumTemperature(double dCpu, double[] dcCores, ref double dMaximum)
        {
            if (bHasCpuTemperature)
            {
                // Without a CPU reading, the caller's starting value is the floor for the core
                // maximum.
                dMaximum = dCpu;
            }

            if (dcCores != null)
            {
                for (int i = 0; i < dcCores.Length; i++)
                {
                    if (dcCores[i] > dMaximum)
                    {
                        dMaximum = dcCores[i];
                    }
                }
            }
        }

        /// <summary>
        /// Used at construction only to fill the availability flags; the readings it gets are
        /// discarded.
        /// </summary>
        private void ReadTemperatureState()
        {
            double dCpu = 0.0;
            double[] dcCores = null;
            ReadTemperatureState(ref dCpu, ref dcCores);
        }

        private void ReadTemperatureState(ref double dCpu, ref double[] dcCores)
        {
            Backend.Connection.Accessors.CpuSensors.GetState(ref bHasCpuTemperature, ref dCpu, ref bHasCoreTemperatures, ref dcCores);
        }

        private void AttachTooltipHandlers()
        {
            pvClock.BeforeTooltipShow += OnClockTooltip;
            pvLoad.BeforeTooltipShow += OnLoadTooltip;
            pvTemperature.BeforeTooltipShow += OnTemperatureTooltip;
        }

        private void OnClockTooltip(object sender, EventArgs e)
        {
            if (pvClock.ShowMiniIcon)
            {
                // Bus speed is the last clock over the last multiplier, e.g. 3600 MHz at 36x gives
                // 100; a nominal 30x then gives 3000 MHz, capped at MaxClock.
                double dBus = iLastClock / dLastMultiplier;
                int iNominalClock = NumberUtil.ToInt(dNominalMultiplier * dBus);
                if (iNominalClock > CacheHub.DefinitionCache.NameDefinition.MaxClock)
                {
                    iNominalClock = CacheHub.DefinitionCache.NameDefinition.MaxClock;
                }

                string sToolTip;
                if (pvClock.MiniIconType == ValueLabelBox.IconKind.Rising)
                {
                    sToolTip = Translation.Translate("CPU_STATUS_TURBO_MODE_ACTIVE") + "\r\n---\r\n" + Translation.Translate("CPU_STATUS_CLOCK_WITH_TURBO_MODE") + ": " + iLastClock + " MHz\r\n" + Translation.Translate("CPU_STATUS_CLOCK_WITHOUT_TURBO_MODE") + ": " + NumberUtil.ToInt(iNominalClock) + " MHz";
                }
                else
                {
                    sToolTip = Translation.Translate("CPU_STATUS_IDLE_STATE_ACTIVE") + "\r\n---\r\n" + Translation.Translate("CPU_STATUS_CLOCK_WITH_IDLE_STATE") + ": " + iLastClock + " MHz\r\n" + Translation.Translate("CPU_STATUS_CLOCK_WITHOUT_IDLE_STATE") + ": " + NumberUtil.ToInt(iNominalClock) + " MHz";
                }
                pvClock.ToolTipText = sToolTip;
            }
            else
            {
                // With no trend icon the tooltip is cleared rather than left stale.
                pvClock.ToolTipText = null;
            }
        }

        private void OnLoadTooltip(object sender, EventArgs e)
        {
            if (pvLoad.ShowMiniIcon && dcCoreLoads != null && dcCoreLoads.Length > 1)
            {
                // First line is the total load, followed by one line per core numbered from 1.
                string sTemp = Translation.Translate("TEXT_CPU_UPPER") + " " + Translation.Translate("TEXT_LOAD") + ": " + CipherTables.Conversions.ToText(dLoad) + "%\r\n-->";
                for (int iXXX = 0; iXXX < dcCoreLoads.Length; iXXX++)
                {
                    sTemp += "\r\n" + Translation.Translate("TEXT_CPU_UPPER") + " " + (iXXX + 1) + " " + Translation.Translate("TEXT_LOAD") + ": " + CipherTables.Conversions.ToText(dcCoreLoads[iXXX]) + "%";
                }
                pvLoad.ToolTipText = sTemp;
            }
            else
            {
                pvLoad.ToolTipText = null;
            }
        }

        private void OnTemperatureTooltip(object sender, EventArgs e)
        {
            if (!pvTemperature.ShowMiniIcon)
            {
                pvTemperature.ToolTipText = null;
                return;
            }

            // Starts as null so a newline goes only between entries, never before the first one.
            string sToolTip = null;
            if (bHasCpuTemperature)
            {
                double dAcpi = dCpuTemperature;
                if (CacheHub.Temperature.Fahrenheit)
                {
                    dAcpi = CipherTables.Units.CelsiusToFahrenheit(dAcpi);
                }
                // Uses pvTemperature.Unit, which InitializeParameters set to °F when Fahrenheit is
                // on, so the unit matches the conversion.
                sToolTip = Translation.Translate("TEXT_ACPI_UPPER") + " " + Translation.Translate("TEXT_CPU_UPPER") + " " + Translation.Translate("TEXT_TEMPERATURE") + ": " + CipherTables.Conversions.ToText(dAcpi) + pvTemperature.Unit;
            }

            if (bHasCoreTemperatures && dcCoreTemperatures != null)
            {
                for (int ITTT = 0; ITTT < dcCoreTemperatures.Length; ITTT++)
                {
                    double fValue = dcCoreTemperatures[ITTT];
                    if (CacheHub.Temperature.Fahrenheit)
                    {
                        fValue = CipherTables.Units.CelsiusToFahrenheit(fValue);
                    }

                    if (sToolTip != null)
                    {
                        sToolTip += "\r\n";
                    }
                    sToolTip += Translation.Translate("TEXT_CORE") + " " + (ITTT + 1) + " " + Translation.Translate("TEXT_TEMPERATURE") + ": " + CipherTables.Conversions.ToText(fValue) + pvTemperature.Unit;
                }
            }

            pvTemperature.ToolTipText = sToolTip;
        }

        protected override void Dispose(bool disposing)
        {
            // Disposes the container of components before the base class releases the controls.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Form Crap
        
        private System.ComponentModel.IContainer components;
        
        private garvetraPictureBox picIcon;
        private System.Windows.Forms.Label lblLine;
        private ValueLabelBox pvVoltage;
        private ValueLabelBox pvMultiplier;
        private ValueLabelBox pvLoad;
        private ValueLabelBox pvClock;
        private garvetraLabel lblTitle;
        private ValueLabelBox pvSpeedControl;
        private ValueLabelBox pvPower;
        private ValueLabelBox pvTemperature;

        /// <summary>
        /// Creates the child controls and sets their fixed layout; lblLine's equal minimum and
        /// maximum size of 230 x 46 is the height ShowLabelLine captures, and the panel's width is
        /// fixed at 480 by equal minimum and maximum width.
        /// </summary>
        private void InitializeComponent()
        {
            pvVoltage = new ValueLabelBox();
            pvMultiplier = new ValueLabelBox();
            pvLoad = new ValueLabelBox();
            pvClock = new ValueLabelBox();
            lblTitle = new TALVALIX.garvetraLabel();
            pvSpeedControl = new TALVALIX.ValueLabelBox();
            pvPower = new TALVALIX.ValueLabelBox();
            pvTemperature = new TALVALIX.ValueLabelBox();
            lblLine = new System.Windows.Forms.Label();
            picIcon = new TALVALIX.garvetraPictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.picIcon)).BeginInit();
            this.SuspendLayout();
            this.pvVoltage.AutoSize = true;
            this.pvVoltage.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.pvVoltage.FixedWidth = 180;
            this.pvVoltage.WidthText = "NHC_PARAMETER_STATUS_VALUE_DISTANCE";
            this.pvVoltage.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold);
            this.pvVoltage.Location = new System.Drawing.Point(54, 98);
            this.pvVoltage.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.pvVoltage.Size = new System.Drawing.Size(91, 13);
            this.pvVoltage.TabIndex = 243;
            this.pvVoltage.TextFormat = "TEXT_VOLTAGE";
            this.pvVoltage.Unit = "V";
            this.pvVoltage.SpaceCount = 1;
            this.pvVoltage.Value = "0";
            this.pvVoltage.ValueColors = new System.Drawing.Color[2] { System.Drawing.Color.CornflowerBlue, System.Drawing.Color.OrangeRed };
            this.pvVoltage.ValueColorsMaxData = 1u;
            this.pvMultiplier.AutoSize = true;
            this.pvMultiplier.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.pvMultiplier.FixedWidth = 180;
            this.pvMultiplier.WidthText = "NHC_PARAMETER_STATUS_VALUE_DISTANCE";
            this.pvMultiplier.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold);
            this.pvMultiplier.Location = new System.Drawing.Point(54, 79);
            this.pvMultiplier.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.pvMultiplier.Size = new System.Drawing.Size(103, 13);
            this.pvMultiplier.TabIndex = 242;
            this.pvMultiplier.TextFormat = "TEXT_MULTIPLIER";
            this.pvMultiplier.Unit = "x";
            this.pvMultiplier.SpaceCount = 1;
            this.pvMultiplier.UnitOnLeft = true;
            this.pvMultiplier.Value = "0";
            this.pvLoad.AutoSize = true;
            this.pvLoad.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.pvLoad.FixedWidth = 180;
            this.pvLoad.WidthText = "NHC_PARAMETER_STATUS_VALUE_DISTANCE";
            this.pvLoad.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold);
            this.pvLoad.Location = new System.Drawing.Point(54, 60);
            this.pvLoad.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.pvLoad.Size = new System.Drawing.Size(75, 13);
            this.pvLoad.TabIndex = 241;
            this.pvLoad.TextFormat = "TEXT_LOAD";
            this.pvLoad.UseDefaultValue = false;
            this.pvLoad.Unit = "%";
            this.pvLoad.Value = "0";
            this.pvLoad.ValueColors = new System.Drawing.Color[4] { System.Drawing.Color.OrangeRed, System.Drawing.Color.HotPink, System.Drawing.Color.DeepSkyBlue, System.Drawing.Color.CornflowerBlue };
            this.pvLoad.ValueColorsCurrentData = 3u;
            this.pvLoad.ValueColorsMaxData = 3u;
            this.pvClock.AutoSize = true;
            this.pvClock.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.pvClock.FixedWidth = 180;
            this.pvClock.WidthText = "NHC_PARAMETER_STATUS_VALUE_DISTANCE";
            this.pvClock.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold);
            this.pvClock.Location = new System.Drawing.Point(54, 41);
            this.pvClock.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.pvClock.MiniIconType = ValueLabelBox.IconKind.Rising;
            this.pvClock.Size = new System.Drawing.Size(95, 13);
            this.pvClock.TabIndex = 240;
            this.pvClock.TextFormat = "TEXT_CLOCK";
            this.pvClock.Unit = "MHz";
            this.pvClock.SpaceCount = 1;
            this.pvClock.Value = "0";
            this.pvClock.ValueColors = new System.Drawing.Color[4] { System.Drawing.Color.OrangeRed, System.Drawing.Color.HotPink, System.Drawing.Color.DeepSkyBlue, System.Drawing.Color.CornflowerBlue };
            this.pvClock.ValueColorsCurrentData = 3u;
            this.pvClock.ValueColorsMaxData = 3u;
            this.lblTitle.AutoSize = true;
            this.lblTitle.Font = new System.Drawing.Font("Verdana", 8.25F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline))));
            this.lblTitle.ForeColor = System.Drawing.Color.CornflowerBlue;
            this.lblTitle.Location = new System.Drawing.Point(54, 2);
            this.lblTitle.Size = new System.Drawing.Size(117, 13);
            this.lblTitle.TabIndex = 248;
            this.lblTitle.TextKey = "PROCESSOR_STATUS";
            this.pvSpeedControl.AutoSize = true;
            this.pvSpeedControl.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.pvSpeedControl.FixedWidth = 180;
            this.pvSpeedControl.WidthText = "NHC_PARAMETER_STATUS_VALUE_DISTANCE";
            this.pvSpeedControl.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold);
            this.pvSpeedControl.Location = new System.Drawing.Point(54, 22);
            this.pvSpeedControl.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.pvSpeedControl.ShowMiniIcon = true;
            this.pvSpeedControl.Size = new System.Drawing.Size(241, 13);
            this.pvSpeedControl.TabIndex = 250;
            this.pvSpeedControl.TextFormat = "PROCESSOR_STATUS_SPEED_CONTROL";
            this.pvSpeedControl.ValueDefault = "PROCESSOR_SPEED_DYNAMIC_SWITCHING";
            this.pvSpeedControl.ValueColors = new System.Drawing.Color[4] { System.Drawing.Color.OrangeRed, System.Drawing.Color.HotPink, System.Drawing.Color.DeepSkyBlue, System.Drawing.Color.CornflowerBlue };
            this.pvSpeedControl.ValueColorsCurrentData = 3u;
            this.pvSpeedControl.ValueColorsMaxData = 3u;
            this.pvPower.AutoSize = true;
            this.pvPower.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.pvPower.FixedWidth = 180;
            this.pvPower.WidthText = "NHC_PARAMETER_STATUS_VALUE_DISTANCE";
            this.pvPower.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold);
            this.pvPower.Location = new System.Drawing.Point(54, 117);
            this.pvPower.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.pvPower.Size = new System.Drawing.Size(86, 13);
            this.pvPower.TabIndex = 251;
            this.pvPower.TextFormat = "TEXT_POWER";
            this.pvPower.Unit = "W";
            this.pvPower.SpaceCount = 1;
            this.pvPower.Value = "0";
            this.pvPower.ValueColors = new System.Drawing.Color[2] { System.Drawing.Color.CornflowerBlue, System.Drawing.Color.OrangeRed };
            this.pvPower.ValueColorsMaxData = 1u;
            this.pvTemperature.AutoSize = true;
            this.pvTemperature.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.pvTemperature.FixedWidth = 180;
            this.pvTemperature.WidthText = "NHC_PARAMETER_STATUS_VALUE_DISTANCE";
            this.pvTemperature.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold);
            this.pvTemperature.Location = new System.Drawing.Point(54, 136);
            this.pvTemperature.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.pvTemperature.Size = new System.Drawing.Size(129, 13);
            this.pvTemperature.TabIndex = 252;
            this.pvTemperature.TextFormat = "TEXT_TEMPERATURE";
            this.pvTemperature.Unit = "°C";
            this.pvTemperature.Value = "0";
            this.pvTemperature.ValueColors = new System.Drawing.Color[2] { System.Drawing.Color.CornflowerBlue, System.Drawing.Color.OrangeRed };
            this.pvTemperature.ValueColorsMaxData = 1u;
            this.lblLine.AutoSize = true;
            this.lblLine.Image = Main_Images.orange_line;
            this.lblLine.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblLine.Location = new System.Drawing.Point(58, 152);
            this.lblLine.MaximumSize = new System.Drawing.Size(230, 46);
            this.lblLine.MinimumSize = new System.Drawing.Size(230, 46);
            this.lblLine.Size = new System.Drawing.Size(230, 46);
            this.lblLine.TabIndex = 244;
            this.picIcon.Image = Status_Images.cpu_status;
            this.picIcon.Location = new System.Drawing.Point(0, 0);
            this.picIcon.Size = new System.Drawing.Size(48, 48);
            this.picIcon.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.picIcon.TabIndex = 239;
            this.picIcon.TabStop = false;
            this.picIcon.ToolTipTextKey = "PROCESSOR_STATUS_CURRENT";
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.Controls.Add(this.pvTemperature);
            this.Controls.Add(this.pvPower);
            this.Controls.Add(this.pvSpeedControl);
            this.Controls.Add(this.lblTitle);
            this.Controls.Add(this.lblLine);
            this.Controls.Add(this.pvVoltage);
            this.Controls.Add(this.pvMultiplier);
            this.Controls.Add(this.pvLoad);
            this.Controls.Add(this.pvClock);
            this.Controls.Add(this.picIcon);
            this.MaximumSize = new System.Drawing.Size(480, 0);
            this.MinimumSize = new System.Drawing.Size(480, 0);
            this.Size = new System.Drawing.Size(480, 198);
            ((System.ComponentModel.ISupportInitialize)(this.picIcon)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion Form Crap
    }
}
