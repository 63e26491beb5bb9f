/*
 * Shows the processor's vendor and brand strings and a tree of CPUID functions, registers and bits
 * loaded from a feature store, in one of two layouts chosen by a checkbox. The constructor sets
 * the order: it builds the controls, creates the fonts and fills the labels, hooks the checkbox,
 * then loads and renders the features, and only then marks the form as loaded. Every render clears
 * the list's rows and columns and creates new column objects in shared fields. The row builders
 * then add cells keyed by those same column objects. The Edit menu opens an XML file in a modal
 * editor and reloads the features once the editor closes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DORBEZO;
namespace TALVALIX
{
    public partial class CpuidForm : MainForm
    {
        public static FormBinder FormHelper = new FormBinder();
        #region fields
        private Font boldFont;
        private Font regularFont;
        /// <summary>
        /// Stays false during the constructor's first render, so that render skips the scroll reset
        /// in OnViewModeChanged.
        /// </summary>
        private bool isLoaded;
        /// <summary>
        /// These column fields are replaced on every render, and cells and the grouped lookup are
        /// keyed by these instances, so row builders must only run after the current render has
        /// assigned them.
        /// </summary>
        private ListColumn nameColumn;
        private ListColumn valueColumn;
        private ListColumn hexColumn;
        private ListColumn descriptionColumn;
        private IContainer components;
        private MenuStrip mainMenu;
        private LocalizedToolStripMenuItem fileMenuItem;
        private LocalizedToolStripMenuItem exitMenuItem;
        private LocalizedToolStripMenuItem editMenuItem;
        private ToolStripMenuItem showXmlMenuItem;
        private TooltipPanel contentPanel;
        private SplitContainer splitContainer;
        private garvetraPictureBox headerPicture;
        private ControlCheckBox detailsCheckBox;
        private garvetraLabel titleLabel;
        private Panel infoPanel;
        private Label nameLabel;
        private Label vendorLabel;
        private DetailListView listView;
        private HelpMenuItem helpMenuItem;
        /// <summary>
        /// Null when the store returned nothing; both render paths are then skipped and the list
        /// keeps whatever it showed before.
        /// </summary>
        private CpuidFeatures cpuidFeatures;
        #endregion
        #region actions
        public CpuidForm(Control owner)
        {
            FormHelper.Attach(this, owner, true);
            InitializeComponent();
            Icon = ProgramHostForm.WindowIcon;
            // Must run before LoadFeatures, because rendering uses boldFont and regularFont, which
            // are created here.
            LoadProcessorInfo();
            HookEvents();
            LoadFeatures();
            // Set after the first render so that only later view switches and reloads reset the
            // scroll position.
            isLoaded = true;
        }
        private void LoadProcessorInfo()
        {
            regularFont = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular);
            boldFont = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Bold);
            // When a string is null the label keeps its designer placeholder text; TrimEnd removes
            // trailing whitespace from the stored string.
            if (CacheHub.DefinitionCache.NameDefinition.Processor.VendorString != null)
            {
                vendorLabel.Text = CacheHub.DefinitionCache.NameDefinition.Processor.VendorString.TrimEnd();
            }
            if (CacheHub.DefinitionCache.NameDefinition.Processor.BrandString != null)
            {
                nameLabel.Text = CacheHub.DefinitionCache.NameDefinition.Processor.BrandString.TrimEnd();
            }
        }
        private void HookEvents()
        {
            detailsCheckBox.CheckedChanged += OnViewModeChanged;
        }
        private void LoadFeatures()
        {
            // Runs from the constructor and again after the XML editor closes, so edits take
            // effect without reopening the form.
            cpuidFeatures = Backend.Connection.Accessors.CpuidStore.GetOptions();
            if (cpuidFeatures == null)
            {
                return;
            }
            // Called directly with null arguments, since the handler reads only the checkbox state
            // and the loaded features.
            OnViewModeChanged(null, null);
        }
        private void OnViewModeChanged(object sender, EventArgs e)
        {
            if (cpuidFeatures != null)
            {
                if (detailsCheckBox.Checked)
                {
                    ShowDetailedView();
                }
                else
                {
                    ShowGroupedView();
                }
                if (isLoaded)
                {
                    listView.SetScrollPosition(0, 0);
                }
            }
        }
        private void OnExitClick(object sender, EventArgs e) => Close();
        /// <summary>
        /// Builds the path as ProcessLabel, then "cpu", then the vendor name plus "_features.xml".
        /// For example, a vendor name "Foo" gives ...\cpu\Foo_features.xml.
        /// </summary>
        private void OnShowXmlClick(object sender, EventArgs e)
        {
            var fileName = $"{CacheHub.DefinitionCache.NameDefinition.Processor.GetVendorName(CacheHub.DefinitionCache.NameDefinition.Processor.Vendor)}_features";
            var filePath = System.IO.Path.Combine(System.IO.Path.Combine(AppLauncher.ProcessLabel, "cpu"), $"{fileName}.xml");
            var editor = new XmlEditorForm(XmlEditorForm.EditorType.Advanced, this);
            editor.OpenFile(filePath);
            // ShowDialog blocks until the editor closes, so LoadFeatures below rereads the store
            // only after any edits.
            editor.ShowDialog(this);
            LoadFeatures();
        }
        /// <summary>
        /// Builds three columns with no hex column. It merges registers that share a name across
        /// all functions into one top-level row, with every function's bits for that register
        /// listed beneath it.
        /// </summary>
        private void ShowGroupedView()
        {
            listView.Entries.Clear();
            listView.Columns.Clear();
            nameColumn = new ListColumn();
            valueColumn = new ListColumn();
            descriptionColumn = new ListColumn();
            nameColumn.TextColumnName = Translation.Translate("TEXT_NAME");
            nameColumn.TextColumnWidth = 260f;
            valueColumn.TextColumnName = Translation.Translate("TEXT_VALUE");
            valueColumn.TextColumnWidth = 180f;
            descriptionColumn.TextColumnName = Translation.Translate("TEXT_DESCRIPTION");
            descriptionColumn.TextColumnWidth = 3000f;
            listView.Columns.Add(nameColumn);
            listView.Columns.Add(valueColumn);
            listView.Columns.Add(descriptionColumn);
            if (cpuidFeatures.Functions != null)
            {
                for (int i = 0; i < cpuidFeatures.Functions.Count; i++)
                {
                    // Passing by ref requires Registers to be a field, not a property.
                    AddGroupedRegisters(listView.Entries, ref cpuidFeatures.Functions[i].Registers);
                }
            }
        }
        /// <summary>
        /// Finds an existing top-level row whose name cell matches the register name and reuses it;
        /// otherwise it appends a new blue row. For example, if two functions each have a register
        /// "EAX", they produce one "EAX" row whose children hold the bits from both functions.
        /// </summary>
        private void AddGroupedRegisters(EntryCollection items, ref List<CpuidFeatures.CpuidFunction.Register> registers)
        {
            if (registers != null)
            {
                for (int i = 0; i < registers.Count; i++)
                {
                    ListEntry entry = null;
                    bool found = false;
                    for (int j = 0; j < items.Count; j++)
                    {
                        // The lookup uses the current nameColumn instance, which is the one these
                        // rows were created with, because columns and rows are rebuilt together in
                        // ShowGroupedView.
                        if (items[j].Cells[nameColumn].Text == registers[i].Name)
                        {
                            found = true;
                            entry = items[j];
                            break;
                        }
                    }
                    if (!found)
                    {
                        entry = new ListEntry();
                        items.Add(entry);
                        entry.Cells.Add(nameColumn, registers[i].Name, boldFont, Color.Blue, Color.White,
                                        ACPI_ObjectExplorer_Icons.@field);
                    }
                    AddGroupedBits(entry.Children, ref registers[i].Bits);
                }
            }
        }
        private void AddGroupedBits(EntryCollection items, ref List<CpuidFeatures.CpuidFunction.Register.Bit> bits)
        {
            if (bits != null)
            {
                for (int i = 0; i < bits.Count; i++)
                {
                    var entry = new ListEntry();
                    items.Add(entry);
                    // Only a value that is exactly the string "0" is drawn grey; any other string,
                    // including an empty one, is drawn black.
                    Color color = bits[i].Value == "0" ? Color.Gray : Color.Black;
                    entry.Cells.Add(nameColumn, bits[i].Name, regularFont, color, Color.White,
                                    ACPI_ObjectExplorer_Icons.field2);
                    entry.Cells.Add(valueColumn, bits[i].Value, regularFont, color, Color.White);
                    entry.Cells.Add(descriptionColumn, bits[i].Description, regularFont, color, Color.White);
                }
            }
        }
        /// <summary>
        /// Builds four columns, then one green row per function, a blue child row per register with
        /// its value and hex value, and a child row per bit under each register.
        /// </summary>
        private void ShowDetailedView()
        {
            listView.Entries.Clear();
            listView.Columns.Clear();
            nameColumn = new ListColumn();
            valueColumn = new ListColumn();
            hexColumn = new ListColumn();
            descriptionColumn = new ListColumn();
            nameColumn.TextColumnName = Translation.Translate("TEXT_NAME");
            nameColumn.TextColumnWidth = 260f;
            valueColumn.TextColumnName = Translation.Translate("TEXT_VALUE");
            valueColumn.TextColumnWidth = 180f;
            hexColumn.TextColumnName = $"{valueColumn.TextColumnName} ({Translation.Translate("TEXT_HEXADECIMAL_LOWER")})";
            hexColumn.TextColumnWidth = 220f;
            descriptionColumn.TextColumnName = Translation.Translate("TEXT_DESCRIPTION");
            descriptionColumn.TextColumnWidth = 3000f;
            listView.Columns.Add(nameColumn);
            listView.Columns.Add(valueColumn);
            listView.Columns.Add(hexColumn);
            listView.Columns.Add(descriptionColumn);
            // With no functions, the list is left with headers and no rows.
            if (cpuidFeatures.Functions == null)
            {
                return;
            }
            for (int i = 0; i < cpuidFeatures.Functions.Count; i++)
            {
                var entry = new ListEntry();
                listView.Entries.Add(entry);
                // The name cell joins the function Id with a fixed suffix. For example, Id 7 gives
                // "7 CPUID function".
                entry.Cells.Add(nameColumn, $"{cpuidFeatures.Functions[i].Id} CPUID function", boldFont, Color.Green, Color.White,
                                ACPI_ObjectExplorer_Icons.method);
                entry.Cells.Add(descriptionColumn, cpuidFeatures.Functions[i].Description, boldFont, Color.Green, Color.White,
                                ACPI_ObjectExplorer_Icons.name);
                AddDetailedRegisters(entry.Children, ref cpuidFeatures.Functions[i].Registers);
            }
        }
        private void AddDetailedRegisters(EntryCollection items, ref List<CpuidFeatures.CpuidFunction.Register> registers)
        {
            if (registers != null)
            {
                for (int i = 0; i < registers.Count; i++)
                {
                    var entry = new ListEntry();
                    items.Add(entry);
                    entry.Cells.Add(nameColumn, registers[i].Name, boldFont, Color.Blue, Color.White,
                                    ACPI_ObjectExplorer_Icons.@field);
                    // The register Id goes into the description column as "<Id> Register", and its
                    // Name goes into the name column.
                    entry.Cells.Add(descriptionColumn, $"{registers[i].Id} Register", boldFont, Color.Blue, Color.White,
                                    ACPI_ObjectExplorer_Icons.name);
                    entry.Cells.Add(valueColumn, registers[i].Value, boldFont, Color.Blue, Color.White);
                    entry.Cells.Add(hexColumn, registers[i].HexValue, boldFont, Color.Blue, Color.White);
                    AddDetailedBits(entry.Children, ref registers[i].Bits);
                }
            }
        }
        private void AddDetailedBits(EntryCollection items, ref List<CpuidFeatures.CpuidFunction.Register.Bit> bits)
        {
            if (bits != null)
            {
                for (int i = 0; i < bits.Count; i++)
                {
                    var entry = new ListEntry();
                    items.Add(entry);
                    Color color = bits[i].Value == "0" ? Color.Gray : Color.Black;
                    entry.Cells.Add(nameColumn, bits[i].Name, regularFont, color, Color.White,
                                    ACPI_ObjectExplorer_Icons.field2);
                    entry.Cells.Add(valueColumn, bits[i].Value, regularFont, color, Color.White);
                    // Joins the bit index and hex value. For example, Index 5 and HexValue "0x20"
                    // give "Bit[5] - 0x20".
                    entry.Cells.Add(hexColumn, $"Bit[{bits[i].Index}] - {bits[i].HexValue}", regularFont, color, Color.White);
                    entry.Cells.Add(descriptionColumn, bits[i].Description, regularFont, color, Color.White);
                }
            }
        }
        /// <summary>
        /// Disposes the designer's component container when disposing is true, then lets the base
        /// form release the rest.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion
        #region designer
        /// <summary>
        /// Lays out the menu, a header strip with the icon, the title, the checkbox and the
        /// right-aligned vendor and name labels, and the list below it. The four columns added here
        /// are replaced whenever either view renders, because both renders clear the column list
        /// first.
        /// </summary>
        private void InitializeComponent()
        {
            var nameHeader = new ListColumn();
            var valueHeader = new ListColumn();
            var hexHeader = new ListColumn();
            var descriptionHeader = new ListColumn();
            mainMenu = new MenuStrip();
            fileMenuItem = new LocalizedToolStripMenuItem();
            exitMenuItem = new LocalizedToolStripMenuItem();
            editMenuItem = new LocalizedToolStripMenuItem();
            showXmlMenuItem = new ToolStripMenuItem();
            helpMenuItem = new HelpMenuItem();
            contentPanel = new TooltipPanel();
            splitContainer = new SplitContainer();
            headerPicture = new garvetraPictureBox();
            detailsCheckBox = new ControlCheckBox();
            titleLabel = new garvetraLabel();
            infoPanel = new Panel();
            nameLabel = new Label();
            vendorLabel = new Label();
            listView = new DetailListView();
            mainMenu.SuspendLayout();
            contentPanel.SuspendLayout();
            splitContainer.Panel1.SuspendLayout();
            splitContainer.Panel2.SuspendLayout();
            splitContainer.SuspendLayout();
            ((ISupportInitialize)headerPicture).BeginInit();
            infoPanel.SuspendLayout();
            SuspendLayout();
            mainMenu.Items.AddRange(new ToolStripItem[] { fileMenuItem, editMenuItem, helpMenuItem });
            mainMenu.Location = new Point(0, 0);
            mainMenu.Size = new Size(984, 24);
            mainMenu.TabIndex = 0;
            mainMenu.Text = "menuStrip1";
            fileMenuItem.DropDownItems.AddRange(new ToolStripItem[] { exitMenuItem });
            fileMenuItem.Size = new Size(37, 20);
            fileMenuItem.LanguageKey = "TEXT_FILE";
            exitMenuItem.Image = ACPI_ObjectExplorer_Images.exit;
            exitMenuItem.Size = new Size(152, 22);
            exitMenuItem.LanguageKey = "TEXT_EXIT";
            exitMenuItem.Click += OnExitClick;
            editMenuItem.DropDownItems.AddRange(new ToolStripItem[] { showXmlMenuItem });
            editMenuItem.Size = new Size(39, 20);
            editMenuItem.LanguageKey = "TEXT_EDIT";
            showXmlMenuItem.Image = CPU_Control_Images.source_xml_small;
            showXmlMenuItem.Size = new Size(264, 22);
            showXmlMenuItem.Text = "Show CPUID configuration file (xml)";
            showXmlMenuItem.Click += OnShowXmlClick;
            helpMenuItem.Size = new Size(44, 20);
            contentPanel.BackColor = Color.White;
            contentPanel.Controls.Add(splitContainer);
            contentPanel.Dock = DockStyle.Fill;
            contentPanel.Location = new Point(0, 24);
            contentPanel.Padding = new Padding(2);
            contentPanel.Size = new Size(984, 660);
            contentPanel.TabIndex = 1;
            splitContainer.BackColor = SystemColors.Control;
            splitContainer.Dock = DockStyle.Fill;
            splitContainer.FixedPanel = FixedPanel.Panel1;
            splitContainer.IsSplitterFixed = true;
            splitContainer.Location = new Point(2, 2);
            splitContainer.Orientation = Orientation.Horizontal;
            splitContainer.Panel1.Controls.Add(headerPicture);
            splitContainer.Panel1.Controls.Add(detailsCheckBox);
            splitContainer.Panel1.Controls.Add(titleLabel);
            splitContainer.Panel1.Controls.Add(infoPanel);
            splitContainer.Panel2.Controls.Add(listView);
            splitContainer.Size = new Size(980, 656);
            splitContainer.TabIndex = 12;
            headerPicture.Image = CPU_Control_Images.cpu_id;
            headerPicture.Location = new Point(8, 2);
            headerPicture.Size = new Size(48, 48);
            headerPicture.SizeMode = PictureBoxSizeMode.AutoSize;
            headerPicture.TabIndex = 226;
            headerPicture.TabStop = false;
            headerPicture.ToolTipTextKey = "CPU_ADVANCED_FEATURES";
            detailsCheckBox.AutoSize = true;
            detailsCheckBox.Font = new Font("Verdana", 8.25f, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
            detailsCheckBox.ForeColor = Color.MediumSeaGreen;
            detailsCheckBox.Location = new Point(63, 26);
            detailsCheckBox.Size = new Size(175, 17);
            detailsCheckBox.TabIndex = 12;
            detailsCheckBox.MetaField = "CPU_ADVANCED_FEATURES_DETAILS";
            detailsCheckBox.UseVisualStyleBackColor = false;
            titleLabel.AutoSize = true;
            titleLabel.Font = new Font("Verdana", 8.25f, FontStyle.Bold, GraphicsUnit.Point, (byte)0);
            titleLabel.ForeColor = Color.Black;
            titleLabel.Location = new Point(60, 5);
            titleLabel.Size = new Size(305, 13);
            titleLabel.TabIndex = 11;
            titleLabel.TextKey = "CPU_ADVANCED_FEATURES";
            infoPanel.Controls.Add(nameLabel);
            infoPanel.Controls.Add(vendorLabel);
            infoPanel.Dock = DockStyle.Right;
            infoPanel.Location = new Point(524, 0);
            infoPanel.RightToLeft = RightToLeft.Yes;
            infoPanel.Size = new Size(456, 50);
            infoPanel.TabIndex = 13;
            nameLabel.Font = new Font("Verdana", 8.25f, FontStyle.Bold, GraphicsUnit.Point, (byte)0);
            nameLabel.ForeColor = Color.DodgerBlue;
            nameLabel.Location = new Point(17, 28);
            nameLabel.Size = new Size(427, 13);
            nameLabel.TabIndex = 1;
            nameLabel.Text = "name";
            vendorLabel.Font = new Font("Verdana", 8.25f, FontStyle.Bold, GraphicsUnit.Point, (byte)0);
            vendorLabel.ForeColor = Color.DodgerBlue;
            vendorLabel.Location = new Point(17, 7);
            vendorLabel.Size = new Size(427, 13);
            vendorLabel.TabIndex = 0;
            vendorLabel.Text = "vendor";
            listView.MultiSelect = false;
            listView.BackColor = Color.White;
            listView.BorderStyle = BorderStyle.Fixed3D;
            listView.BorderColor = Color.LightGray;
            listView.IndentWidth = 50;
            nameHeader.TextColor = SystemColors.ControlText;
            nameHeader.DisplayIndex = 0;
            nameHeader.TextColumnName = "Name";
            nameHeader.TextColumnNameViaLanguageManager = "TEXT_NAME";
            nameHeader.TextColumnTextAlign = HorizontalAlignment.Left;
            nameHeader.TextColumnWidth = 150f;
            nameHeader.TextColumnMode = ColumnMode.None;
            valueHeader.TextColor = SystemColors.ControlText;
            valueHeader.DisplayIndex = 1;
            valueHeader.TextColumnName = "";
            valueHeader.TextColumnTextAlign = HorizontalAlignment.Left;
            valueHeader.TextColumnWidth = 100f;
            valueHeader.TextColumnMode = ColumnMode.None;
            hexHeader.TextColor = SystemColors.ControlText;
            hexHeader.DisplayIndex = 2;
            hexHeader.TextColumnName = "";
            hexHeader.TextColumnTextAlign = HorizontalAlignment.Left;
            hexHeader.TextColumnWidth = 100f;
            hexHeader.TextColumnMode = ColumnMode.None;
            descriptionHeader.TextColor = SystemColors.ControlText;
            descriptionHeader.DisplayIndex = 3;
            descriptionHeader.TextColumnName = "Description";
            descriptionHeader.TextColumnNameViaLanguageManager = "TEXT_DESCRIPTION";
            descriptionHeader.TextColumnTextAlign = HorizontalAlignment.Left;
            descriptionHeader.TextColumnWidth = 1000f;
            descriptionHeader.TextColumnMode = ColumnMode.None;
            listView.Columns.AddRange(new ListColumn[] { nameHeader, valueHeader, hexHeader, descriptionHeader });
            listView.ViewStyle = ViewMode.Details;
            listView.Dock = DockStyle.Fill;
            listView.GridLineStyle = GridStyle.Both;
            listView.GridColor = Color.LightGray;
            listView.Location = new Point(0, 0);
            listView.Size = new Size(980, 602);
            listView.HeaderStyle = HeaderStyle.Clickable;
            listView.TabIndex = 10;
            listView.Activation = ActivationMode.Standard;
            AutoScaleDimensions = new SizeF(6f, 13f);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(984, 684);
            Controls.Add(contentPanel);
            Controls.Add(mainMenu);
            DoubleBuffered = true;
            MainMenuStrip = mainMenu;
            StartPosition = FormStartPosition.CenterScreen;
            Text = "CPUID";
            mainMenu.ResumeLayout(false);
            mainMenu.PerformLayout();
            contentPanel.ResumeLayout(false);
            splitContainer.Panel1.ResumeLayout(false);
            splitContainer.Panel1.PerformLayout();
            splitContainer.Panel2.ResumeLayout(false);
            splitContainer.ResumeLayout(false);
            ((ISupportInitialize)headerPicture).EndInit();
            infoPanel.ResumeLayout(false);
            ResumeLayout(false);
            PerformLayout();
        }
        #endregion
    }
}
