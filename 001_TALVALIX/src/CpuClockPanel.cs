/*
 * Shows the CPU clock in MHz and lets the user pick how the backend computes it. The mode list is
 * chosen once, at construction, from the backend's ClockSettings.Transform: three choices when
 * that mode uses a multiplier, two when it is one of the no-multiplier modes. Whenever the
 * selection changes it is mapped back to a Transform value. nhcRefresh polls
 * ClockSettings.TryGetVector and rewrites the value label only when the reported clock differs
 * from the last one shown. The controls must exist before the mode list is filled, and the change
 * handler is wired only after that.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using DORBEZO;

namespace TALVALIX
{
	public class CpuClockPanel : Box
	{
		#region TALVALIX_MEMBERS

		#region Properties

		/// <summary>
		/// Checks if instance is visible
		/// </summary>
		public bool nhcInstanceIsVisible
		{
			get { return this.nhcInstanceVisible; }
		}

		#endregion


		#region Private Members

		/// <summary>
		/// Is InstanceVisible
		/// </summary>
		private bool nhcInstanceVisible;

		/// <summary>
		/// Can the multiplier mode be chosen?
		/// </summary>
		private bool nhcMultiplierModeAvailable;

		/// <summary>
		/// Is already refreshing?
		/// </summary>
		private bool nhcInstanceRefreshing;

		/// <summary>
		/// Last shown CPU clock
		/// </summary>
		private int nhcOldCPUClock;

		/// <summary>
		/// The components.
		/// </summary>
		private System.ComponentModel.IContainer nhcComponents;

		/// <summary>
		/// The CPU clock picture.
		/// </summary>
		private garvetraPictureBox nhcPictureCPUClock;

		/// <summary>
		/// The CPU clock title label.
		/// </summary>
		private garvetraLabel nhcLabelCPUClockTitle;

		/// <summary>
		/// The separator line.
		/// </summary>
		private System.Windows.Forms.Label nhcLabelLine;

		/// <summary>
		/// The CPU clock value label.
		/// </summary>
		private garvetraLabel nhcLabelCPUClockValue;

		/// <summary>
		/// The CPU clock calculation mode selector.
		/// </summary>
		private LinkComboBox nhcLabelCPUClockMode;

		#endregion


		#region Methods

		#region Constructor

		public CpuClockPanel() : base()
		{
			// nhcInitializeComponents must run first because nhcInitializeVisualElements writes
			// Items and SelectedIndex on the combo it creates. Attaching ValueChanged afterwards
			// keeps that initial selection from reaching this class's handler and being written
			// back to the backend.
			nhcInitializeComponents();
			this.SuspendLayout();
			nhcInitializeVisualElements();
			this.ResumeLayout();
			nhcInitializeExtendedElements();
			// Set last, so nhcRefresh does nothing until construction has finished.
			this.nhcInstanceVisible = true;
		}

		#endregion

		#region Initializer Methods

		/// <summary>
		/// Initializes visual elements
		/// </summary>
		private void nhcInitializeVisualElements()
		{
			// Read once: nhcMultiplierModeAvailable and the item list stay as chosen here for the
			// life of the panel, even if Transform changes later.
			Enumerations.CpuClockMode nhcMode = Backend.Connection.Accessors.ClockSettings.Transform;

			// Only the two NoMultiplier modes select the two-item list; every other value gets the
			// three-item list.
			if (nhcMode == Enumerations.CpuClockMode.PerformanceCounterNoMultiplier ||
				nhcMode == Enumerations.CpuClockMode.StallFunctionNoMultiplier)
			{
				this.nhcMultiplierModeAvailable = false;
				this.nhcLabelCPUClockMode.Items = new string[]
												{
													"CPU_CLOCK_CALCULATION_PERFORMANCE_COUNTER_RECOMMENDED",
													"CPU_CLOCK_CALCULATION_STALL_FUNCTION"
												};
			}
			else
			{
				this.nhcMultiplierModeAvailable = true;
				this.nhcLabelCPUClockMode.Items = new string[]
																{
																	"CPU_CLOCK_CALCULATION_MULTIPLIER_RECOMMENDED",
																	"CPU_CLOCK_CALCULATION_PERFORMANCE_COUNTER",
																	"CPU_CLOCK_CALCULATION_STALL_FUNCTION"
																};
			}

			// The index follows the item order above. For example, StallFunctionNoMultiplier gives
			// the two-item list and index 1, while StallFunction gives the three-item list and
			// index 2. A mode matching no case leaves SelectedIndex as the combo had it.
			switch (nhcMode)
			{
				case Enumerations.CpuClockMode.Multiplier:
				{
					this.nhcLabelCPUClockMode.SelectedIndex = 0;
					break;
				}
				case Enumerations.CpuClockMode.PerformanceCounter:
				{
					this.nhcLabelCPUClockMode.SelectedIndex = 1;
					break;
				}
				case Enumerations.CpuClockMode.StallFunction:
				{
					this.nhcLabelCPUClockMode.SelectedIndex = 2;
					break;
				}
				case Enumerations.CpuClockMode.PerformanceCounterNoMultiplier:
				{
					this.nhcLabelCPUClockMode.SelectedIndex = 0;
					break;
				}
				case Enumerations.CpuClockMode.StallFunctionNoMultiplier:
				{
					this.nhcLabelCPUClockMode.SelectedIndex = 1;
					break;
				}
			}
		}

		/// <summary>
		/// Initializes events
		/// </summary>
		private void nhcInitializeExtendedElements()
		{
			this.nhcLabelCPUClockMode.ValueChanged += this.nhcLabelCPUClockMode_NHCResourceKeyArrayChanged;
		}

		/// <summary>
		/// Reverses the mapping in nhcInitializeVisualElements, picking the table by the same
		/// nhcMultiplierModeAvailable flag; each selection change writes the new mode straight to
		/// ClockSettings.Transform.
		/// </summary>
		private void nhcLabelCPUClockMode_NHCResourceKeyArrayChanged(object sender, EventArgs e)
		{
			if (nhcMultiplierModeAvailable)
			{
				switch (this.nhcLabelCPUClockMode.SelectedIndex)
				{
					case 0:
					{
						Backend.Connection.Accessors.ClockSettings.Transform =
							Enumerations.CpuClockMode.Multiplier;
						break;
					}
					case 1:
					{
						Backend.Connection.Accessors.ClockSettings.Transform =
							Enumerations.CpuClockMode.PerformanceCounter;
						break;
					}
					// Index 2, or any index other than 0 and 1, falls back to StallFunction.
					default:
					{
						Backend.Connection.Accessors.ClockSettings.Transform =
							Enumerations.CpuClockMode.StallFunction;
						break;
					}
				}
			}
			else
			{
				switch (this.nhcLabelCPUClockMode.SelectedIndex)
				{
					case 0:
					{
						Backend.Connection.Accessors.ClockSettings.Transform =
							Enumerations.CpuClockMode.PerformanceCounterNoMultiplier;
						break;
					}
					// Any index but 0 maps to StallFunctionNoMultiplier, which in this two-item
					// list means index 1.
					default:
					{
						Backend.Connection.Accessors.ClockSettings.Transform =
							Enumerations.CpuClockMode.StallFunctionNoMultiplier;
						break;
					}
				}
			}
		}

		#endregion

		#region Worker Methods

		public override void nhcRefresh()
		{
			if (this.nhcInstanceVisible)
			{
				// Prevents a nested refresh while nhcUpdateCPUClock runs; the flag is cleared once
				// it returns.
				if (this.nhcInstanceRefreshing) return;

				this.nhcInstanceRefreshing = true;

				nhcUpdateCPUClock();

				this.nhcInstanceRefreshing = false;
			}
		}

		private void nhcUpdateCPUClock()
		{
			// TryGetVector fills four values by reference, but only the clock is shown; the
			// multiplier and the two averages are discarded.
			double nhcMultiplier = 0, nhcTscAverage = 0, nhcAverage = 0;
			int mCpuClockTmp = 0;

			Backend.Connection.Accessors.ClockSettings.TryGetVector(ref mCpuClockTmp, ref nhcMultiplier, ref nhcTscAverage,
																ref nhcAverage);

			// nhcOldCPUClock starts at 0, so a reported clock of 0 never replaces the initial
			// placeholder. Example: a reading of 3600 after 0 shows "->  3600MHz" and is stored,
			// and a second 3600 changes nothing.
			if (nhcOldCPUClock != mCpuClockTmp)
			{
				nhcOldCPUClock = mCpuClockTmp;
				this.nhcLabelCPUClockValue.Text = string.Concat("->  ", mCpuClockTmp, "MHz");
			}
		}

		#endregion

		#region Component Designer Methods

		/// <summary>
		/// Creates and lays out the child controls.
		/// </summary>
		private void nhcInitializeComponents()
		{
			this.nhcLabelCPUClockTitle = new garvetraLabel();
			this.nhcLabelCPUClockValue = new garvetraLabel();
			this.nhcLabelCPUClockMode = new LinkComboBox();
			this.nhcLabelLine = new System.Windows.Forms.Label();
			this.nhcPictureCPUClock = new garvetraPictureBox();
			((System.ComponentModel.ISupportInitialize)(this.nhcPictureCPUClock)).BeginInit();
			this.SuspendLayout();
			// 
			// nhcLabelCPUClockTitle
			// 
			this.nhcLabelCPUClockTitle.AutoSize = true;
			this.nhcLabelCPUClockTitle.OffsetX = 2;
			this.nhcLabelCPUClockTitle.AnchorControl = this.nhcLabelCPUClockValue;
			this.nhcLabelCPUClockTitle.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.nhcLabelCPUClockTitle.ForeColor = System.Drawing.Color.CornflowerBlue;
			this.nhcLabelCPUClockTitle.Location = new System.Drawing.Point(54, 2);
			this.nhcLabelCPUClockTitle.MaximumSize = new System.Drawing.Size(400, 0);
			this.nhcLabelCPUClockTitle.Size = new System.Drawing.Size(185, 13);
			this.nhcLabelCPUClockTitle.TabIndex = 260;
			this.nhcLabelCPUClockTitle.TextKey = "CPU_CLOCK_CALCULATION";
			// 
			// nhcLabelCPUClockValue
			// 
			this.nhcLabelCPUClockValue.AutoSize = true;
			this.nhcLabelCPUClockValue.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.nhcLabelCPUClockValue.ForeColor = System.Drawing.Color.MediumSeaGreen;
			this.nhcLabelCPUClockValue.Location = new System.Drawing.Point(241, 2);
			this.nhcLabelCPUClockValue.Size = new System.Drawing.Size(27, 13);
			this.nhcLabelCPUClockValue.TabIndex = 271;
			// The placeholder stays until nhcUpdateCPUClock first sees a nonzero clock.
			this.nhcLabelCPUClockValue.Text = ". . .";
			// 
			// nhcLabelCPUClockMode
			// 
			this.nhcLabelCPUClockMode.AutoSize = true;
			this.nhcLabelCPUClockMode.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.nhcLabelCPUClockMode.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.nhcLabelCPUClockMode.Location = new System.Drawing.Point(54, 19);
			this.nhcLabelCPUClockMode.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
			this.nhcLabelCPUClockMode.Size = new System.Drawing.Size(144, 20);
			this.nhcLabelCPUClockMode.TabIndex = 272;
			this.nhcLabelCPUClockMode.TextKey = "CPU_CLOCK_CALCULATION_WITH";
			// 
			// nhcLabelLine
			// 
			this.nhcLabelLine.AutoSize = true;
			this.nhcLabelLine.Image = Main_Images.orange_line;
			this.nhcLabelLine.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.nhcLabelLine.Location = new System.Drawing.Point(58, 42);
			this.nhcLabelLine.MaximumSize = new System.Drawing.Size(230, 46);
			// Equal minimum, maximum and actual size keep the separator at exactly 230 by 46
			// despite AutoSize.
			this.nhcLabelLine.MinimumSize = new System.Drawing.Size(230, 46);
			this.nhcLabelLine.Size = new System.Drawing.Size(230, 46);
			this.nhcLabelLine.TabIndex = 270;
			// 
			// nhcPictureCPUClock
			// 
			this.nhcPictureCPUClock.Image = CPU_Control_Images.cpu_clock;
			this.nhcPictureCPUClock.Location = new System.Drawing.Point(0, 0);
			this.nhcPictureCPUClock.Size = new System.Drawing.Size(48, 48);
			this.nhcPictureCPUClock.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
			this.nhcPictureCPUClock.TabIndex = 226;
			this.nhcPictureCPUClock.TabStop = false;
			this.nhcPictureCPUClock.ToolTipTextKey = "CPU_CLOCK_CALCULATION";
			// 
			// CpuClockPanel
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.AutoSize = true;
			this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.Controls.Add(this.nhcLabelCPUClockMode);
			this.Controls.Add(this.nhcLabelCPUClockValue);
			this.Controls.Add(this.nhcLabelLine);
			this.Controls.Add(this.nhcLabelCPUClockTitle);
			this.Controls.Add(this.nhcPictureCPUClock);
			// Width is fixed at 630. A maximum height of 0 means no height limit in WinForms, so
			// with GrowAndShrink the height follows the children, starting at 88.
			this.MaximumSize = new System.Drawing.Size(630, 0);
			this.MinimumSize = new System.Drawing.Size(630, 0);
			this.Size = new System.Drawing.Size(630, 88);
			((System.ComponentModel.ISupportInitialize)(this.nhcPictureCPUClock)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion

		#region Dispose Methods

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			// nhcComponents is disposed only on the managed path; base.Dispose(disposing) runs
			// either way.
			if (disposing && (this.nhcComponents != null))
			{
				this.nhcComponents.Dispose();
			}
			base.Dispose(disposing);
		}

		#endregion

		#endregion

		#endregion

	}
}
