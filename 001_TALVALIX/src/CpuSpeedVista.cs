/*
 * Shows power plans read from a backend sensor-state accessor, lets the user pick one, and binds
 * the chosen plan to two settings panels, one for AC power and one for battery. RefreshPlanList
 * rebuilds the combo box and both panels, and nhcRefresh calls it only when the backend's index or
 * stamp reading changes. Event handlers are detached while the list is rebuilt and reattached
 * afterwards, so filling the controls does not write values back to the backend. A lock state,
 * stored under a flag key, disables both settings panels and shows overlays over them that answer
 * clicks with a message.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using DORBEZO;
namespace TALVALIX
{
	public class CpuSpeedVista : Box
	{
		private System.ComponentModel.IContainer components;
		private garvetraPictureBox iconPicture;
		private garvetraLabel titleLabel;
		private TooltipComboBox planComboBox;
		private System.Windows.Forms.Label separatorLabel;
		private garvetraPictureBox planInfoPicture;
		private CollapsiblePanel onlinePanel;
		private ProcessorSettingsPanel onlineSettings;
		private CollapsiblePanel batteryPanel;
		private ProcessorSettingsPanel batterySettings;
		private TooltipPanel lockButton;
		private TooltipPanel loadDefaultButton;
		private ControlCheckBox changeOnlyCheckBox;
		private TransparentPanel onlineOverlay;
		private TransparentPanel batteryOverlay;
		/// <summary>
		/// Set true only at the end of a successful RefreshPlanList; while false, nhcRefresh and
		/// overlay clicks do nothing and SetLocked always shows the locked look.
		/// </summary>
		private bool isAvailable = false;
		/// <summary>
		/// Last index and stamp seen from the backend, with -1 meaning none yet; nhcRefresh
		/// compares fresh readings against them.
		/// </summary>
		private int lastIndex = -1;
		private long lastStamp = -1L;
		/// <summary>
		/// The stored flag is true when unlocked and defaults to false, so the controls start
		/// locked.
		/// </summary>
		private string unlockSettingKey = "ProcessorSpeedControl";

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
				components.Dispose();
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			titleLabel = new garvetraLabel();
			planComboBox = new TooltipComboBox();
			planInfoPicture = new garvetraPictureBox();
			changeOnlyCheckBox = new ControlCheckBox();
			separatorLabel = new System.Windows.Forms.Label();
			lockButton = new TooltipPanel();
			loadDefaultButton = new TooltipPanel();
			batteryPanel = new CollapsiblePanel();
			batteryOverlay = new TransparentPanel();
			batterySettings = new ProcessorSettingsPanel();
			onlinePanel = new CollapsiblePanel();
			onlineOverlay = new TransparentPanel();
			onlineSettings = new ProcessorSettingsPanel();
			iconPicture = new garvetraPictureBox();
			((System.ComponentModel.ISupportInitialize)(planInfoPicture)).BeginInit();
			batteryPanel.SuspendLayout();
			onlinePanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(iconPicture)).BeginInit();
			this.SuspendLayout();
			titleLabel.AutoSize = true;
			titleLabel.Font = new System.Drawing.Font("Verdana", 8.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
			titleLabel.ForeColor = System.Drawing.Color.CornflowerBlue;
			titleLabel.Location = new System.Drawing.Point(54, 2);
			titleLabel.MaximumSize = new System.Drawing.Size(400, 0);
			titleLabel.Size = new System.Drawing.Size(130, 13);
			titleLabel.TabIndex = 260;
			titleLabel.TextKey = "POWER_PLAN_CONTROL";
			planComboBox.HorizontalOffset = 10;
			planComboBox.VerticalOffset = 2;
			planComboBox.TooltipControl = planInfoPicture;
			planComboBox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
			planComboBox.DropDownListHeight = 497;
			planComboBox.Font = new System.Drawing.Font("Verdana", 8.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
			planComboBox.ForeColor = System.Drawing.Color.CornflowerBlue;
			planComboBox.IntegralHeight = false;
			planComboBox.Location = new System.Drawing.Point(55, 22);
			planComboBox.Size = new System.Drawing.Size(240, 22);
			planComboBox.TabIndex = 263;
			planInfoPicture.Image = CPU_Speed_Images.message2;
			planInfoPicture.Location = new System.Drawing.Point(305, 24);
			planInfoPicture.Size = new System.Drawing.Size(18, 18);
			planInfoPicture.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
			planInfoPicture.TabIndex = 277;
			planInfoPicture.TabStop = false;
			changeOnlyCheckBox.AutoSize = true;
			changeOnlyCheckBox.OffsetX = 3;
			changeOnlyCheckBox.OffsetY = 4;
			changeOnlyCheckBox.AnchorControl = separatorLabel;
			changeOnlyCheckBox.Position = ControlCheckBox.PopupPosition.Below;
			changeOnlyCheckBox.Font = new System.Drawing.Font("Verdana", 8.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
			changeOnlyCheckBox.ForeColor = System.Drawing.Color.CornflowerBlue;
			changeOnlyCheckBox.Location = new System.Drawing.Point(55, 484);
			changeOnlyCheckBox.Size = new System.Drawing.Size(323, 17);
			changeOnlyCheckBox.TabIndex = 291;
			changeOnlyCheckBox.MetaField = "POWER_PLAN_CONTROL_NHC_CHANGE_ONLY";
			changeOnlyCheckBox.UseVisualStyleBackColor = true;
			separatorLabel.AutoSize = true;
			separatorLabel.Image = Main_Images.orange_line;
			separatorLabel.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
			separatorLabel.Location = new System.Drawing.Point(58, 505);
			separatorLabel.MaximumSize = new System.Drawing.Size(230, 46);
			separatorLabel.MinimumSize = new System.Drawing.Size(230, 46);
			separatorLabel.Size = new System.Drawing.Size(230, 46);
			separatorLabel.TabIndex = 276;
			lockButton.BorderColor = System.Drawing.Color.CornflowerBlue;
			lockButton.Cursor = System.Windows.Forms.Cursors.Hand;
			lockButton.FlatBorder = true;
			lockButton.Location = new System.Drawing.Point(22, 58);
			lockButton.HoverBackColor = System.Drawing.Color.Lavender;
			lockButton.Size = new System.Drawing.Size(26, 26);
			lockButton.TabIndex = 288;
			lockButton.RoundedCorners = true;
			lockButton.HoverEnabled = true;
			loadDefaultButton.BorderColor = System.Drawing.Color.CornflowerBlue;
			loadDefaultButton.Cursor = System.Windows.Forms.Cursors.Hand;
			loadDefaultButton.FlatBorder = true;
			loadDefaultButton.Image = CPU_Speed_Images.load_default;
			loadDefaultButton.Location = new System.Drawing.Point(22, 91);
			loadDefaultButton.HoverBackColor = System.Drawing.Color.Lavender;
			loadDefaultButton.Size = new System.Drawing.Size(26, 26);
			loadDefaultButton.TabIndex = 289;
			loadDefaultButton.Tooltips = "CPU_SPEED_VISTA_LOAD_DEFAULT_TOOLTIP";
			loadDefaultButton.RoundedCorners = true;
			loadDefaultButton.HoverEnabled = true;
			batteryPanel.Controls.Add(batteryOverlay);
			batteryPanel.Controls.Add(batterySettings);
			batteryPanel.VerticalOffset = 14;
			batteryPanel.AttachedControl = changeOnlyCheckBox;
			batteryPanel.Side = UserControlExt.AttachSide.Top;
			batteryPanel.ExpandedSize = 202;
			batteryPanel.HeaderColor = System.Drawing.Color.CornflowerBlue;
			batteryPanel.HeaderFont = new System.Drawing.Font("Verdana", 8.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
			batteryPanel.Icon = CPU_Speed_Images.battery_16x16;
			batteryPanel.Location = new System.Drawing.Point(55, 268);
			batteryPanel.SettingsKey = "ProcessorControlBattery";
			batteryPanel.UseSettings = true;
			batteryPanel.Size = new System.Drawing.Size(380, 202);
			batteryPanel.TabIndex = 286;
			batteryPanel.TextResourceKey = "CPU_SPEED_VISTA_CONTROL_BATTERY";
			batteryOverlay.BackColor = System.Drawing.Color.White;
			batteryOverlay.Location = new System.Drawing.Point(300, 33);
			batteryOverlay.Size = new System.Drawing.Size(45, 45);
			batteryOverlay.TabIndex = 292;
			batterySettings.OnAcPower = false;
			batterySettings.AutoSize = true;
			batterySettings.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			batterySettings.Location = new System.Drawing.Point(7, 33);
			batterySettings.Size = new System.Drawing.Size(366, 161);
			batterySettings.TabIndex = 6;
			onlinePanel.BackColor = System.Drawing.Color.MintCream;
			onlinePanel.Controls.Add(onlineOverlay);
			onlinePanel.Controls.Add(onlineSettings);
			onlinePanel.VerticalOffset = 8;
			onlinePanel.AttachedControl = batteryPanel;
			onlinePanel.Side = UserControlExt.AttachSide.Top;
			onlinePanel.ExpandedSize = 202;
			onlinePanel.HeaderColor = System.Drawing.Color.CornflowerBlue;
			onlinePanel.HeaderFont = new System.Drawing.Font("Verdana", 8.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
			onlinePanel.Icon = CPU_Speed_Images.plug_16x16;
			onlinePanel.Location = new System.Drawing.Point(55, 58);
			onlinePanel.SettingsKey = "ProcessorControlOnline";
			onlinePanel.UseSettings = true;
			onlinePanel.Size = new System.Drawing.Size(380, 202);
			onlinePanel.TabIndex = 285;
			onlinePanel.TextResourceKey = "CPU_SPEED_VISTA_CONTROL_ONLINE";
			onlineOverlay.BackColor = System.Drawing.Color.White;
			onlineOverlay.Location = new System.Drawing.Point(300, 33);
			onlineOverlay.Size = new System.Drawing.Size(45, 45);
			onlineOverlay.TabIndex = 7;
			onlineSettings.OnAcPower = true;
			onlineSettings.AutoSize = true;
			onlineSettings.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			onlineSettings.Location = new System.Drawing.Point(7, 33);
			onlineSettings.Size = new System.Drawing.Size(366, 161);
			onlineSettings.TabIndex = 6;
			iconPicture.Image = CPU_Speed_Images.nhc_leopard;
			iconPicture.Location = new System.Drawing.Point(0, 0);
			iconPicture.Size = new System.Drawing.Size(48, 48);
			iconPicture.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
			iconPicture.TabIndex = 259;
			iconPicture.TabStop = false;
			iconPicture.ToolTipTextKey = "POWER_PLAN_CONTROL";
			this.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.AutoSize = true;
			this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.Controls.Add(changeOnlyCheckBox);
			this.Controls.Add(loadDefaultButton);
			this.Controls.Add(lockButton);
			this.Controls.Add(batteryPanel);
			this.Controls.Add(onlinePanel);
			this.Controls.Add(planInfoPicture);
			this.Controls.Add(separatorLabel);
			this.Controls.Add(planComboBox);
			this.Controls.Add(titleLabel);
			this.Controls.Add(iconPicture);
			this.MaximumSize = new System.Drawing.Size(630, 0);
			this.MinimumSize = new System.Drawing.Size(480, 0);
			this.Size = new System.Drawing.Size(480, 551);
			((System.ComponentModel.ISupportInitialize)(planInfoPicture)).EndInit();
			batteryPanel.ResumeLayout(false);
			batteryPanel.PerformLayout();
			onlinePanel.ResumeLayout(false);
			onlinePanel.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(iconPicture)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		public bool IsAvailable
		{
			get
			{
				return isAvailable;
			}
		}
		public CpuSpeedVista()
			: base()
		{
			InitializeComponent();
			// Must follow InitializeComponent because every step uses the designer-created
			// controls.
			InitializeState();
		}
		public override void nhcRefresh()
		{
			if (!isAvailable)
				return;
			int index = -1;
			long stamp = -1L;
			// The reading goes into locals so that a failed read leaves the stored index and stamp
			// untouched.
			if (!Backend.Connection.Accessors.Devices.SensorState.TryGetReading(ref index, ref stamp))
				return;
			if (lastIndex != index || lastStamp != stamp)
			{
				lastStamp = stamp;
				lastIndex = index;
				RefreshPlanList();
			}
		}
		private void InitializeState()
		{
			// RefreshPlanList runs before SetLocked so that isAvailable is already set, since
			// SetLocked treats an unavailable state as locked.
			SetupOverlays();
			SetupResizeHandlers();
			RefreshPlanList();
			SetLocked(!Backend.Connection.Accessors.FlagStore.ReadFlagState(unlockSettingKey, false));
		}
		private void DisableControls()
		{
			// Handlers go first so that disabling and clearing controls fires no change handlers.
			DetachHandlers();
			planComboBox.Enabled = false;
			onlineSettings.Enabled = false;
			batterySettings.Enabled = false;
			lockButton.Enabled = false;
			loadDefaultButton.Enabled = false;
			changeOnlyCheckBox.Enabled = false;
		}
		public void RefreshPlanList()
		{
			// TryGetReading writes lastIndex and lastStamp directly, so the next nhcRefresh sees
			// no change and does not rebuild again.
			if (!Backend.Connection.Accessors.Devices.SensorState.IsAvailable || !Backend.Connection.Accessors.Devices.SensorState.TryGetReading(ref lastIndex, ref lastStamp))
			{
				isAvailable = false;
				DisableControls();
				return;
			}
			var plan = Backend.Connection.Accessors.Devices.SensorState.Reading;
			if (plan == null)
			{
				isAvailable = false;
				DisableControls();
				return;
			}
			// Without this, clearing items and setting SelectedIndex would raise OnPlanSelected
			// and call SetSampleRate, and setting Checked would write IsActiveSensor back.
			DetachHandlers();
			planComboBox.Items.Clear();
			for (var i = 0; i < plan.Plans.Count; ++i)
			{
				planComboBox.Items.Add(plan.Plans[i].Name);
			}
			var selected = plan.ActiveIndex;
			// ActiveIndex is assigned without a range check.
			planComboBox.SelectedIndex = selected;
			changeOnlyCheckBox.Checked = Backend.Connection.Accessors.Devices.SensorState.IsActiveSensor;
			ShowPlan(plan, selected);
			AttachHandlers();
			isAvailable = true;
		}
		private void AttachHandlers()
		{
			lockButton.Click += OnLockButtonClick;
			loadDefaultButton.Click += OnLoadDefaultClick;
			planComboBox.SelectedIndexChanged += OnPlanSelected;
			changeOnlyCheckBox.CheckedChanged += OnChangeOnlyCheckedChanged;
		}
		private void DetachHandlers()
		{
			// Removing a delegate that is not subscribed has no effect in C#, so this runs before
			// every rebuild, even the first.
			lockButton.Click -= OnLockButtonClick;
			loadDefaultButton.Click -= OnLoadDefaultClick;
			planComboBox.SelectedIndexChanged -= OnPlanSelected;
			changeOnlyCheckBox.CheckedChanged -= OnChangeOnlyCheckedChanged;
		}
		private void OnLockButtonClick(object sender, EventArgs e)
		{
			// onlineSettings.Enabled serves as the current unlocked state. Locking happens without
			// a prompt; unlocking asks first, with No as the default button, and goes ahead on any
			// answer except No.
			if (onlineSettings.Enabled || Translation.Messages.ShowWarning("CPU_SPEED_VISTA_UNLOCK_WARNING", Translation.Messages.TextMode.ResourceKey, Translation.ButtonSet.YesNo, Translation.DefaultButton.Button2) != Translation.DialogResult2.No)
			{
				// Passing the current Enabled value flips the state: enabled (unlocked) becomes
				// locked, and disabled becomes unlocked.
				SetLocked(onlineSettings.Enabled);
				// Enabled is read after SetLocked, so the new state is stored; while unavailable,
				// SetLocked keeps the controls disabled and false is stored.
				Backend.Connection.Accessors.FlagStore.WriteFlagState(unlockSettingKey, onlineSettings.Enabled);
			}
		}
		private void SetLocked(bool locked)
		{
			if (locked || !isAvailable)
			{
				onlineSettings.Enabled = false;
				batterySettings.Enabled = false;
				lockButton.Image = CPU_Speed_Images.lock_close;
				lockButton.Tooltips = "CPU_SPEED_VISTA_UNLOCK_CONTROLS";
				onlinePanel.BackColor = System.Drawing.Color.MintCream;
				batteryPanel.BackColor = System.Drawing.Color.MintCream;
				onlinePanel.MouseOverBackColor = System.Drawing.Color.MintCream;
				batteryPanel.MouseOverBackColor = System.Drawing.Color.MintCream;
				onlinePanel.HeaderColor = System.Drawing.Color.DarkTurquoise;
				batteryPanel.HeaderColor = System.Drawing.Color.DarkTurquoise;
				onlineOverlay.Visible = true;
				batteryOverlay.Visible = true;
				return;
			}
			onlineSettings.Enabled = true;
			batterySettings.Enabled = true;
			lockButton.Image = CPU_Speed_Images.lock_open;
			lockButton.Tooltips = "CPU_SPEED_VISTA_LOCK_CONTROLS";
			onlinePanel.BackColor = System.Drawing.Color.White;
			batteryPanel.BackColor = System.Drawing.Color.White;
			onlinePanel.MouseOverBackColor = System.Drawing.Color.GhostWhite;
			batteryPanel.MouseOverBackColor = System.Drawing.Color.GhostWhite;
			onlinePanel.HeaderColor = System.Drawing.Color.CornflowerBlue;
			batteryPanel.HeaderColor = System.Drawing.Color.CornflowerBlue;
			onlineOverlay.Visible = false;
			batteryOverlay.Visible = false;
		}
		private void OnLoadDefaultClick(object sender, EventArgs e)
		{
			var id = Translation.Messages.ShowWarning("CPU_SPEED_VISTA_LOAD_DEFAULT_QUESTION", Translation.Messages.TextMode.ResourceKey, Translation.ButtonSet.YesNo, Translation.DefaultButton.Button2);
			if (id != Translation.DialogResult2.Yes)
				return;
			Backend.Connection.Accessors.Devices.SensorState.Calibrate();
			RefreshPlanList();
		}
		private void OnPlanSelected(object sender, EventArgs e)
		{
			int index = planComboBox.SelectedIndex;
			// Only the index is recorded, so nhcRefresh does not take the user's own selection for
			// an outside change.
			lastIndex = index;
			// The combo index is passed to the backend, and Reading is fetched again afterwards so
			// the panels show the updated plan.
			Backend.Connection.Accessors.Devices.SensorState.SetSampleRate(index);
			var plan = Backend.Connection.Accessors.Devices.SensorState.Reading;
			ShowPlan(plan, index);
		}
		private void UpdatePlanTooltip(DORBEZO.PowerDefinitions.PowerPlanSet plan, int index)
		{
			// Ignores a null plan and out-of-range indexes, including -1 when nothing is selected.
			if (plan == null || index < 0 || plan.Plans.Count <= index)
				return;
			planInfoPicture.ToolTipText = plan.Plans[index].Description;
		}
		private void OnChangeOnlyCheckedChanged(object sender, EventArgs e)
		{
			Backend.Connection.Accessors.Devices.SensorState.IsActiveSensor = changeOnlyCheckBox.Checked;
		}
		private void ShowPlan(DORBEZO.PowerDefinitions.PowerPlanSet plan, int index)
		{
			UpdatePlanTooltip(plan, index);
			onlineSettings.BindSettings(plan);
			batterySettings.BindSettings(plan);
		}
		private void SetupResizeHandlers()
		{
			onlineSettings.Resize += OnOnlineSettingsResize;
			batterySettings.Resize += OnBatterySettingsResize;
			// Called once with null arguments to size the panels at startup; neither handler uses
			// its arguments.
			OnOnlineSettingsResize(null, null);
			OnBatterySettingsResize(null, null);
		}
		private void OnOnlineSettingsResize(object sender, EventArgs e)
		{
			// Width is the inner width plus the Left margin on both sides; with the designer
			// values 366 + 7 * 2 = 380, which matches the panel width.
			int width = onlineSettings.Width + onlineSettings.Left * 2;
			// Height adds the header height and the same doubled margin, e.g. header + 161 + 14.
			int height = onlinePanel.HeaderHeight + onlineSettings.Height + onlineSettings.Left * 2;
			if (onlinePanel.Width != width || onlinePanel.ExpandedSize != height)
			{
				onlinePanel.Width = width;
				onlinePanel.ExpandedSize = height;
				onlinePanel.Invalidate();
			}
			// Keeps the overlay as tall as the settings it covers when they grow or shrink.
			if (onlineOverlay.Height != onlineSettings.Height)
				onlineOverlay.Height = onlineSettings.Height;
		}
		private void OnBatterySettingsResize(object sender, EventArgs e)
		{
			int width = batterySettings.Width + batterySettings.Left * 2;
			int height = batteryPanel.HeaderHeight + batterySettings.Height + batterySettings.Left * 2;
			if (batteryPanel.Width != width || batteryPanel.ExpandedSize != height)
			{
				batteryPanel.Width = width;
				batteryPanel.ExpandedSize = height;
				batteryPanel.Invalidate();
			}
			if (batteryOverlay.Height != batterySettings.Height)
				batteryOverlay.Height = batterySettings.Height;
		}
		private void SetupOverlays()
		{
			// Each overlay takes the exact bounds of its settings panel so that it covers them
			// fully while locked.
			onlineOverlay.Size = onlineSettings.Size;
			batteryOverlay.Size = batterySettings.Size;
			onlineOverlay.Location = onlineSettings.Location;
			batteryOverlay.Location = batterySettings.Location;
			onlineOverlay.Click += OnOnlineOverlayClick;
			// The battery overlay goes straight to OnOverlayClick, while the online overlay goes
			// through a wrapper that passes null arguments.
			batteryOverlay.Click += OnOverlayClick;
		}
		private void OnOnlineOverlayClick(object sender, EventArgs e)
		{
			OnOverlayClick(null, null);
		}
		private void OnOverlayClick(object sender, EventArgs e)
		{
			// No message is shown while unavailable, even though SetLocked keeps the overlays
			// visible in that state.
			if (!isAvailable)
				return;
			Translation.Messages.ShowInfo("CPU_SPEED_VISTA_CONTROLS_LOCKED", Translation.Messages.TextMode.ResourceKey);
		}
	}
}
