/*
 * Builds a two-column, striped list of hardware details read from one table object: system, main
 * board with its sub-boards, BIOS, processors and chassis. It also offers copy, select-all and
 * export of that list. The constructor lays out the controls and then calls LoadHardwareInfo,
 * which walks each available section and pushes rows through the Add_* helpers into the Insert_*
 * methods. One running index, passed by ref through every helper, decides each row's stripe color,
 * so rows have to be added in display order through these helpers. The export and selection
 * methods only read back what the list already holds, through ClipboardListView calls.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DORBEZO;

namespace TALVALIX
{
    public class HardwareInfoView : UserControl
    {
        /// <summary>
        /// Indent put in front of sub-board labels so their rows read as nested under the main
        /// board.
        /// </summary>
        private const string TAB = "    ";

        /// <summary>
        /// Designer container; mnuContext is created with it in InitializeComponent, so disposing
        /// the container also disposes the context menu.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private LocalizedToolStripMenuItem mnuCopy;
        private ToolStripSeparator mnuSeparator1;
        private LocalizedToolStripMenuItem mnuSelectAll;
        private ToolStripSeparator mnuSeparator2;
        private LocalizedToolStripMenuItem mnuCopyAsText;
        private LocalizedToolStripMenuItem mnuCopyAsTable;
        private LabeledColumnHeader colItems;
        private LabeledColumnHeader colValue;
        /// <summary>
        /// Public, so callers can reach the list directly; this control fills it through the
        /// Insert_* methods below.
        /// </summary>
        public ClipboardListView HardwareList;
        private ContextMenuStrip mnuContext;

        /// <summary>
        /// Designer dispose pattern: the components container is released only when called with
        /// disposing true, then the base control cleans up.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer-built layout: a details-view list filling the control, with two columns (item
        /// label and value) and a context menu holding copy (Ctrl+C), select all (Ctrl+A) and the
        /// two whole-list copy commands. Items with LanguageKey or TextKey take their text through
        /// that key, while the last two menu items set DisplayText directly. It creates
        /// HardwareList, so it must run before anything touches the list.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.mnuCopy = new LocalizedToolStripMenuItem();
            this.mnuSeparator1 = new ToolStripSeparator();
            this.mnuSelectAll = new LocalizedToolStripMenuItem();
            this.mnuSeparator2 = new ToolStripSeparator();
            this.mnuCopyAsText = new LocalizedToolStripMenuItem();
            this.mnuCopyAsTable = new LocalizedToolStripMenuItem();
            this.HardwareList = new ClipboardListView();
            this.colItems = new LabeledColumnHeader();
            this.colValue = new LabeledColumnHeader();
            this.mnuContext = new ContextMenuStrip(this.components);
            this.SuspendLayout();
            //
            // mnuCopy
            //
            this.mnuCopy.Image = (Image)ACPI_ObjectExplorer_Images.copy;
            this.mnuCopy.ShortcutKeys = Keys.Control | Keys.C;
            this.mnuCopy.Size = new Size(204, 22);
            this.mnuCopy.LanguageKey = "TEXT_COPY";
            this.mnuCopy.Click += new EventHandler(this.mnuCopy_Click);
            //
            // mnuSeparator1
            //
            this.mnuSeparator1.Size = new Size(201, 6);
            //
            // mnuSelectAll
            //
            this.mnuSelectAll.Image = (Image)ACPI_ObjectExplorer_Images.select_all;
            this.mnuSelectAll.ShortcutKeys = Keys.Control | Keys.A;
            this.mnuSelectAll.Size = new Size(204, 22);
            this.mnuSelectAll.LanguageKey = "TEXT_SELECT_ALL";
            this.mnuSelectAll.Click += new EventHandler(this.mnuSelectAll_Click);
            //
            // mnuSeparator2
            //
            this.mnuSeparator2.Size = new Size(201, 6);
            //
            // mnuCopyAsText
            //
            this.mnuCopyAsText.Image = (Image)ACPI_ObjectExplorer_Icons.name;
            this.mnuCopyAsText.Size = new Size(204, 22);
            this.mnuCopyAsText.DisplayText = "Copy entire data as text";
            this.mnuCopyAsText.Click += new EventHandler(this.mnuCopyAsText_Click);
            //
            // mnuCopyAsTable
            //
            this.mnuCopyAsTable.Image = (Image)ACPI_ObjectExplorer_Icons.buffer;
            this.mnuCopyAsTable.Size = new Size(204, 22);
            this.mnuCopyAsTable.DisplayText = "Copy entire data as table";
            this.mnuCopyAsTable.Click += new EventHandler(this.mnuCopyAsTable_Click);
            //
            // HardwareList
            //
            this.HardwareList.Columns.AddRange(new ColumnHeader[] {
                this.colItems,
                this.colValue});
            this.HardwareList.ContextMenuStrip = this.mnuContext;
            this.HardwareList.Dock = DockStyle.Fill;
            this.HardwareList.Font = new Font("Verdana", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.HardwareList.ForeColor = Color.Black;
            this.HardwareList.FullRowSelect = true;
            this.HardwareList.Location = new Point(0, 0);
            this.HardwareList.Size = new Size(150, 150);
            this.HardwareList.TabIndex = 212;
            this.HardwareList.UseCompatibleStateImageBehavior = false;
            this.HardwareList.View = View.Details;
            //
            // colItems
            //
            this.colItems.TextKey = "TEXT_ITEMS";
            this.colItems.Width = 200;
            //
            // colValue
            //
            this.colValue.TextKey = "TEXT_VALUE";
            this.colValue.Width = 500;
            //
            // mnuContext
            //
            this.mnuContext.Items.AddRange(new ToolStripItem[] {
                this.mnuCopy,
                this.mnuSeparator1,
                this.mnuSelectAll,
                this.mnuSeparator2,
                this.mnuCopyAsText,
                this.mnuCopyAsTable});
            this.mnuContext.Size = new Size(61, 4);
            //
            // HardwareInfoView
            //
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = SystemColors.Window;
            this.Controls.Add(this.HardwareList);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Caption rows use HEADER_COLOR, odd stripes HIGHLIGHT_COLOR, value cells VALUE_COLOR and
        /// entry labels INFO_COLOR; even stripes take the list's own background.
        /// </summary>
        private readonly Color HEADER_COLOR = Color.Blue;
        private readonly Color HIGHLIGHT_COLOR = Color.AliceBlue;
        private readonly Color VALUE_COLOR = Color.Green;
        private readonly Color INFO_COLOR = Color.Black;

        /// <summary>
        /// "\r\n" comes before its parts so a CRLF break is matched as one separator; with
        /// RemoveEmptyEntries in Insert_Bitfield, blank lines are dropped either way.
        /// </summary>
        private string[] seperators = { "\r\n", "\n", "\r" };

        /// <summary>
        /// InitializeComponent comes first because LoadHardwareInfo fills HardwareList; the
        /// suspend/resume pair keeps layout from running once for each added row.
        /// </summary>
        public HardwareInfoView()
        {
            InitializeComponent();

            this.SuspendLayout();

            LoadHardwareInfo();

            this.ResumeLayout();
        }

        private void mnuCopy_Click(object sender, EventArgs e)
        {
            HardwareList.CopyAsRtf();
        }

        /// <summary>
        /// Uses the same list call as the Copy item.
        /// </summary>
        private void mnuCopyAsText_Click(object sender, EventArgs e)
        {
            HardwareList.CopyAsRtf();
        }

        /// <summary>
        /// Copies through the list's HTML form, which the menu labels as a table.
        /// </summary>
        private void mnuCopyAsTable_Click(object sender, EventArgs e)
        {
            HardwareList.CopyAsHtml();
        }

        /// <summary>
        /// Selects by setting each item's Selected flag in turn; on an empty list the loop does
        /// nothing.
        /// </summary>
        private void mnuSelectAll_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < HardwareList.Items.Count; i++)
                HardwareList.Items[i].Selected = true;
        }

        /// <summary>
        /// Refills the list from the first table item and returns whether there was anything to
        /// show. It returns true without touching the list when AppLauncher.MainProcess is null,
        /// and false when no item is available, leaving the list cleared. Each section is written
        /// only when its IsAvailable is set: a bold caption, a blank row, its entries, then two
        /// blank rows. An exception shows its message and stops filling, but the rows added so far
        /// stay and the result is still true.
        /// </summary>
        public bool LoadHardwareInfo()
        {
            if ( AppLauncher.MainProcess == null )
            {
                return true;
            }

            // Row counter shared by all helpers through ref; its parity picks each row's stripe,
            // and entries that are left out do not advance it.
            int intIndex = 0;

            DORBEZO.DmiDefinition.DmiTable objBIOS = null;

            // Loop index reused by both the sub-board loop and the processor loop.
            int intToolTip = 0;

            // Cleared before the item is fetched, so a missing item still leaves an empty list.
            HardwareList.Items.Clear();

            objBIOS = Backend.Connection.Accessors.ItemState.GetFirstItem();

            if (objBIOS != null)
            {
                try
                {
                    // Leading blank row; it takes index 0, so it gets the list background and the
                    // first caption falls on a highlighted stripe.
                    Add_Row("", ref intIndex);

                    if (objBIOS.Computer.IsAvailable)
                    {
                        Add_Row(Translation.Translate("TEXT_SYSTEM_UPPER") + ":", ref intIndex);
                        Add_Row("", ref intIndex);

                        Add_Single_Entry(Translation.Translate("TEXT_PRODUCT"), objBIOS.Computer.ProductName, ref intIndex);
                        Add_Single_Entry(Translation.Translate("TEXT_MANUFACTURER"), objBIOS.Computer.Manufacturer, ref intIndex);

                        Add_Single_Entry(Translation.Translate("TEXT_SERIAL_NUMBER"), objBIOS.Computer.SerialNumber, ref intIndex);
                        Add_Single_Entry(Translation.Translate("HARDWARE_INFO_UUID"), objBIOS.Computer.Uuid, ref intIndex);

                        Add_Single_Entry(Translation.Translate("TEXT_VERSION"), objBIOS.Computer.Version, ref intIndex);
                        Add_Single_Entry(Translation.Translate("TEXT_FAMILY"), objBIOS.Computer.Family, ref intIndex);
                        Add_Single_Entry(Translation.Translate("HARDWARE_INFO_PRODUCT_ID"), objBIOS.Computer.SkuNumber, ref intIndex);

                        Add_Single_Entry(Translation.Translate("HARDWARE_INFO_WAKE_UP_TYPE"), objBIOS.Computer.WakeUpType, ref intIndex);

                        Add_Row("", ref intIndex);
                        Add_Row("", ref intIndex);
                    }

                    if (objBIOS.BaseBoard.IsAvailable)
                    {
                        Add_Row(Translation.Translate("TEXT_MAINBOARD_UPPER") + ":", ref intIndex);
                        Add_Row("", ref intIndex);

                        Add_Single_Entry(Translation.Translate("TEXT_PRODUCT"), objBIOS.BaseBoard.Product, ref intIndex);
                        Add_Single_Entry(Translation.Translate("TEXT_MANUFACTURER"), objBIOS.BaseBoard.Manufacturer, ref intIndex);

                        Add_Single_Entry(Translation.Translate("TEXT_SERIAL_NUMBER"), objBIOS.BaseBoard.SerialNumber, ref intIndex);
                        Add_Single_Entry(Translation.Translate("TEXT_VERSION"), objBIOS.BaseBoard.Version, ref intIndex);

                        Add_Single_Entry(Translation.Translate("HARDWARE_INFO_ASSET_TAG"), objBIOS.BaseBoard.AssetTag, ref intIndex);
                        Add_Single_Entry(Translation.Translate("HARDWARE_INFO_BOARD_TYPE"), objBIOS.BaseBoard.BoardType, ref intIndex);

                        Add_Single_Entry(Translation.Translate("HARDWARE_INFO_LOCATION_CHASSIS"), objBIOS.BaseBoard.LocationInChassis, ref intIndex);

                        Add_Single_Bitfield(Translation.Translate("TEXT_FEATURES"), objBIOS.BaseBoard.FeatureFlags, ref intIndex);

                        Add_Row("", ref intIndex);
                        Add_Row("", ref intIndex);

                        // Sub-boards are listed only inside the main board section, so they are
                        // skipped when the main board is not available. With one sub-board the
                        // caption has no number; with several it carries the loop index as is, so
                        // the first reads 0.
                        for (intToolTip = 0; intToolTip < objBIOS.BaseBoard.SubBoards.Count; intToolTip++)
                        {
                            if ( objBIOS.BaseBoard.SubBoards.Count == 1 )
                            {
                                Add_Row(TAB + Translation.Translate("TEXT_SUBBOARD_UPPER") + ":", ref intIndex);
                            }
                            else
                            {
                                Add_Row(TAB + Translation.Translate("TEXT_SUBBOARD_UPPER") + " " + intToolTip + ":", ref intIndex);
                            }

                            Add_Row("", ref intIndex);

                            Add_Single_Entry(TAB + Translation.Translate("TEXT_PRODUCT"), objBIOS.BaseBoard.SubBoards[intToolTip].Product, ref intIndex);
                            Add_Single_Entry(TAB + Translation.Translate("TEXT_MANUFACTURER"), objBIOS.BaseBoard.SubBoards[intToolTip].Manufacturer, ref intIndex);

                            Add_Single_Entry(TAB + Translation.Translate("TEXT_SERIAL_NUMBER"), objBIOS.BaseBoard.SubBoards[intToolTip].SerialNumber, ref intIndex);
                            Add_Single_Entry(TAB + Translation.Translate("TEXT_VERSION"), objBIOS.BaseBoard.SubBoards[intToolTip].Version, ref intIndex);

                            Add_Single_Entry(TAB + Translation.Translate("HARDWARE_INFO_ASSET_TAG"), objBIOS.BaseBoard.SubBoards[intToolTip].AssetTag, ref intIndex);
                            Add_Single_Entry(TAB + Translation.Translate("HARDWARE_INFO_BOARD_TYPE"), objBIOS.BaseBoard.SubBoards[intToolTip].BoardType, ref intIndex);
                            Add_Single_Entry(TAB + Translation.Translate("HARDWARE_INFO_LOCATION_CHASSIS"), objBIOS.BaseBoard.SubBoards[intToolTip].LocationInChassis, ref intIndex);

                            Add_Single_Bitfield(TAB + Translation.Translate("TEXT_FEATURES"), objBIOS.BaseBoard.SubBoards[intToolTip].FeatureFlags, ref intIndex);

                            Add_Row("", ref intIndex);
                            Add_Row("", ref intIndex);
                        }
                    }

                    if (objBIOS.Bios.IsAvailable)
                    {
                        Add_Row(Translation.Translate("TEXT_BIOS_UPPER") + ":", ref intIndex);
                        Add_Row("", ref intIndex);

                        Add_Single_Entry(Translation.Translate("TEXT_VENDOR"), objBIOS.Bios.Vendor, ref intIndex);

                        Add_Single_Entry(Translation.Translate("TEXT_VERSION"), objBIOS.Bios.BiosVersion, ref intIndex);
                        Add_Single_Entry(Translation.Translate("HARDWARE_INFO_RELEASE_DATE"), objBIOS.Bios.ReleaseDate, ref intIndex);
                        // ROM size goes through the int overload: 0 counts as unset and the row is
                        // left out, otherwise for example 65536 shows as "65536 Bytes".
                        Add_Single_Entry(Translation.Translate("HARDWARE_INFO_ROM_SIZE"), (int)objBIOS.Bios.RomSize, 0, " Bytes", ref intIndex);

                        // The hex text is the shown value and the integer only gates it: 0 drops
                        // the row, while 0xF000 shows as "0x0000F000" (eight upper-case digits).
                        Add_Single_Entry(Translation.Translate("HARDWARE_INFO_STARTING_ADDRESS_SEGMENT"), "0x" + String.Format("{0:X8}", objBIOS.Bios.StartingAddressSegment), (int)objBIOS.Bios.StartingAddressSegment, 0, ref intIndex);
                        Add_Single_Entry(Translation.Translate("HARDWARE_INFO_SYSTEM_BIOS_RELEASE"), objBIOS.Bios.SystemBiosRelease, ref intIndex);
                        Add_Single_Entry(Translation.Translate("HARDWARE_INFO_EMBEDDED_CONTROLLER_RELEASE"), objBIOS.Bios.EmbeddedControllerRelease, ref intIndex);

                        // A characteristics value may span several lines; Insert_Bitfield puts
                        // each line on its own row under this label.
                        Add_Single_Bitfield(Translation.Translate("HARDWARE_INFO_BIOS_CHARACTERISTICS"), objBIOS.Bios.Characteristics, ref intIndex);
                        Add_Single_Bitfield(Translation.Translate("HARDWARE_INFO_BIOS_CHARACTERISTICS_EXT1"), objBIOS.Bios.CharacteristicsExtension1, ref intIndex);
                        Add_Single_Bitfield(Translation.Translate("HARDWARE_INFO_BIOS_CHARACTERISTICS_EXT2"), objBIOS.Bios.CharacteristicsExtension2, ref intIndex);

                        Add_Row("", ref intIndex);
                        Add_Row("", ref intIndex);
                    }

                    if (objBIOS.Processors.IsAvailable)
                    {
                        // With one processor the caption has no number; with several, numbering
                        // starts at 1, so the second processor's caption ends in " 2:".
                        for (intToolTip = 0; intToolTip < objBIOS.Processors.Items.Count; intToolTip++)
                        {
                            if ( objBIOS.Processors.Items.Count == 1 )
                            {
                                Add_Row(Translation.Translate("TEXT_PROCESSOR_UPPER") + ":", ref intIndex);
                            }
                            else
                            {
                                Add_Row(Translation.Translate("TEXT_PROCESSOR_UPPER") + " " + (intToolTip + 1) + ":", ref intIndex);
                            }

                            Add_Row("", ref intIndex);

                            Add_Single_Entry(Translation.Translate("TEXT_NAME"), objBIOS.Processors.Items[intToolTip].Name, ref intIndex);

                            Add_Single_Entry(Translation.Translate("TEXT_MANUFACTURER"), objBIOS.Processors.Items[intToolTip].Manufacturer, ref intIndex);
                            Add_Single_Entry(Translation.Translate("HARDWARE_INFO_PROCESSOR_ID"), objBIOS.Processors.Items[intToolTip].ProcessorId, ref intIndex);

                            Add_Single_Entry(Translation.Translate("HARDWARE_INFO_PROCESSOR_TYPE"), objBIOS.Processors.Items[intToolTip].ProcessorType, ref intIndex);
                            Add_Single_Entry(Translation.Translate("HARDWARE_INFO_PROCESSOR_FAMILY"), objBIOS.Processors.Items[intToolTip].Family, ref intIndex);

                            // A speed of 0 counts as unset and produces no row; other values get "
                            // MHz" appended.
                            Add_Single_Entry(Translation.Translate("HARDWARE_INFO_SPEED_AT_BOOT"), (int)objBIOS.Processors.Items[intToolTip].CurrentSpeed, 0, " MHz", ref intIndex);
                            Add_Single_Entry(Translation.Translate("HARDWARE_INFO_MAXIMUM_SPEED"), (int)objBIOS.Processors.Items[intToolTip].MaxSpeed, 0, " MHz", ref intIndex);

                            Add_Single_Entry(Translation.Translate("HARDWARE_INFO_EXTERNAL_CLOCK"), (int)objBIOS.Processors.Items[intToolTip].ExternalClock, 0, " MHz", ref intIndex);

                            Add_Single_Entry(Translation.Translate("TEXT_VOLTAGE"), objBIOS.Processors.Items[intToolTip].Voltage, ref intIndex);

                            Add_Single_Entry(Translation.Translate("TEXT_STATUS"), objBIOS.Processors.Items[intToolTip].CpuStatus, ref intIndex);

                            Add_Single_Entry(Translation.Translate("TEXT_SERIAL_NUMBER"), objBIOS.Processors.Items[intToolTip].SerialNumber, ref intIndex);
                            Add_Single_Entry(Translation.Translate("HARDWARE_INFO_PART_NUMBER"), objBIOS.Processors.Items[intToolTip].PartNumber, ref intIndex);
                            Add_Single_Entry(Translation.Translate("HARDWARE_INFO_ASSET_TAG"), objBIOS.Processors.Items[intToolTip].AssetTag, ref intIndex);

                            Add_Single_Entry(Translation.Translate("HARDWARE_INFO_CORE_COUNT"), objBIOS.Processors.Items[intToolTip].CoreCount, ref intIndex);
                            Add_Single_Entry(Translation.Translate("HARDWARE_INFO_CORE_ENABLED"), objBIOS.Processors.Items[intToolTip].CoreEnabled, ref intIndex);
                            Add_Single_Entry(Translation.Translate("HARDWARE_INFO_THREAD_COUNT"), objBIOS.Processors.Items[intToolTip].ThreadCount, ref intIndex);

                            Add_Single_Entry(Translation.Translate("TEXT_SOCKET"), objBIOS.Processors.Items[intToolTip].SocketStatus, ref intIndex);
                            Add_Single_Entry(Translation.Translate("HARDWARE_INFO_SOCKET_DESIGNATION"), objBIOS.Processors.Items[intToolTip].SocketDesignation, ref intIndex);
                            Add_Single_Entry(Translation.Translate("HARDWARE_INFO_PROCESSOR_UPGRADE"), objBIOS.Processors.Items[intToolTip].ProcessorUpgrade, ref intIndex);

                            Add_Single_Bitfield(Translation.Translate("HARDWARE_INFO_PROCESSOR_CHARACTERISTICS"), objBIOS.Processors.Items[intToolTip].Characteristics, ref intIndex);

                            Add_Row("", ref intIndex);
                            Add_Row("", ref intIndex);
                        }
                    }

                    if (objBIOS.Chassis.IsAvailable)
                    {
                        Add_Row(Translation.Translate("TEXT_CHASSIS_UPPER") + ":", ref intIndex);
                        Add_Row("", ref intIndex);

                        Add_Single_Entry(Translation.Translate("TEXT_MANUFACTURER"), objBIOS.Chassis.Manufacturer, ref intIndex);

                        Add_Single_Entry(Translation.Translate("HARDWARE_INFO_CHASSIS_TYPE"), objBIOS.Chassis.ChassisType, ref intIndex);
                        Add_Single_Entry(Translation.Translate("HARDWARE_INFO_CHASSIS_LOCK"), objBIOS.Chassis.ChassisLock, ref intIndex);
                        Add_Single_Entry(Translation.Translate("TEXT_VERSION"), objBIOS.Chassis.Version, ref intIndex);

                        Add_Single_Entry(Translation.Translate("TEXT_SERIAL_NUMBER"), objBIOS.Chassis.SerialNumber, ref intIndex);
                        Add_Single_Entry(Translation.Translate("HARDWARE_INFO_BOOT_UP_STATE"), objBIOS.Chassis.BootUpState, ref intIndex);

                        Add_Single_Entry(Translation.Translate("HARDWARE_INFO_POWER_SUPPLY_STATE"), objBIOS.Chassis.PowerSupplyState, ref intIndex);
                        Add_Single_Entry(Translation.Translate("HARDWARE_INFO_THERMAL_STATE"), objBIOS.Chassis.ThermalState, ref intIndex);
                        Add_Single_Entry(Translation.Translate("HARDWARE_INFO_SECURITY_STATUS"), objBIOS.Chassis.SecurityStatus, ref intIndex);

                        // Height is in rack units and is converted at 44.45 mm per unit with
                        // integer arithmetic. For example, 2 U gives 8890 / 100 = 88, shown as "88
                        // mm ( 2 U )". A height of 0 yields 0, so the row is left out.
                        Add_Single_Entry(Translation.Translate("TEXT_HEIGHT"), objBIOS.Chassis.Height * 4445 / 100, 0, " mm ( " + objBIOS.Chassis.Height + " U )", ref intIndex);
                        // Overload without a suffix, so the count shows as a bare number and is
                        // left out when 0.
                        Add_Single_Entry(Translation.Translate("HARDWARE_INFO_NUMBER_POWER_CORDS"), (int)objBIOS.Chassis.NumberOfPowerCords, 0, ref intIndex);

                        Add_Row("", ref intIndex);
                        Add_Row("", ref intIndex);
                    }
                }
                catch(Exception ex)
                {
                    // Shown as literal text rather than looked up as a translation key; the method
                    // then goes on to return true.
                    Translation.Messages.ShowError(ex.Message, Translation.Messages.TextMode.Literal);
                }

                return true;
            }

            return false;
        }

        // Get optimal size for this user control.
        public int GetOptimalHeight()
        {
            // Estimates height as the row count times the first row's height, taking all rows as
            // equally tall: 40 rows of 16 pixels give 640. An empty list returns a fixed 50.
            if (HardwareList.Items.Count > 0)
            {
                return HardwareList.Items.Count * HardwareList.Items[0].Bounds.Height;
            }
            else
            {
                return 50;
            }
        }

        // The whole list for saving to a file: plain text, RTF, or an HTML page with the list as a table.
        public string m_GetText()
        {
            // One call produces both forms; only the plain text is kept, and a failed call yields
            // an empty string.
            string text = null, rtf = null;
            return HardwareList.GetTextAndRtf(ref text, ref rtf) ? text : String.Empty;
        }

        public string m_GetRTF()
        {
            // Same call as m_GetText, keeping the RTF instead.
            string text = null, rtf = null;
            return HardwareList.GetTextAndRtf(ref text, ref rtf) ? rtf : String.Empty;
        }

        public string m_GetHTML()
        {
            // Wraps the list's HTML fragment in a full page that declares UTF-8 and is titled with
            // the translated HARDWARE_INFO_FROM_BIOS text. Returns an empty string when the list
            // cannot produce the fragment.
            string text = null, html = null;
            if (!HardwareList.GetTextAndHtml(ref text, ref html))
                return String.Empty;
            return "<html>\r\n<head>\r\n<meta http-equiv=\"Content-Type\" content=\"text/html; charset=utf-8\">\r\n<title>"
                + Translation.Translate("HARDWARE_INFO_FROM_BIOS") + "</title>\r\n</head>\r\n<body>\r\n" + html + "\r\n</body>\r\n</html>\r\n";
        }

        public string GetSelectedItem()
        {
            string strItem = null;
            string strValue = null;

            // The label is returned only when the call succeeds and yields both a label and a
            // value; every other case gives an empty string.
            if (HardwareList.GetSelectedItemsWithSubItem(ref strItem, ref strValue) == true)
            {
                if ((strItem != null) && (strValue != null))
                {
                    return strItem;
                }
            }

            return String.Empty;
        }

        public string GetSelectedValue()
        {
            string strItem = null;
            string strValue = null;

            // The value is returned only when the call succeeds with both parts non-null; a label
            // without a value, or a failed call, gives an empty string.
            if (HardwareList.GetSelectedItemsWithSubItem(ref strItem, ref strValue) == true)
            {
                if (strItem != null)
                {
                    if (strValue != null)
                    {
                        return strValue;
                    }
                    else
                    {
                        return String.Empty;
                    }
                }
            }

            return String.Empty;
        }

        public string GetCurrentValue()
        {
            string strItem = null;
            string strValue = null;

            // Same rule as GetSelectedValue, but read through GetSelectedRootItem instead of the
            // selected-item call.
            if (HardwareList.GetSelectedRootItem(ref strItem, ref strValue) == true)
            {
                if (strItem != null)
                {
                    if (strValue != null)
                    {
                        return strValue;
                    }
                }
            }

            return String.Empty;
        }

        /// <summary>
        /// Caption or blank row: bold, in the header color, with the label column only.
        /// </summary>
        private void Add_Row(string str, ref int intIndex)
        {
            Insert_Row(str, ref intIndex, HardwareList);
        }

        /// <summary>
        /// Insert_Entry leaves out null values but not empty strings.
        /// </summary>
        private void Add_Single_Entry(string str1, string str2, ref int intIndex)
        {
            Insert_Entry(str1, str2, ref intIndex, HardwareList);
        }

        /// <summary>
        /// Joins the value and the suffix before inserting. Because string concatenation turns null
        /// into empty, this row is added even when both parts are null.
        /// </summary>
        private void Add_Single_Entry(string str1, string str2, string str3, ref int intIndex)
        {
            Insert_Entry(str1, str2 + str3, ref intIndex, HardwareList);
        }

        /// <summary>
        /// Numeric entry without a unit; it passes a null suffix, which concatenation treats as
        /// empty.
        /// </summary>
        private void Add_Single_Entry(string str1, int intSetting, int intDefaultUnsetValue, ref int intIndex)
        {
            Add_Single_Entry(str1, intSetting, intDefaultUnsetValue, (string)null, ref intIndex);
        }

        /// <summary>
        /// The number is formatted with ToString and followed by the suffix, so 3000 with " MHz"
        /// gives "3000 MHz". A value equal to intDefaultUnsetValue adds no row and leaves intIndex
        /// unchanged.
        /// </summary>
        private void Add_Single_Entry(string str1, int intSetting, int intDefaultUnsetValue, string str2, ref int intIndex)
        {
            // If we have something set, add it to the list.
            if (intSetting != intDefaultUnsetValue)
            {
                Insert_Entry(str1, intSetting.ToString() + str2, ref intIndex, HardwareList);
            }
        }

        /// <summary>
        /// Text entry gated by a number: the text is what is shown, and the number only decides
        /// whether the row appears.
        /// </summary>
        private void Add_Single_Entry(string str1, string str2, int intSetting, int intDefaultUnsetValue, ref int intIndex)
        {
            Add_Single_Entry(str1, str2, intSetting, intDefaultUnsetValue, (string)null, ref intIndex);
        }

        /// <summary>
        /// With str3 null the shown text is str2 alone. If str2 is also null, the concatenation
        /// gives an empty string, so a row is still added once the gate passes.
        /// </summary>
        private void Add_Single_Entry(string str1, string str2, int intSetting, int intDefaultUnsetValue, string str3, ref int intIndex)
        {
            // If we have something set, add it to the list.
            if (intSetting != intDefaultUnsetValue)
            {
                Insert_Entry(str1, str2 + str3, ref intIndex, HardwareList);
            }
        }

        /// <summary>
        /// Multi-line value; Insert_Bitfield decides how its lines are spread over rows.
        /// </summary>
        private void Add_Single_Bitfield(string str1, string str2, ref int intIndex)
        {
            Insert_Bitfield(str1, str2, ref intIndex, HardwareList);
        }

        private void Insert_Row(string str, ref int intIndex, ListView lstv)
        {
            ListViewItem itmNew = new ListViewItem(str);
            itmNew.ForeColor = HEADER_COLOR;

            // An even index keeps the list background and an odd one uses HIGHLIGHT_COLOR; the
            // index then moves on, so consecutive rows alternate.
            if ((intIndex % 2) == 0)
            {
                itmNew.BackColor = lstv.BackColor;
            }
            else
            {
                itmNew.BackColor = HIGHLIGHT_COLOR;
            }

            intIndex++;

            // A new bold Font is built from the list's font for each row.
            itmNew.Font = new Font(lstv.Font, FontStyle.Bold);

            lstv.Items.Add(itmNew);
        }

        private void Insert_Entry(string str1, string str2, ref int intIndex, ListView lstv)
        {
            // A null value drops the whole row, label included, and does not advance the stripe
            // index, so the next row takes this row's stripe.
            if (str2 == null)
            {
                return;
            }

            ListViewItem itmNew = new ListViewItem(str1);
            // Turned off so the value sub-item keeps its own color and font; with it on, the
            // item's style would apply to every sub-item.
            itmNew.UseItemStyleForSubItems = false;
            itmNew.ForeColor = INFO_COLOR;

            if ((intIndex % 2) == 0)
            {
                itmNew.BackColor = lstv.BackColor;
            }
            else
            {
                itmNew.BackColor = HIGHLIGHT_COLOR;
            }

            intIndex++;

            itmNew.Font = new Font(lstv.Font, FontStyle.Regular);
            // The value cell gets VALUE_COLOR, on the same background and in the same font as the
            // label.
            itmNew.SubItems.Add(str2, VALUE_COLOR, itmNew.BackColor, itmNew.Font);

            lstv.Items.Add(itmNew);
        }

        private void Insert_Bitfield(string str1, string str2, ref int intIndex, ListView lstv)
        {
            if (str2 == null)
            {
                return;
            }

            // For example, "A\r\nB\r\n\r\nC" gives A, B and C; the blank line is removed.
            string[] strlines = str2.Split(seperators, StringSplitOptions.RemoveEmptyEntries);

            // A value that is empty or holds only line breaks splits to nothing and adds no row.
            if ((strlines == null) || (strlines.Length == 0))
            {
                return;
            }

            ListViewItem itmNew = new ListViewItem(str1);

            itmNew.UseItemStyleForSubItems = false;
            itmNew.ForeColor = INFO_COLOR;

            if ((intIndex % 2) == 0)
            {
                itmNew.BackColor = lstv.BackColor;
            }
            else
            {
                itmNew.BackColor = HIGHLIGHT_COLOR;
            }

            intIndex++;

            itmNew.Font = new Font(lstv.Font, FontStyle.Regular);
            // The first line sits beside the label; this is the only row here that advances
            // intIndex.
            itmNew.SubItems.Add(strlines[0], VALUE_COLOR, itmNew.BackColor, itmNew.Font);

            lstv.Items.Add(itmNew);

            // The remaining lines go in rows with an empty label that copy the first row's
            // background and font, so the whole value reads as one stripe block. For example,
            // three lines give three rows for a single index step.
            for (int intCount = 1; intCount < strlines.Length; intCount++)
            {
                ListViewItem itmNewLine;

                itmNewLine = new ListViewItem("");
                itmNewLine.UseItemStyleForSubItems = false;
                itmNewLine.BackColor = itmNew.BackColor;
                itmNewLine.ForeColor = itmNew.ForeColor;

                itmNewLine.Font = itmNew.Font;

                itmNewLine.SubItems.Add(strlines[intCount], VALUE_COLOR, itmNew.BackColor, itmNew.Font);

                lstv.Items.Add(itmNewLine);
            }
        }

        private void ACPI_TAB_BIOS_Reader_Resize(object sender, EventArgs e)
        {
        }

        private void ACPI_TAB_BIOS_Reader_Layout(object sender, EventArgs e)
        {
        }

        private void ACPI_TAB_BIOS_Reader_SizeChanged(object sender, EventArgs e)
        {
        }
    }
}
