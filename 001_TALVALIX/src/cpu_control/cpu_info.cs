using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;


namespace TALVALIX
{
	public partial class CpuInfoControl : ฅ
	{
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
		public override bool ShouldSerializeShowLabelLine()
		{
			return false;
		}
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

        private const int NotMeasured = -1;
        private List<ᅌ> rows;
		private int labelLineHeight = NotMeasured;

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
			int height_diff = seriesRow.Top - nameRow.Bottom;
			rows = BuildRows();

			for (int i = 0; i < rows.Count; ++i)
			{
				if (i > 0)
				{
					rows[i].Top = rows[i - 1].Bottom + height_diff;
				}
				rows[i].Visible = true;
			}
			advancedPanel.Top = rows[rows.Count - 1].Bottom + height_diff * 2;
		}
		private List<ᅌ> BuildRows()
		{
			List<ᅌ> rowList = new List<ᅌ>();
			string maximumClock;
			string maximumTemperature;

			AddRow(true, Ԯ.ԭ.ଢ଼.bnr(CacheHub.DefinitionCache.NameDefinition.__n4b9ce1d386c2fcc400734b6b.__nf23c88eed79f867d33da3a54), RowKind.Text,
			   nameRow, null, NumberFormat.Whole, rowList);
			AddRow(CacheHub.DefinitionCache.FieldDefinition.ی, CacheHub.DefinitionCache.FieldDefinition.__n0d4ea311ff26d56533171763.ࡩ, RowKind.Text,
			   seriesRow, null, NumberFormat.Whole, rowList);
			AddRow(CacheHub.DefinitionCache.FieldDefinition.ی, CacheHub.DefinitionCache.FieldDefinition.__n0d4ea311ff26d56533171763.ဧ, RowKind.Text,
			   codenameRow, null, NumberFormat.Whole, rowList);
			AddRow(CacheHub.DefinitionCache.FieldDefinition.ی, CacheHub.DefinitionCache.FieldDefinition.__n0d4ea311ff26d56533171763.__ne672e3cba5902cd9c59370fb, RowKind.Text,
			   steppingRow, null, NumberFormat.Whole, rowList);
			AddRow(CacheHub.DefinitionCache.FieldDefinition.ی, CacheHub.DefinitionCache.FieldDefinition.__n0d4ea311ff26d56533171763.__nddf8382c46bf083380f10923, RowKind.Text,
			   architectureRow, null, NumberFormat.Whole, rowList);
			AddRow(CacheHub.DefinitionCache.FieldDefinition.ی, CacheHub.DefinitionCache.FieldDefinition.__n0d4ea311ff26d56533171763.__n5ddb4007a5aa5bc88da56a20, RowKind.Text,
			   cacheRow, null, NumberFormat.Whole, rowList);

			if ((CacheHub.DefinitionCache.FieldDefinition.ی == true) && (CacheHub.DefinitionCache.FieldDefinition.__n0d4ea311ff26d56533171763.__n9c997b8875b66c607abd3e7f != 0.0))
			{
				AddRow(true, Ԯ.CipherTables.ԭ.ऴ
				   (Math.Round(CacheHub.DefinitionCache.FieldDefinition.__n0d4ea311ff26d56533171763.__n9c997b8875b66c607abd3e7f, 2)), RowKind.Value,
				   busSpeedRow, "MHz", NumberFormat.Fractional, rowList);
			}

			if ((CacheHub.DefinitionCache.FieldDefinition.ی == true) && (CacheHub.DefinitionCache.FieldDefinition.__n0d4ea311ff26d56533171763.ဪ != null)
			   && (CacheHub.DefinitionCache.FieldDefinition.__n0d4ea311ff26d56533171763.ဪ != "0"))
			{
				maximumClock = CacheHub.DefinitionCache.FieldDefinition.__n0d4ea311ff26d56533171763.ဪ;
			}
			else
			{
				maximumClock = CacheHub.DefinitionCache.NameDefinition.__n793e9d69bcfa46a3c12a3a8a.ToString();
			}
			AddRow(true, maximumClock, RowKind.Value,
			   maximumClockRow, "MHz", NumberFormat.Whole, rowList);

			AddRow(CacheHub.DefinitionCache.FieldDefinition.ی, CacheHub.DefinitionCache.FieldDefinition.__n0d4ea311ff26d56533171763.__n19fcd91d39c5dc938f47ef89, RowKind.Value,
			   thermalDesignPowerRow, "W", NumberFormat.Whole, rowList);

			if ((CacheHub.DefinitionCache.FieldDefinition.ی == false) || (CacheHub.DefinitionCache.FieldDefinition.__n0d4ea311ff26d56533171763.maximum_temperature == null) || (CacheHub.DefinitionCache.FieldDefinition.__n0d4ea311ff26d56533171763.maximum_temperature.Length == 0))
			{
				return rowList;
			}

			if (CacheHub.य़.ॠ)
			{
				maximumTemperature = string.Concat(Ԯ.CipherTables.ԭ.ऴ(Ԯ.CipherTables.dr.apj(Ԯ.CipherTables.ԭ.ल(Ԯ.CipherTables.ԭ.aja(CacheHub.DefinitionCache.FieldDefinition.__n0d4ea311ff26d56533171763.maximum_temperature)))), "°F");
			}
			else
			{
				maximumTemperature = CacheHub.DefinitionCache.FieldDefinition.__n0d4ea311ff26d56533171763.maximum_temperature;
			}
			AddRow(true, maximumTemperature, RowKind.Value,
			   maximumTemperatureRow, "°C", NumberFormat.Whole, rowList);

			return rowList;
		}
		private void AddRow(bool show, string text, RowKind kind,
			ᅌ row, string unit, NumberFormat format, List<ᅌ> rowList)
		{
			string unitText = null;
			string number;

			if ((show == false) || (text == null) || (text.Length == 0))
			{
				return;
			}
			if (kind == RowKind.Value)
			{
				number = Ԯ.CipherTables.ԭ.aja(text, ref unitText);
				if (format == NumberFormat.Fractional)
				{
					unitText = unit;
				}
				else
				{
					unitText = Ԯ.ԭ.ଢ଼.bnr(unitText);
					if ((unitText == null) || (unitText.Length == 0) || (unitText == " "))
					{
						unitText = unit;
					}
				}
				row.Value = number;
				row.ي = unitText;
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
			for (int i = 0; ((i <= detailsEditor.Styles.Max.Index) && (i >= 0)); ++i)
			{
				detailsEditor.Styles[i].BackColor = advancedPanel.BackColor;
			}
		}
		private void FitDetailsHeight()
		{
			FillDetails();

			int requiredHeight = (detailsEditor.Lines.Count + 2) * detailsEditor.Lines[0].Height;
			int difference = requiredHeight - ((Control)detailsEditor).Height;

			((Control)detailsEditor).Height += difference;
			advancedPanel.ExpandedSize += difference;
		}
		private void FillDetails()
		{
			detailsEditor.IsReadOnly = false;
			((Control)detailsEditor).Text = string.Empty;

			AppendText(string.Concat(Translation.Translate("CPU_INFO_FOUND"), "\r\n\r\n"), Color.MediumSeaGreen, FontStyle.Underline);

			if (CacheHub.DefinitionCache.NameDefinition.__ncad697cd6f5921095a8352e8.__n4d525c4e500b69f225f1fed4 < 2)
			{
				AppendText(string.Concat(Translation.Translate("CPU_INFO_PHYSICAL_PROCESSOR"), ": "), Color.MediumSeaGreen);
			}
			else
			{
				AppendText(string.Concat(Translation.Translate("CPU_INFO_PHYSICAL_PROCESSORS"), ": "), Color.MediumSeaGreen);
			}
			AppendText(string.Concat(CacheHub.DefinitionCache.NameDefinition.__ncad697cd6f5921095a8352e8.__n4d525c4e500b69f225f1fed4, "\r\n"), Color.CornflowerBlue);

			if (CacheHub.DefinitionCache.NameDefinition.__ncad697cd6f5921095a8352e8.__n6c303109a5bcfc0d5f0fdad9 > 1)
			{
				AppendText(string.Concat(Translation.Translate("CPU_INFO_PHYSICAL_PROCESSOR_CORES"), ": "), Color.MediumSeaGreen);
				AppendText(string.Concat(CacheHub.DefinitionCache.NameDefinition.__ncad697cd6f5921095a8352e8.__n6c303109a5bcfc0d5f0fdad9, "\r\n"), Color.CornflowerBlue);
			}
			if (CacheHub.DefinitionCache.NameDefinition.ݭ != CacheHub.DefinitionCache.NameDefinition.__ncad697cd6f5921095a8352e8.__n6c303109a5bcfc0d5f0fdad9)
			{
				AppendText(string.Concat(Translation.Translate("CPU_INFO_VIRTUAL_PROCESSORS"), ": "), Color.MediumSeaGreen);
				AppendText(string.Concat(CacheHub.DefinitionCache.NameDefinition.ݭ, "\r\n"), Color.CornflowerBlue);
			}

			AppendText(string.Concat("\r\n", Translation.Translate("TEXT_NAME"), ": "), Color.MediumSeaGreen);
			AppendText(string.Concat(CacheHub.DefinitionCache.NameDefinition.__n4b9ce1d386c2fcc400734b6b.__nf23c88eed79f867d33da3a54, "\r\n"), Color.CornflowerBlue);

			AppendText(string.Concat(Translation.Translate("CPU_INFO_VENDOR_ID"), ": "), Color.MediumSeaGreen);
			AppendText(string.Concat(CacheHub.DefinitionCache.NameDefinition.__n4b9ce1d386c2fcc400734b6b.__nbcdebb35e980491af72a2027, "\r\n"), Color.CornflowerBlue);

			if (CacheHub.DefinitionCache.NameDefinition.__n4b9ce1d386c2fcc400734b6b.__n38d2d7ba913e6533c184455e != 0)
			{
				AppendText(string.Concat(Translation.Translate("CPU_INFO_BRAND_ID"), " = "), Color.MediumSeaGreen);
				AppendText(string.Concat("0x", string.Format("{0:X2}", CacheHub.DefinitionCache.NameDefinition.__n4b9ce1d386c2fcc400734b6b.__n38d2d7ba913e6533c184455e), "\r\n"), Color.CornflowerBlue);
			}

			AppendText("CPUID: = ", Color.MediumSeaGreen);
			AppendText(string.Concat("0x", string.Format("{0:X8}", CacheHub.DefinitionCache.NameDefinition.__n4b9ce1d386c2fcc400734b6b.__n093142c8d759eb0894e3d074)), Color.CornflowerBlue);
			AppendText(string.Concat("  ->  ", Translation.Translate("TEXT_FAMILY"), " = "), Color.MediumSeaGreen);
			AppendText(string.Concat("0x", string.Format("{0:X2}", CacheHub.DefinitionCache.NameDefinition.__n4b9ce1d386c2fcc400734b6b.__n649a30a679cef42e1d46a792)), Color.CornflowerBlue);
			AppendText(string.Concat(",  ", Translation.Translate("TEXT_MODEL"), " = "), Color.MediumSeaGreen);
			AppendText(string.Concat("0x", string.Format("{0:X2}", CacheHub.DefinitionCache.NameDefinition.__n4b9ce1d386c2fcc400734b6b.__n72c442c57248f1f21140fb72)), Color.CornflowerBlue);
			AppendText(string.Concat(",  ", Translation.Translate("TEXT_STEPPING"), " = "), Color.MediumSeaGreen);
			AppendText(string.Concat("0x", string.Format("{0:X2}", CacheHub.DefinitionCache.NameDefinition.__n4b9ce1d386c2fcc400734b6b.__nfa9bd88df92ffd899762b429)), Color.CornflowerBlue);

			if (CacheHub.DefinitionCache.PackageDefinition.ی)
			{
				AppendText(string.Concat("\r\n\r\n", Translation.Translate("CPU_INFO_PERFORMANCE_STATES_OF_PROCESSOR"), ":"), Color.MediumSeaGreen);

				for (int i = 0; i < CacheHub.DefinitionCache.PackageDefinition.ຍ.__n370386bd58531b144dcdd47f; ++i)
				{
					AppendText(string.Concat("\r\n  ", string.Format("{0:d2}", i + 1), ": "), Color.MediumSeaGreen);
					AppendText(string.Concat(CacheHub.DefinitionCache.PackageDefinition.ຍ.__neb767da60d6465824274df91[i].__nd2a4800bb83b9acd01a5ffca, "MHz"), Color.CornflowerBlue);
					AppendText("; ", Color.MediumSeaGreen);
					AppendText(string.Concat(CacheHub.DefinitionCache.PackageDefinition.ຍ.__neb767da60d6465824274df91[i].__n51a5a4e441ab0abc18d21ef4, "mW"), Color.CornflowerBlue);
					AppendText(string.Concat("; ", Translation.Translate("CPU_INFO_CONTROL_REGISTER"), ": "), Color.MediumSeaGreen);
					AppendText(string.Concat("0x", string.Format("{0:x8}", CacheHub.DefinitionCache.PackageDefinition.ຍ.__neb767da60d6465824274df91[i].__nf11a7bf827ec60ee84aed2e6)), Color.CornflowerBlue);
					AppendText(string.Concat("; ", Translation.Translate("CPU_INFO_STATUS_REGISTER"), ": "), Color.MediumSeaGreen);
					AppendText(string.Concat("0x", string.Format("{0:x8}", CacheHub.DefinitionCache.PackageDefinition.ຍ.__neb767da60d6465824274df91[i].__n8a54f06732713d1bf67f005f)), Color.CornflowerBlue);
				}
			}

			AppendText("\r\n", Color.Black);
			detailsEditor.IsReadOnly = true;
		}
		private void AppendText(string text, Color color)
		{
			AppendText(text, color, FontStyle.Regular);
		}
		private void AppendText(string text, Color color, FontStyle style)
		{
			detailsEditor.AppendStyledText(text, color, style);
		}

		private enum RowKind : int
		{
			Text = 0,
			Value = 1,
		}

		private enum NumberFormat : int
		{
			Whole = 0,
			Fractional = 1,
		}
	}
}
