/*
 * A dialog that collects class and value metadata and passes it to
 * NhcCodeGenerator.ExportClassWithProgress. The caller constructs it and must then call
 * LoadSettings, which stores the settings and sets Mode and ClassName. LoadSettings then fills the
 * class selectors from the session's class entries and the value selectors from ClassName, and
 * only after that subscribes the change handlers and starts the note timer. Each selector list
 * ends with a translated "< NEW >" item; picking it opens an input box, and accepted text is
 * inserted just before that item and selected, while cancelling restores the previous selection.
 * The generate button hands the chosen strings and icon indices to the exporter and closes the
 * form.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
namespace TALVALIX
{
    public class AcpiClassGeneratorForm : MainForm
    {
        /// <summary>
        /// Class entries read from the session in LoadClasses; index i here matches index i in each
        /// of the three class selectors, and any selector index at or past its length is either the
        /// "&lt; NEW &gt;" item or a name typed in this dialog.
        /// </summary>
        private DORBEZO.Definitions.ClassTable.ClassEntry[] entries;
        /// <summary>
        /// Settings received in LoadSettings and passed unchanged to the exporter in GenerateClick,
        /// so GenerateClick depends on LoadSettings having run first.
        /// </summary>
        private NhcCodeGenerator.ClassSettings classSettings;
        /// <summary>
        /// Backing field for Mode; it is set only through the Mode setter, which keeps the two
        /// labels in step with it.
        /// </summary>
        private NhcCodeGenerator.AcpiObjectType mode;
        /// <summary>
        /// Owns iconList and noteTimer, which InitializeComponent constructs with this container,
        /// so Dispose releases them through it.
        /// </summary>
        private IContainer components;
        private TooltipLabel valueSettingsGroup;
        private TooltipPanel valueSettingsPanel;
        private ImageSelector valueIconSelector;
        private LinkComboBox valueNameSelector;
        private LinkComboBox valueDescriptionSelector;
        private TooltipLabel classSettingsGroup;
        private TooltipPanel classSettingsPanel;
        private ImageSelector classIconSelector;
        private LinkComboBox classNameSelector;
        private LinkComboBox classDescriptionSelector;
        private ImageList iconList;
        private TooltipButton generateButton;
        private ValueLabelBox objectNameLabel;
        private TooltipLabel objectNameGroup;
        private TooltipPanel objectNamePanel;
        private garvetraLabel sourceCodeLabel;
        private NoteViewer noteViewer;
        /// <summary>
        /// Ticks once per second (Interval 1000) once AttachEvents enables it, and each tick
        /// advances the note viewer's animation.
        /// </summary>
        private Timer noteTimer;
        private garvetraPictureBox magicPicture;
        private LinkComboBox classTooltipSelector;
        private LinkComboBox valueTooltipSelector;
        /// <summary>
        /// The window icon comes from ProgramHostForm and the title is looked up by resource key,
        /// replacing the placeholder text set in InitializeComponent.
        /// </summary>
        public AcpiClassGeneratorForm()
        {
            InitializeComponent();
            Icon = ProgramHostForm.WindowIcon;
            Text = Translation.Translate("ACPI_CLASS_GENERATOR_TITLE");
        }
        /// <summary>
        /// The order matters: LoadValues reads ClassName, so ClassName is set first. The handlers
        /// are attached last, so they are not yet subscribed while LoadClasses and LoadValues
        /// assign Items and SelectedIndex.
        /// </summary>
        public void LoadSettings(NhcCodeGenerator.ClassSettings settings)
        {
            classSettings = settings;
            Mode = classSettings.Type;
            ClassName = classSettings.Name;
            LoadClasses();
            LoadValues();
            AttachEvents();
        }
        protected override void OnClosed(EventArgs e)
        {
            base.OnClosed(e);
        }
        /// <summary>
        /// Setting Mode immediately rewrites the source-code heading and the object-name label
        /// format through UpdateLabels.
        /// </summary>
        public NhcCodeGenerator.AcpiObjectType Mode
        {
            get
            {
                return mode;
            }
            set
            {
                mode = value;
                UpdateLabels();
            }
        }
        /// <summary>
        /// Has no field of its own; it reads and writes the value shown in objectNameLabel, so
        /// LoadValues sees whatever LoadSettings put there.
        /// </summary>
        public String ClassName
        {
            get
            {
                return objectNameLabel.Value;
            }
            set
            {
                objectNameLabel.Value = value;
            }
        }
        /// <summary>
        /// Each listed object type gets its own pair of resource keys, and any other value falls to
        /// the default case, which shows the "TEXT_3_POINTS" placeholder in both labels.
        /// </summary>
        private void UpdateLabels()
        {
            switch (mode)
            {
                default:
                    sourceCodeLabel.TextKey = "TEXT_3_POINTS";
                    objectNameLabel.TextFormat = "TEXT_3_POINTS";
                    break;
                case NhcCodeGenerator.AcpiObjectType.Package:
                    sourceCodeLabel.TextKey = "ACPI_CLASS_GENERATOR_PACKAGE_SOURCE_CODE";
                    objectNameLabel.TextFormat = "ACPI_CLASS_GENERATOR_PACKAGE_NAME";
                    break;
                case NhcCodeGenerator.AcpiObjectType.Method:
                    sourceCodeLabel.TextKey = "ACPI_CLASS_GENERATOR_METHOD_SOURCE_CODE";
                    objectNameLabel.TextFormat = "ACPI_CLASS_GENERATOR_METHOD_NAME";
                    break;
                case NhcCodeGenerator.AcpiObjectType.Name:
                    sourceCodeLabel.TextKey = "ACPI_CLASS_GENERATOR_NAME_SOURCE_CODE";
                    objectNameLabel.TextFormat = "ACPI_CLASS_GENERATOR_NAME_OBJECT";
                    break;
                case NhcCodeGenerator.AcpiObjectType.Buffer:
                    sourceCodeLabel.TextKey = "ACPI_CLASS_GENERATOR_BUFFER_SOURCE_CODE";
                    objectNameLabel.TextFormat = "ACPI_CLASS_GENERATOR_BUFFER_NAME";
                    break;
                case NhcCodeGenerator.AcpiObjectType.Field:
                    sourceCodeLabel.TextKey = "ACPI_CLASS_GENERATOR_FIELD_SOURCE_CODE";
                    objectNameLabel.TextFormat = "ACPI_CLASS_GENERATOR_FIELD_NAME";
                    break;
            }
        }
        /// <summary>
        /// Builds three parallel lists (name, description, tooltip), one row per entry, then
        /// appends the same "&lt; NEW &gt;" text to all three so that the last index means "new" in
        /// each selector.
        /// </summary>
        private void LoadClasses()
        {
            entries = Backend.Connection.Accessors.ConfigStore.SessionState.GetEntries();
            List<String> names = new List<String>(0);
            List<String> descriptions = new List<String>(0);
            List<String> tooltips = new List<String>(0);
            for (Int32 index = 0; index < entries.Length; index++)
            {
                names.Add(entries[index].Definition.Name);
                descriptions.Add(entries[index].Definition.Description);
                // A null tooltip is replaced by "..." rather than skipped, so the tooltip list
                // stays the same length as the other two and indices remain aligned.
                if (entries[index].Definition.ToolTip == null) { tooltips.Add("..."); continue; }
                tooltips.Add(entries[index].Definition.ToolTip);
            }
            names.Add("< " + Translation.Translate("TEXT_NEW_UPPER") + " >");
            descriptions.Add(names[names.Count - 1]);
            tooltips.Add(names[names.Count - 1]);
            classNameSelector.Items = names.ToArray();
            classDescriptionSelector.Items = descriptions.ToArray();
            classTooltipSelector.Items = tooltips.ToArray();
            classNameSelector.SelectedIndex = 0;
            // The handler is called directly because events are not attached yet. It locks and
            // syncs the description, tooltip and icon to entry 0. If entries is empty, index 0 is
            // the "< NEW >" item, so this call already opens the new-class input box during
            // loading.
            ClassNameSelectionChanged(null, null);
        }
        /// <summary>
        /// Each value selector gets two items: one derived from ClassName and the "&lt; NEW &gt;"
        /// item. For the name, dots become underscores, so "Foo.Bar" gives "Foo_Bar", while the
        /// description and tooltip keep "Foo.Bar" unchanged.
        /// </summary>
        private void LoadValues()
        {
            String[] names = new String[2];
            names[0] = ClassName.Replace('.', '_');
            names[1] = "< " + Translation.Translate("TEXT_NEW_UPPER") + " >";
            valueNameSelector.Items = names;
            valueNameSelector.SelectedIndex = 0;
            String[] descriptions = new String[2];
            descriptions[0] = ClassName;
            descriptions[1] = names[1];
            valueDescriptionSelector.Items = descriptions;
            valueDescriptionSelector.SelectedIndex = 0;
            String[] tooltips = new String[2];
            tooltips[0] = ClassName;
            tooltips[1] = names[1];
            valueTooltipSelector.Items = tooltips;
            valueTooltipSelector.SelectedIndex = 0;
            // The icon index is fixed here rather than taken from any entry.
            valueIconSelector.SelectedIndex = 225;
        }
        /// <summary>
        /// Wiring is kept out of InitializeComponent so the loaders can set selections first; only
        /// the generate button's Click is wired there.
        /// </summary>
        private void AttachEvents()
        {
            classNameSelector.ValueChanged += new EventHandler(ClassNameSelectionChanged);
            classDescriptionSelector.ValueChanged += new EventHandler(ClassDescriptionSelectionChanged);
            classTooltipSelector.ValueChanged += new EventHandler(ClassTooltipSelectionChanged);
            valueNameSelector.ValueChanged += new EventHandler(ValueNameSelectionChanged);
            valueDescriptionSelector.ValueChanged += new EventHandler(ValueDescriptionSelectionChanged);
            valueTooltipSelector.ValueChanged += new EventHandler(ValueTooltipSelectionChanged);
            noteTimer.Tick += new EventHandler(NoteTimerTick);
            noteTimer.Enabled = true;
        }
        private void StopNoteTimer()
        {
            noteTimer.Enabled = false;
        }
        /// <summary>
        /// An index below entries.Length selects an existing class, and an index at or above it
        /// selects either the "&lt; NEW &gt;" item or a name added in this dialog.
        /// </summary>
        private void ClassNameSelectionChanged(Object sender, EventArgs e)
        {
            // For a class that is not in entries, the description, tooltip and icon are unlocked
            // so the user can define them.
            if (classNameSelector.SelectedIndex >= entries.Length)
            {
                classDescriptionSelector.Enabled = true;
                classTooltipSelector.Enabled = true;
                classIconSelector.Enabled = true;
                // Only the last item opens the input box. A name added earlier in this dialog
                // falls through to the return below and keeps whatever fields are already set.
                if (classNameSelector.SelectedIndex == classNameSelector.Items.Length - 1)
                {
                    String newName = null;
                    // The character string limits input to digits, ASCII letters and underscore.
                    Boolean accepted = InputBoxForm.ShowInput(this, ref newName, Translation.Translate("ACPI_CLASS_GENERATOR_CLASS_NAME"), Translation.Translate("ACPI_CLASS_GENERATOR_ENTER_NEW_CLASS_NAME"), "1234567890ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyz_", 3, 100);
                    // The new name is accepted only if the dialog was confirmed and no class in
                    // ClassDatabase already uses it. On a clash, IsClassNameFree shows the error
                    // itself.
                    if (accepted && IsClassNameFree(newName))
                    {
                        List<String> names = new List<String>();
                        names.AddRange(classNameSelector.Items);
                        // The new name goes just before the last item. For example, [A, B, <NEW>]
                        // becomes [A, B, X, <NEW>]; Count is then 4, so index 2 (Count - 2)
                        // selects X. The same name is also put into the description and tooltip
                        // lists so all three stay at the same index.
                        names.Insert(names.Count - 1, newName);
                        classNameSelector.Items = names.ToArray();
                        classNameSelector.SelectedIndex = names.Count - 2;
                        classNameSelector.OkClick(null, null);
                        List<String> descriptions = new List<String>();
                        descriptions.AddRange(classDescriptionSelector.Items);
                        descriptions.Insert(descriptions.Count - 1, newName);
                        classDescriptionSelector.Items = descriptions.ToArray();
                        classDescriptionSelector.SelectedIndex = descriptions.Count - 2;
                        classDescriptionSelector.OkClick(null, null);
                        List<String> tooltips = new List<String>();
                        tooltips.AddRange(classTooltipSelector.Items);
                        tooltips.Insert(tooltips.Count - 1, newName);
                        classTooltipSelector.Items = tooltips.ToArray();
                        classTooltipSelector.SelectedIndex = tooltips.Count - 2;
                        classTooltipSelector.OkClick(null, null);
                        return;
                    }
                    // Cancel or a duplicate name restores the selection held in OldIndex, so the
                    // "< NEW >" item never stays selected.
                    classNameSelector.SelectedIndex = classNameSelector.OldIndex;
                }
                return;
            }
            // For an existing class the three other fields are locked and driven from the same
            // index, with the icon taken from the entry's definition.
            classDescriptionSelector.Enabled = false;
            classTooltipSelector.Enabled = false;
            classIconSelector.Enabled = false;
            Int32 index = classNameSelector.SelectedIndex;
            classDescriptionSelector.SelectedIndex = index;
            classTooltipSelector.SelectedIndex = index;
            classIconSelector.SelectedIndex = entries[index].Definition.Icon;
        }
        /// <summary>
        /// Follows the same insert-before-last pattern as the class name, but the text is free and
        /// there is no duplicate check. The new description is added only to this selector's list.
        /// </summary>
        private void ClassDescriptionSelectionChanged(Object sender, EventArgs e)
        {
            if (classDescriptionSelector.SelectedIndex == classDescriptionSelector.Items.Length - 1)
            {
                String description = null;
                Boolean accepted = InputBoxForm.ShowInput(this, ref description, Translation.Translate("ACPI_CLASS_GENERATOR_CLASS_DESCRIPTION"), Translation.Translate("ACPI_CLASS_GENERATOR_ENTER_NEW_CLASS_DESCRIPTION"), null, 0, 100);
                if (accepted == true)
                {
                    List<String> descriptions = new List<String>();
                    descriptions.AddRange(classDescriptionSelector.Items);
                    descriptions.Insert(descriptions.Count - 1, description);
                    classDescriptionSelector.Items = descriptions.ToArray();
                    classDescriptionSelector.SelectedIndex = descriptions.Count - 2;
                    classDescriptionSelector.OkClick(null, null);
                }
                else
                {
                    classDescriptionSelector.SelectedIndex = classDescriptionSelector.OldIndex;
                }
            }
        }
        /// <summary>
        /// Same as the description handler, but the input box is given 10000 instead of 100 as its
        /// last argument.
        /// </summary>
        private void ClassTooltipSelectionChanged(Object sender, EventArgs e)
        {
            if (classTooltipSelector.SelectedIndex == classTooltipSelector.Items.Length - 1)
            {
                String tooltip = null;
                Boolean accepted = InputBoxForm.ShowInput(this, ref tooltip, Translation.Translate("ACPI_CLASS_GENERATOR_CLASS_TOOLTIP"), Translation.Translate("ACPI_CLASS_GENERATOR_ENTER_NEW_CLASS_TOOLTIP"), null, 0, 10000);
                if (accepted == true)
                {
                    List<String> tooltips = new List<String>();
                    tooltips.AddRange(classTooltipSelector.Items);
                    tooltips.Insert(tooltips.Count - 1, tooltip);
                    classTooltipSelector.Items = tooltips.ToArray();
                    classTooltipSelector.SelectedIndex = tooltips.Count - 2;
                    classTooltipSelector.OkClick(null, null);
                }
                else
                {
                    classTooltipSelector.SelectedIndex = classTooltipSelector.OldIndex;
                }
            }
        }
        /// <summary>
        /// A new value name is checked against the values of the class currently selected in
        /// classNameSelector, and on rejection the previous selection returns.
        /// </summary>
        private void ValueNameSelectionChanged(Object sender, EventArgs e)
        {
            if (valueNameSelector.SelectedIndex == valueNameSelector.Items.Length - 1)
            {
                String valueName = null;
                Boolean accepted = InputBoxForm.ShowInput(this, ref valueName, Translation.Translate("ACPI_CLASS_GENERATOR_VALUE_NAME"), Translation.Translate("ACPI_CLASS_GENERATOR_ENTER_NEW_VALUE_NAME"), "1234567890ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyz_", 3, 100);
                if (accepted && IsValueNameFree(classNameSelector.SelectedItem, valueName))
                {
                    List<String> names = new List<String>();
                    names.AddRange(valueNameSelector.Items);
                    names.Insert(names.Count - 1, valueName);
                    valueNameSelector.Items = names.ToArray();
                    valueNameSelector.SelectedIndex = names.Count - 2;
                    valueNameSelector.OkClick(null, null);
                }
                else
                {
                    valueNameSelector.SelectedIndex = valueNameSelector.OldIndex;
                }
            }
        }
        /// <summary>
        /// Free-text description for the value, inserted before "&lt; NEW &gt;" on accept and
        /// reverted through OldIndex on cancel.
        /// </summary>
        private void ValueDescriptionSelectionChanged(Object sender, EventArgs e)
        {
            if (valueDescriptionSelector.SelectedIndex == valueDescriptionSelector.Items.Length - 1)
            {
                String description = null;
                Boolean accepted = InputBoxForm.ShowInput(this, ref description, Translation.Translate("ACPI_CLASS_GENERATOR_VALUE_DESCRIPTION"), Translation.Translate("ACPI_CLASS_GENERATOR_ENTER_NEW_VALUE_DESCRIPTION"), null, 0, 100);
                if (accepted)
                {
                    List<String> descriptions = new List<String>();
                    descriptions.AddRange(valueDescriptionSelector.Items);
                    descriptions.Insert(descriptions.Count - 1, description);
                    valueDescriptionSelector.Items = descriptions.ToArray();
                    valueDescriptionSelector.SelectedIndex = descriptions.Count - 2;
                    valueDescriptionSelector.OkClick(null, null);
                }
                else
                {
                    valueDescriptionSelector.SelectedIndex = valueDescriptionSelector.OldIndex;
                }
            }
        }
        /// <summary>
        /// Free-text value tooltip. It follows the same pattern and passes 10000 as the last
        /// input-box argument, like the class tooltip.
        /// </summary>
        private void ValueTooltipSelectionChanged(Object sender, EventArgs e)
        {
            if (valueTooltipSelector.SelectedIndex == valueTooltipSelector.Items.Length - 1)
            {
                String tooltip = null;
                Boolean accepted = InputBoxForm.ShowInput(this, ref tooltip, Translation.Translate("ACPI_CLASS_GENERATOR_VALUE_TOOLTIP"), Translation.Translate("ACPI_CLASS_GENERATOR_ENTER_NEW_VALUE_TOOLTIP"), null, 0, 10000);
                if (accepted)
                {
                    List<String> tooltips = new List<String>();
                    tooltips.AddRange(valueTooltipSelector.Items);
                    tooltips.Insert(tooltips.Count - 1, tooltip);
                    valueTooltipSelector.Items = tooltips.ToArray();
                    valueTooltipSelector.SelectedIndex = tooltips.Count - 2;
                    valueTooltipSelector.OkClick(null, null);
                }
                else
                {
                    valueTooltipSelector.SelectedIndex = valueTooltipSelector.OldIndex;
                }
            }
        }
        private void NoteTimerTick(Object sender, EventArgs e)
        {
            noteViewer.callanimationtimer();
        }
        /// <summary>
        /// Scans every class in every ClassDatabase group using an exact, case-sensitive ==
        /// comparison. It shows the error and returns false at the first match, and returns true
        /// when the scan finds none.
        /// </summary>
        private Boolean IsClassNameFree(String className)
        {
            for (Int32 group = 0; group < ClassDatabase.Instance.Data.Groups.Count; group++)
            {
                for (Int32 item = 0; item < ClassDatabase.Instance.Data.Groups[group].Classes.Count; item++)
                {
                    if (ClassDatabase.Instance.Data.Groups[group].Classes[item].Name == className)
                    {
                        Translation.Messages.ShowError("ACPI_CLASS_GENERATOR_CLASS_NAME_ALREADY_EXIST", Translation.Messages.TextMode.ResourceKey);
                        return false;
                    }
                }
            }
            return true;
        }
        /// <summary>
        /// Only the first class whose name matches is searched; the break ends the inner loop after
        /// it, and the outer loop then continues without a further class-name match changing the
        /// result. If no class has that name, for example one created in this dialog, every value
        /// name is reported as free.
        /// </summary>
        private Boolean IsValueNameFree(String className, String valueName)
        {
            for (Int32 group = 0; group < ClassDatabase.Instance.Data.Groups.Count; group++)
            {
                for (Int32 item = 0; item < ClassDatabase.Instance.Data.Groups[group].Classes.Count; item++)
                {
                    if (ClassDatabase.Instance.Data.Groups[group].Classes[item].Name != className) { continue; }
                    for (Int32 value = 0; value < ClassDatabase.Instance.Data.Groups[group].Classes[item].Values.Count; value++)
                    {
                        if (ClassDatabase.Instance.Data.Groups[group].Classes[item].Values[value].Name == valueName)
                        {
                            Translation.Messages.ShowError("ACPI_CLASS_GENERATOR_VALUE_NAME_ALREADY_EXIST", Translation.Messages.TextMode.ResourceKey);
                            return false;
                        }
                    }
                    break;
                }
            }
            return true;
        }
        /// <summary>
        /// Everything is read from the selectors as they stand. Icons are passed as selector
        /// indices, and classSettings must already be set by LoadSettings. The form closes right
        /// after the export call returns.
        /// </summary>
        private void GenerateClick(Object sender, EventArgs e)
        {
            String className = classNameSelector.SelectedItem;
            String classDescription = classDescriptionSelector.SelectedItem;
            String classTooltip = classTooltipSelector.SelectedItem;
            Int32 classIcon = classIconSelector.SelectedIndex;
            String valueName = valueNameSelector.SelectedItem;
            String valueDescription = valueDescriptionSelector.SelectedItem;
            String valueTooltip = valueTooltipSelector.SelectedItem;
            Int32 valueIcon = valueIconSelector.SelectedIndex;
            NhcCodeGenerator.ExportClassWithProgress(classSettings, className, classDescription, classTooltip, classIcon, valueName, valueDescription, valueTooltip, valueIcon);
            Close();
        }
        /// <summary>
        /// Components created with the container, iconList and noteTimer, are disposed only on an
        /// explicit dispose, before the base form releases its own resources.
        /// </summary>
        protected override void Dispose(Boolean disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Creates every control, lays out the class, value and object-name groups, and wires only
        /// the generate button's Click. Layout is suspended on the groups and the form while
        /// properties are set and resumed at the end, and the picture box's BeginInit is paired
        /// with its EndInit.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            objectNamePanel = new TooltipPanel();
            objectNameGroup = new TooltipLabel();
            objectNameLabel = new ValueLabelBox();
            generateButton = new TooltipButton();
            valueSettingsPanel = new TooltipPanel();
            valueSettingsGroup = new TooltipLabel();
            valueTooltipSelector = new LinkComboBox();
            valueIconSelector = new ImageSelector();
            valueNameSelector = new LinkComboBox();
            valueDescriptionSelector = new LinkComboBox();
            classSettingsGroup = new TooltipLabel();
            classSettingsPanel = new TooltipPanel();
            classTooltipSelector = new LinkComboBox();
            classIconSelector = new ImageSelector();
            classNameSelector = new LinkComboBox();
            classDescriptionSelector = new LinkComboBox();
            iconList = new ImageList(components);
            noteTimer = new Timer(components);
            magicPicture = new garvetraPictureBox();
            noteViewer = new NoteViewer();
            sourceCodeLabel = new garvetraLabel();
            System.ComponentModel.ISupportInitialize magicPictureInit = magicPicture as System.ComponentModel.ISupportInitialize;
            magicPictureInit.BeginInit();
            objectNameGroup.SuspendLayout();
            objectNamePanel.SuspendLayout();
            valueSettingsGroup.SuspendLayout();
            valueSettingsPanel.SuspendLayout();
            classSettingsGroup.SuspendLayout();
            classSettingsPanel.SuspendLayout();
            SuspendLayout();
            // 
            // objectNamePanel
            // 
            objectNamePanel.Controls.Add(objectNameLabel);
            objectNamePanel.Dock = DockStyle.Fill;
            objectNamePanel.ForeColor = System.Drawing.Color.Black;
            objectNamePanel.Location = new System.Drawing.Point(3, 17);
            objectNamePanel.RightToLeft = RightToLeft.No;
            objectNamePanel.Size = new System.Drawing.Size(556, 20);
            objectNamePanel.TabIndex = 1;
            // 
            // objectNameGroup
            // 
            objectNameGroup.Controls.Add(objectNamePanel);
            objectNameGroup.Font = new System.Drawing.Font("Verdana", (Single)8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((Byte)(0)));
            objectNameGroup.ForeColor = System.Drawing.Color.CornflowerBlue;
            objectNameGroup.Location = new System.Drawing.Point(16, 49);
            objectNameGroup.RightToLeft = RightToLeft.Yes;
            objectNameGroup.Size = new System.Drawing.Size(562, 40);
            objectNameGroup.TabIndex = 34;
            objectNameGroup.TabStop = false;
            // 
            // objectNameLabel
            // 
            objectNameLabel.AutoSize = true;
            objectNameLabel.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            objectNameLabel.Font = new System.Drawing.Font("Verdana", (Single)8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((Byte)(0)));
            objectNameLabel.Location = new System.Drawing.Point(6, 0);
            objectNameLabel.Margin = new Padding(4, 3, 4, 3);
            objectNameLabel.Size = new System.Drawing.Size(35, 13);
            objectNameLabel.TabIndex = 33;
            objectNameLabel.TextFormat = "TEXT_3_POINTS";
            objectNameLabel.Editable = false;
            objectNameLabel.TextColor = System.Drawing.Color.LightSteelBlue;
            objectNameLabel.Value = "";
            objectNameLabel.ValueColor = System.Drawing.Color.DeepSkyBlue;
            // 
            // generateButton
            // 
            generateButton.Font = new System.Drawing.Font("Verdana", (Single)8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((Byte)(0)));
            generateButton.Location = new System.Drawing.Point(353, 383);
            generateButton.Size = new System.Drawing.Size(225, 27);
            generateButton.TabIndex = 32;
            generateButton.TextKey = "ACPI_CLASS_GENERATOR_GENERATE_SOURCE_CODE";
            generateButton.UseVisualStyleBackColor = true;
            generateButton.Click += new EventHandler(GenerateClick);
            // 
            // valueSettingsPanel
            // 
            valueSettingsPanel.Controls.Add(valueTooltipSelector);
            valueSettingsPanel.Controls.Add(valueIconSelector);
            valueSettingsPanel.Controls.Add(valueNameSelector);
            valueSettingsPanel.Controls.Add(valueDescriptionSelector);
            valueSettingsPanel.Dock = DockStyle.Fill;
            valueSettingsPanel.ForeColor = System.Drawing.Color.Black;
            valueSettingsPanel.Location = new System.Drawing.Point(3, 17);
            valueSettingsPanel.RightToLeft = RightToLeft.No;
            valueSettingsPanel.Size = new System.Drawing.Size(556, 95);
            valueSettingsPanel.TabIndex = 0;
            // 
            // valueSettingsGroup
            // 
            valueSettingsGroup.BackColor = System.Drawing.Color.White;
            valueSettingsGroup.Controls.Add(valueSettingsPanel);
            valueSettingsGroup.Font = new System.Drawing.Font("Verdana", (Single)8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((Byte)(0)));
            valueSettingsGroup.ForeColor = System.Drawing.Color.LimeGreen;
            valueSettingsGroup.Location = new System.Drawing.Point(16, 251);
            valueSettingsGroup.RightToLeft = RightToLeft.Yes;
            valueSettingsGroup.Size = new System.Drawing.Size(562, 115);
            valueSettingsGroup.TabIndex = 13;
            valueSettingsGroup.TabStop = false;
            valueSettingsGroup.TextKey = "ACPI_CLASS_GENERATOR_VALUE_SETTINGS";
            // 
            // valueTooltipSelector
            // 
            valueTooltipSelector.AutoSize = true;
            valueTooltipSelector.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            valueTooltipSelector.Font = new System.Drawing.Font("Verdana", (Single)8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((Byte)(0)));
            valueTooltipSelector.Location = new System.Drawing.Point(6, 45);
            valueTooltipSelector.Margin = new Padding(4, 3, 4, 3);
            valueTooltipSelector.Size = new System.Drawing.Size(100, 20);
            valueTooltipSelector.Items = new String[0];
            valueTooltipSelector.TabIndex = 8;
            valueTooltipSelector.TextKey = "ACPI_CLASS_GENERATOR_VALUE_TOOLTIP";
            valueTooltipSelector.TranslateItems = false;
            // 
            // valueIconSelector
            // 
            valueIconSelector.AutoSize = true;
            valueIconSelector.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            valueIconSelector.AllowEmpty = true;
            valueIconSelector.Font = new System.Drawing.Font("Verdana", (Single)8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((Byte)(0)));
            valueIconSelector.SelectedIndex = -1;
            valueIconSelector.Icons = iconList;
            valueIconSelector.Location = new System.Drawing.Point(6, 68);
            valueIconSelector.Margin = new Padding(4, 3, 4, 3);
            valueIconSelector.ShowIcons = true;
            valueIconSelector.Size = new System.Drawing.Size(84, 20);
            valueIconSelector.Items = new String[0];
            valueIconSelector.TabIndex = 7;
            valueIconSelector.TextKey = "ACPI_CLASS_GENERATOR_VALUE_ICON";
            valueIconSelector.TranslateItems = false;
            // 
            // valueNameSelector
            // 
            valueNameSelector.AutoSize = true;
            valueNameSelector.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            valueNameSelector.Font = new System.Drawing.Font("Verdana", (Single)8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((Byte)(0)));
            valueNameSelector.Location = new System.Drawing.Point(6, 0);
            valueNameSelector.Margin = new Padding(4, 3, 4, 3);
            valueNameSelector.Size = new System.Drawing.Size(92, 20);
            valueNameSelector.Items = new String[0];
            valueNameSelector.TabIndex = 6;
            valueNameSelector.TextKey = "ACPI_CLASS_GENERATOR_VALUE_NAME";
            valueNameSelector.TextColor = System.Drawing.Color.LimeGreen;
            valueNameSelector.TranslateItems = false;
            // 
            // valueDescriptionSelector
            // 
            valueDescriptionSelector.AutoSize = true;
            valueDescriptionSelector.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            valueDescriptionSelector.Font = new System.Drawing.Font("Verdana", (Single)8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((Byte)(0)));
            valueDescriptionSelector.Location = new System.Drawing.Point(6, 22);
            valueDescriptionSelector.Margin = new Padding(4, 3, 4, 3);
            valueDescriptionSelector.Size = new System.Drawing.Size(129, 20);
            valueDescriptionSelector.Items = new String[0];
            valueDescriptionSelector.TabIndex = 7;
            valueDescriptionSelector.TextKey = "ACPI_CLASS_GENERATOR_VALUE_DESCRIPTION";
            valueDescriptionSelector.TranslateItems = false;
            // 
            // classSettingsGroup
            // 
            classSettingsGroup.BackColor = System.Drawing.Color.White;
            classSettingsGroup.Controls.Add(classSettingsPanel);
            classSettingsGroup.Font = new System.Drawing.Font("Verdana", (Single)8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((Byte)(0)));
            classSettingsGroup.ForeColor = System.Drawing.Color.Orange;
            classSettingsGroup.Location = new System.Drawing.Point(16, 101);
            classSettingsGroup.RightToLeft = RightToLeft.Yes;
            classSettingsGroup.Size = new System.Drawing.Size(562, 115);
            classSettingsGroup.TabIndex = 11;
            classSettingsGroup.TabStop = false;
            classSettingsGroup.TextKey = "ACPI_CLASS_GENERATOR_CLASS_SETTINGS";
            // 
            // classSettingsPanel
            // 
            classSettingsPanel.Controls.Add(classTooltipSelector);
            classSettingsPanel.Controls.Add(classIconSelector);
            classSettingsPanel.Controls.Add(classNameSelector);
            classSettingsPanel.Controls.Add(classDescriptionSelector);
            classSettingsPanel.Dock = DockStyle.Fill;
            classSettingsPanel.ForeColor = System.Drawing.Color.Black;
            classSettingsPanel.Location = new System.Drawing.Point(3, 17);
            classSettingsPanel.RightToLeft = RightToLeft.No;
            classSettingsPanel.Size = new System.Drawing.Size(556, 95);
            classSettingsPanel.TabIndex = 0;
            // 
            // classTooltipSelector
            // 
            classTooltipSelector.AutoSize = true;
            classTooltipSelector.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            classTooltipSelector.Font = new System.Drawing.Font("Verdana", (Single)8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((Byte)(0)));
            classTooltipSelector.Location = new System.Drawing.Point(6, 45);
            classTooltipSelector.Margin = new Padding(4, 3, 4, 3);
            classTooltipSelector.Size = new System.Drawing.Size(98, 20);
            classTooltipSelector.Items = new String[0];
            classTooltipSelector.TabIndex = 8;
            classTooltipSelector.TextKey = "ACPI_CLASS_GENERATOR_CLASS_TOOLTIP";
            classTooltipSelector.TranslateItems = false;
            // 
            // classIconSelector
            // 
            classIconSelector.AutoSize = true;
            classIconSelector.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            classIconSelector.AllowEmpty = true;
            classIconSelector.Font = new System.Drawing.Font("Verdana", (Single)8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((Byte)(0)));
            classIconSelector.SelectedIndex = -1;
            classIconSelector.Icons = iconList;
            classIconSelector.Location = new System.Drawing.Point(6, 68);
            classIconSelector.Margin = new Padding(4, 3, 4, 3);
            classIconSelector.ShowIcons = true;
            classIconSelector.Size = new System.Drawing.Size(82, 20);
            classIconSelector.Items = new String[0];
            classIconSelector.TabIndex = 7;
            classIconSelector.TextKey = "ACPI_CLASS_GENERATOR_CLASS_ICON";
            classIconSelector.TranslateItems = false;
            // 
            // classNameSelector
            // 
            classNameSelector.AutoSize = true;
            classNameSelector.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            classNameSelector.Font = new System.Drawing.Font("Verdana", (Single)8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((Byte)(0)));
            classNameSelector.Location = new System.Drawing.Point(6, 0);
            classNameSelector.Margin = new Padding(4, 3, 4, 3);
            classNameSelector.Size = new System.Drawing.Size(90, 20);
            classNameSelector.Items = new String[0];
            classNameSelector.TabIndex = 6;
            classNameSelector.TextKey = "ACPI_CLASS_GENERATOR_CLASS_NAME";
            classNameSelector.TextColor = System.Drawing.Color.Orange;
            classNameSelector.TranslateItems = false;
            // 
            // classDescriptionSelector
            // 
            classDescriptionSelector.AutoSize = true;
            classDescriptionSelector.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            classDescriptionSelector.Font = new System.Drawing.Font("Verdana", (Single)8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((Byte)(0)));
            classDescriptionSelector.Location = new System.Drawing.Point(6, 22);
            classDescriptionSelector.Margin = new Padding(4, 3, 4, 3);
            classDescriptionSelector.Size = new System.Drawing.Size(127, 20);
            classDescriptionSelector.Items = new String[0];
            classDescriptionSelector.TabIndex = 7;
            classDescriptionSelector.TextKey = "ACPI_CLASS_GENERATOR_CLASS_DESCRIPTION";
            classDescriptionSelector.TranslateItems = false;
            // 
            // iconList
            // 
            iconList.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            iconList.ImageSize = new System.Drawing.Size(16, 16);
            iconList.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // noteTimer
            // 
            noteTimer.Interval = 1000;
            // 
            // magicPicture
            // 
            magicPicture.Image = ACPI_Controls_Images.magic;
            magicPicture.Location = new System.Drawing.Point(18, 11);
            magicPicture.Size = new System.Drawing.Size(36, 28);
            magicPicture.SizeMode = PictureBoxSizeMode.AutoSize;
            magicPicture.TabIndex = 37;
            magicPicture.TabStop = false;
            // 
            // noteViewer
            // 
            this.noteViewer.Location = new System.Drawing.Point(16, 426);
            this.noteViewer.Size = new System.Drawing.Size(562, 115);
            this.noteViewer.TabIndex = 36;
            this.noteViewer.Segments = new NoteViewer.TextSegment[]
            {
                new NoteViewer.TextSegment
                {
                    Indent = 2,
                    TextColor = System.Drawing.Color.DarkOrange,
                    TextFont = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((Byte)(0))),
                    Text = "ACPI_CLASS_GENERATOR_HELP_01"},
                new NoteViewer.TextSegment
                {
                    Indent = 0,
                    TextColor = System.Drawing.Color.DeepSkyBlue,
                    Text = "ACPI_CLASS_GENERATOR_HELP_02"}
            };
            // 
            // sourceCodeLabel
            // 
            this.sourceCodeLabel.AutoSize = true;
            this.sourceCodeLabel.Font = new System.Drawing.Font("Verdana", 8.25F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline))), System.Drawing.GraphicsUnit.Point, ((Byte)(0)));
            this.sourceCodeLabel.ForeColor = System.Drawing.Color.CornflowerBlue;
            this.sourceCodeLabel.Location = new System.Drawing.Point(64, 19);
            this.sourceCodeLabel.Size = new System.Drawing.Size(27, 13);
            this.sourceCodeLabel.TabIndex = 35;
            this.sourceCodeLabel.TextKey = "TEXT_3_POINTS";
            // 
            // AcpiClassGeneratorForm
            // 
            AutoScaleDimensions = new System.Drawing.SizeF((Single)6F, (Single)13F);
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = System.Drawing.Color.White;
            ClientSize = new System.Drawing.Size(595, 560);
            Controls.Add(magicPicture);
            Controls.Add(noteViewer);
            Controls.Add(sourceCodeLabel);
            Controls.Add(objectNameGroup);
            Controls.Add(generateButton);
            Controls.Add(valueSettingsGroup);
            Controls.Add(classSettingsGroup);
            FormBorderStyle = FormBorderStyle.FixedSingle;
            MaximizeBox = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = ". . .";
            magicPictureInit.EndInit();
            objectNameGroup.ResumeLayout(false);
            objectNamePanel.ResumeLayout(false);
            objectNamePanel.PerformLayout();
            valueSettingsGroup.ResumeLayout(false);
            valueSettingsPanel.ResumeLayout(false);
            valueSettingsPanel.PerformLayout();
            classSettingsGroup.ResumeLayout(false);
            classSettingsPanel.ResumeLayout(false);
            classSettingsPanel.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
