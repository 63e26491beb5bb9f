using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DORBEZO;

namespace TALVALIX
{
    /// <summary>Monitoring options: the window settings of each monitored value, stored at once.</summary>
    public class MonitoringOptionsForm : MainForm
    {
        public static FormBinder Layout = new FormBinder();

        private readonly MONITORING page;
        private readonly List<Monitoring.MonitorItem> shown = new List<Monitoring.MonitorItem>();
        private Monitoring.MonitorItem item;
        private bool loading;

        private ListBox itemList;
        private TableLayoutPanel table;
        private ComboBox appearance, style, placement, scale;
        private CheckBox locked, noTitle, noBackground;
        private NumericUpDown zoom, interval, values, width, height, minimum, maximum, opacity, chartAlpha;
        private Button chartColor, textColor, keyColor, closeButton;

        public MonitoringOptionsForm(MONITORING page)
        {
            this.page = page;
            InitializeComponent();
            Layout.Attach(this, page);
            SelectItem(-1);
        }

        /// <summary>Shows the options of the item with this key (MonitorItem index); -1 reloads the shown item.</summary>
        public void SelectItem(int index)
        {
            int key = index;
            if (key == -1 && item != null)
                key = item.__nb80ba9ff06412149ee713b9f;
            loading = true;
            shown.Clear();
            itemList.Items.Clear();
            foreach (Monitoring.MonitorItem entry in page.MonitorItems)
            {
                if (entry.State == Monitoring.ItemState.NotAvailable)
                    continue;
                shown.Add(entry);
                itemList.Items.Add(ItemName(entry));
            }
            int selected = shown.FindIndex(entry => entry.__nb80ba9ff06412149ee713b9f == key);
            if (selected < 0 && shown.Count > 0)
                selected = 0;
            loading = false;
            itemList.SelectedIndex = selected;
            if (selected < 0)
                ShowItem(null);
        }

        private static string ItemName(Monitoring.MonitorItem entry)
        {
            switch (entry.code)
            {
                case Definitions.style_data_ids.CPU_CLOCK: return Translation.Translate("MONITORING_CPU_CLOCK");
                case Definitions.style_data_ids.CPU_USAGE_PERCENTAGE: return Translation.Translate("MONITORING_CPU_LOAD");
                case Definitions.style_data_ids.CPU_CLOCK_MULTIPLIER: return Translation.Translate("MONITORING_CPU_MULTIPLIER");
                case Definitions.style_data_ids.CPU_VOLTAGE: return Translation.Translate("MONITORING_CPU_VOLTAGE");
                case Definitions.style_data_ids.CPU_POWER: return Translation.Translate("MONITORING_CPU_POWER");
                case Definitions.style_data_ids.CPU_CORE_TEMPERATURE: return Translation.Translate("MONITORING_CPU_CORE_TEMPERATURE");
                case Definitions.style_data_ids.ACPI_TEMPERATURE: return Translation.Translate("MONITORING_ACPI_TEMPERATURE");
                case Definitions.style_data_ids.BATTERY_CHARGE_PERCENTAGE: return Translation.Translate("MONITORING_BATTERY_CHARGE");
                case Definitions.style_data_ids.BATTERY_FULL_CAPACITY: return Translation.Translate("MONITORING_BATTERY_CAPACITY");
                case Definitions.style_data_ids.BATTERY_DISCHARGE_RATE: return Translation.Translate("MONITORING_BATTERY_RATE");
                case Definitions.style_data_ids.BATTERY_DISCHARGE_RUNTIME: return Translation.Translate("MONITORING_BATTERY_RUNTIME");
                case Definitions.style_data_ids.PHYSICAL_MEMORY_CAPACITY: return Translation.Translate("SYSTEM_STATUS_FREE_PHYSICAL_MEMORY");
                case Definitions.style_data_ids.VIRTUAL_MEMORY_CAPACITY: return Translation.Translate("SYSTEM_STATUS_FREE_VIRTUAL_MEMORY");
                case Definitions.style_data_ids.PAGING_FILE_MEMORY_CAPACITY: return Translation.Translate("SYSTEM_STATUS_FREE_PAGING_FILE_MEMORY");
            }
            Definitions.ClassTable.ClassEntry[] entries = Backend.Connection.Accessors.ConfigStore.SessionState.GetEntries();
            if (entries != null && entry.ఊ < entries.Length && entry.ఋ < entries[entry.ఊ].Definition.Elements.Length)
                return entries[entry.ఊ].Definition.Description + ": " + entries[entry.ఊ].Definition.Elements[entry.ఋ].Description;
            return Translation.Translate("MONITORING_ACPI_TITLE");
        }

        private void OnItemSelected(object sender, EventArgs e)
        {
            if (loading)
                return;
            ShowItem(itemList.SelectedIndex < 0 ? null : shown[itemList.SelectedIndex]);
        }

        private void ShowItem(Monitoring.MonitorItem entry)
        {
            item = entry;
            table.Enabled = item != null;
            if (item == null)
                return;
            loading = true;
            appearance.SelectedIndex = (int)item.భ;
            style.SelectedIndex = item.ฯ ? 1 : 0;
            placement.SelectedIndex = (int)item.__n511684f570668052b1cac05f;
            locked.Checked = item.__n6fc2399911d20d4e82fcd88e;
            SetValue(zoom, (decimal)item.చ * 100);
            SetValue(interval, item.ไ);
            SetValue(values, item.__ncaa1783b7af92523c143abe3);
            SetValue(width, (decimal)item.__nd63f517edf31739357889ad4);
            SetValue(height, (decimal)item.__nb86b7f248ce3cff4ec07dbd5);
            scale.SelectedIndex = (int)item.__nc260b288e70ce634423059ce;
            SetValue(minimum, (decimal)item.__n7f399b6d02048dcc7907479e);
            SetValue(maximum, (decimal)item.__n31ce0a914517cd75d486517c);
            SetValue(opacity, (decimal)item.ห * 100);
            SetValue(chartAlpha, (decimal)item.ฬ * 100);
            chartColor.BackColor = Color.FromArgb((int)item.อ);
            textColor.BackColor = Color.FromArgb((int)item.ฮ);
            keyColor.BackColor = Color.FromArgb((int)(item.ะ | 0xFF000000));
            noTitle.Checked = item.เ;
            noBackground.Checked = item.__n3893a9c7543cf59d610a08ed;
            loading = false;
        }

        private static void SetValue(NumericUpDown box, decimal value)
        {
            box.Value = Math.Max(box.Minimum, Math.Min(box.Maximum, value));
        }

        private void OnChanged(object sender, EventArgs e)
        {
            if (loading || item == null)
                return;
            item.భ = (Monitoring.จ)appearance.SelectedIndex;
            item.ฯ = style.SelectedIndex == 1;
            item.__n511684f570668052b1cac05f = (Monitoring.ค)placement.SelectedIndex;
            item.__n6fc2399911d20d4e82fcd88e = locked.Checked;
            item.చ = (double)zoom.Value / 100;
            item.ไ = (int)interval.Value;
            item.__ncaa1783b7af92523c143abe3 = (int)values.Value;
            item.__nd63f517edf31739357889ad4 = (double)width.Value;
            item.__nb86b7f248ce3cff4ec07dbd5 = (double)height.Value;
            item.__nc260b288e70ce634423059ce = (Monitoring.ญ)scale.SelectedIndex;
            item.__n7f399b6d02048dcc7907479e = (double)minimum.Value;
            item.__n31ce0a914517cd75d486517c = (double)maximum.Value;
            item.ห = (double)opacity.Value / 100;
            item.ฬ = (double)chartAlpha.Value / 100;
            item.อ = (uint)chartColor.BackColor.ToArgb();
            item.ฮ = (uint)textColor.BackColor.ToArgb();
            item.ะ = (uint)keyColor.BackColor.ToArgb();
            item.เ = noTitle.Checked;
            item.__n3893a9c7543cf59d610a08ed = noBackground.Checked;
            Monitoring.MonitorItem stored = Backend.Connection.Accessors.LayoutState.Layouts[item.__nb80ba9ff06412149ee713b9f];
            item.แ = stored.แ; // the window may have been moved since the form was filled
            item.โ = stored.โ;
            Backend.Connection.Accessors.LayoutState.SetLayout(item, true, true);
        }

        private void OnColorClick(object sender, EventArgs e)
        {
            Button button = (Button)sender;
            using (ColorDialog dialog = new ColorDialog())
            {
                dialog.Color = button.BackColor;
                if (dialog.ShowDialog(this) != DialogResult.OK)
                    return;
                button.BackColor = dialog.Color;
            }
            OnChanged(sender, e);
        }

        private void InitializeComponent()
        {
            itemList = new ListBox();
            itemList.Dock = DockStyle.Left;
            itemList.Width = 190;
            itemList.IntegralHeight = false;
            itemList.SelectedIndexChanged += OnItemSelected;

            table = new TableLayoutPanel();
            table.Dock = DockStyle.Fill;
            table.AutoScroll = true;
            table.ColumnCount = 2;
            table.Padding = new Padding(8, 4, 8, 4);
            table.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
            table.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));

            appearance = AddChoice("MONITORING_OPTIONS_APPEARANCE", "MONITORING_OPTIONS_CHART", "MONITORING_OPTIONS_TEXT");
            style = AddChoice("MONITORING_OPTIONS_STYLE", "MONITORING_STYLE_WINDOW", "MONITORING_STYLE_TRANSPARENT");
            placement = AddChoice("MONITORING_OPTIONS_PLACEMENT", "MONITORING_OPTIONS_NORMAL", "MONITORING_OPTIONS_ON_TOP", "MONITORING_OPTIONS_ON_DESKTOP");
            locked = AddCheck("MONITORING_LOCK_WINDOW_IN_PLACE");
            zoom = AddNumber("MONITORING_OPTIONS_ZOOM", 10, 400, 10, 0);
            interval = AddNumber("MONITORING_OPTIONS_INTERVAL", 1, 3600, 1, 0);
            values = AddNumber("MONITORING_OPTIONS_VALUES", 2, 600, 1, 0);
            width = AddNumber("MONITORING_OPTIONS_WIDTH", 20, 1000, 10, 0);
            height = AddNumber("MONITORING_OPTIONS_HEIGHT", 20, 1000, 10, 0);
            scale = AddChoice("MONITORING_OPTIONS_SCALE", "MONITORING_OPTIONS_SYMMETRIC", "MONITORING_OPTIONS_POSITIVE");
            minimum = AddNumber("MONITORING_OPTIONS_MINIMUM", -1000000, 1000000, 1, 2);
            maximum = AddNumber("MONITORING_OPTIONS_MAXIMUM", -1000000, 1000000, 1, 2);
            opacity = AddNumber("MONITORING_OPTIONS_OPACITY", 10, 100, 5, 0);
            chartAlpha = AddNumber("MONITORING_OPTIONS_CHART_ALPHA", 0, 100, 5, 0);
            chartColor = AddColor("MONITORING_OPTIONS_CHART_COLOR");
            textColor = AddColor("MONITORING_OPTIONS_TEXT_COLOR");
            keyColor = AddColor("MONITORING_OPTIONS_KEY_COLOR");
            noTitle = AddCheck("MONITORING_OPTIONS_NO_TITLE");
            noBackground = AddCheck("MONITORING_OPTIONS_NO_BACKGROUND");

            closeButton = new Button();
            closeButton.Text = Translation.Translate("TEXT_CLOSE");
            closeButton.AutoSize = true;
            closeButton.Anchor = AnchorStyles.Right;
            closeButton.Click += delegate { Close(); };
            FlowLayoutPanel buttons = new FlowLayoutPanel();
            buttons.Dock = DockStyle.Bottom;
            buttons.FlowDirection = FlowDirection.RightToLeft;
            buttons.AutoSize = true;
            buttons.Controls.Add(closeButton);

            Text = Translation.Translate("MONITORING_OPTIONS_TITLE");
            FormBorderStyle = FormBorderStyle.FixedSingle;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            CancelButton = closeButton;
            ClientSize = new Size(600, 520);
            Controls.Add(table);
            Controls.Add(itemList);
            Controls.Add(buttons);
        }

        private void AddRow(string textKey, Control control)
        {
            Label label = new Label();
            label.Text = Translation.Translate(textKey);
            label.AutoSize = true;
            label.Anchor = AnchorStyles.Left;
            control.Anchor = AnchorStyles.Left;
            table.Controls.Add(label, 0, table.RowCount);
            table.Controls.Add(control, 1, table.RowCount);
            table.RowCount++;
        }

        private ComboBox AddChoice(string textKey, params string[] choiceKeys)
        {
            ComboBox box = new ComboBox();
            box.DropDownStyle = ComboBoxStyle.DropDownList;
            box.Width = 180;
            foreach (string key in choiceKeys)
                box.Items.Add(Translation.Translate(key));
            box.SelectedIndexChanged += OnChanged;
            AddRow(textKey, box);
            return box;
        }

        private CheckBox AddCheck(string textKey)
        {
            CheckBox box = new CheckBox();
            box.AutoSize = true;
            box.CheckedChanged += OnChanged;
            AddRow(textKey, box);
            return box;
        }

        private NumericUpDown AddNumber(string textKey, decimal low, decimal high, decimal step, int decimals)
        {
            NumericUpDown box = new NumericUpDown();
            box.Minimum = low;
            box.Maximum = high;
            box.Increment = step;
            box.DecimalPlaces = decimals;
            box.Width = 100;
            box.ValueChanged += OnChanged;
            AddRow(textKey, box);
            return box;
        }

        private Button AddColor(string textKey)
        {
            Button button = new Button();
            button.Size = new Size(60, 22);
            button.FlatStyle = FlatStyle.Flat;
            button.Click += OnColorClick;
            AddRow(textKey, button);
            return button;
        }
    }
}
