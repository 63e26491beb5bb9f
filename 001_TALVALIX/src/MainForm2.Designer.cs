namespace TALVALIX
{
    partial class MainForm2
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private SourceEditor aml_code_scintilla;
        private System.Windows.Forms.SplitContainer acpi_information_split_container;
        private AutoSizeContextMenuStrip acpi_treeview_context_menu_strip;
        private System.Windows.Forms.ToolStrip acpi_explorer_toolbaf_ToolStrip;
        private ToolStripTextButton acpi_explorer_expand_collapse_all_nhc_ToolStripButton;
        private ToolStripTextButton show_hex_or_dec_nhc_ToolStripButton;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private ToolStripTextButton acpi_show_method_editor_nhc_ToolStripButton;
        private System.Windows.Forms.ToolStrip acpi_hex_code_ToolStrip;
        private ToolStripTextButton expand_collapse_hex_nhc_ToolStripButton;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private ToolStripTextButton acpi_tables_nhc_ToolStripButton;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripTextBox toolStripTextBox1;
        private ToolStripTextButton search_in_hex_nhc_ToolStripButton;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private FlowPanelHost acpi_explorer_refresh_on_selected_item_nhc_SmartCheckBox;
        private FlowPanelHost acpi_explorer_auto_refresh_nhc_SmartCheckBox;
        private System.Windows.Forms.Panel aml_code_container_panel;
        private AcpiTreeControl sourceCodeTreeListView1;
        private AutoSizeContextMenuStrip aml_treeview_context_menu_Nhc_ContextMenu;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows-generierter Code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            ListColumn objectExplorerTextColumns1 =
                new ListColumn();
            ListColumn objectExplorerTextColumns2 =
                new ListColumn();
            ListColumn objectExplorerTextColumns3 =
                new ListColumn();
            ListColumn objectExplorerTextColumns4 =
                new ListColumn();
            this.acpi_information_split_container = new System.Windows.Forms.SplitContainer();
            this.sourceCodeTreeListView1 = new TALVALIX.AcpiTreeControl();
            this.acpi_treeview_context_menu_strip = new TALVALIX.AutoSizeContextMenuStrip();
            this.acpi_explorer_toolbaf_ToolStrip = new System.Windows.Forms.ToolStrip();
            this.acpi_explorer_expand_collapse_all_nhc_ToolStripButton = new TALVALIX.ToolStripTextButton();
            this.show_hex_or_dec_nhc_ToolStripButton = new TALVALIX.ToolStripTextButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.acpi_show_method_editor_nhc_ToolStripButton = new TALVALIX.ToolStripTextButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.acpi_tables_nhc_ToolStripButton = new TALVALIX.ToolStripTextButton();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.acpi_explorer_refresh_on_selected_item_nhc_SmartCheckBox = new TALVALIX.FlowPanelHost();
            this.acpi_explorer_auto_refresh_nhc_SmartCheckBox = new TALVALIX.FlowPanelHost();
            this.aml_code_container_panel = new System.Windows.Forms.Panel();
            this.aml_code_scintilla = new TALVALIX.SourceEditor();
            this.aml_treeview_context_menu_Nhc_ContextMenu = new TALVALIX.AutoSizeContextMenuStrip();
            this.acpi_hex_code_ToolStrip = new System.Windows.Forms.ToolStrip();
            this.expand_collapse_hex_nhc_ToolStripButton = new TALVALIX.ToolStripTextButton();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.search_in_hex_nhc_ToolStripButton = new TALVALIX.ToolStripTextButton();
            this.toolStripTextBox1 = new System.Windows.Forms.ToolStripTextBox();
            this.acpi_information_split_container.Panel1.SuspendLayout();
            this.acpi_information_split_container.Panel2.SuspendLayout();
            this.acpi_information_split_container.SuspendLayout();
            this.acpi_explorer_toolbaf_ToolStrip.SuspendLayout();
            this.aml_code_container_panel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.aml_code_scintilla)).BeginInit();
            this.acpi_hex_code_ToolStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // acpi_information_split_container
            // 
            this.acpi_information_split_container.BackColor =
                System.Drawing.SystemColors.Control;
            this.acpi_information_split_container.Dock = System.Windows.Forms.DockStyle.Fill;
            this.acpi_information_split_container.Location = new System.Drawing.Point(0, 0);
            // 
            // acpi_information_split_container.Panel1
            // 
            this.acpi_information_split_container.Panel1.Controls.Add(this.sourceCodeTreeListView1);
            this.acpi_information_split_container.Panel1.Controls.Add(this.acpi_explorer_toolbaf_ToolStrip);
            // 
            // acpi_information_split_container.Panel2
            // 
            this.acpi_information_split_container.Panel2.Controls.Add(this.aml_code_container_panel);
            this.acpi_information_split_container.Panel2.Controls.Add(this.acpi_hex_code_ToolStrip);
            this.acpi_information_split_container.Size = new System.Drawing.Size(1164, 666);
            this.acpi_information_split_container.SplitterDistance = 550;
            this.acpi_information_split_container.TabIndex = 2;
            // 
            // sourceCodeTreeListView1
            // 
            this.sourceCodeTreeListView1.AllowColumnReorder = false;
            this.sourceCodeTreeListView1.AllowColumnResize = false;
            this.sourceCodeTreeListView1.BackColor = System.Drawing.Color.White;
            this.sourceCodeTreeListView1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.sourceCodeTreeListView1.ColumnRightClickMenuColor =
                System.Drawing.SystemColors.ControlLight;
            this.sourceCodeTreeListView1.ColumnRightClickMenuTransparency = ((byte)(255));
            objectExplorerTextColumns1.TextColor = System.Drawing.SystemColors.ControlText;
            objectExplorerTextColumns1.DisplayIndex = 0;
            objectExplorerTextColumns1.TextColumnName = "ACPI Object";
            objectExplorerTextColumns1.TextColumnNameViaLanguageManager = "ACPI_OBJECT";
            objectExplorerTextColumns1.TextColumnTextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            objectExplorerTextColumns1.TextColumnWidth = 225F;
            objectExplorerTextColumns1.TextColumnMode = ColumnMode.Text;
            objectExplorerTextColumns2.TextColor = System.Drawing.SystemColors.ControlText;
            objectExplorerTextColumns2.DisplayIndex = 1;
            objectExplorerTextColumns2.TextColumnName = "Name";
            objectExplorerTextColumns2.TextColumnNameViaLanguageManager = "TEXT_NAME";
            objectExplorerTextColumns2.TextColumnTextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            objectExplorerTextColumns2.TextColumnWidth = 200F;
            objectExplorerTextColumns2.TextColumnMode = ColumnMode.Text;
            objectExplorerTextColumns3.TextColor = System.Drawing.SystemColors.ControlText;
            objectExplorerTextColumns3.DisplayIndex = 2;
            objectExplorerTextColumns3.TextColumnName = "Value";
            objectExplorerTextColumns3.TextColumnNameViaLanguageManager = "TEXT_VALUE";
            objectExplorerTextColumns3.TextColumnTextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            objectExplorerTextColumns3.TextColumnWidth = 200F;
            objectExplorerTextColumns3.TextColumnMode = ColumnMode.Text;
            objectExplorerTextColumns4.TextColor = System.Drawing.SystemColors.ControlText;
            objectExplorerTextColumns4.DisplayIndex = 3;
            objectExplorerTextColumns4.TextColumnName = "";
            objectExplorerTextColumns4.TextColumnTextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            objectExplorerTextColumns4.TextColumnWidth = 500F;
            objectExplorerTextColumns4.TextColumnMode = ColumnMode.Text;
            this.sourceCodeTreeListView1.Columns.AddRange(new ListColumn[]
                                                          {
                                                              objectExplorerTextColumns1,
                                                              objectExplorerTextColumns2,
                                                              objectExplorerTextColumns3,
                                                              objectExplorerTextColumns4
                                                          });
            this.sourceCodeTreeListView1.ViewStyle = TALVALIX.ViewMode.Item_List;
            this.sourceCodeTreeListView1.ContextMenuStrip =
                this.acpi_treeview_context_menu_strip;
            this.sourceCodeTreeListView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.sourceCodeTreeListView1.GridLineStyle = GridStyle.None;
            this.sourceCodeTreeListView1.DisabledCellColor = System.Drawing.Color.LightGray;
            this.sourceCodeTreeListView1.HexMode = false;
            this.sourceCodeTreeListView1.Location = new System.Drawing.Point(0, 25);
            this.sourceCodeTreeListView1.ShowCheckBox = false;
            this.sourceCodeTreeListView1.Size = new System.Drawing.Size(550, 641);
            this.sourceCodeTreeListView1.HeaderStyle = HeaderStyle.Clickable;
            this.sourceCodeTreeListView1.TabIndex = 0;
            this.sourceCodeTreeListView1.Text = "sourceCodeTreeListView1";
            this.sourceCodeTreeListView1.Activation = ActivationMode.TwoClick;
            // 
            // acpi_treeview_context_menu_strip
            // 
            this.acpi_treeview_context_menu_strip.Size = new System.Drawing.Size(61, 4);
            // 
            // acpi_explorer_toolbaf_ToolStrip
            // 
            this.acpi_explorer_toolbaf_ToolStrip.Font = new System.Drawing.Font("Tahoma", 8.25F,
                                                                                System.Drawing.
                                                                                    FontStyle.
                                                                                    Underline,
                                                                                System.Drawing.
                                                                                    GraphicsUnit.
                                                                                    Point,
                                                                                ((byte)(0)));
            this.acpi_explorer_toolbaf_ToolStrip.Items.AddRange(new
                                                                    System.Windows.Forms.
                                                                    ToolStripItem[]
                                                                {
                                                                    this.
                                                                        acpi_explorer_expand_collapse_all_nhc_ToolStripButton,
                                                                    this.
                                                                        show_hex_or_dec_nhc_ToolStripButton,
                                                                    this.toolStripSeparator1,
                                                                    this.
                                                                        acpi_show_method_editor_nhc_ToolStripButton,
                                                                    this.toolStripSeparator2,
                                                                    this.
                                                                        acpi_tables_nhc_ToolStripButton,
                                                                    this.toolStripSeparator3,
                                                                    this.
                                                                        acpi_explorer_refresh_on_selected_item_nhc_SmartCheckBox,
                                                                    this.
                                                                        acpi_explorer_auto_refresh_nhc_SmartCheckBox
                                                                });
            this.acpi_explorer_toolbaf_ToolStrip.Location = new System.Drawing.Point(0, 0);
            this.acpi_explorer_toolbaf_ToolStrip.Padding = new System.Windows.Forms.Padding(0, 0, 10, 0);
            this.acpi_explorer_toolbaf_ToolStrip.Size = new System.Drawing.Size(550, 25);
            this.acpi_explorer_toolbaf_ToolStrip.TabIndex = 0;
            this.acpi_explorer_toolbaf_ToolStrip.Text = "toolStrip1";
            // 
            // acpi_explorer_expand_collapse_all_nhc_ToolStripButton
            // 
            this.acpi_explorer_expand_collapse_all_nhc_ToolStripButton.DisplayStyle =
                System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.acpi_explorer_expand_collapse_all_nhc_ToolStripButton.Image =
                ACPI_ObjectExplorer_Images.plus_minus;
            this.acpi_explorer_expand_collapse_all_nhc_ToolStripButton.ImageTransparentColor =
                System.Drawing.Color.Magenta;
            this.acpi_explorer_expand_collapse_all_nhc_ToolStripButton.Size = new System.Drawing.Size(23, 22);
            this.acpi_explorer_expand_collapse_all_nhc_ToolStripButton.TextKey =
                "ACPI_OBJECT_EXPLORER_EXPAND_COLLAPSE_OBJECT";
            // 
            // show_hex_or_dec_nhc_ToolStripButton
            // 
            this.show_hex_or_dec_nhc_ToolStripButton.DisplayStyle =
                System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.show_hex_or_dec_nhc_ToolStripButton.Image =
                ACPI_ObjectExplorer_Images.hex;
            this.show_hex_or_dec_nhc_ToolStripButton.ImageTransparentColor =
                System.Drawing.Color.Magenta;
            this.show_hex_or_dec_nhc_ToolStripButton.Size = new System.Drawing.Size(23, 22);
            this.show_hex_or_dec_nhc_ToolStripButton.DisplayText = "";
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // acpi_show_method_editor_nhc_ToolStripButton
            // 
            this.acpi_show_method_editor_nhc_ToolStripButton.Font =
                new System.Drawing.Font("Tahoma", 8.25F,
                                        ((System.Drawing.FontStyle)
                                        ((System.Drawing.FontStyle.Bold |
                                          System.Drawing.FontStyle.Underline))),
                                        System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.acpi_show_method_editor_nhc_ToolStripButton.ForeColor =
                System.Drawing.Color.RoyalBlue;
            this.acpi_show_method_editor_nhc_ToolStripButton.Image =
                ACPI_ObjectExplorer_Icons.nhc_method;
            this.acpi_show_method_editor_nhc_ToolStripButton.ImageTransparentColor =
                System.Drawing.Color.Magenta;
            this.acpi_show_method_editor_nhc_ToolStripButton.Size = new System.Drawing.Size(90, 22);
            this.acpi_show_method_editor_nhc_ToolStripButton.TextImageRelation =
                System.Windows.Forms.TextImageRelation.TextBeforeImage;
            this.acpi_show_method_editor_nhc_ToolStripButton.TextKey =
                "ACPI_AML_METHOD_NHC";
            this.acpi_show_method_editor_nhc_ToolStripButton.ToolTipKey =
                "ACPI_AML_METHOD_SHOW_EDITOR";
            this.acpi_show_method_editor_nhc_ToolStripButton.Click +=
                new System.EventHandler(this.AOE_show_AcpiAmlMethodEditor);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Margin = new System.Windows.Forms.Padding(7, 0, 6, 0);
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 25);
            // 
            // acpi_tables_nhc_ToolStripButton
            // 
            this.acpi_tables_nhc_ToolStripButton.Font =
                new System.Drawing.Font("Tahoma", 8.25F,
                                        ((System.Drawing.FontStyle)
                                        ((System.Drawing.FontStyle.Bold |
                                          System.Drawing.FontStyle.Underline))),
                                        System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.acpi_tables_nhc_ToolStripButton.ForeColor =
                System.Drawing.Color.CornflowerBlue;
            this.acpi_tables_nhc_ToolStripButton.Image =
                ACPI_ObjectExplorer_Images.acpi_tables;
            this.acpi_tables_nhc_ToolStripButton.ImageTransparentColor =
                System.Drawing.Color.Magenta;
            this.acpi_tables_nhc_ToolStripButton.Size = new System.Drawing.Size(94, 22);
            this.acpi_tables_nhc_ToolStripButton.TextImageRelation =
                System.Windows.Forms.TextImageRelation.TextBeforeImage;
            this.acpi_tables_nhc_ToolStripButton.TextKey = "ACPI_TABLES";
            this.acpi_tables_nhc_ToolStripButton.ToolTipKey =
                "ACPI_TABLES_SHOW";
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Margin = new System.Windows.Forms.Padding(7, 0, 8, 0);
            this.toolStripSeparator3.Size = new System.Drawing.Size(6, 25);
            // 
            // acpi_explorer_refresh_on_selected_item_nhc_SmartCheckBox
            // 
            this.acpi_explorer_refresh_on_selected_item_nhc_SmartCheckBox.BackColor =
                System.Drawing.Color.Transparent;
            this.acpi_explorer_refresh_on_selected_item_nhc_SmartCheckBox.Content.AutoSize = true;
            this.acpi_explorer_refresh_on_selected_item_nhc_SmartCheckBox.Content.LocationBasedOnFlag =
                true;
            this.acpi_explorer_refresh_on_selected_item_nhc_SmartCheckBox.Content.Location =
                new System.Drawing.Point(3, 3);
            this.acpi_explorer_refresh_on_selected_item_nhc_SmartCheckBox.Content.DataKey =
                "AcpiObjectExplorerRefreshOnSelect";
            this.acpi_explorer_refresh_on_selected_item_nhc_SmartCheckBox.Content.DataBound =
                true;
            this.acpi_explorer_refresh_on_selected_item_nhc_SmartCheckBox.Content.Size =
                new System.Drawing.Size(125, 17);
            this.acpi_explorer_refresh_on_selected_item_nhc_SmartCheckBox.Content.TabIndex = 0;
            this.acpi_explorer_refresh_on_selected_item_nhc_SmartCheckBox.Content.MetaField =
                "ACPI_OBJECT_EXPLORER_REFRESH_ON_SELECT";
            this.acpi_explorer_refresh_on_selected_item_nhc_SmartCheckBox.Content.
                ToolTipMetaField =
                    "ACPI_OBJECT_EXPLORER_REFRESH_ON_SELECT_TOOLTIP";
            this.acpi_explorer_refresh_on_selected_item_nhc_SmartCheckBox.Font =
                new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold,
                                        System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.acpi_explorer_refresh_on_selected_item_nhc_SmartCheckBox.ForeColor =
                System.Drawing.Color.DarkTurquoise;
            this.acpi_explorer_refresh_on_selected_item_nhc_SmartCheckBox.Margin =
                new System.Windows.Forms.Padding(0, 1, 0, 0);
            this.acpi_explorer_refresh_on_selected_item_nhc_SmartCheckBox.Size = new System.Drawing.Size(131, 24);
            // 
            // acpi_explorer_auto_refresh_nhc_SmartCheckBox
            // 
            this.acpi_explorer_auto_refresh_nhc_SmartCheckBox.BackColor =
                System.Drawing.Color.Transparent;
            this.acpi_explorer_auto_refresh_nhc_SmartCheckBox.Content.AutoSize = true;
            this.acpi_explorer_auto_refresh_nhc_SmartCheckBox.Content.Location = new System.Drawing.Point(3, 3);
            this.acpi_explorer_auto_refresh_nhc_SmartCheckBox.Content.DataKey =
                "AcpiObjectExplorerAutoRefresh";
            this.acpi_explorer_auto_refresh_nhc_SmartCheckBox.Content.Size = new System.Drawing.Size(100, 17);
            this.acpi_explorer_auto_refresh_nhc_SmartCheckBox.Content.TabIndex = 0;
            this.acpi_explorer_auto_refresh_nhc_SmartCheckBox.Content.MetaField =
                "ACPI_OBJECT_EXPLORER_AUTO_REFRESH";
            this.acpi_explorer_auto_refresh_nhc_SmartCheckBox.Content.ToolTipMetaField =
                "ACPI_OBJECT_EXPLORER_AUTO_REFRESH_TOOLTIP";
            this.acpi_explorer_auto_refresh_nhc_SmartCheckBox.Font =
                new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold,
                                        System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.acpi_explorer_auto_refresh_nhc_SmartCheckBox.ForeColor =
                System.Drawing.Color.DarkTurquoise;
            this.acpi_explorer_auto_refresh_nhc_SmartCheckBox.Margin =
                new System.Windows.Forms.Padding(0, 1, 0, 0);
            this.acpi_explorer_auto_refresh_nhc_SmartCheckBox.Size = new System.Drawing.Size(106, 24);
            // 
            // aml_code_container_panel
            // 
            this.aml_code_container_panel.BackColor = System.Drawing.Color.White;
            this.aml_code_container_panel.Controls.Add(this.aml_code_scintilla);
            this.aml_code_container_panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.aml_code_container_panel.Location = new System.Drawing.Point(0, 25);
            this.aml_code_container_panel.Padding = new System.Windows.Forms.Padding(2);
            this.aml_code_container_panel.Size = new System.Drawing.Size(610, 641);
            this.aml_code_container_panel.TabIndex = 2;
            // 
            // aml_code_scintilla
            // 
            this.aml_code_scintilla.ConfigurationManager.Language = "aml";
            this.aml_code_scintilla.ContextMenuStrip = this.aml_treeview_context_menu_Nhc_ContextMenu;
            this.aml_code_scintilla.Dock = System.Windows.Forms.DockStyle.Fill;
            this.aml_code_scintilla.Folding.Flags = (ScintillaNet.FoldFlag)160;
            this.aml_code_scintilla.Folding.FoldComment = true;
            this.aml_code_scintilla.Folding.FoldOnOpen = false;
            this.aml_code_scintilla.Folding.FoldPreprocessor = true;
            this.aml_code_scintilla.Font = new System.Drawing.Font("Courier New", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.aml_code_scintilla.Indentation.BackspaceUnindents = true;
            this.aml_code_scintilla.Indentation.TabIndents = false;
            this.aml_code_scintilla.Indentation.TabWidth = 4;
            this.aml_code_scintilla.Indentation.UseTabs = false;
            this.aml_code_scintilla.IsBraceMatching = true;
            this.aml_code_scintilla.Location = new System.Drawing.Point(2, 2);
            this.aml_code_scintilla.Margins.Margin0.Width = 24;
            this.aml_code_scintilla.Margins.Margin1.IsMarkerMargin = false;
            this.aml_code_scintilla.Margins.Margin1.Width = 0;
            this.aml_code_scintilla.Margins.Margin2.Width = 12;
            this.aml_code_scintilla.Margins.Margin3.Width = 12;
            this.aml_code_scintilla.Selection.BackColorUnfocused =
                System.Drawing.SystemColors.Highlight;
            this.aml_code_scintilla.Size = new System.Drawing.Size(606, 637);
            this.aml_code_scintilla.Styles.BraceBad.FontName = "Verdana";
            this.aml_code_scintilla.Styles.BraceLight.FontName = "Verdana";
            this.aml_code_scintilla.Styles.ControlChar.FontName = "Verdana";
            this.aml_code_scintilla.Styles.Default.FontName = "Verdana";
            this.aml_code_scintilla.Styles.IndentGuide.FontName = "Verdana";
            this.aml_code_scintilla.Styles.LastPredefined.FontName = "Verdana";
            this.aml_code_scintilla.Styles.LineNumber.FontName = "Verdana";
            this.aml_code_scintilla.Styles.Max.FontName = "Verdana";
            this.aml_code_scintilla.TabIndex = 10;
            // 
            // aml_treeview_context_menu_Nhc_ContextMenu
            // 
            this.aml_treeview_context_menu_Nhc_ContextMenu.Size = new System.Drawing.Size(61, 4);
            // 
            // acpi_hex_code_ToolStrip
            // 
            this.acpi_hex_code_ToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[]
                                                        {
                                                            this.
                                                                expand_collapse_hex_nhc_ToolStripButton,
                                                            this.
                                                                toolStripSeparator4,
                                                            this.
                                                                search_in_hex_nhc_ToolStripButton,
                                                            this.
                                                                toolStripTextBox1
                                                        });
            this.acpi_hex_code_ToolStrip.Location = new System.Drawing.Point(0, 0);
            this.acpi_hex_code_ToolStrip.Size = new System.Drawing.Size(610, 25);
            this.acpi_hex_code_ToolStrip.TabIndex = 1;
            this.acpi_hex_code_ToolStrip.Text = "toolStrip2";
            // 
            // expand_collapse_hex_nhc_ToolStripButton
            // 
            this.expand_collapse_hex_nhc_ToolStripButton.DisplayStyle =
                System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.expand_collapse_hex_nhc_ToolStripButton.Image =
                ACPI_ObjectExplorer_Images.plus_minus;
            this.expand_collapse_hex_nhc_ToolStripButton.ImageTransparentColor =
                System.Drawing.Color.Magenta;
            this.expand_collapse_hex_nhc_ToolStripButton.Size = new System.Drawing.Size(23, 22);
            this.expand_collapse_hex_nhc_ToolStripButton.TextKey =
                "ACPI_OBJECT_EXPLORER_EXPAND_COLLAPSE_CODE";
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Size = new System.Drawing.Size(6, 25);
            // 
            // search_in_hex_nhc_ToolStripButton
            // 
            this.search_in_hex_nhc_ToolStripButton.DisplayStyle =
                System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.search_in_hex_nhc_ToolStripButton.Image =
                ACPI_ObjectExplorer_Images.search;
            this.search_in_hex_nhc_ToolStripButton.ImageTransparentColor =
                System.Drawing.Color.Magenta;
            this.search_in_hex_nhc_ToolStripButton.Size = new System.Drawing.Size(23, 22);
            this.search_in_hex_nhc_ToolStripButton.TextKey =
                "ACPI_OBJECT_EXPLORER_SEARCH_IN_SOURCECODE";
            // 
            // toolStripTextBox1
            // 
            this.toolStripTextBox1.TextBox.MinimumSize = new System.Drawing.Size(200, 0); // Mono gives a ToolStripTextBox no width of its own
            this.toolStripTextBox1.Size = new System.Drawing.Size(200, 25);
            // 
            // MainForm2
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1164, 666);
            this.Controls.Add(this.acpi_information_split_container);
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "AcpiObjectExplorer";
            this.acpi_information_split_container.Panel1.ResumeLayout(false);
            this.acpi_information_split_container.Panel1.PerformLayout();
            this.acpi_information_split_container.Panel2.ResumeLayout(false);
            this.acpi_information_split_container.Panel2.PerformLayout();
            this.acpi_information_split_container.ResumeLayout(false);
            this.acpi_explorer_toolbaf_ToolStrip.ResumeLayout(false);
            this.acpi_explorer_toolbaf_ToolStrip.PerformLayout();
            this.aml_code_container_panel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.aml_code_scintilla)).EndInit();
            this.acpi_hex_code_ToolStrip.ResumeLayout(false);
            this.acpi_hex_code_ToolStrip.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
