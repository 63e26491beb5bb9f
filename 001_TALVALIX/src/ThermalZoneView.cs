/*
 * Shows every thermal zone from ConfigStore.ListState.Items in a four-column details list and
 * keeps its values current. The constructor builds the rows once with resize false: for each zone,
 * a bold header row with its ACPI name segment and display name, one row per child value, then a
 * blank spacer row. After that resize is true, so RefreshData walks the same row sequence and
 * rewrites only the value column of each child row. Child values come from SessionState, already
 * in °C, or from MiscStore, formatted by FormatTemperature. The export and copy methods hand the
 * finished list to ClipboardListView for text, HTML or RTF output.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DORBEZO.ACPI;

namespace TALVALIX
{
    /// <summary>
    /// ThermalZone info user control.
    ///</summary>
    public class ThermalZoneView : UserControl
    {
        /// <summary>
        /// Shown in the value column when a read fails.
        /// </summary>
        const string translation_none = "---";

        bool is_init;

        /// <summary>
        /// Loaded during construction; Update_list_values finds rows by counting, so it relies on
        /// each zone's child count still matching the rows built then.
        /// </summary>
        List<ACPIBios.ThermalZone> thermal_zones;
        /// <summary>
        /// False while the constructor builds rows, so the six-argument _subitems_add appends; true
        /// afterwards, so the same call rewrites an existing row instead.
        /// </summary>
        bool resize;
        /// <summary>
        /// Reentrancy guard for RefreshData: a call made while an update is running returns at
        /// once.
        /// </summary>
        bool is_settings_interface_change;
        public ClipboardListView DataList;

        /// <summary>
        /// True once the control has been filled.
        ///</summary>
        public bool IsInitialized
        {
            get { return is_init; }
        }

        /// <summary>
        /// Header rows use color_body text; odd rows get the color_body_alt background and even
        /// rows keep the list's BackColor; values use color_values, descriptions color_header and
        /// the type column color_subitems_alt.
        /// </summary>
        private readonly Color color_body = Color.Blue;
        private readonly Color color_body_alt = Color.AliceBlue;
        private readonly Color color_values = Color.Green;
        private readonly Color color_header = Color.Black;
        private readonly Color color_subitems_alt = Color.DarkTurquoise;

        /// <summary>
        /// One ACPI name segment per zone, in list order, refilled on each build.
        /// </summary>
        public List<string> copiedLines = new List<string>(0);

        /// <summary>
        /// ThermalZone info user control initializer.
        ///</summary>
        public ThermalZoneView()
        {
            // Must be false before Initialization_and_set_layout so that rows are created, not
            // updated.
            resize = false;

            // Creates DataList and its columns, which the row building below needs.
            InitializeComponent();
            this.SuspendLayout();
            Initialization_and_set_layout();
            this.ResumeLayout();
            // From here on, value rows are only updated in place.
            resize = true;

            is_init = true;
           
        }

        private void copyStripMenuItem_Click(object sender, EventArgs e)
        {
            DataList.CopySelectedItems();
        }

        private void copyToolStripMenuItem_Click(object sender, EventArgs e)
        {
            
            DataList.CopySelectedItems();
        }

        /// <summary>
        /// Copies through ClipboardListView's RTF path instead of the plain copy used by the other
        /// two items.
        /// </summary>
        private void copyToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            DataList.CopyAsRtf();
        }
        //Clicking on this option select all TZ texts.
        private void selectAllToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Selects every row, including header and spacer rows.
            for (int o = 0; o < DataList.Items.Count; o++)
            {
                DataList.Items[o].Selected = true;
            }
        }

       
        /// <summary>
        /// Refresh the thermal zone values.
        ///</summary>
        public void RefreshData()
        {
            if (is_init)
            {
                if (is_settings_interface_change == true)
                    return;

                // Set before the update and cleared after it, so any nested RefreshData call is
                // ignored.
                is_settings_interface_change = true;

                Update_list_values();

                is_settings_interface_change = false;
            }
        }

        //Gets the list height based on the number of items.
        public int list_view_size()
        {
            // Height is the row count times the first row's height, e.g. 12 rows of 16 pixels give
            // 192; an empty list reports 50.
            if (DataList.Items.Count > 0)
            {
                return (DataList.Items.Count * DataList.Items[0].Bounds.Height);

            }
            else return 50;
        }

        //Get the all thermal zone as string in list view format.
        public string Get_list_view_info()
        {
            string result = null;
            string name = null;
            // Returns the text only when the call succeeds and both outputs are filled; otherwise
            // the caller gets an empty string, never null.
            bool copy = DataList.GetTextAndHtml(ref result, ref name);

            if (copy == true)
            {
                if (result != null && name != null)
                {
                    return result;
                }
            }
        
            return string.Empty;
        }

        //Get the all thermal zone as html file format.
        public string Get_html_info()
        {
            string text = null;
            string html = null;
            // Same call as the text export but with 28 as a third argument; here the HTML output
            // is returned instead of the text.
            bool copy = DataList.GetTextAndHtml(ref text, ref html, 28);

            if (copy == true && text != null && html != null)
            {
                return html;
            }
            else
            {
                return string.Empty;
            }
        }

        //Get the all thermal zone as wordpad file format.
        public string Get_rtf_info()
        {
            string text = null;
            string rtf = null;
            // RTF counterpart of Get_html_info, with the same success and null checks and the same
            // empty-string fallback.
            bool copy = DataList.GetTextAndRtf(ref text, ref rtf, 28);
            if (copy == true && text != null && rtf != null)
            {
                return rtf;
            }
            else
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Formats a temperature; values in tenths of Kelvin are converted to °C.
        ///</summary>
        public static string FormatTemperature(double temperature, ACPIBios.ThermalZone.TzType type)
        {
            double temperature_c;
            ACPIBios.ThermalZone.TzType _type = type;

            // These five types return the number as is, with no unit; every other type, _NONE
            // included, is treated as tenths of Kelvin.
            switch (_type)
            {
                case ACPIBios.ThermalZone.TzType._CELSIUS:
                case ACPIBios.ThermalZone.TzType._CELSIUS_BIOS:
                case ACPIBios.ThermalZone.TzType._FAHRENHEIT:
                case ACPIBios.ThermalZone.TzType._FAHRENHEIT_BIOS:
                case ACPIBios.ThermalZone.TzType._VALUE:
                    return CipherTables.Conversions.ToText(temperature);
            }

            //Tenths of Kelvin to °C.
            temperature_c = (temperature - 2732) / 10.0;

            // E.g. 3032 becomes (3032 - 2732) / 10 = 30, shown as the text of 30 followed by °C;
            // 2732 gives 0.
            return CipherTables.Conversions.ToText(temperature_c) + "°C";
        }

        /// <summary>
        /// Formats a temperature that is already in °C.
        ///</summary>
        public static string FormatCelsius(double temperature)
        {
            // Used for SessionState values, which add_values formats with no conversion.
            return CipherTables.Conversions.ToText(temperature) + "°C";
        }

        /// <summary>
        /// Builds the rows from scratch; when there are no zones it returns false and leaves the
        /// list empty.
        /// </summary>
        private bool Initialization_and_set_layout()
        {
            string name = null;
            string toolTip = null;
           
            // Counts the rows added so far; it picks the alternating background and, during
            // updates, the row to rewrite.
            int _i = 0;

            DataList.Items.Clear();
            copiedLines.Clear();
            thermal_zones = Backend.Connection.Accessors.ConfigStore.ListState.Items;

            if (thermal_zones.Count == 0)
                return false;

            for (int i = 0; i < thermal_zones.Count; i++)
            {
                // An unnamed zone gets a numbered translated label, e.g. the third zone gets the
                // ACPI_TZ_NAME translation plus " #3".
                if (thermal_zones[i].name != null)
                    name = thermal_zones[i].name;
                else
                    name = Translation.Translate("ACPI_TZ_NAME") + " #" + (i + 1);

                // Without its own tooltip, the row reuses the display name.
                if (thermal_zones[i].tooltip != null)
                    toolTip = thermal_zones[i].tooltip;
                else
                    toolTip = name;

                // Header row: ACPI name segment in the first column and display name in the
                // second, in bold.
                _subitems_add(thermal_zones[i].ACPINameSeg, name, toolTip, ref _i);
                copiedLines.Add(thermal_zones[i].ACPINameSeg);

                //Determine temperature
                add_values(i, ref _i);

                // Spacer row after each zone; it is counted in _i, and Update_list_values mirrors
                // it with its second increment.
                _subitems_add("", "", null, ref _i);
            }

            return true;
        }

        private void Update_list_values()
        {
            // Does nothing until construction has loaded the zones and switched resize on.
            if (thermal_zones != null && resize)
            {
                int _i = 0;
                for (int i = 0; i < thermal_zones.Count; i++)
                {
                    // Skips the zone's header row.
                    _i++;
                    //Determine temperature
                    add_values(i, ref _i);
                    // Skips the spacer row. E.g. two zones with three children each take rows 0-4
                    // and 5-9, so the second zone's values land on rows 6, 7 and 8.
                    _i++;
                }
            }
        }

        /// <summary>
        /// Writes one row per child of the zone at _index and advances index once per child,
        /// whether the row is created or updated.
        /// </summary>
        private void add_values(int _index, ref int index)
        {
            string description;
            string value;
            string type;
            string name;

            for (int j = 0; j < thermal_zones[_index].childs.Count; j++)
            {
                // _NONE children are read from SessionState by value_index and value_group and are
                // already in °C; all others are read from MiscStore by found_value and the zone's
                // object_path, then formatted by degree_type.
                if (thermal_zones[_index].childs[j].degree_type == ACPIBios.ThermalZone.TzType._NONE)
                {
                    double v = 0;
                    if (Backend.Connection.Accessors.ConfigStore.SessionState.TryGetValue(thermal_zones[_index].childs[j].value_index, thermal_zones[_index].childs[j].value_group, ref v))
                    {
                        thermal_zones[_index].childs[j].temperature = v;
                        value = FormatCelsius(thermal_zones[_index].childs[j].temperature);
                    }
                    else
                    {
                        // On a failed read, temperature keeps its previous value and the row shows
                        // ---.
                        value = translation_none;
                    }

                    // These names and tooltips are shown as stored, while the other branch passes
                    // them through Translation.Translate.
                    type = thermal_zones[_index].childs[j].type;
                    name = thermal_zones[_index].childs[j].name;
                    description = thermal_zones[_index].childs[j].tooltip;
                }
                else
                {
                    int m = 0;
                    if (Backend.Connection.Accessors.ConfigStore.NativeConfig.MiscStore.TryReadValue(thermal_zones[_index].childs[j].found_value, thermal_zones[_index].object_path, ref m))
                    {
                        // The integer read is stored as the child's temperature before formatting.
                        thermal_zones[_index].childs[j].temperature = m;
                        value = FormatTemperature(thermal_zones[_index].childs[j].temperature, thermal_zones[_index].childs[j].degree_type);
                    }
                    else
                    {
                        value = translation_none;
                    }

                    type = thermal_zones[_index].childs[j].type;
                    name = Translation.Translate(thermal_zones[_index].childs[j].name);
                    description = Translation.Translate(thermal_zones[_index].childs[j].tooltip);
                }

                // Resolves to the five-argument overload, which puts type in the fourth column and
                // description in the tooltip.
                _subitems_add(name, value, type, description, ref index);
            }

        }

        private void _subitems_add(string name, string text, string toolTip, ref int index)
        {
            _subitems_add(name, text, toolTip, ref index, DataList);
        }

        private void _subitems_add(string const_name, string dynamic_name, string type, string toolTip, ref int index)
        {
            _subitems_add(const_name, dynamic_name, type, toolTip, ref index, DataList);
        }

        /// <summary>
        /// Header-row builder: bold text in color_body with one subitem in the second column; it
        /// has no update path, so it always appends.
        /// </summary>
        private void _subitems_add(string name, string text, string toolTip, ref int index, ListView list_view)
        {
            ListViewItem item = new ListViewItem(name);
            item.UseItemStyleForSubItems = false; //Note: After Adding the UseItemStyleForSubItems= false;, the background color will be changed. 
            item.ForeColor = color_body;
            if (toolTip != null)
            {

            item.ToolTipText = toolTip;

            }

            // Row parity picks the background, e.g. rows 0, 1 and 2 get the list color, AliceBlue
            // and the list color.
            if (index % 2 == 0)
            {
                item.BackColor = list_view.BackColor;
            }
            else
            {
                item.BackColor = color_body_alt;
            }

            index++;
            // Bold font based on the list's font; the subitem reuses it.
            item.Font = new Font(list_view.Font, FontStyle.Bold);


            item.SubItems.Add(text, color_header, item.BackColor, item.Font);
            list_view.Items.Add(item);
        }

        private void _subitems_add(string name, string _dynamic_name, string type, 
            string toolTip, ref int index, ListView list_view)
        {
            // A null value adds no row and does not advance index.
            if (_dynamic_name == null)
            {
                return;
            }

            // Update path: only the value text changes, and only when the row exists and has a
            // value column; header and spacer rows have two subitems, so a miscounted index never
            // writes into them.
            if (resize)
            {
                if (list_view.Items != null && list_view.Items.Count > index
                    && list_view.Items[index].SubItems.Count > 2)
                {
                    if (list_view.Items[index].SubItems[2].Text != _dynamic_name)
                    {
                        list_view.Items[index].SubItems[2].Text = _dynamic_name;
                    }
                }

                // Index advances even when no row matched, so later children stay aligned with
                // their rows.
                index += 1;
                return;
            }

            // Value rows leave the first column empty; subitems 1 to 3 hold description, value and
            // type, under the description, value and name headers.
            ListViewItem item = new ListViewItem("");

            item.UseItemStyleForSubItems = false; //Note: After Adding the UseItemStyleForSubItems= false;, the background color will be changed. 
            item.ForeColor = color_header;
            if (toolTip != null)
            {
                        
                item.ToolTipText = toolTip;
                        
            }

            if (index % 2 == 0)
            {
                item.BackColor = list_view.BackColor;
            }
            else
            {
                item.BackColor = color_body_alt;
            }

            index += 1;
            item.Font = new Font(list_view.Font, FontStyle.Regular);

            item.SubItems.Add(name, color_header, item.BackColor, item.Font);
            item.SubItems.Add(_dynamic_name, color_values, item.BackColor, item.Font);
            item.SubItems.Add(type, color_subitems_alt, item.BackColor, item.Font);
            list_view.Items.Add(item);
        }

        #region Component Designer generated code

        /// <summary>
        /// Class designer variable.
        ///</summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Third column, subitem index 2: the value column that the update path rewrites.
        /// </summary>
        private LabeledColumnHeader columnHeaderValue;

        /// <summary>
        /// ThermalZone context menu strip.
        ///</summary>
        private System.Windows.Forms.ContextMenuStrip info_tz_contextMenuStrip;
        /// <summary>
        /// Context menu strip copy.
        ///</summary>
        private LocalizedToolStripMenuItem copyStripMenuItem;
        /// <summary>
        /// Context menu strip separator.
        ///</summary>
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        /// <summary>
        /// Context menu strip select all.
        ///</summary>
        private LocalizedToolStripMenuItem selectAllToolStripMenuItem;
        /// <summary>
        /// Context menu strip separator.
        ///</summary>
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        /// <summary>
        /// Context menu strip copy as text.
        ///</summary>
        private LocalizedToolStripMenuItem copyToolStripMenuItem;
        /// <summary>
        /// Context menu strip copy as table.
        ///</summary>
        private LocalizedToolStripMenuItem copyToolStripMenuItem1;
        /// <summary>
        /// First column: the ACPI name segment on header rows, empty on value rows.
        /// </summary>
        private LabeledColumnHeader columnThermalZoneAbbreviationstr;
        private LabeledColumnHeader columnHeaderDesc;
        private LabeledColumnHeader columnHeaderTypestr;

        /// <summary>
        /// Designer method, not allowed to be changed.
        ///</summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();

            this.info_tz_contextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.copyStripMenuItem = new LocalizedToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.selectAllToolStripMenuItem = new LocalizedToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.copyToolStripMenuItem = new LocalizedToolStripMenuItem();
            this.copyToolStripMenuItem1 = new LocalizedToolStripMenuItem();
            this.DataList = new ClipboardListView();
            this.columnThermalZoneAbbreviationstr = new LabeledColumnHeader();
            this.columnHeaderDesc = new LabeledColumnHeader();
            this.columnHeaderValue = new LabeledColumnHeader();
            this.columnHeaderTypestr = new LabeledColumnHeader();
            this.info_tz_contextMenuStrip.SuspendLayout();
            this.SuspendLayout();


            System.Windows.Forms.ToolStripItemCollection contextCollection = info_tz_contextMenuStrip.Items;
            //
            //info_tz_contextMenuStrip
            //
            System.Windows.Forms.ToolStripItem[] contextTab5 = new System.Windows.Forms.ToolStripItem[]{
				this.copyStripMenuItem,
				this.toolStripSeparator1,
				this.selectAllToolStripMenuItem,
				this.toolStripSeparator2,
				this.copyToolStripMenuItem,
				this.copyToolStripMenuItem1};
            contextCollection.AddRange(contextTab5);
            this.info_tz_contextMenuStrip.Size = new System.Drawing.Size(205, 126);

            this.copyStripMenuItem.Image = ACPI_ObjectExplorer_Images.copy;
            this.copyStripMenuItem.ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.C;
            this.copyStripMenuItem.Size = new System.Drawing.Size(204, 22);
            this.copyStripMenuItem.LanguageKey = "TEXT_COPY";          
            this.copyStripMenuItem.Click += new System.EventHandler(this.copyStripMenuItem_Click);
            this.toolStripSeparator1.Size = new System.Drawing.Size(201, 6);
     
            this.selectAllToolStripMenuItem.Image = ACPI_ObjectExplorer_Images.select_all;
            this.selectAllToolStripMenuItem.ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.A;
            this.selectAllToolStripMenuItem.Size = new System.Drawing.Size(204, 22);
            this.selectAllToolStripMenuItem.LanguageKey = "TEXT_SELECT_ALL";
            this.selectAllToolStripMenuItem.Click += new System.EventHandler(this.selectAllToolStripMenuItem_Click);
  
            this.toolStripSeparator2.Size = new System.Drawing.Size(201, 6);
     
            this.copyToolStripMenuItem.Image = ACPI_ObjectExplorer_Icons.name;
            this.copyToolStripMenuItem.Size = new System.Drawing.Size(204, 22);
            this.copyToolStripMenuItem.ToolTipLanguageKey = "Copy entire data as text";
            this.copyToolStripMenuItem.Click += new System.EventHandler(this.copyToolStripMenuItem_Click);

            this.copyToolStripMenuItem1.Image = ACPI_ObjectExplorer_Icons.buffer;
            this.copyToolStripMenuItem1.Size = new System.Drawing.Size(204, 22);
            this.copyToolStripMenuItem1.ToolTipLanguageKey = "Copy entire data as table";
            this.copyToolStripMenuItem1.Click += new System.EventHandler(this.copyToolStripMenuItem1_Click);

            System.Windows.Forms.ListView.ColumnHeaderCollection columns = DataList.Columns;
            System.Windows.Forms.ColumnHeader[] header_items = new System.Windows.Forms.ColumnHeader[] {
				this.columnThermalZoneAbbreviationstr,
				this.columnHeaderDesc,
				this.columnHeaderValue,
				this.columnHeaderTypestr};
                columns.AddRange(header_items);

                // 
                // ListView
                // 
                DataList.ContextMenuStrip = this.info_tz_contextMenuStrip;
                DataList.Dock = System.Windows.Forms.DockStyle.Fill;
                DataList.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
                DataList.ForeColor = System.Drawing.Color.Black;
                DataList.FullRowSelect = true;
                DataList.Location = new System.Drawing.Point(0, 0);
                DataList.Size = new System.Drawing.Size(150, 150);
                DataList.Scrollable = true;

                DataList.TabIndex = 213;
                DataList.UseCompatibleStateImageBehavior = false;

                // 
                // columnHeader_name
                // 

                this.columnThermalZoneAbbreviationstr.TextKey = "ACPI_TZ_ABBREVIATION";
            this.columnThermalZoneAbbreviationstr.Width = 100;

                this.columnHeaderDesc.TextKey = "TEXT_DESCRIPTION";
            this.columnHeaderDesc.Width = 250;
            // 

            this.columnHeaderValue.TextKey = "TEXT_VALUE";
            this.columnHeaderValue.Width = 100;

            //
            this.columnHeaderTypestr.TextKey = "TEXT_NAME";
            this.columnHeaderTypestr.Width = 250;
            //

            this.DataList.View = System.Windows.Forms.View.Details;

            //
            // ThermalZoneView
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Window;

            this.Controls.Add(this.DataList);
            //

            this.info_tz_contextMenuStrip.ResumeLayout(false);
            //
            
            this.ResumeLayout(false);
            

        }

        
        /// <summary>
        /// Class destructor.
        ///</summary>
        protected override void Dispose(bool disposing)
        {
            // components holds the context menu and is released only on an explicit Dispose.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        #endregion
    }

}
