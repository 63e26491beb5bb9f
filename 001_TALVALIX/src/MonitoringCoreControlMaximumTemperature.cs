/*
 * A Box panel of seven checkboxes, each tied to one entry of a shared MONITORING object's
 * MonitorItems, matched by a style_data_ids code. The constructor binds every checkbox to its item
 * through DataRelatedControlCheckedToParameter, then stores in FreeDisable whether the page has
 * anything to show. Items marked NotAvailable are disabled in restricted mode and hidden
 * otherwise; outside restricted mode the visible boxes are restacked. Toggling a box writes
 * Enabled or Disabled back to its item, pushes that item through LayoutState.SetLayout and calls
 * SyncMonitoringState.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DORBEZO;

namespace TALVALIX
{
    /// <summary>
    /// Processor monitoring selection control.
    /// </summary>
    
    public partial class MonitoringCoreControlMaximumTemperature : Box
    {
        private IContainer components;

        private garvetraLabel insSUB_TITLE;

        private garvetraPictureBox insIMAGE;

        private Label insLINE;

        private ControlCheckBox insPROCESSOR_CLOCK;

        private ControlCheckBox insPROCESSOR_LOAD;

        private ControlCheckBox insPROCESSOR_VOLTAGE;

        private ControlCheckBox insPROCESSOR_POWER;

        private ControlCheckBox insPROCESSOR_CORE_TEMPERATURE;

        private ControlCheckBox insPROCESSOR_ACPI_TEMPERATURE;

        private ControlCheckBox insPROCESSOR_MULTIPLIER;

        private const int DORBEZO_SIZE_NONE = -1;

        /// <summary>
        /// Full height of the line label, captured on the first ShowLabelLine set;
        /// DORBEZO_SIZE_NONE means it has not been captured yet.
        /// </summary>
        private int insLINE_SIZE_Y;

        /// <summary>
        /// The constructor's restricted flag: unavailable items are disabled rather than hidden,
        /// and the page is always shown without restacking.
        /// </summary>
        private bool insExtendedMenu;

        private MONITORING insCOMMON_STATUS;

        private bool ins_FreeDisable;

        public override bool ShowLabelLine
        {
            get
            {
                return this.insLINE.Visible;
            }
            set
            {
                // The height is cached only once, so later toggles always scale from the original
                // height and not from an already halved one.
                if (this.insLINE_SIZE_Y == DORBEZO_SIZE_NONE)
                {
                    this.insLINE_SIZE_Y = this.insLINE.MinimumSize.Height;
                }

                Size minimum;
                if (value)
                {
                    minimum = new Size(this.insLINE.MinimumSize.Width, this.insLINE_SIZE_Y);
                }
                else
                {
                    Size insLINE_MINIMUM_SIZE = this.insLINE.MinimumSize;
                    // Hiding pins the label to half the cached height, e.g. 230×46 from the
                    // designer becomes 230×23, and showing restores 230×46.
                    minimum = new Size(insLINE_MINIMUM_SIZE.Width, this.insLINE_SIZE_Y / 2);
                }
                this.insLINE.MinimumSize = minimum;
                this.insLINE.MaximumSize = minimum;
                this.insLINE.Visible = value;
            }
        }

        /// <summary>
        /// Returning false keeps the designer from writing this property into generated code.
        /// </summary>
        public override bool ShouldSerializeShowLabelLine()
        {
            return false;
        }

        public bool FreeDisable
        {
            get
            {
                return this.ins_FreeDisable;
            }
        }

        public MonitoringCoreControlMaximumTemperature(MONITORING status_monitoring, bool restricted)
        {
            // Must be reset before InitializeComponent, so the first ShowLabelLine set captures
            // the designer height.
            this.insLINE_SIZE_Y = DORBEZO_SIZE_NONE;
            this.InitializeComponent();

            // The status object is stored before ApplyFALSECONTROLParameters, which reads
            // MonitorItems through it.
            this.insCOMMON_STATUS = status_monitoring;
            this.insExtendedMenu = restricted;

            this.SuspendLayout();

            // Returns `TRUE` when the page has something to show; a
            // restricted page is always shown.
            
            this.ins_FreeDisable = ApplyFALSECONTROLParameters();

            this.ResumeLayout(false);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        private bool ApplyFALSECONTROLParameters()
        {
            // Counts checkboxes whose item exists and is not NotAvailable.
            int value_checks = 0;

            DataRelatedControlCheckedToParameter(this.insPROCESSOR_CLOCK, Definitions.style_data_ids.CPU_CLOCK, ref value_checks);
            DataRelatedControlCheckedToParameter(this.insPROCESSOR_LOAD, Definitions.style_data_ids.CPU_USAGE_PERCENTAGE, ref value_checks);
            DataRelatedControlCheckedToParameter(this.insPROCESSOR_MULTIPLIER, Definitions.style_data_ids.CPU_CLOCK_MULTIPLIER, ref value_checks);
            DataRelatedControlCheckedToParameter(this.insPROCESSOR_VOLTAGE, Definitions.style_data_ids.CPU_VOLTAGE, ref value_checks);
            DataRelatedControlCheckedToParameter(this.insPROCESSOR_POWER, Definitions.style_data_ids.CPU_POWER, ref value_checks);
            DataRelatedControlCheckedToParameter(this.insPROCESSOR_CORE_TEMPERATURE, Definitions.style_data_ids.CPU_CORE_TEMPERATURE, ref value_checks);
            DataRelatedControlCheckedToParameter(this.insPROCESSOR_ACPI_TEMPERATURE, Definitions.style_data_ids.ACPI_TEMPERATURE, ref value_checks);

            // Restricted mode returns true even when every item is missing or unavailable.
            if (this.insExtendedMenu)
            {
                return true;
            }

            // Nothing to show: the method returns false and skips restacking.
            if (value_checks == 0)
            {
                return false;
            }

            ControlStacker insSTACKER = new ControlStacker(
                this.insPROCESSOR_CLOCK,
                this.insPROCESSOR_LOAD,
                this.insPROCESSOR_ACPI_TEMPERATURE,
                this.insLINE
            );

            // Boxes are added in the same top-to-bottom order as their designer positions (y 22 to
            // 136) before ArrangeControls runs.
            insSTACKER.AddIfVisible(this.insPROCESSOR_CLOCK);
            insSTACKER.AddIfVisible(this.insPROCESSOR_LOAD);
            insSTACKER.AddIfVisible(this.insPROCESSOR_MULTIPLIER);
            insSTACKER.AddIfVisible(this.insPROCESSOR_VOLTAGE);
            insSTACKER.AddIfVisible(this.insPROCESSOR_POWER);
            insSTACKER.AddIfVisible(this.insPROCESSOR_CORE_TEMPERATURE);
            insSTACKER.AddIfVisible(this.insPROCESSOR_ACPI_TEMPERATURE);
            insSTACKER.ArrangeControls();

            return true;
        }

        /// <summary>
        /// Linear search by code; the first matching item wins. If no item matches, the control
        /// keeps its designer state with no Tag and no handler, and is not counted.
        /// </summary>
        private void DataRelatedControlCheckedToParameter(ControlCheckBox control, Definitions.style_data_ids code, ref int value_checks)
        {
            int insNOTIFY_INDEX = 0;
            while (insNOTIFY_INDEX < this.insCOMMON_STATUS.MonitorItems.Count)
            {
                if (this.insCOMMON_STATUS.MonitorItems[insNOTIFY_INDEX].code == code)
                {
                    break;
                }
                insNOTIFY_INDEX += 1;
            }

            if (insNOTIFY_INDEX >= this.insCOMMON_STATUS.MonitorItems.Count)
            {
                return;
            }

            // Unavailable items get no Tag and no handler, so they never write state back.
            if (this.insCOMMON_STATUS.MonitorItems[insNOTIFY_INDEX].State == Monitoring.ItemState.NotAvailable)
            {
                if (this.insExtendedMenu)
                {
                    control.Enabled = false;
                }
                else
                {
                    control.Visible = false;
                }
                return;
            }

            value_checks += 1;

            // The Tag holds the index into MonitorItems that the handler uses later; it is valid
            // only while that list keeps its order.
            control.Tag = insNOTIFY_INDEX;
            control.Checked = this.insCOMMON_STATUS.MonitorItems[insNOTIFY_INDEX].State == Monitoring.ItemState.Enabled;
            // The handler is attached after Checked is set, so the initial assignment does not
            // write state back or call SetLayout.
            control.CheckedChanged += this.OnRelatedControlWasCheckedChanged;
        }

        private void OnRelatedControlWasCheckedChanged(object sender, EventArgs e)
        {
            ControlCheckBox insSENDER_RB = (ControlCheckBox)sender;

            // Ignores boxes that were never bound to an item.
            if (insSENDER_RB.Tag == null)
            {
                return;
            }

            int insID_LOADED = (int) insSENDER_RB.Tag;
            if (insSENDER_RB.Checked)
            {
                this.insCOMMON_STATUS.MonitorItems[insID_LOADED].State = Monitoring.ItemState.Enabled;
            }
            else
            {
                this.insCOMMON_STATUS.MonitorItems[insID_LOADED].State = Monitoring.ItemState.Disabled;
            }

            // The item's state is updated first, so SetLayout and SyncMonitoringState see the new
            // value.
            Backend.Connection.Accessors.LayoutState.SetLayout(this.insCOMMON_STATUS.MonitorItems[insID_LOADED], true, true);
            this.insCOMMON_STATUS.SyncMonitoringState();
        }
    }
}
