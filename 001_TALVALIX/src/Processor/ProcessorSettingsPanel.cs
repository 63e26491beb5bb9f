using System;
using System.Drawing;
using System.Windows.Forms;
using DORBEZO;

namespace TALVALIX
{
    /// <summary>The active power plan's processor settings on AC power or on battery (Windows Vista and 7).</summary>
    public class ProcessorSettingsPanel : UserControlExt
    {
        private garvetraLabel minimumLabel;
        private garvetraLabel maximumLabel;
        private garvetraLabel coolingLabel;
        private NumericUpDown minimumState;
        private NumericUpDown maximumState;
        private ComboBox coolingPolicy;
        private bool binding;

        /// <summary>Shows the settings on AC power (else on battery).</summary>
        public bool OnAcPower { get; set; }

        public ProcessorSettingsPanel()
        {
            InitializeComponent();
            coolingPolicy.Items.Add(Translation.Translate("CPU_SPEED_VISTA_COOLING_ACTIVE"));
            coolingPolicy.Items.Add(Translation.Translate("CPU_SPEED_VISTA_COOLING_PASSIVE"));
            minimumState.ValueChanged += OnMinimumChanged;
            maximumState.ValueChanged += OnMaximumChanged;
            coolingPolicy.SelectedIndexChanged += OnSettingChanged;
        }

        /// <summary>Shows the active plan's settings.</summary>
        public void BindSettings(PowerDefinitions.PowerPlanSet plans)
        {
            if (plans == null || plans.ActiveIndex < 0 || plans.ActiveIndex >= plans.Plans.Count)
                return;
            PowerDefinitions.PowerPlanSet.PowerPlan plan = plans.Plans[plans.ActiveIndex];
            PowerDefinitions.PowerPlanSet.ProcessorSettings settings = OnAcPower ? plan.Online : plan.Battery;
            binding = true;
            minimumState.Value = Math.Max(0, Math.Min(100, settings.MinimumState));
            maximumState.Value = Math.Max(0, Math.Min(100, settings.MaximumState));
            coolingPolicy.SelectedIndex = settings.PassiveCooling ? 1 : 0;
            binding = false;
        }

        public void LoadSettings(CPU_Speed page)
        {
            BindSettings(page.PowerProfiles);
        }

        private void OnMinimumChanged(object sender, EventArgs e)
        {
            if (!binding && maximumState.Value < minimumState.Value)
                maximumState.Value = minimumState.Value;
            OnSettingChanged(sender, e);
        }

        private void OnMaximumChanged(object sender, EventArgs e)
        {
            if (!binding && minimumState.Value > maximumState.Value)
                minimumState.Value = maximumState.Value;
            OnSettingChanged(sender, e);
        }

        private void OnSettingChanged(object sender, EventArgs e)
        {
            if (binding)
                return;
            Backend.Connection.Accessors.Devices.PowerState.SetProcessorSettings(OnAcPower, (int)minimumState.Value, (int)maximumState.Value, coolingPolicy.SelectedIndex == 1);
        }

        private void InitializeComponent()
        {
            minimumLabel = new garvetraLabel();
            maximumLabel = new garvetraLabel();
            coolingLabel = new garvetraLabel();
            minimumState = new NumericUpDown();
            maximumState = new NumericUpDown();
            coolingPolicy = new ComboBox();
            ((System.ComponentModel.ISupportInitialize)minimumState).BeginInit();
            ((System.ComponentModel.ISupportInitialize)maximumState).BeginInit();
            SuspendLayout();
            Font labelFont = new Font("Verdana", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            Font valueFont = new Font("Verdana", 8.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
            minimumLabel.AutoSize = true;
            minimumLabel.Font = labelFont;
            minimumLabel.ForeColor = Color.MediumSeaGreen;
            minimumLabel.Location = new Point(3, 8);
            minimumLabel.TextKey = "CPU_SPEED_VISTA_MINIMUM_STATE";
            minimumState.Font = valueFont;
            minimumState.ForeColor = Color.CornflowerBlue;
            minimumState.Location = new Point(250, 4);
            minimumState.Size = new Size(60, 21);
            minimumState.TabIndex = 0;
            maximumLabel.AutoSize = true;
            maximumLabel.Font = labelFont;
            maximumLabel.ForeColor = Color.MediumSeaGreen;
            maximumLabel.Location = new Point(3, 40);
            maximumLabel.TextKey = "CPU_SPEED_VISTA_MAXIMUM_STATE";
            maximumState.Font = valueFont;
            maximumState.ForeColor = Color.CornflowerBlue;
            maximumState.Location = new Point(250, 36);
            maximumState.Size = new Size(60, 21);
            maximumState.TabIndex = 1;
            coolingLabel.AutoSize = true;
            coolingLabel.Font = labelFont;
            coolingLabel.ForeColor = Color.MediumSeaGreen;
            coolingLabel.Location = new Point(3, 72);
            coolingLabel.TextKey = "CPU_SPEED_VISTA_COOLING_POLICY";
            coolingPolicy.DropDownStyle = ComboBoxStyle.DropDownList;
            coolingPolicy.Font = valueFont;
            coolingPolicy.ForeColor = Color.CornflowerBlue;
            coolingPolicy.Location = new Point(250, 68);
            coolingPolicy.Size = new Size(110, 21);
            coolingPolicy.TabIndex = 2;
            AutoScaleDimensions = new SizeF(6f, 13f);
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = Color.White;
            Controls.Add(minimumLabel);
            Controls.Add(minimumState);
            Controls.Add(maximumLabel);
            Controls.Add(maximumState);
            Controls.Add(coolingLabel);
            Controls.Add(coolingPolicy);
            Size = new Size(366, 96);
            ((System.ComponentModel.ISupportInitialize)minimumState).EndInit();
            ((System.ComponentModel.ISupportInitialize)maximumState).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
