/*
 * Builds a fixed-width processor panel from the cached definition data: a column of label/value
 * rows, plus a read-only editor holding a coloured text report of topology, identification and
 * performance states. The constructor runs ArrangeRows, FitDetailsHeight and HookEvents while
 * layout is suspended. Only rows whose source data is present get filled and made visible. Those
 * rows are restacked using the designer's spacing, the collapsible panel is moved below the last
 * one, and the panel's expanded height grows with the report. The context menu copies from the
 * editor or selects all of its text.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;


namespace TALVALIX
{
	public partial class CpuInfoControl : Box
	{
		/// <summary>
		/// The first set records the designer height (46) as the full height, so setting false
		/// repeatedly does not keep halving it. False hides the line and shrinks it to 23; true
		/// restores 46. The width never changes.
		/// </summary>
		public override bool ShowLabelLine
		{
			get
			{
				return lineLabel.Visible;
			}
			set
			{
				if (labelLineHeight == NotMeasured)
				{
					labelLineHeight = lineLabel.MinimumSize.Height;
				}

				lineLabel.MinimumSize = lineLabel.MaximumSize = new Size(lineLabel.MinimumSize.Width,
				   (value) ? (labelLineHeight) : (labelLineHeight / 2));
				lineLabel.Visible = value;
			}
		}
		/// <summary>
		/// Returning false keeps the designer from writing this property into generated code.
		/// </summary>
		public override bool ShouldSerializeShowLabelLine()
		{
			return false;
		}
		/// <summary>
		/// True once five or more rows were filled. False while rows is still null, that is, before
		/// ArrangeRows has run.
		/// </summary>
		public bool HasManyRows
		{
			get
			{
				if (rows != null)
				{
					if (rows.Count >= 5)
					{
						return true;
					}
				}
				return false;
			}
		}

        /// <summary>
        /// Sentinel meaning the full line height has not been captured yet.
        /// </summary>
        private const int NotMeasured = -1;
        /// <summary>
        /// Rows actually shown, in display order, as built by ArrangeRows.
        /// </summary>
        private List<ValueLabelBox> rows;
		private int labelLineHeight = NotMeasured;

        /// <summary>
        /// InitializeContent reads designer positions and child controls, so it has to follow
        /// InitializeComponent.
        /// </summary>
        public CpuInfoControl()
		{
			InitializeComponent();
			this.SuspendLayout();
			InitializeContent();
			this.ResumeLayout(false);
		}
		private void InitializeContent()
		{
			ArrangeRows();
			FitDetailsHeight();
			HookEvents();
		}
		private void ArrangeRows()
		{
			// Uses the designer gap as the spacing for every row. For example, seriesRow Top 44
			// minus nameRow Bottom (25 + 13 = 38) gives 6 pixels.
			int height_diff = seriesRow.Top - nameRow.Bottom;
			rows = BuildRows();

			// The first shown row keeps its designer Top. Each later row is placed one gap below
			// the previous row's Bottom, so hidden rows leave no holes.
			for (int i = 0; i < rows.Count; ++i)
			{
				if (i > 0)
				{
					rows[i].Top = rows[i - 1].Bottom + height_diff;
				}
				rows[i].Visible = true;
			}
			// The panel sits two gaps below the last row. For example, a last Bottom of 210 puts
			// the panel at 222.
			advancedPanel.Top = rows[rows.Count - 1].Bottom + height_diff * 2;
		}
		/// <summary>
		/// The order of the AddRow calls sets the display order, not the designer positions.
		/// Stepping comes before architecture, and bus speed before maximum clock. The name row
		/// depends only on the brand string being non-empty, not on IsValid.
		/// </summary>
		private List<ValueLabelBox> BuildRows()
		{
			List<ValueLabelBox> rowList = new List<ValueLabelBox>();
			string maximumClock;
			string maximumTemperature;

			AddRow(true, TextUtils.TrimSpaces(CacheHub.DefinitionCache.NameDefinition.Processor.BrandString), RowKind.Text,
			   nameRow, null, NumberFormat.Whole, rowList);
			AddRow(CacheHub.DefinitionCache.FieldDefinition.IsValid, CacheHub.DefinitionCache.FieldDefinition.Clock.Series, RowKind.Text,
			   seriesRow, null, NumberFormat.Whole, rowList);
			AddRow(CacheHub.DefinitionCache.FieldDefinition.IsValid, CacheHub.DefinitionCache.FieldDefinition.Clock.CodeName, RowKind.Text,
			   codenameRow, null, NumberFormat.Whole, rowList);
			AddRow(CacheHub.DefinitionCache.FieldDefinition.IsValid, CacheHub.DefinitionCache.FieldDefinition.Clock.Stepping, RowKind.Text,
			   steppingRow, null, NumberFormat.Whole, rowList);
			AddRow(CacheHub.DefinitionCache.FieldDefinition.IsValid, CacheHub.DefinitionCache.FieldDefinition.Clock.Architecture, RowKind.Text,
			   architectureRow, null, NumberFormat.Whole, rowList);
			AddRow(CacheHub.DefinitionCache.FieldDefinition.IsValid, CacheHub.DefinitionCache.FieldDefinition.Clock.Cache, RowKind.Text,
			   cacheRow, null, NumberFormat.Whole, rowList);

			if ((CacheHub.DefinitionCache.FieldDefinition.IsValid == true) && (CacheHub.DefinitionCache.FieldDefinition.Clock.BusClock != 0.0))
			{
				// Bus speed is rounded to two decimals. Fractional makes AddRow always use "MHz"
				// instead of any unit parsed from the text.
				AddRow(true, CipherTables.Conversions.ToText
				   (Math.Round(CacheHub.DefinitionCache.FieldDefinition.Clock.BusClock, 2)), RowKind.Value,
				   busSpeedRow, "MHz", NumberFormat.Fractional, rowList);
			}

			// Falls back to NameDefinition.MaxClock when the text clock is missing or is exactly
			// "0".
			if ((CacheHub.DefinitionCache.FieldDefinition.IsValid == true) && (CacheHub.DefinitionCache.FieldDefinition.Clock.MaxClockText != null)
			   && (CacheHub.DefinitionCache.FieldDefinition.Clock.MaxClockText != "0"))
			{
				maximumClock = CacheHub.DefinitionCache.FieldDefinition.Clock.MaxClockText;
			}
			else
			{
				maximumClock = CacheHub.DefinitionCache.NameDefinition.MaxClock.ToString();
			}
			AddRow(true, maximumClock, RowKind.Value,
			   maximumClockRow, "MHz", NumberFormat.Whole, rowList);

			AddRow(CacheHub.DefinitionCache.FieldDefinition.IsValid, CacheHub.DefinitionCache.FieldDefinition.Clock.ThermalDesignPower, RowKind.Value,
			   thermalDesignPowerRow, "W", NumberFormat.Whole, rowList);

			// Without a maximum temperature, the rows built so far are returned and the
			// temperature row stays hidden.
			if ((CacheHub.DefinitionCache.FieldDefinition.IsValid == false) || (CacheHub.DefinitionCache.FieldDefinition.Clock.maximum_temperature == null) || (CacheHub.DefinitionCache.FieldDefinition.Clock.maximum_temperature.Length == 0))
			{
				return rowList;
			}

			// The Fahrenheit branch cleans the stored text, converts the number and appends "°F".
			// The "°C" passed below is only AddRow's fallback when no unit is recovered from the
			// text.
			if (CacheHub.Temperature.Fahrenheit)
			{
				maximumTemperature = string.Concat(CipherTables.Conversions.ToText(CipherTables.Units.CelsiusToFahrenheit(CipherTables.Conversions.ToDouble(CipherTables.Conversions.Clean(CacheHub.DefinitionCache.FieldDefinition.Clock.maximum_temperature)))), "°F");
			}
			else
			{
				maximumTemperature = CacheHub.DefinitionCache.FieldDefinition.Clock.maximum_temperature;
			}
			AddRow(true, maximumTemperature, RowKind.Value,
			   maximumTemperatureRow, "°C", NumberFormat.Whole, rowList);

			return rowList;
		}
		/// <summary>
		/// Skipped calls leave the row hidden and out of rowList. Value rows go through Clean,
		/// which returns the number and passes the unit text back by reference. Text rows are shown
		/// verbatim.
		/// </summary>
		private void AddRow(bool show, string text, RowKind kind,
			ValueLabelBox row, string unit, NumberFormat format, List<ValueLabelBox> rowList)
		{
			string unitText = null;
			string number;

			if ((show == false) || (text == null) || (text.Length == 0))
			{
				return;
			}
			if (kind == RowKind.Value)
			{
				number = CipherTables.Conversions.Clean(text, ref unitText);
				if (format == NumberFormat.Fractional)
				{
					unitText = unit;
				}
				else
				{
					// For Whole, the unit taken from the text wins. The supplied unit is used only
					// when that unit is null, empty or a single space after trimming.
					unitText = TextUtils.TrimSpaces(unitText);
					if ((unitText == null) || (unitText.Length == 0) || (unitText == " "))
					{
						unitText = unit;
					}
				}
				row.Value = number;
				row.Unit = unitText;
				row.SpaceCount = 0;
			}
			else
			{
				row.Value = text;
			}
			rowList.Add(row);
		}
		private void HookEvents()
		{
			copyMenuItem.Click += new EventHandler(CopyMenuItem_Click);
			selectAllMenuItem.Click += new EventHandler(SelectAllMenuItem_Click);
			advancedPanel.BackColorChanged += new EventHandler(AdvancedPanel_BackColorChanged);
		}
		private void CopyMenuItem_Click(object sender, EventArgs e)
		{
			detailsEditor.Copy();
		}
		private void SelectAllMenuItem_Click(object sender, EventArgs e)
		{
			detailsEditor.Selection.SelectAll();
		}
		private void AdvancedPanel_BackColorChanged(object sender, EventArgs e)
		{
			// Copies the panel background onto every editor style from index 0 to Max, so the
			// report blends into the panel. The i >= 0 test also ends the loop if an index is
			// negative.
			for (int i = 0; ((i <= detailsEditor.Styles.Max.Index) && (i >= 0)); ++i)
			{
				detailsEditor.Styles[i].BackColor = advancedPanel.BackColor;
			}
		}
		/// <summary>
		/// The report has to be filled first because the height depends on its line count.
		/// </summary>
		private void FitDetailsHeight()
		{
			FillDetails();

			// Allows two extra lines. For example, 12 lines at 13 pixels gives 14 × 13 = 182.
			// Against the designer height of 162, the difference is 20, so the editor becomes 182
			// and ExpandedSize goes from 201 to 221. A negative difference shrinks both.
			int requiredHeight = (detailsEditor.Lines.Count + 2) * detailsEditor.Lines[0].Height;
			int difference = requiredHeight - ((Control)detailsEditor).Height;

			((Control)detailsEditor).Height += difference;
			advancedPanel.ExpandedSize += difference;
		}
		private void FillDetails()
		{
			// The editor is writable only while the report is appended, and becomes read-only
			// again at the end.
			detailsEditor.IsReadOnly = false;
			((Control)detailsEditor).Text = string.Empty;

			AppendText(string.Concat(Translation.Translate("CPU_INFO_FOUND"), "\r\n\r\n"), Color.MediumSeaGreen, FontStyle.Underline);

			// Uses the singular label when there are fewer than two physical processors.
			if (CacheHub.DefinitionCache.NameDefinition.Topology.PhysicalProcessors < 2)
			{
				AppendText(string.Concat(Translation.Translate("CPU_INFO_PHYSICAL_PROCESSOR"), ": "), Color.MediumSeaGreen);
			}
			else
			{
				AppendText(string.Concat(Translation.Translate("CPU_INFO_PHYSICAL_PROCESSORS"), ": "), Color.MediumSeaGreen);
			}
			AppendText(string.Concat(CacheHub.DefinitionCache.NameDefinition.Topology.PhysicalProcessors, "\r\n"), Color.CornflowerBlue);

			if (CacheHub.DefinitionCache.NameDefinition.Topology.Cores > 1)
			{
				AppendText(string.Concat(Translation.Translate("CPU_INFO_PHYSICAL_PROCESSOR_CORES"), ": "), Color.MediumSeaGreen);
				AppendText(string.Concat(CacheHub.DefinitionCache.NameDefinition.Topology.Cores, "\r\n"), Color.CornflowerBlue);
			}
			// The virtual processor line appears only when the logical count differs from the core
			// count.
			if (CacheHub.DefinitionCache.NameDefinition.ProcessorCount != CacheHub.DefinitionCache.NameDefinition.Topology.Cores)
			{
				AppendText(string.Concat(Translation.Translate("CPU_INFO_VIRTUAL_PROCESSORS"), ": "), Color.MediumSeaGreen);
				AppendText(string.Concat(CacheHub.DefinitionCache.NameDefinition.ProcessorCount, "\r\n"), Color.CornflowerBlue);
			}

			AppendText(string.Concat("\r\n", Translation.Translate("TEXT_NAME"), ": "), Color.MediumSeaGreen);
			AppendText(string.Concat(CacheHub.DefinitionCache.NameDefinition.Processor.BrandString, "\r\n"), Color.CornflowerBlue);

			AppendText(string.Concat(Translation.Translate("CPU_INFO_VENDOR_ID"), ": "), Color.MediumSeaGreen);
			AppendText(string.Concat(CacheHub.DefinitionCache.NameDefinition.Processor.VendorString, "\r\n"), Color.CornflowerBlue);

			// A brand id of zero is omitted. Nonzero values print as two uppercase hex digits, for
			// example 0x0A.
			if (CacheHub.DefinitionCache.NameDefinition.Processor.BrandId != 0)
			{
				AppendText(string.Concat(Translation.Translate("CPU_INFO_BRAND_ID"), " = "), Color.MediumSeaGreen);
				AppendText(string.Concat("0x", string.Format("{0:X2}", CacheHub.DefinitionCache.NameDefinition.Processor.BrandId), "\r\n"), Color.CornflowerBlue);
			}

			AppendText("CPUID: = ", Color.MediumSeaGreen);
			AppendText(string.Concat("0x", string.Format("{0:X8}", CacheHub.DefinitionCache.NameDefinition.Processor.Signature)), Color.CornflowerBlue);
			AppendText(string.Concat("  ->  ", Translation.Translate("TEXT_FAMILY"), " = "), Color.MediumSeaGreen);
			AppendText(string.Concat("0x", string.Format("{0:X2}", CacheHub.DefinitionCache.NameDefinition.Processor.Family)), Color.CornflowerBlue);
			AppendText(string.Concat(",  ", Translation.Translate("TEXT_MODEL"), " = "), Color.MediumSeaGreen);
			AppendText(string.Concat("0x", string.Format("{0:X2}", CacheHub.DefinitionCache.NameDefinition.Processor.Model)), Color.CornflowerBlue);
			AppendText(string.Concat(",  ", Translation.Translate("TEXT_STEPPING"), " = "), Color.MediumSeaGreen);
			AppendText(string.Concat("0x", string.Format("{0:X2}", CacheHub.DefinitionCache.NameDefinition.Processor.Stepping)), Color.CornflowerBlue);

			// States are numbered from 01 using d2. Control and status registers print as eight
			// lowercase hex digits.
			if (CacheHub.DefinitionCache.PackageDefinition.IsValid)
			{
				AppendText(string.Concat("\r\n\r\n", Translation.Translate("CPU_INFO_PERFORMANCE_STATES_OF_PROCESSOR"), ":"), Color.MediumSeaGreen);

				for (int i = 0; i < CacheHub.DefinitionCache.PackageDefinition.States.Count; ++i)
				{
					AppendText(string.Concat("\r\n  ", string.Format("{0:d2}", i + 1), ": "), Color.MediumSeaGreen);
					AppendText(string.Concat(CacheHub.DefinitionCache.PackageDefinition.States.Entries[i].CoreFrequency, "MHz"), Color.CornflowerBlue);
					AppendText("; ", Color.MediumSeaGreen);
					AppendText(string.Concat(CacheHub.DefinitionCache.PackageDefinition.States.Entries[i].Power, "mW"), Color.CornflowerBlue);
					AppendText(string.Concat("; ", Translation.Translate("CPU_INFO_CONTROL_REGISTER"), ": "), Color.MediumSeaGreen);
					AppendText(string.Concat("0x", string.Format("{0:x8}", CacheHub.DefinitionCache.PackageDefinition.States.Entries[i].Control)), Color.CornflowerBlue);
					AppendText(string.Concat("; ", Translation.Translate("CPU_INFO_STATUS_REGISTER"), ": "), Color.MediumSeaGreen);
					AppendText(string.Concat("0x", string.Format("{0:x8}", CacheHub.DefinitionCache.PackageDefinition.States.Entries[i].Status)), Color.CornflowerBlue);
				}
			}

			AppendText("\r\n", Color.Black);
			detailsEditor.IsReadOnly = true;
		}
		/// <summary>
		/// Defaults to the regular font style.
		/// </summary>
		private void AppendText(string text, Color color)
		{
			AppendText(text, color, FontStyle.Regular);
		}
		private void AppendText(string text, Color color, FontStyle style)
		{
			detailsEditor.AppendStyledText(text, color, style);
		}

		/// <summary>
		/// Text rows show the string as given. Value rows are split into a number and a unit.
		/// </summary>
		private enum RowKind : int
		{
			Text = 0,
			Value = 1,
		}

		/// <summary>
		/// Fractional always uses the supplied unit. Whole prefers the unit found in the text.
		/// </summary>
		private enum NumberFormat : int
		{
			Whole = 0,
			Fractional = 1,
		}
	}
}
