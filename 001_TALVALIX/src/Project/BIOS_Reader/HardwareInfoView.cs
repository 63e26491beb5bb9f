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
        private const string TAB = "    ";

        private System.ComponentModel.IContainer components;
        private LocalizedToolStripMenuItem mnuCopy;
        private ToolStripSeparator mnuSeparator1;
        private LocalizedToolStripMenuItem mnuSelectAll;
        private ToolStripSeparator mnuSeparator2;
        private LocalizedToolStripMenuItem mnuCopyAsText;
        private LocalizedToolStripMenuItem mnuCopyAsTable;
        private LabeledColumnHeader colItems;
        private LabeledColumnHeader colValue;
        public ClipboardListView HardwareList;
        private ContextMenuStrip mnuContext;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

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

        private readonly Color HEADER_COLOR = Color.Blue;
        private readonly Color HIGHLIGHT_COLOR = Color.AliceBlue;
        private readonly Color VALUE_COLOR = Color.Green;
        private readonly Color INFO_COLOR = Color.Black;

        private string[] seperators = { "\r\n", "\n", "\r" };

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

        private void mnuCopyAsText_Click(object sender, EventArgs e)
        {
            HardwareList.CopyAsRtf();
        }

        private void mnuCopyAsTable_Click(object sender, EventArgs e)
        {
            HardwareList.CopyAsHtml();
        }

        private void mnuSelectAll_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < HardwareList.Items.Count; i++)
                HardwareList.Items[i].Selected = true;
        }

        public bool LoadHardwareInfo()
        {
            if ( AppLauncher.MainProcess == null )
            {
                return true;
            }

            int intIndex = 0;

            DORBEZO.ฤ.ร objBIOS = null;

            int intToolTip = 0;

            HardwareList.Items.Clear();

            objBIOS = Backend.Connection.Accessors.ItemState.GetFirstItem();

            if (objBIOS != null)
            {
                try
                {
                    Add_Row("", ref intIndex);

                    if (objBIOS.__nd3d8a88a8efdb5f8e5d07539.__nafeab0de569432c85f57e8a0)
                    {
                        Add_Row(Translation.Translate("TEXT_SYSTEM_UPPER") + ":", ref intIndex);
                        Add_Row("", ref intIndex);

                        Add_Single_Entry(Translation.Translate("TEXT_PRODUCT"), objBIOS.__nd3d8a88a8efdb5f8e5d07539.__n16c348af76660045c87dec67, ref intIndex);
                        Add_Single_Entry(Translation.Translate("TEXT_MANUFACTURER"), objBIOS.__nd3d8a88a8efdb5f8e5d07539.__na771d27a9a09cd98663f1b41, ref intIndex);

                        Add_Single_Entry(Translation.Translate("TEXT_SERIAL_NUMBER"), objBIOS.__nd3d8a88a8efdb5f8e5d07539.__n031e5c7d7bf235bc051c3b3f, ref intIndex);
                        Add_Single_Entry(Translation.Translate("HARDWARE_INFO_UUID"), objBIOS.__nd3d8a88a8efdb5f8e5d07539.__n995284c778e2b82a7b33ec96, ref intIndex);

                        Add_Single_Entry(Translation.Translate("TEXT_VERSION"), objBIOS.__nd3d8a88a8efdb5f8e5d07539.__n8af0faa47d4efc7d3ca2d5f5, ref intIndex);
                        Add_Single_Entry(Translation.Translate("TEXT_FAMILY"), objBIOS.__nd3d8a88a8efdb5f8e5d07539.__n6b0f11a4f8380ab58316fdf8, ref intIndex);
                        Add_Single_Entry(Translation.Translate("HARDWARE_INFO_PRODUCT_ID"), objBIOS.__nd3d8a88a8efdb5f8e5d07539.__n38297419ad545592f5670800, ref intIndex);

                        Add_Single_Entry(Translation.Translate("HARDWARE_INFO_WAKE_UP_TYPE"), objBIOS.__nd3d8a88a8efdb5f8e5d07539.__n14978c9da235e3e9e5030064, ref intIndex);

                        Add_Row("", ref intIndex);
                        Add_Row("", ref intIndex);
                    }

                    if (objBIOS.__nf3625b8c7a1e2e0c0334d1cd.__ne06bfc69152649f2410ec631)
                    {
                        Add_Row(Translation.Translate("TEXT_MAINBOARD_UPPER") + ":", ref intIndex);
                        Add_Row("", ref intIndex);

                        Add_Single_Entry(Translation.Translate("TEXT_PRODUCT"), objBIOS.__nf3625b8c7a1e2e0c0334d1cd.__n0d378c53b0c9bb337e5cc527, ref intIndex);
                        Add_Single_Entry(Translation.Translate("TEXT_MANUFACTURER"), objBIOS.__nf3625b8c7a1e2e0c0334d1cd.__na771d27a9a09cd98663f1b41, ref intIndex);

                        Add_Single_Entry(Translation.Translate("TEXT_SERIAL_NUMBER"), objBIOS.__nf3625b8c7a1e2e0c0334d1cd.__n031e5c7d7bf235bc051c3b3f, ref intIndex);
                        Add_Single_Entry(Translation.Translate("TEXT_VERSION"), objBIOS.__nf3625b8c7a1e2e0c0334d1cd.__n8af0faa47d4efc7d3ca2d5f5, ref intIndex);

                        Add_Single_Entry(Translation.Translate("HARDWARE_INFO_ASSET_TAG"), objBIOS.__nf3625b8c7a1e2e0c0334d1cd.__n30181cef15712c63cfb2e790, ref intIndex);
                        Add_Single_Entry(Translation.Translate("HARDWARE_INFO_BOARD_TYPE"), objBIOS.__nf3625b8c7a1e2e0c0334d1cd.__nea965723435432ef39e46bf3, ref intIndex);

                        Add_Single_Entry(Translation.Translate("HARDWARE_INFO_LOCATION_CHASSIS"), objBIOS.__nf3625b8c7a1e2e0c0334d1cd.__n41893cd623c0aa29def0f3d8, ref intIndex);

                        Add_Single_Bitfield(Translation.Translate("TEXT_FEATURES"), objBIOS.__nf3625b8c7a1e2e0c0334d1cd.__n14ca4d009e2de58d42c38fe3, ref intIndex);

                        Add_Row("", ref intIndex);
                        Add_Row("", ref intIndex);

                        for (intToolTip = 0; intToolTip < objBIOS.__nf3625b8c7a1e2e0c0334d1cd.__nfa232287808587a61fe0aedc.Count; intToolTip++)
                        {
                            if ( objBIOS.__nf3625b8c7a1e2e0c0334d1cd.__nfa232287808587a61fe0aedc.Count == 1 )
                            {
                                Add_Row(TAB + Translation.Translate("TEXT_SUBBOARD_UPPER") + ":", ref intIndex);
                            }
                            else
                            {
                                Add_Row(TAB + Translation.Translate("TEXT_SUBBOARD_UPPER") + " " + intToolTip + ":", ref intIndex);
                            }

                            Add_Row("", ref intIndex);

                            Add_Single_Entry(TAB + Translation.Translate("TEXT_PRODUCT"), objBIOS.__nf3625b8c7a1e2e0c0334d1cd.__nfa232287808587a61fe0aedc[intToolTip].__n0d378c53b0c9bb337e5cc527, ref intIndex);
                            Add_Single_Entry(TAB + Translation.Translate("TEXT_MANUFACTURER"), objBIOS.__nf3625b8c7a1e2e0c0334d1cd.__nfa232287808587a61fe0aedc[intToolTip].__na771d27a9a09cd98663f1b41, ref intIndex);

                            Add_Single_Entry(TAB + Translation.Translate("TEXT_SERIAL_NUMBER"), objBIOS.__nf3625b8c7a1e2e0c0334d1cd.__nfa232287808587a61fe0aedc[intToolTip].__n031e5c7d7bf235bc051c3b3f, ref intIndex);
                            Add_Single_Entry(TAB + Translation.Translate("TEXT_VERSION"), objBIOS.__nf3625b8c7a1e2e0c0334d1cd.__nfa232287808587a61fe0aedc[intToolTip].__n8af0faa47d4efc7d3ca2d5f5, ref intIndex);

                            Add_Single_Entry(TAB + Translation.Translate("HARDWARE_INFO_ASSET_TAG"), objBIOS.__nf3625b8c7a1e2e0c0334d1cd.__nfa232287808587a61fe0aedc[intToolTip].__n30181cef15712c63cfb2e790, ref intIndex);
                            Add_Single_Entry(TAB + Translation.Translate("HARDWARE_INFO_BOARD_TYPE"), objBIOS.__nf3625b8c7a1e2e0c0334d1cd.__nfa232287808587a61fe0aedc[intToolTip].__nea965723435432ef39e46bf3, ref intIndex);
                            Add_Single_Entry(TAB + Translation.Translate("HARDWARE_INFO_LOCATION_CHASSIS"), objBIOS.__nf3625b8c7a1e2e0c0334d1cd.__nfa232287808587a61fe0aedc[intToolTip].__n41893cd623c0aa29def0f3d8, ref intIndex);

                            Add_Single_Bitfield(TAB + Translation.Translate("TEXT_FEATURES"), objBIOS.__nf3625b8c7a1e2e0c0334d1cd.__nfa232287808587a61fe0aedc[intToolTip].__n14ca4d009e2de58d42c38fe3, ref intIndex);

                            Add_Row("", ref intIndex);
                            Add_Row("", ref intIndex);
                        }
                    }

                    if (objBIOS.__n5e63fd123fa42290b2a5c33d.__na3025ccd356ccc214f4193dc)
                    {
                        Add_Row(Translation.Translate("TEXT_BIOS_UPPER") + ":", ref intIndex);
                        Add_Row("", ref intIndex);

                        Add_Single_Entry(Translation.Translate("TEXT_VENDOR"), objBIOS.__n5e63fd123fa42290b2a5c33d.__n647e7de19ac15722ae3e74fa, ref intIndex);

                        Add_Single_Entry(Translation.Translate("TEXT_VERSION"), objBIOS.__n5e63fd123fa42290b2a5c33d.__n8906b58999d243bc7a3bbf9e, ref intIndex);
                        Add_Single_Entry(Translation.Translate("HARDWARE_INFO_RELEASE_DATE"), objBIOS.__n5e63fd123fa42290b2a5c33d.__na7325f0f220a70d86b7818e8, ref intIndex);
                        Add_Single_Entry(Translation.Translate("HARDWARE_INFO_ROM_SIZE"), (int)objBIOS.__n5e63fd123fa42290b2a5c33d.__n8f299a1acee016ee910d8dea, 0, " Bytes", ref intIndex);

                        Add_Single_Entry(Translation.Translate("HARDWARE_INFO_STARTING_ADDRESS_SEGMENT"), "0x" + String.Format("{0:X8}", objBIOS.__n5e63fd123fa42290b2a5c33d.__neb9b7739e810faab4f55794f), (int)objBIOS.__n5e63fd123fa42290b2a5c33d.__neb9b7739e810faab4f55794f, 0, ref intIndex);
                        Add_Single_Entry(Translation.Translate("HARDWARE_INFO_SYSTEM_BIOS_RELEASE"), objBIOS.__n5e63fd123fa42290b2a5c33d.__n04b4a1cd81ba3fae438817f2, ref intIndex);
                        Add_Single_Entry(Translation.Translate("HARDWARE_INFO_EMBEDDED_CONTROLLER_RELEASE"), objBIOS.__n5e63fd123fa42290b2a5c33d.__n8afda4f07bb48e402de37194, ref intIndex);

                        Add_Single_Bitfield(Translation.Translate("HARDWARE_INFO_BIOS_CHARACTERISTICS"), objBIOS.__n5e63fd123fa42290b2a5c33d.__nc3b23049b8f3ab98cfa47e75, ref intIndex);
                        Add_Single_Bitfield(Translation.Translate("HARDWARE_INFO_BIOS_CHARACTERISTICS_EXT1"), objBIOS.__n5e63fd123fa42290b2a5c33d.__ndbaffa0bd63861a97a912558, ref intIndex);
                        Add_Single_Bitfield(Translation.Translate("HARDWARE_INFO_BIOS_CHARACTERISTICS_EXT2"), objBIOS.__n5e63fd123fa42290b2a5c33d.__n7d55b5d69dbb6c80a0750c3b, ref intIndex);

                        Add_Row("", ref intIndex);
                        Add_Row("", ref intIndex);
                    }

                    if (objBIOS.__n55817400214ad4fefe628753.ຌ)
                    {
                        for (intToolTip = 0; intToolTip < objBIOS.__n55817400214ad4fefe628753.ຍ.Count; intToolTip++)
                        {
                            if ( objBIOS.__n55817400214ad4fefe628753.ຍ.Count == 1 )
                            {
                                Add_Row(Translation.Translate("TEXT_PROCESSOR_UPPER") + ":", ref intIndex);
                            }
                            else
                            {
                                Add_Row(Translation.Translate("TEXT_PROCESSOR_UPPER") + " " + (intToolTip + 1) + ":", ref intIndex);
                            }

                            Add_Row("", ref intIndex);

                            Add_Single_Entry(Translation.Translate("TEXT_NAME"), objBIOS.__n55817400214ad4fefe628753.ຍ[intToolTip].ດ, ref intIndex);

                            Add_Single_Entry(Translation.Translate("TEXT_MANUFACTURER"), objBIOS.__n55817400214ad4fefe628753.ຍ[intToolTip].ຒ, ref intIndex);
                            Add_Single_Entry(Translation.Translate("HARDWARE_INFO_PROCESSOR_ID"), objBIOS.__n55817400214ad4fefe628753.ຍ[intToolTip].ຓ, ref intIndex);

                            Add_Single_Entry(Translation.Translate("HARDWARE_INFO_PROCESSOR_TYPE"), objBIOS.__n55817400214ad4fefe628753.ຍ[intToolTip].ຐ, ref intIndex);
                            Add_Single_Entry(Translation.Translate("HARDWARE_INFO_PROCESSOR_FAMILY"), objBIOS.__n55817400214ad4fefe628753.ຍ[intToolTip].ຑ, ref intIndex);

                            Add_Single_Entry(Translation.Translate("HARDWARE_INFO_SPEED_AT_BOOT"), (int)objBIOS.__n55817400214ad4fefe628753.ຍ[intToolTip].ຘ, 0, " MHz", ref intIndex);
                            Add_Single_Entry(Translation.Translate("HARDWARE_INFO_MAXIMUM_SPEED"), (int)objBIOS.__n55817400214ad4fefe628753.ຍ[intToolTip].ທ, 0, " MHz", ref intIndex);

                            Add_Single_Entry(Translation.Translate("HARDWARE_INFO_EXTERNAL_CLOCK"), (int)objBIOS.__n55817400214ad4fefe628753.ຍ[intToolTip].ຖ, 0, " MHz", ref intIndex);

                            Add_Single_Entry(Translation.Translate("TEXT_VOLTAGE"), objBIOS.__n55817400214ad4fefe628753.ຍ[intToolTip].ຕ, ref intIndex);

                            Add_Single_Entry(Translation.Translate("TEXT_STATUS"), objBIOS.__n55817400214ad4fefe628753.ຍ[intToolTip].ບ, ref intIndex);

                            Add_Single_Entry(Translation.Translate("TEXT_SERIAL_NUMBER"), objBIOS.__n55817400214ad4fefe628753.ຍ[intToolTip].__n031e5c7d7bf235bc051c3b3f, ref intIndex);
                            Add_Single_Entry(Translation.Translate("HARDWARE_INFO_PART_NUMBER"), objBIOS.__n55817400214ad4fefe628753.ຍ[intToolTip].ຜ, ref intIndex);
                            Add_Single_Entry(Translation.Translate("HARDWARE_INFO_ASSET_TAG"), objBIOS.__n55817400214ad4fefe628753.ຍ[intToolTip].__n30181cef15712c63cfb2e790, ref intIndex);

                            Add_Single_Entry(Translation.Translate("HARDWARE_INFO_CORE_COUNT"), objBIOS.__n55817400214ad4fefe628753.ຍ[intToolTip].ຝ, ref intIndex);
                            Add_Single_Entry(Translation.Translate("HARDWARE_INFO_CORE_ENABLED"), objBIOS.__n55817400214ad4fefe628753.ຍ[intToolTip].ພ, ref intIndex);
                            Add_Single_Entry(Translation.Translate("HARDWARE_INFO_THREAD_COUNT"), objBIOS.__n55817400214ad4fefe628753.ຍ[intToolTip].ຟ, ref intIndex);

                            Add_Single_Entry(Translation.Translate("TEXT_SOCKET"), objBIOS.__n55817400214ad4fefe628753.ຍ[intToolTip].ນ, ref intIndex);
                            Add_Single_Entry(Translation.Translate("HARDWARE_INFO_SOCKET_DESIGNATION"), objBIOS.__n55817400214ad4fefe628753.ຍ[intToolTip].ຏ, ref intIndex);
                            Add_Single_Entry(Translation.Translate("HARDWARE_INFO_PROCESSOR_UPGRADE"), objBIOS.__n55817400214ad4fefe628753.ຍ[intToolTip].ປ, ref intIndex);

                            Add_Single_Bitfield(Translation.Translate("HARDWARE_INFO_PROCESSOR_CHARACTERISTICS"), objBIOS.__n55817400214ad4fefe628753.ຍ[intToolTip].ຠ, ref intIndex);

                            Add_Row("", ref intIndex);
                            Add_Row("", ref intIndex);
                        }
                    }

                    if (objBIOS.__n10d1986bfb043add3db6529b.ຂ)
                    {
                        Add_Row(Translation.Translate("TEXT_CHASSIS_UPPER") + ":", ref intIndex);
                        Add_Row("", ref intIndex);

                        Add_Single_Entry(Translation.Translate("TEXT_MANUFACTURER"), objBIOS.__n10d1986bfb043add3db6529b.__na771d27a9a09cd98663f1b41, ref intIndex);

                        Add_Single_Entry(Translation.Translate("HARDWARE_INFO_CHASSIS_TYPE"), objBIOS.__n10d1986bfb043add3db6529b.ຄ, ref intIndex);
                        Add_Single_Entry(Translation.Translate("HARDWARE_INFO_CHASSIS_LOCK"), objBIOS.__n10d1986bfb043add3db6529b.__nd45dae376f69e1af4b450bc7, ref intIndex);
                        Add_Single_Entry(Translation.Translate("TEXT_VERSION"), objBIOS.__n10d1986bfb043add3db6529b.__n8af0faa47d4efc7d3ca2d5f5, ref intIndex);

                        Add_Single_Entry(Translation.Translate("TEXT_SERIAL_NUMBER"), objBIOS.__n10d1986bfb043add3db6529b.__n031e5c7d7bf235bc051c3b3f, ref intIndex);
                        Add_Single_Entry(Translation.Translate("HARDWARE_INFO_BOOT_UP_STATE"), objBIOS.__n10d1986bfb043add3db6529b.__nbce8c04b87449476a350c8de, ref intIndex);

                        Add_Single_Entry(Translation.Translate("HARDWARE_INFO_POWER_SUPPLY_STATE"), objBIOS.__n10d1986bfb043add3db6529b.ຆ, ref intIndex);
                        Add_Single_Entry(Translation.Translate("HARDWARE_INFO_THERMAL_STATE"), objBIOS.__n10d1986bfb043add3db6529b.ງ, ref intIndex);
                        Add_Single_Entry(Translation.Translate("HARDWARE_INFO_SECURITY_STATUS"), objBIOS.__n10d1986bfb043add3db6529b.ຈ, ref intIndex);

                        Add_Single_Entry(Translation.Translate("TEXT_HEIGHT"), objBIOS.__n10d1986bfb043add3db6529b.ຉ * 4445 / 100, 0, " mm ( " + objBIOS.__n10d1986bfb043add3db6529b.ຉ + " U )", ref intIndex);
                        Add_Single_Entry(Translation.Translate("HARDWARE_INFO_NUMBER_POWER_CORDS"), (int)objBIOS.__n10d1986bfb043add3db6529b.ຊ, 0, ref intIndex);

                        Add_Row("", ref intIndex);
                        Add_Row("", ref intIndex);
                    }
                }
                catch(Exception ex)
                {
                    Translation.Messages.ShowError(ex.Message, Translation.Messages.TextMode.Literal);
                }

                return true;
            }

            return false;
        }

        // Get optimal size for this user control.
        public int GetOptimalHeight()
        {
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
            string text = null, rtf = null;
            return HardwareList.GetTextAndRtf(ref text, ref rtf) ? text : String.Empty;
        }

        public string m_GetRTF()
        {
            string text = null, rtf = null;
            return HardwareList.GetTextAndRtf(ref text, ref rtf) ? rtf : String.Empty;
        }

        public string m_GetHTML()
        {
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

        private void Add_Row(string str, ref int intIndex)
        {
            Insert_Row(str, ref intIndex, HardwareList);
        }

        private void Add_Single_Entry(string str1, string str2, ref int intIndex)
        {
            Insert_Entry(str1, str2, ref intIndex, HardwareList);
        }

        private void Add_Single_Entry(string str1, string str2, string str3, ref int intIndex)
        {
            Insert_Entry(str1, str2 + str3, ref intIndex, HardwareList);
        }

        private void Add_Single_Entry(string str1, int intSetting, int intDefaultUnsetValue, ref int intIndex)
        {
            Add_Single_Entry(str1, intSetting, intDefaultUnsetValue, (string)null, ref intIndex);
        }

        private void Add_Single_Entry(string str1, int intSetting, int intDefaultUnsetValue, string str2, ref int intIndex)
        {
            // If we have something set, add it to the list.
            if (intSetting != intDefaultUnsetValue)
            {
                Insert_Entry(str1, intSetting.ToString() + str2, ref intIndex, HardwareList);
            }
        }

        private void Add_Single_Entry(string str1, string str2, int intSetting, int intDefaultUnsetValue, ref int intIndex)
        {
            Add_Single_Entry(str1, str2, intSetting, intDefaultUnsetValue, (string)null, ref intIndex);
        }

        private void Add_Single_Entry(string str1, string str2, int intSetting, int intDefaultUnsetValue, string str3, ref int intIndex)
        {
            // If we have something set, add it to the list.
            if (intSetting != intDefaultUnsetValue)
            {
                Insert_Entry(str1, str2 + str3, ref intIndex, HardwareList);
            }
        }

        private void Add_Single_Bitfield(string str1, string str2, ref int intIndex)
        {
            Insert_Bitfield(str1, str2, ref intIndex, HardwareList);
        }

        private void Insert_Row(string str, ref int intIndex, ListView lstv)
        {
            ListViewItem itmNew = new ListViewItem(str);
            itmNew.ForeColor = HEADER_COLOR;

            if ((intIndex % 2) == 0)
            {
                itmNew.BackColor = lstv.BackColor;
            }
            else
            {
                itmNew.BackColor = HIGHLIGHT_COLOR;
            }

            intIndex++;

            itmNew.Font = new Font(lstv.Font, FontStyle.Bold);

            lstv.Items.Add(itmNew);
        }

        private void Insert_Entry(string str1, string str2, ref int intIndex, ListView lstv)
        {
            if (str2 == null)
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
            itmNew.SubItems.Add(str2, VALUE_COLOR, itmNew.BackColor, itmNew.Font);

            lstv.Items.Add(itmNew);
        }

        private void Insert_Bitfield(string str1, string str2, ref int intIndex, ListView lstv)
        {
            if (str2 == null)
            {
                return;
            }

            string[] strlines = str2.Split(seperators, StringSplitOptions.RemoveEmptyEntries);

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
            itmNew.SubItems.Add(strlines[0], VALUE_COLOR, itmNew.BackColor, itmNew.Font);

            lstv.Items.Add(itmNew);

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
