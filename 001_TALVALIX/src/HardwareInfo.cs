/*
 * Fills a two-column Windows Forms list view with a hardware summary fetched from the backend and
 * offers the list for copying or export. The constructor builds the controls and then calls
 * DisplayInfo once. DisplayInfo walks the summary section by section and emits rows through the
 * AddInfoBanner overloads. Those overloads funnel into three row builders that share one running
 * count, which drives the alternating row colours. The context menu and the GetText, GetRtf,
 * GetHtml and selection getters read the finished rows back through the ClipboardListView methods.
 */
using System;
using System.Windows.Forms;

namespace TALVALIX
{
    /// <summary>
    /// A user control that hosts one ClipboardListView. Each row's first column is a label or
    /// section heading and its second column, when present, is the value.
    /// </summary>
    public class HardwareInfo : UserControl
    {
        private const string SEPARATOR = "    ";
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip;
        private LocalizedToolStripMenuItem copyToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private LocalizedToolStripMenuItem selectAllToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private LocalizedToolStripMenuItem copyToolStripMenuItem1;
        private LocalizedToolStripMenuItem copyToolStripMenuItem2;
        private LabeledColumnHeader columnHeaderItems;
        private LabeledColumnHeader columnHeaderValue;

        /// <summary>
        /// Public so that the hosting code can reach the list view directly. Every row helper in
        /// this class writes into it, and every export method reads from it.
        /// </summary>
        public ClipboardListView m_PropertyListView;

        /// <summary>
        /// The row colours: blue for heading text, black for labels, green for values, and
        /// AliceBlue for every second row's background.
        /// </summary>
        private readonly System.Drawing.Color cBlueColor = System.Drawing.Color.Blue;
        private readonly System.Drawing.Color cAliceBlue = System.Drawing.Color.AliceBlue;
        private readonly System.Drawing.Color cGreanColor = System.Drawing.Color.Green;
        private readonly System.Drawing.Color cBlackColor = System.Drawing.Color.Black;

        /// <summary>
        /// Line breaks recognised when a multi-line value is split into several rows. "\r\n" comes
        /// first so that String.Split matches a CRLF pair as one separator at that position rather
        /// than as a lone "\r".
        /// </summary>
        private string[] separatorArray = new string[] { "\r\n", "\n", "\r" };

        public HardwareInfo()
        {
            // InitializeComponent must run first because DisplayInfo writes into
            // m_PropertyListView, which is created there.
            InitializeComponent();
            // Layout is suspended while the rows are added, so the control lays itself out once at
            // ResumeLayout rather than after each row.
            this.SuspendLayout();
            DisplayInfo();
            this.ResumeLayout();
        }
        #region ContextManu Click Events
        /// <summary>
        /// Handler for the Ctrl+C menu entry. It copies through the list view's RTF copy routine.
        /// </summary>
        private void copyToolStripMenuItem_Click(object sender, EventArgs e)
        {
            m_PropertyListView.CopyAsRtf();
        }

        /// <summary>
        /// Handler for the "Copy entire data as text" entry. It calls the same CopyAsRtf routine as
        /// the Ctrl+C entry.
        /// </summary>
        private void copyToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            m_PropertyListView.CopyAsRtf();
        }

        /// <summary>
        /// Handler for the "Copy entire data as table" entry. It hands the copy to the list view's
        /// HTML routine.
        /// </summary>
        private void copyToolStripMenuItem2_Click(object sender, EventArgs e)
        {
            m_PropertyListView.CopyAsHtml();
        }

        private void selectAllToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Selecting every item one by one lets the copy routines that work on the selection
            // then take the whole list.
            for (int i = 0; i < m_PropertyListView.Items.Count; i++)
            {
                m_PropertyListView.Items[i].Selected = true;
            }
        }

        #endregion

        #region Display Hardware Information
        // Display all hardware information
        public bool DisplayInfo()
        {
            // With no main process the method returns true straight away, leaving any existing
            // rows untouched and not changing the height.
            if (AppLauncher.MainProcess == null)
                return true;

            // Running row counter passed by ref to every helper. Its parity picks each row's
            // background, and every added row, blank rows included, moves it on by one.
            int count = 0;
            // The list is cleared before the summary is fetched. If the fetch then yields null,
            // the view is left empty and the method returns false.
            m_PropertyListView.Items.Clear();

            // Fetches the hardware summary from the backend. Every section below reads only from
            // this object.
            DORBEZO.HardwareDefinition.HardwareSummary hardware = Backend.Connection.Accessors.ItemState.GetSecondItem();
            if (hardware == null)
                return false;

            try
            {
                // A blank heading row at count 0, so the first row takes the list's own background
                // and the next heading takes AliceBlue.
                AddInfoBanner("", ref count);

                //Store System Information
                var SysInfo = hardware.m_ComputerSystem;
                // Fixed sections such as system, product and BIOS are shown only when their
                // m_IsAvailable flag is set. When it is clear, the section adds no heading, no
                // rows and no spacer lines.
                if (SysInfo.m_IsAvailable)
                {
                    AddInfoBanner(Translation.Translate("TEXT_SYSTEM_UPPER") + ":", ref count);
                    AddInfoBanner("", ref count);

                    // A string value of null produces no row and leaves count unchanged, so the
                    // striping keeps alternating. An empty string still produces a row.
                    AddInfoBanner(Translation.Translate("TEXT_NAME"), SysInfo.m_Name, ref count);
                    AddInfoBanner(Translation.Translate("TEXT_USER_NAME"), SysInfo.m_UserName, ref count);
                    AddInfoBanner(Translation.Translate("TEXT_WORKGROUP"), SysInfo.m_Workgroup, ref count);
                    AddInfoBanner(Translation.Translate("TEXT_DOMAIN"), SysInfo.m_Domain, ref count);
                    AddInfoBanner(Translation.Translate("HARDWARE_INFO_DOMAIN_ROLE"), SysInfo.m_DomainRole, ref count);
                    AddInfoBanner(Translation.Translate("HARDWARE_INFO_PART_OF_DOMAIN"), SysInfo.m_PartOfDomain, ref count);
                    AddInfoBanner(Translation.Translate("HARDWARE_INFO_ADMIN_PASSWORD_STATUS"), SysInfo.m_AdminPasswordStatus, ref count);
                    AddInfoBanner(Translation.Translate("HARDWARE_INFO_POWER_ON_PASSWORD_STATUS"), SysInfo.m_PowerOnPasswordStatus, ref count);
                    AddInfoBanner(Translation.Translate("HARDWARE_INFO_WAKE_UP_TYPE"), SysInfo.m_WakeUpType, ref count);
                    AddInfoBanner(Translation.Translate("HARDWARE_INFO_BOOT_UP_STATE"), SysInfo.m_BootUpState, ref count);
                    AddInfoBanner(Translation.Translate("HARDWARE_INFO_POWER_STATE"), SysInfo.m_PowerState, ref count);
                    AddInfoBanner(Translation.Translate("HARDWARE_INFO_POWER_SUPPLY_STATE"), SysInfo.m_PowerSupplyState, ref count);
                    AddInfoBanner(Translation.Translate("HARDWARE_INFO_THERMAL_STATE"), SysInfo.m_ThermalState, ref count);
                    AddInfoBanner(Translation.Translate("HARDWARE_INFO_SYSTEM_TYPE"), SysInfo.m_SystemType, ref count);
                    AddInfoBanner(Translation.Translate("TEXT_MODEL"), SysInfo.m_Model, ref count);
                    AddInfoBanner(Translation.Translate("TEXT_MANUFACTURER"), SysInfo.m_Manufacturer, ref count);
                    // The int overload with a compared value of 0 hides the row when the value is
                    // zero. For example, a processor count of 0 shows nothing, while 8 shows "8".
                    AddInfoBanner(Translation.Translate("HARDWARE_INFO_NUMBER_OF_PROCESSORS"), (int)SysInfo.m_NumberOfProcessors, 0, ref count);
                    AddInfoBanner(Translation.Translate("HARDWARE_INFO_PHYSICAL_MEMORY"), SysInfo.m_PhysicalMemory, ref count);

                    if (hardware.m_TotalPhysicalMemory != null)
                    {
                        AddInfoBanner(Translation.Translate("HARDWARE_INFO_TOTAL_PHYSICAL_MEMORY"), hardware.m_TotalPhysicalMemory, ref count);
                    }

                    AddInfoBanner(Translation.Translate("HARDWARE_INFO_INFRARED_SUPPORTED"), SysInfo.m_InfraredSupported, ref count);
                    // Two blank heading rows separate this section from the next. Each of them
                    // also advances count.
                    AddInfoBanner("", ref count);
                    AddInfoBanner("", ref count);
                }

                // Product
                var ProductInfo = hardware.m_SystemProduct;
                if (ProductInfo.m_IsAvailable)
                {
                    AddInfoBanner(Translation.Translate("TEXT_PRODUCT") + ":", ref count);
                    AddInfoBanner("", ref count);

                    AddInfoBanner(Translation.Translate("TEXT_NAME"), ProductInfo.m_Name, ref count);
                    AddInfoBanner(Translation.Translate("TEXT_VENDOR"), ProductInfo.m_Vendor, ref count);
                    AddInfoBanner(Translation.Translate("HARDWARE_INFO_IDENTIFYING_NUMBER"), ProductInfo.m_IdentifyingNumber, ref count);
                    AddInfoBanner(Translation.Translate("HARDWARE_INFO_UUID"), ProductInfo.m_uuid, ref count);
                    AddInfoBanner(Translation.Translate("TEXT_VERSION"), ProductInfo.m_Version, ref count);
                    AddInfoBanner("", ref count);
                    AddInfoBanner("", ref count);
                }

                // Processor  Section 
                for (int i = 0; i < hardware.m_Processors.Count; i++)
                {
                    var CpuInfo = hardware.m_Processors[i];
                    // When there is only one instance, the heading has no number. Otherwise the
                    // zero-based index is appended, so two processors get the translated heading
                    // followed by " 0:" and " 1:".
                    if (hardware.m_Processors.Count == 1)
                        AddInfoBanner(Translation.Translate("TEXT_PROCESSOR_UPPER") + ":", ref count);
                    else
                        AddInfoBanner(Translation.Translate("TEXT_PROCESSOR_UPPER") + " " + i + ":", ref count);
                    AddInfoBanner("", ref count);

                    AddInfoBanner(Translation.Translate("TEXT_MANUFACTURER"), CpuInfo.m_Manufacturer, ref count);
                    AddInfoBanner(Translation.Translate("TEXT_NAME"), CpuInfo.m_Name, ref count);
                    AddInfoBanner(Translation.Translate("TEXT_DESCRIPTION"), CpuInfo.m_Description, ref count);
                    AddInfoBanner(Translation.Translate("HARDWARE_INFO_PROCESSOR_ID"), CpuInfo.m_ProcessorId, ref count);
                    AddInfoBanner(Translation.Translate("HARDWARE_INFO_PROCESSOR_TYPE"), CpuInfo.m_ProcessorType, ref count);
                    // The appendix is joined after the number only when the row is shown. A max
                    // clock of 3400 becomes "3400 MHz", and 0 hides the row and its unit.
                    AddInfoBanner(Translation.Translate("HARDWARE_INFO_MAX_CLOCK_SPEED"), (int)CpuInfo.m_MaxClockSpeed, 0, " MHz", ref count);
                    AddInfoBanner(Translation.Translate("HARDWARE_INFO_EXTERNAL_CLOCK"), (int)CpuInfo.m_ExternalClock, 0, " MHz", ref count);
                    AddInfoBanner("", ref count);
                    AddInfoBanner("", ref count);
                }

                //Base Board
                for (int i = 0; i < hardware.m_BaseBoards.Count; i++)
                {
                    var BBoardInfo = hardware.m_BaseBoards[i];
                    if (hardware.m_BaseBoards.Count == 1)
                        AddInfoBanner(Translation.Translate("TEXT_MAINBOARD_UPPER") + ":", ref count);
                    else
                        AddInfoBanner(Translation.Translate("TEXT_MAINBOARD_UPPER") + " " + i + ":", ref count);
                    AddInfoBanner("", ref count);

                    AddInfoBanner(Translation.Translate("TEXT_MANUFACTURER"), BBoardInfo.m_Manufacturer, ref count);
                    AddInfoBanner(Translation.Translate("TEXT_PRODUCT"), BBoardInfo.m_Product, ref count);
                    AddInfoBanner(Translation.Translate("TEXT_SERIAL_NUMBER"), BBoardInfo.m_SerialNumber, ref count);
                    AddInfoBanner(Translation.Translate("TEXT_VERSION"), BBoardInfo.m_Version, ref count);
                    // The value is passed through ToString, so this row is never skipped by the
                    // null check.
                    AddInfoBanner(Translation.Translate("HARDWARE_INFO_HOSTING_BOARD"), BBoardInfo.m_HostingBoard.ToString(), ref count);
                    AddInfoBanner("", ref count);
                    AddInfoBanner("", ref count);
                }

                // Bios
                var BiosInfo = hardware.m_Bios;
                if (BiosInfo.m_IsAvailable)
                {
                    AddInfoBanner(Translation.Translate("TEXT_BIOS_UPPER") + ":", ref count);
                    AddInfoBanner("", ref count);

                    AddInfoBanner(Translation.Translate("TEXT_MANUFACTURER"), BiosInfo.m_Manufacturer, ref count);
                    AddInfoBanner(Translation.Translate("TEXT_NAME"), BiosInfo.m_Name, ref count);
                    AddInfoBanner(Translation.Translate("TEXT_SERIAL_NUMBER"), BiosInfo.m_SerialNumber, ref count);
                    AddInfoBanner(Translation.Translate("TEXT_VERSION"), BiosInfo.m_Version, ref count);
                    AddInfoBanner(Translation.Translate("HARDWARE_INFO_BIOS_VERSION"), BiosInfo.m_BIOSVersion, ref count);
                    AddInfoBanner("", ref count);
                    AddInfoBanner("", ref count);
                }

                // Physical Memory
                for (int i = 0; i < hardware.m_PhysicalMemories.Count; i++)
                {
                    var MemInfo = hardware.m_PhysicalMemories[i];
                    if (hardware.m_PhysicalMemories.Count == 1)
                        AddInfoBanner(Translation.Translate("TEXT_MEMORY_UPPER") + ":", ref count);
                    else
                        AddInfoBanner(Translation.Translate("TEXT_MEMORY_UPPER") + " " + i + ":", ref count);
                    AddInfoBanner("", ref count);

                    AddInfoBanner(Translation.Translate("HARDWARE_INFO_BANK_LABEL"), MemInfo.m_BankLabel, ref count);
                    AddInfoBanner(Translation.Translate("TEXT_NAME"), MemInfo.m_Name, ref count);
                    AddInfoBanner(Translation.Translate("TEXT_CAPACITY"), MemInfo.m_Capacity, ref count);
                    AddInfoBanner(Translation.Translate("HARDWARE_INFO_FORM_FACTOR"), MemInfo.m_FormFactor, ref count);
                    AddInfoBanner(Translation.Translate("HARDWARE_INFO_MEMORY_TYPE"), MemInfo.m_MemoryType, ref count);
                    AddInfoBanner(Translation.Translate("HARDWARE_INFO_TYPE_DETAIL"), MemInfo.m_TypeDetail, ref count);
                    AddInfoBanner("", ref count);
                    AddInfoBanner("", ref count);
                }

                // Physical Disk Drive
                for (int i = 0; i < hardware.m_DiskDrives.Count; i++)
                {
                    var DiskInfo = hardware.m_DiskDrives[i];
                    if (hardware.m_DiskDrives.Count == 1)
                        AddInfoBanner(Translation.Translate("TEXT_HARD_DRIVE_UPPER") + ":", ref count);
                    else
                        AddInfoBanner(Translation.Translate("TEXT_HARD_DRIVE_UPPER") + " " + i + ":", ref count);
                    AddInfoBanner("", ref count);

                    AddInfoBanner(Translation.Translate("TEXT_NAME"), DiskInfo.m_Name, ref count);
                    AddInfoBanner(Translation.Translate("TEXT_MODEL"), DiskInfo.m_Model, ref count);
                    AddInfoBanner(Translation.Translate("TEXT_SIZE"), DiskInfo.m_Size, ref count);
                    // The count of partitions is cast to int before the zero test, so a disk
                    // reporting 0 partitions gets no row.
                    AddInfoBanner(Translation.Translate("TEXT_PARTITIONS"), (int)DiskInfo.m_Partitions, 0, ref count);
                    AddInfoBanner(Translation.Translate("HARDWARE_INFO_INTERFACE_TYPE"), DiskInfo.m_InterfaceType, ref count);
                    AddInfoBanner(Translation.Translate("HARDWARE_INFO_MEDIA_TYPE"), DiskInfo.m_MediaType, ref count);
                    AddInfoBanner(Translation.Translate("HARDWARE_INFO_TOTAL_CYLINDERS"), (int)DiskInfo.m_Cylinders, 0, ref count);
                    AddInfoBanner(Translation.Translate("HARDWARE_INFO_TRACKS_PER_CYLINDER"), (int)DiskInfo.m_TracksPerCylinder, 0, ref count);
                    AddInfoBanner(Translation.Translate("HARDWARE_INFO_TOTAL_TRACKS"), (int)DiskInfo.m_TotalTracks, 0, ref count);
                    AddInfoBanner(Translation.Translate("HARDWARE_INFO_SECTORS_PER_TRACK"), (int)DiskInfo.m_SectorsPerTrack, 0, ref count);
                    // The total sector count is passed as its full string rather than cast to int.
                    // The separate 0-or-1 flag, compared against 0, only decides whether the row
                    // appears at all, so a count of 0 is hidden and any other count is shown in
                    // full.
                    AddInfoBanner(Translation.Translate("HARDWARE_INFO_TOTAL_SECTORS"), DiskInfo.m_TotalSectors.ToString(), DiskInfo.m_TotalSectors == 0 ? 0 : 1, 0, ref count);
                    AddInfoBanner(Translation.Translate("HARDWARE_INFO_BYTES_PER_SECTOR"), (int)DiskInfo.m_BytesPerSector, 0, ref count);
                    AddInfoBanner(Translation.Translate("HARDWARE_INFO_TOTAL_HEADS"), (int)DiskInfo.m_TotalHeads, 0, ref count);
                    AddInfoBanner("", ref count);
                    AddInfoBanner("", ref count);
                }

                //Video Information
                for (int i = 0; i < hardware.m_VideoControllers.Count; i++)
                {
                    var VideoInfo = hardware.m_VideoControllers[i];
                    if (hardware.m_VideoControllers.Count == 1)
                        AddInfoBanner(Translation.Translate("TEXT_VIDEO_UPPER") + ":", ref count);
                    else
                        AddInfoBanner(Translation.Translate("TEXT_VIDEO_UPPER") + " " + i + ":", ref count);
                    AddInfoBanner("", ref count);

                    AddInfoBanner(Translation.Translate("TEXT_NAME"), VideoInfo.m_Name, ref count);
                    AddInfoBanner(Translation.Translate("HARDWARE_INFO_VIDEO_PROCESSOR"), VideoInfo.m_VideoProcessor, ref count);
                    AddInfoBanner(Translation.Translate("HARDWARE_INFO_ADAPTER_COMPATIBILITY"), VideoInfo.m_AdapterCompatibility, ref count);
                    AddInfoBanner(Translation.Translate("HARDWARE_INFO_VIDEO_ARCHITECTURE"), VideoInfo.m_VideoArchitecture, ref count);
                    AddInfoBanner(Translation.Translate("HARDWARE_INFO_ADAPTER_RAM"), VideoInfo.m_AdapterRAM, ref count);
                    AddInfoBanner(Translation.Translate("HARDWARE_INFO_ADAPTER_DAC_TYPE"), VideoInfo.m_AdapterDACType, ref count);
                    AddInfoBanner(Translation.Translate("HARDWARE_INFO_VIDEO_MEMORY_TYPE"), VideoInfo.m_VideoMemoryType, ref count);
                    AddInfoBanner(Translation.Translate("HARDWARE_INFO_AVAILABILITY"), VideoInfo.m_Availability, ref count);
                    AddInfoBanner(Translation.Translate("HARDWARE_INFO_VIDEO_MODE"), VideoInfo.m_VideoMode, ref count);
                    // Current horizontal and vertical resolution, colour count and bits per pixel
                    // are each hidden when zero, just like the other integer rows.
                    AddInfoBanner(Translation.Translate("HARDWARE_INFO_CURRENT_HORIZONTAL_RESOLUTION"), (int)VideoInfo.m_CRTCHResolution, 0, ref count);
                    AddInfoBanner(Translation.Translate("HARDWARE_INFO_CURRENT_VERTICAL_RESOLUTION"), (int)VideoInfo.m_CRTCVResolution, 0, ref count);
                    AddInfoBanner(Translation.Translate("HARDWARE_INFO_CURRENT_NUMBER_OF_COLORS"), (int)VideoInfo.m_CurrNumberOfColors, 0, ref count);
                    AddInfoBanner(Translation.Translate("HARDWARE_INFO_CURRENT_BITS_PER_PIXEL"), (int)VideoInfo.m_CurrentBitsPerPixel, 0, ref count);
                    // The refresh rate gets an " Hz" suffix, so a value of 60 shows as "60 Hz".
                    AddInfoBanner(Translation.Translate("HARDWARE_INFO_CURRENT_REFRESH_RATE"), (int)VideoInfo.m_CurrRefreshRate, 0, " Hz", ref count);
                    AddInfoBanner(Translation.Translate("HARDWARE_INFO_DISPLAY_DRIVERS"), VideoInfo.m_DisplayDrivers, ref count);
                    AddInfoBanner(Translation.Translate("HARDWARE_INFO_DRIVER_VERSION"), VideoInfo.m_DriverVersion, ref count);
                    AddInfoBanner(Translation.Translate("HARDWARE_INFO_INF_FILENAME"), VideoInfo.m_InfFilename, ref count);
                    AddInfoBanner(Translation.Translate("HARDWARE_INFO_INF_SECTION"), VideoInfo.m_InfSection, ref count);
                    AddInfoBanner("", ref count);
                    AddInfoBanner("", ref count);
                }
            }
            catch (Exception ex)
            {
                // A failure part-way through reports only the exception message. Rows added before
                // the failure stay in the list, and the method still resizes the view and returns
                // true.
                Translation.Messages.ShowError(ex.Message, Translation.Messages.TextMode.Literal);
            }

            float psize2 = 0;
            // The height grows by the row count times 1.7 times the font size. With the designer's
            // 8.25 pt font that is 14.025 per row, so 100 rows add 1402.5, truncated to 1402. The
            // amount is added to the current height rather than replacing it.
            psize2 = (m_PropertyListView.Items.Count * (m_PropertyListView.Font.Size * 1.7f));
            m_PropertyListView.Height += (int)psize2;

            return true;
        }

        /// <summary>
        /// Height of the item view
        /// </summary>
        /// <returns></returns>
        public int ListItemViewHeight()
        {
            // Multiplies the row count by the first row's bounds height, which assumes every row
            // is as tall as the first. For example, 40 rows of 17 pixels give 680.
            if (m_PropertyListView.Items.Count > 0)
                return (m_PropertyListView.Items.Count * m_PropertyListView.Items[0].Bounds.Height);

            // An empty list reports a fixed height of 50.
            return 50;
        }

        // The whole list for saving to a file: plain text, RTF, or an HTML page with the list as a table.
        public string GetText()
        {
            string text = null, rtf = null;
            // Both outputs are filled by one call, and only the plain text is returned. If the
            // call reports failure, the result is an empty string.
            return m_PropertyListView.GetTextAndRtf(ref text, ref rtf) ? text : string.Empty;
        }

        public string GetRtf()
        {
            string text = null, rtf = null;
            // Same call as GetText, but the RTF output is returned instead.
            return m_PropertyListView.GetTextAndRtf(ref text, ref rtf) ? rtf : string.Empty;
        }

        public string GetHtml()
        {
            string text = null, html = null;
            // The list view supplies an HTML fragment. It is wrapped into a complete page with a
            // UTF-8 content-type meta tag and a translated title, and an empty string comes back
            // if the fragment could not be built.
            if (!m_PropertyListView.GetTextAndHtml(ref text, ref html))
                return string.Empty;
            return "<html>\r\n<head>\r\n<meta http-equiv=\"Content-Type\" content=\"text/html; charset=utf-8\">\r\n<title>"
                + Translation.Translate("HARDWARE_INFO_FROM_WINDOWS") + "</title>\r\n</head>\r\n<body>\r\n" + html + "\r\n</body>\r\n</html>\r\n";
        }

        /// <summary>
        /// Get the sub text from the selected item
        /// </summary>
        /// <returns>Returns a string value</returns>
        public string GetSelectedSubItem()
        {
            string data = null;
            string title = null;
            // The value is returned only when the list view reports a selection and both value and
            // label come back non-null. Otherwise the result is an empty string.
            bool sel = m_PropertyListView.GetSelectedItemsWithSubItem(ref data, ref title);
            if (sel && data != null && title != null)
                return data;
            return string.Empty;
        }

        /// <summary>
        /// Get the title from the selected item
        /// </summary>
        /// <returns>Returns a string value</returns>
        public string GetSelectedItemTitle()
        {
            string data = null;
            string title = null;
            // The same selection query as GetSelectedSubItem, but the label half of the pair is
            // returned.
            bool sel = m_PropertyListView.GetSelectedItemsWithSubItem(ref data, ref title);
            if (sel && data != null && title != null)
                return title;
            return string.Empty;
        }

        /// <summary>
        /// Get the boot user from the selected item
        /// </summary>
        /// <returns></returns>
        public string GetBootUserType()
        {
            string data = null;
            string title = null;
            // Uses the list view's root-item query rather than the sub-item query, and returns its
            // title under the same success and non-null conditions.
            bool rootval = m_PropertyListView.GetSelectedRootItem(ref data, ref title);
            if (rootval && data != null && title != null)
                return title;
            return string.Empty;
        }

        /// <summary>
        /// Add a text banner to the listview control
        /// </summary>
        /// <param name="bannerText">Banner text</param>
        /// <param name="count">Item count</param>
        private void AddInfoBanner(string bannerText, ref int count)
        {
            // A single-column heading row. It is never skipped, so even an empty string produces a
            // blank spacer row.
            AddItemToIndexBased(bannerText, ref count, m_PropertyListView);
        }

        /// <summary>
        /// Add item and value to the listview control
        /// </summary>
        /// <param name="item"></param>
        /// <param name="value"></param>
        /// <param name="count"></param>
        private void AddInfoBanner(string item, string value, ref int count)
        {
            // A label and value row. It is skipped entirely when the value is null.
            AddItemToSubItemValueToIndexBased(item, value, ref count, m_PropertyListView);
        }

        /// <summary>
        /// Add item and value to the listview control
        /// </summary>
        /// <param name="item"></param>
        /// <param name="value"></param>
        /// <param name="count"></param>
        private void AddInfoBanner(string item, int val, string appendix, ref int count)
        {
            // The number is always shown, even when it is zero, with the appendix joined directly
            // after it.
            AddItemToSubItemValueToIndexBased(item, val + appendix, ref count, m_PropertyListView);
        }

        /// <summary>
        /// Add item and value to the listview control
        /// </summary>
        /// <param name="item"></param>
        /// <param name="value"></param>
        /// <param name="count"></param>
        private void AddInfoBanner(string item, int val, int comparedVal, ref int count)
        {
            // The null appendix adds nothing when concatenated, so only the number is shown.
            AddInfoBanner(item, val, comparedVal, (string)null, ref count);
        }

        /// <summary>
        /// Add item and value to the listview control
        /// </summary>
        /// <param name="item"></param>
        /// <param name="value"></param>
        /// <param name="count"></param>
        private void AddInfoBanner(string item, int val, int comparedVal, string appendix, ref int count)
        {
            // Rows whose value equals comparedVal are dropped, and count is left unchanged for
            // them.
            if (val != comparedVal)
            {
                AddItemToSubItemValueToIndexBased(item, val.ToString() + appendix, ref count, m_PropertyListView);
            }
        }

        /// <summary>
        /// Add item and value to the listview control
        /// </summary>
        /// <param name="item"></param>
        /// <param name="value"></param>
        /// <param name="count"></param>
        private void AddInfoBanner(string item, string value, int val, int comparedVal, ref int count)
        {
            // Delegates with a null appendix, so the string value is shown exactly as given.
            AddInfoBanner(item, value, val, comparedVal, (string)null, ref count);
        }

        /// <summary>
        /// Add item and value to the listview control
        /// </summary>
        /// <param name="item"></param>
        /// <param name="value"></param>
        /// <param name="count"></param>
        private void AddInfoBanner(string item, string value, int val, int comparedVal, string appendix, ref int count)
        {
            // Here the integer is only a visibility test. The displayed text is the separate
            // string value plus the appendix.
            if (val != comparedVal)
            {
                AddItemToSubItemValueToIndexBased(item, value + appendix, ref count, m_PropertyListView);
            }
        }

        /// <summary>
        /// Add Text banner child
        /// </summary>
        /// <param name="item"></param>
        /// <param name="propertyName"></param>
        /// <param name="count"></param>
        private void AddInfoBannerChild(string item, string propertyName, ref int count)
        {
            // Adds one label whose value may span several lines, shown as one row per non-empty
            // line.
            multipleSubItemTemplateBasedOnProperty(item, propertyName, ref count, m_PropertyListView);
        }

        /// <summary>
        /// Add propertylistitem to the listview control and place an indexed format
        /// </summary>
        /// <param name="bannerText">Banner text</param>
        /// <param name="count"></param>
        private void AddItemToIndexBased(string bannerText, ref int count, ListView copyListView)
        {
            // Heading rows are blue and bold and have no value column.
            ListViewItem result = new ListViewItem(bannerText);
            result.ForeColor = cBlueColor;

            // Even counts take the list's own background and odd counts take AliceBlue. For
            // example, counts 0, 1 and 2 give list, AliceBlue and list again.
            if (count % 2 == 0)
                result.BackColor = copyListView.BackColor;
            else
                result.BackColor = cAliceBlue;
            count++;

            // A new bold Font is built from the list's font for each heading row.
            result.Font = new System.Drawing.Font(copyListView.Font, System.Drawing.FontStyle.Bold);
            copyListView.Items.Add(result);
        }

        /// <summary>
        /// Add propertylistitem to the listview control and place subitem value
        /// </summary>
        /// <param name="item"></param>
        /// <param name="value"></param>
        /// <param name="count"></param>
        private void AddItemToSubItemValueToIndexBased(string item, string value, ref int count, ListView copyListView)
        {
            // A null value returns before count is incremented, so the skipped row does not
            // disturb the alternating stripes.
            if (value == null)
                return;
            ListViewItem result;
            result = new ListViewItem(item);
            // Turning item style off for sub-items lets the value cell keep its own green colour
            // instead of inheriting the black label colour.
            result.UseItemStyleForSubItems = false;
            result.ForeColor = cBlackColor;
            if (count % 2 == 0)
                result.BackColor = copyListView.BackColor;
            else
                result.BackColor = cAliceBlue;
            count++;
            result.Font = new System.Drawing.Font(copyListView.Font, System.Drawing.FontStyle.Regular);
            // The value cell copies the row's background and font, so it matches the stripe of its
            // own row.
            result.SubItems.Add(value, cGreanColor, result.BackColor, result.Font);
            copyListView.Items.Add(result);
        }

        private void multipleSubItemTemplateBasedOnProperty(string item, string value, ref int count, ListView copyListView)
        {
            ListViewItem result;
            if (value == null)
                return;
            // Empty lines are dropped. For example, "a\r\nb\n\nc" splits into "a", "b" and "c",
            // and a value made only of line breaks adds no rows.
            string[] strArray = value.Split(this.separatorArray, StringSplitOptions.RemoveEmptyEntries);
            if (strArray == null || strArray.Length == 0)
                return;

            result = new ListViewItem(item);
            result.UseItemStyleForSubItems = false;
            result.ForeColor = cBlackColor;
            if (count % 2 == 0)
                result.BackColor = copyListView.BackColor;
            else
                result.BackColor = cAliceBlue;
            // Count advances once for the whole group. Every continuation line copies the first
            // row's background, so a multi-line value reads as a single stripe.
            count++;
            result.Font = new System.Drawing.Font(copyListView.Font, System.Drawing.FontStyle.Regular);
            // The first line sits beside the label, and each following line gets its own row with
            // a blank label.
            result.SubItems.Add(strArray[0], cGreanColor, result.BackColor, result.Font);
            copyListView.Items.Add(result);


            for (int i = 1; i < strArray.Length; i++)
            {
                ListViewItem line = new ListViewItem("");
                line.UseItemStyleForSubItems = false;
                line.ForeColor = result.ForeColor;
                line.BackColor = result.BackColor;
                line.Font = result.Font;
                line.SubItems.Add(strArray[i], cGreanColor, result.BackColor, result.Font);
                copyListView.Items.Add(line);
            }
        }
        #endregion

        protected override void Dispose(bool disposing)
        {
            // components owns the context menu strip, so disposing it also releases the menu.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the context menu in this order: Copy (Ctrl+C), separator, Select All (Ctrl+A),
        /// separator, then the two copy-entire-data entries. It attaches the menu to the list and
        /// wires each Click to the handlers above. The list fills the control in Details view with
        /// full-row selection, a 200-pixel items column and a 500-pixel value column. Its Verdana
        /// 8.25 pt font is the base that every row font and the height calculation in DisplayInfo
        /// are derived from.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.contextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.copyToolStripMenuItem = new LocalizedToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.selectAllToolStripMenuItem = new LocalizedToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.copyToolStripMenuItem1 = new LocalizedToolStripMenuItem();
            this.copyToolStripMenuItem2 = new LocalizedToolStripMenuItem();
            this.m_PropertyListView = new ClipboardListView();
            this.columnHeaderItems = new LabeledColumnHeader();
            this.columnHeaderValue = new LabeledColumnHeader();
            this.contextMenuStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // contextMenuStrip
            // 
            this.contextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.copyToolStripMenuItem,
            this.toolStripSeparator1,
            this.selectAllToolStripMenuItem,
            this.toolStripSeparator2,
            this.copyToolStripMenuItem1,
            this.copyToolStripMenuItem2});
            this.contextMenuStrip.Size = new System.Drawing.Size(205, 126);
            // 
            // copyToolStripMenuItem
            // 
            this.copyToolStripMenuItem.Image = ACPI_ObjectExplorer_Images.copy;
            this.copyToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.C)));
            this.copyToolStripMenuItem.Size = new System.Drawing.Size(204, 22);
            this.copyToolStripMenuItem.LanguageKey = "TEXT_COPY";
            this.copyToolStripMenuItem.Click += new System.EventHandler(this.copyToolStripMenuItem_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Size = new System.Drawing.Size(201, 6);
            // 
            // selectAllToolStripMenuItem
            // 
            this.selectAllToolStripMenuItem.Image = ACPI_ObjectExplorer_Images.select_all;
            this.selectAllToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.A)));
            this.selectAllToolStripMenuItem.Size = new System.Drawing.Size(204, 22);
            this.selectAllToolStripMenuItem.LanguageKey = "TEXT_SELECT_ALL";
            this.selectAllToolStripMenuItem.Click += new System.EventHandler(this.selectAllToolStripMenuItem_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Size = new System.Drawing.Size(201, 6);
            // 
            // copyToolStripMenuItem1
            // 
            this.copyToolStripMenuItem1.Image = ACPI_ObjectExplorer_Icons.name;
            this.copyToolStripMenuItem1.Size = new System.Drawing.Size(204, 22);
            this.copyToolStripMenuItem1.DisplayText = "Copy entire data as text";
            this.copyToolStripMenuItem1.Click += new System.EventHandler(this.copyToolStripMenuItem1_Click);
            // 
            // copyToolStripMenuItem2
            // 
            this.copyToolStripMenuItem2.Image = ACPI_ObjectExplorer_Icons.buffer;
            this.copyToolStripMenuItem2.Size = new System.Drawing.Size(204, 22);
            this.copyToolStripMenuItem2.DisplayText = "Copy entire data as table";
            this.copyToolStripMenuItem2.Click += new System.EventHandler(this.copyToolStripMenuItem2_Click);
            // 
            // m_PropertyListView
            // 
            this.m_PropertyListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeaderItems,
            this.columnHeaderValue});
            this.m_PropertyListView.ContextMenuStrip = this.contextMenuStrip;
            this.m_PropertyListView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_PropertyListView.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_PropertyListView.ForeColor = System.Drawing.Color.Black;
            this.m_PropertyListView.FullRowSelect = true;
            this.m_PropertyListView.Location = new System.Drawing.Point(0, 0);
            this.m_PropertyListView.Size = new System.Drawing.Size(150, 150);
            this.m_PropertyListView.TabIndex = 212;
            this.m_PropertyListView.UseCompatibleStateImageBehavior = false;
            this.m_PropertyListView.View = System.Windows.Forms.View.Details;
            // 
            // columnHeaderItems
            // 
            this.columnHeaderItems.TextKey = "TEXT_ITEMS";
            this.columnHeaderItems.Width = 200;
            // 
            // columnHeaderValue
            // 
            this.columnHeaderValue.TextKey = "TEXT_VALUE";
            this.columnHeaderValue.Width = 500;
            // 
            // HardwareInfo
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.m_PropertyListView);
            this.contextMenuStrip.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
