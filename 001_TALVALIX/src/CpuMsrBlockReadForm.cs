/*
 * Shows a live table of 64 consecutive model-specific registers read as one block from a chosen
 * processor, and highlights values that change between reads. Each of the 32 list rows holds two
 * registers: the one at start+row in the left half and the one at start+row+32 in the right half.
 * Changing the start address, the processor or the block with the arrow buttons repaints the table
 * with zeroed, unhighlighted cells. Start enables a timer whose ticks call the backend reader and
 * pass the result to SHOW_VALUES, which compares each cell with the value kept in its Tag.
 * Selecting a row prints both of its registers in binary below the table.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using TALVALIX.Backend;

namespace TALVALIX
{
	public class CpuMsrBlockReadForm : MainForm
	{
		/// <summary>
		/// Static, so one instance is shared by every instance of the form; the constructor calls
		/// Attach on it before the controls are built.
		/// </summary>
		public static FormBinder formHelper = new FormBinder();

		private static readonly Color MSR_ADDRESS_COLOR = Color.DarkGray;
		private static readonly Color MSR_CHANGE_COLOR = Color.LightGray;
		private static readonly Color MSR_TEXT_COLOR = Color.Black;
		private static readonly Color MSR_BACK_COLOR = Color.White;
		/// <summary>
		/// Fade sequence for a changed cell. A change paints the cell with the first entry, and
		/// each later unchanged read moves it one entry on until it reaches the last entry, which
		/// is the plain text color.
		/// </summary>
		private static readonly Color[] MSR_BIT_FIELD_COLOR = new Color[] { Color.Red, Color.Orange, Color.Blue, Color.Green, MSR_TEXT_COLOR };

        /// <summary>
        /// Placeholder shown in 32-bit cells before any read; it matches the 0x-plus-eight-digits
        /// format used later.
        /// </summary>
        private const string MSR_LINE_NUMBER_HEX_DUMMY = "0x00000000";
		/// <summary>
		/// Placeholder for the 64-bit columns, with sixteen digits.
		/// </summary>
		private const string MSR_DATA_HEX64_DUMMY = "0x0000000000000000"; 
		
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// Disposes the container that owns the timer before the base form disposes its controls.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if(disposing && (components != null))
            {
				components.Dispose();
            }
			base.Dispose(disposing);
		}

		private Timer EVENT_TICK_TIMER;
		private SplitContainer CONTAINER_SPLIT_MAIN_UI;
		private TooltipPanel GROUPBOX_BASIC_OPERATIONS_PANEL;
		private TooltipLabel GROUP_SETTINGS_FRAME;
		private TooltipPanel GROUP_SETTINGS_INNER_PANEL;
		private TooltipPanel GROUPBOX_READ_REGISTER_LIST_PANEL;
		private LinkComboBox MSR_READ_PROCESSOR_BINDING_COMBO_BOX;
		private LinkComboBox BASELINE_INTERVAL_COMBO_BOX;
		private garvetraLabel MSR_REGISTER_INFO_LAYER;
		private DecimalPicker MSR_START_ADDRESS_TEXTBOX;
		private TooltipPanel CPUID_INFO_LAYER;
		private GroupBox GUI_GROUP_MAIN_BACKPANEL;
		private TooltipPanel NAME_GROUP_INTERNAL_RAW_DETAIL;
		private TooltipPanel DATA_LIST_ANCHOR_BACK_PAD;
		private Control CONTROL_BOTTOM_LINE_CONTENTS;
		private Control CONTROL_BOTTOM_BAR_TOOL_PANEL;
		private Control CONTROL_BOTTOM_BAR_BUTTONS;
		private FlickerFreeListView CONTAINER_LIST_VIEW_CONTENTS;
		private LabeledColumnHeader COLUMN_ADDRESS_MANUAL_INPUT;
		private LabeledColumnHeader COLUMN_EDX_REGISTER_MANUAL_INPUT;
		private LabeledColumnHeader COLUMN_EAX_REGISTER_MANUAL_INPUT;
		private LabeledColumnHeader COLUMN_64BIT_REGISTER_MANUAL_INPUT;
		private LabeledColumnHeader COLUMN_SEPARATOR_INPUT;
		private LabeledColumnHeader COLUMN_ADDRESS_AUTOMATIC_OUTPUT;
		private LabeledColumnHeader COLUMN_EDX_REGISTER_AUTOMATIC_OUTPUT;
		private LabeledColumnHeader COLUMN_EAX_REGISTER_AUTOMATIC_OUTPUT;
		private LabeledColumnHeader COLUMN_64BIT_REGISTER_AUTOMATIC_OUTPUT;
		private TooltipPanel BOTTOM_BUTTONS_PANEL;
		private TooltipButton TEXTBOX_START_BUTTON;
		private TooltipButton TEXTBOX_STOP_BUTTON;
		private garvetraLabel BIT_SELECTION_REPORT_LAYER;
		private TooltipButton INCREASE_BUTTON_LINE_LAYER;
		private TooltipButton DECREASE_BUTTON_LINE_LAYER;
		private Font MSR_LINE_TEXT_FONT;
		/// <summary>
		/// Re-entrancy guard for ON_TIMER_TICK. It is set while a read is being processed, so a
		/// tick that arrives meanwhile returns at once.
		/// </summary>
		private bool STATE_CHANGE_MONITOR;

		/// <summary>
		/// Order matters here. Controls exist only after InitializeComponent, and handlers are
		/// wired after INITIALIZE_DATA so the rows and the initial selections are in place before
		/// any handler can run.
		/// </summary>
		public CpuMsrBlockReadForm(Control owner)
		{
			formHelper.Attach(this, owner, true);
			InitializeComponent();
			Icon = ProgramHostForm.WindowIcon;
			Text = Translation.Translate("CPU_MSR_BLOCK_READ_TITLE");
			INITIALIZE_DATA();
			REGISTER_EVENTS();
		}

		public int ProcessorIndex 
		{
			get 
			{
				return MSR_READ_PROCESSOR_BINDING_COMBO_BOX.SelectedIndex;
			}
            set
            {
                MSR_READ_PROCESSOR_BINDING_COMBO_BOX.SelectedIndex = value;
            }
		}
		
		/// <summary>
		/// Assigning a new value moves the table and repaints it. Assigning the current value does
		/// nothing.
		/// </summary>
		public UInt32 StartAddress
		{
			get 
			{
				return (UInt32) MSR_START_ADDRESS_TEXTBOX.Value;
			}
			set 
            {
                if((UInt32) MSR_START_ADDRESS_TEXTBOX.Value != value)
                {
                    MSR_START_ADDRESS_TEXTBOX.Value = (decimal) value;

                    PROCESS_EVENT_MSR(null, null);
                }
            }
		}

		
		/// <summary>
		/// Builds the layout. The address picker's Maximum of new decimal(-1,0,0,0) sets only the
		/// low 32 bits, which gives 4294967295 and keeps addresses within 32 bits.
		/// </summary>
		void InitializeComponent()
		{
            components = new System.ComponentModel.Container();
            EVENT_TICK_TIMER = new System.Windows.Forms.Timer(components);
            CONTAINER_SPLIT_MAIN_UI = new System.Windows.Forms.SplitContainer();
            GROUPBOX_BASIC_OPERATIONS_PANEL = new TooltipPanel();
            GROUP_SETTINGS_FRAME = new TooltipLabel();
            GROUP_SETTINGS_INNER_PANEL = new TooltipPanel();
            GROUPBOX_READ_REGISTER_LIST_PANEL = new TooltipPanel();
            MSR_READ_PROCESSOR_BINDING_COMBO_BOX = new LinkComboBox();
            BASELINE_INTERVAL_COMBO_BOX = new LinkComboBox();
            MSR_REGISTER_INFO_LAYER = new garvetraLabel();
            MSR_START_ADDRESS_TEXTBOX = new DecimalPicker();
            GUI_GROUP_MAIN_BACKPANEL = new System.Windows.Forms.GroupBox();
            NAME_GROUP_INTERNAL_RAW_DETAIL = new TooltipPanel();
            DATA_LIST_ANCHOR_BACK_PAD = new TooltipPanel();
            CONTAINER_LIST_VIEW_CONTENTS = new FlickerFreeListView();
            COLUMN_ADDRESS_MANUAL_INPUT = new LabeledColumnHeader();
            COLUMN_EDX_REGISTER_MANUAL_INPUT = new LabeledColumnHeader();
            COLUMN_EAX_REGISTER_MANUAL_INPUT = new LabeledColumnHeader();
            COLUMN_64BIT_REGISTER_MANUAL_INPUT = new LabeledColumnHeader();
            COLUMN_SEPARATOR_INPUT = new LabeledColumnHeader();
            COLUMN_ADDRESS_AUTOMATIC_OUTPUT = new LabeledColumnHeader();
            COLUMN_EDX_REGISTER_AUTOMATIC_OUTPUT = new LabeledColumnHeader();
            COLUMN_EAX_REGISTER_AUTOMATIC_OUTPUT = new LabeledColumnHeader();
            COLUMN_64BIT_REGISTER_AUTOMATIC_OUTPUT = new LabeledColumnHeader();
            BOTTOM_BUTTONS_PANEL = new TooltipPanel();
            TEXTBOX_START_BUTTON = new TooltipButton();
            TEXTBOX_STOP_BUTTON = new TooltipButton();
            BIT_SELECTION_REPORT_LAYER = new garvetraLabel();
            CONTROL_BOTTOM_LINE_CONTENTS = new System.Windows.Forms.Control();
            CONTROL_BOTTOM_BAR_TOOL_PANEL = new System.Windows.Forms.Control();
            CONTROL_BOTTOM_BAR_BUTTONS = new System.Windows.Forms.Control();
            INCREASE_BUTTON_LINE_LAYER = new TooltipButton();
            DECREASE_BUTTON_LINE_LAYER = new TooltipButton();
            CPUID_INFO_LAYER = new TooltipPanel();
            CONTAINER_SPLIT_MAIN_UI.Panel1.SuspendLayout();
            CONTAINER_SPLIT_MAIN_UI.Panel2.SuspendLayout();
            CONTAINER_SPLIT_MAIN_UI.SuspendLayout();
            GROUPBOX_BASIC_OPERATIONS_PANEL.SuspendLayout();
            GROUP_SETTINGS_FRAME.SuspendLayout();
            GROUP_SETTINGS_INNER_PANEL.SuspendLayout();
            GROUPBOX_READ_REGISTER_LIST_PANEL.SuspendLayout();
            GUI_GROUP_MAIN_BACKPANEL.SuspendLayout();
            NAME_GROUP_INTERNAL_RAW_DETAIL.SuspendLayout();
            DATA_LIST_ANCHOR_BACK_PAD.SuspendLayout();
            BOTTOM_BUTTONS_PANEL.SuspendLayout();
            SuspendLayout();
            // 
            // EVENT_TICK_TIMER
            // 
            EVENT_TICK_TIMER.Interval = 1000;
            // 
            // CONTAINER_SPLIT_MAIN_UI
            // 
            CONTAINER_SPLIT_MAIN_UI.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            CONTAINER_SPLIT_MAIN_UI.IsSplitterFixed = true;
            CONTAINER_SPLIT_MAIN_UI.Location = new System.Drawing.Point(0, 0);
            CONTAINER_SPLIT_MAIN_UI.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // CONTAINER_SPLIT_MAIN_UI.Panel1
            // 
            CONTAINER_SPLIT_MAIN_UI.Panel1.Controls.Add(GROUPBOX_BASIC_OPERATIONS_PANEL);
            // 
            // CONTAINER_SPLIT_MAIN_UI.Panel2
            // 
            CONTAINER_SPLIT_MAIN_UI.Panel2.Controls.Add(BOTTOM_BUTTONS_PANEL);
            CONTAINER_SPLIT_MAIN_UI.Panel2.Controls.Add(BIT_SELECTION_REPORT_LAYER);
            CONTAINER_SPLIT_MAIN_UI.Size = new System.Drawing.Size(984, 694);
            CONTAINER_SPLIT_MAIN_UI.SplitterDistance = 653;
            CONTAINER_SPLIT_MAIN_UI.TabIndex = 16;
            // 
            // GROUPBOX_BASIC_OPERATIONS_PANEL
            // 
            GROUPBOX_BASIC_OPERATIONS_PANEL.AutoScroll = true;
            GROUPBOX_BASIC_OPERATIONS_PANEL.BackColor = System.Drawing.Color.White;
            GROUPBOX_BASIC_OPERATIONS_PANEL.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            GROUPBOX_BASIC_OPERATIONS_PANEL.Controls.Add(GROUP_SETTINGS_FRAME);
            GROUPBOX_BASIC_OPERATIONS_PANEL.Controls.Add(GUI_GROUP_MAIN_BACKPANEL);
            GROUPBOX_BASIC_OPERATIONS_PANEL.Dock = System.Windows.Forms.DockStyle.Fill;
            GROUPBOX_BASIC_OPERATIONS_PANEL.Location = new System.Drawing.Point(0, 0);
            GROUPBOX_BASIC_OPERATIONS_PANEL.Size = new System.Drawing.Size(984, 653);
            GROUPBOX_BASIC_OPERATIONS_PANEL.TabIndex = 14;
            // 
            // GROUP_SETTINGS_FRAME
            // 
            GROUP_SETTINGS_FRAME.Controls.Add(GROUP_SETTINGS_INNER_PANEL);
            GROUP_SETTINGS_FRAME.Font = new System.Drawing.Font("Microsoft Sans Serif", 1.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            GROUP_SETTINGS_FRAME.Location = new System.Drawing.Point(6, 6);
            GROUP_SETTINGS_FRAME.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            GROUP_SETTINGS_FRAME.Size = new System.Drawing.Size(968, 52);
            GROUP_SETTINGS_FRAME.TabIndex = 14;
            GROUP_SETTINGS_FRAME.TabStop = false;
            // 
            // GROUP_SETTINGS_INNER_PANEL
            // 
            GROUP_SETTINGS_INNER_PANEL.Controls.Add(GROUPBOX_READ_REGISTER_LIST_PANEL);
            GROUP_SETTINGS_INNER_PANEL.Dock = System.Windows.Forms.DockStyle.Fill;
            GROUP_SETTINGS_INNER_PANEL.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            GROUP_SETTINGS_INNER_PANEL.Location = new System.Drawing.Point(3, 6);
            GROUP_SETTINGS_INNER_PANEL.RightToLeft = System.Windows.Forms.RightToLeft.No;
            GROUP_SETTINGS_INNER_PANEL.Size = new System.Drawing.Size(962, 43);
            GROUP_SETTINGS_INNER_PANEL.TabIndex = 0;
            // 
            // GROUPBOX_READ_REGISTER_LIST_PANEL
            // 
            GROUPBOX_READ_REGISTER_LIST_PANEL.Controls.Add(INCREASE_BUTTON_LINE_LAYER);
            GROUPBOX_READ_REGISTER_LIST_PANEL.Controls.Add(DECREASE_BUTTON_LINE_LAYER);
            GROUPBOX_READ_REGISTER_LIST_PANEL.Controls.Add(MSR_READ_PROCESSOR_BINDING_COMBO_BOX);
            GROUPBOX_READ_REGISTER_LIST_PANEL.Controls.Add(BASELINE_INTERVAL_COMBO_BOX);
            GROUPBOX_READ_REGISTER_LIST_PANEL.Controls.Add(MSR_REGISTER_INFO_LAYER);
            GROUPBOX_READ_REGISTER_LIST_PANEL.Controls.Add(MSR_START_ADDRESS_TEXTBOX);
            GROUPBOX_READ_REGISTER_LIST_PANEL.Controls.Add(CPUID_INFO_LAYER);
            GROUPBOX_READ_REGISTER_LIST_PANEL.Dock = System.Windows.Forms.DockStyle.Fill;
            GROUPBOX_READ_REGISTER_LIST_PANEL.Location = new System.Drawing.Point(0, 0);
            GROUPBOX_READ_REGISTER_LIST_PANEL.Size = new System.Drawing.Size(962, 43);
            GROUPBOX_READ_REGISTER_LIST_PANEL.TabIndex = 1;
            // 
            // MSR_READ_PROCESSOR_BINDING_COMBO_BOX
            // 
            MSR_READ_PROCESSOR_BINDING_COMBO_BOX.AutoSize = true;
            MSR_READ_PROCESSOR_BINDING_COMBO_BOX.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            MSR_READ_PROCESSOR_BINDING_COMBO_BOX.HorizontalOffset = 75;
            MSR_READ_PROCESSOR_BINDING_COMBO_BOX.AttachedControl = BASELINE_INTERVAL_COMBO_BOX;
            MSR_READ_PROCESSOR_BINDING_COMBO_BOX.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            MSR_READ_PROCESSOR_BINDING_COMBO_BOX.Location = new System.Drawing.Point(310, 19);
            MSR_READ_PROCESSOR_BINDING_COMBO_BOX.Size = new System.Drawing.Size(96, 20);
            MSR_READ_PROCESSOR_BINDING_COMBO_BOX.TabIndex = 12;
            MSR_READ_PROCESSOR_BINDING_COMBO_BOX.TextKey = "CPU_MSR_USE_PROCESSOR";
            MSR_READ_PROCESSOR_BINDING_COMBO_BOX.TranslateItems = false;
            // 
            // BASELINE_INTERVAL_COMBO_BOX
            // 
            BASELINE_INTERVAL_COMBO_BOX.AutoSize = true;
            BASELINE_INTERVAL_COMBO_BOX.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            BASELINE_INTERVAL_COMBO_BOX.ShowDefaultButton = true;
            BASELINE_INTERVAL_COMBO_BOX.Font = new System.Drawing.Font("Verdana", 8.25F);
            BASELINE_INTERVAL_COMBO_BOX.Location = new System.Drawing.Point(481, 19);
            BASELINE_INTERVAL_COMBO_BOX.Size = new System.Drawing.Size(108, 20);
            BASELINE_INTERVAL_COMBO_BOX.Items = new string[] {
            "0.25 sec",
            "0.5 sec",
            "1 sec",
            "2 sec",
            "5 sec",
            "10 sec"};
            BASELINE_INTERVAL_COMBO_BOX.TabIndex = 11;
            BASELINE_INTERVAL_COMBO_BOX.Text_ = "Refresh Interval";
            BASELINE_INTERVAL_COMBO_BOX.TranslateItems = false;
            // 
            // MSR_REGISTER_INFO_LAYER
            // 
            MSR_REGISTER_INFO_LAYER.AutoSize = true;
            MSR_REGISTER_INFO_LAYER.OffsetY = 3;
            MSR_REGISTER_INFO_LAYER.AnchorControl = MSR_START_ADDRESS_TEXTBOX;
            MSR_REGISTER_INFO_LAYER.Placement = garvetraLabel.TooltipPlacement.Below;
            MSR_REGISTER_INFO_LAYER.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            MSR_REGISTER_INFO_LAYER.ForeColor = System.Drawing.Color.CornflowerBlue;
            MSR_REGISTER_INFO_LAYER.Location = new System.Drawing.Point(36, 3);
            MSR_REGISTER_INFO_LAYER.Size = new System.Drawing.Size(550, 13);
            MSR_REGISTER_INFO_LAYER.TabIndex = 10;
            MSR_REGISTER_INFO_LAYER.TextKey = "CPU_MSR_BLOCK_READ_INFO";
            // 
            // MSR_START_ADDRESS_TEXTBOX
            // 
            MSR_START_ADDRESS_TEXTBOX.AutoSize = true;
            MSR_START_ADDRESS_TEXTBOX.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            MSR_START_ADDRESS_TEXTBOX.HorizontalOffset = 75;
            MSR_START_ADDRESS_TEXTBOX.AttachedControl = MSR_READ_PROCESSOR_BINDING_COMBO_BOX;
            MSR_START_ADDRESS_TEXTBOX.Font = new System.Drawing.Font("Verdana", 8.25F);
            MSR_START_ADDRESS_TEXTBOX.Hexadecimal = true;
            MSR_START_ADDRESS_TEXTBOX.HexDigits = 8;
            MSR_START_ADDRESS_TEXTBOX.Location = new System.Drawing.Point(36, 19);
            MSR_START_ADDRESS_TEXTBOX.Maximum = new decimal(new int[] {
            -1,
            0,
            0,
            0});
            MSR_START_ADDRESS_TEXTBOX.Size = new System.Drawing.Size(199, 20);
            MSR_START_ADDRESS_TEXTBOX.TabIndex = 8;
            MSR_START_ADDRESS_TEXTBOX.Text_ = "MSR Start Address";
            // 
            // GUI_GROUP_MAIN_BACKPANEL
            // 
            GUI_GROUP_MAIN_BACKPANEL.BackColor = System.Drawing.Color.White;
            GUI_GROUP_MAIN_BACKPANEL.Controls.Add(NAME_GROUP_INTERNAL_RAW_DETAIL);
            GUI_GROUP_MAIN_BACKPANEL.Font = new System.Drawing.Font("Microsoft Sans Serif", 1.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            GUI_GROUP_MAIN_BACKPANEL.Location = new System.Drawing.Point(6, 63);
            GUI_GROUP_MAIN_BACKPANEL.Size = new System.Drawing.Size(968, 580);
            GUI_GROUP_MAIN_BACKPANEL.TabIndex = 13;
            GUI_GROUP_MAIN_BACKPANEL.TabStop = false;
            // 
            // NAME_GROUP_INTERNAL_RAW_DETAIL
            // 
            NAME_GROUP_INTERNAL_RAW_DETAIL.Controls.Add(DATA_LIST_ANCHOR_BACK_PAD);
            NAME_GROUP_INTERNAL_RAW_DETAIL.Dock = System.Windows.Forms.DockStyle.Fill;
            NAME_GROUP_INTERNAL_RAW_DETAIL.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            NAME_GROUP_INTERNAL_RAW_DETAIL.Location = new System.Drawing.Point(3, 6);
            NAME_GROUP_INTERNAL_RAW_DETAIL.Size = new System.Drawing.Size(962, 571);
            NAME_GROUP_INTERNAL_RAW_DETAIL.TabIndex = 0;
            // 
            // DATA_LIST_ANCHOR_BACK_PAD
            // 
            DATA_LIST_ANCHOR_BACK_PAD.Controls.Add(CONTAINER_LIST_VIEW_CONTENTS);
            DATA_LIST_ANCHOR_BACK_PAD.Dock = System.Windows.Forms.DockStyle.Fill;
            DATA_LIST_ANCHOR_BACK_PAD.Location = new System.Drawing.Point(0, 0);
            DATA_LIST_ANCHOR_BACK_PAD.Size = new System.Drawing.Size(962, 571);
            DATA_LIST_ANCHOR_BACK_PAD.TabIndex = 0;
            // 
            // CONTAINER_LIST_VIEW_CONTENTS
            // 
            CONTAINER_LIST_VIEW_CONTENTS.BorderStyle = System.Windows.Forms.BorderStyle.None;
            CONTAINER_LIST_VIEW_CONTENTS.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            COLUMN_ADDRESS_MANUAL_INPUT,
            COLUMN_EDX_REGISTER_MANUAL_INPUT,
            COLUMN_EAX_REGISTER_MANUAL_INPUT,
            COLUMN_64BIT_REGISTER_MANUAL_INPUT,
            COLUMN_SEPARATOR_INPUT,
            COLUMN_ADDRESS_AUTOMATIC_OUTPUT,
            COLUMN_EDX_REGISTER_AUTOMATIC_OUTPUT,
            COLUMN_EAX_REGISTER_AUTOMATIC_OUTPUT,
            COLUMN_64BIT_REGISTER_AUTOMATIC_OUTPUT});
            CONTAINER_LIST_VIEW_CONTENTS.Dock = System.Windows.Forms.DockStyle.Fill;
            CONTAINER_LIST_VIEW_CONTENTS.FullRowSelect = true;
            CONTAINER_LIST_VIEW_CONTENTS.GridLines = true;
            CONTAINER_LIST_VIEW_CONTENTS.Location = new System.Drawing.Point(0, 0);
            CONTAINER_LIST_VIEW_CONTENTS.Size = new System.Drawing.Size(962, 571);
            CONTAINER_LIST_VIEW_CONTENTS.TabIndex = 0;
            CONTAINER_LIST_VIEW_CONTENTS.UseCompatibleStateImageBehavior = false;
            CONTAINER_LIST_VIEW_CONTENTS.View = System.Windows.Forms.View.Details;
            // 
            // COLUMN_ADDRESS_MANUAL_INPUT
            // 
            COLUMN_ADDRESS_MANUAL_INPUT.TextKey = "CPU_MSR_ADDRESS";
            COLUMN_ADDRESS_MANUAL_INPUT.Width = 105;
            // 
            // COLUMN_EDX_REGISTER_MANUAL_INPUT
            // 
            COLUMN_EDX_REGISTER_MANUAL_INPUT.TextKey = "CPU_MSR_EDX_REGISTER";
            COLUMN_EDX_REGISTER_MANUAL_INPUT.Width = 105;
            // 
            // COLUMN_EAX_REGISTER_MANUAL_INPUT
            // 
            COLUMN_EAX_REGISTER_MANUAL_INPUT.TextKey = "CPU_MSR_EAX_REGISTER";
            COLUMN_EAX_REGISTER_MANUAL_INPUT.Width = 105;
            // 
            // COLUMN_64BIT_REGISTER_MANUAL_INPUT
            // 
            COLUMN_64BIT_REGISTER_MANUAL_INPUT.TextKey = "CPU_MSR_64BIT_REGISTER";
            COLUMN_64BIT_REGISTER_MANUAL_INPUT.Width = 155;
            // 
            // COLUMN_SEPARATOR_INPUT
            // 
            COLUMN_SEPARATOR_INPUT.Text_ = "";
            COLUMN_SEPARATOR_INPUT.Width = 10;
            // 
            // COLUMN_ADDRESS_AUTOMATIC_OUTPUT
            // 
            COLUMN_ADDRESS_AUTOMATIC_OUTPUT.TextKey = "CPU_MSR_ADDRESS";
            COLUMN_ADDRESS_AUTOMATIC_OUTPUT.Width = 105;
            // 
            // COLUMN_EDX_REGISTER_AUTOMATIC_OUTPUT
            // 
            COLUMN_EDX_REGISTER_AUTOMATIC_OUTPUT.TextKey = "CPU_MSR_EDX_REGISTER";
            COLUMN_EDX_REGISTER_AUTOMATIC_OUTPUT.Width = 105;
            // 
            // COLUMN_EAX_REGISTER_AUTOMATIC_OUTPUT
            // 
            COLUMN_EAX_REGISTER_AUTOMATIC_OUTPUT.TextKey = "CPU_MSR_EAX_REGISTER";
            COLUMN_EAX_REGISTER_AUTOMATIC_OUTPUT.Width = 105;
            // 
            // COLUMN_64BIT_REGISTER_AUTOMATIC_OUTPUT
            // 
            COLUMN_64BIT_REGISTER_AUTOMATIC_OUTPUT.TextKey = "CPU_MSR_64BIT_REGISTER";
            COLUMN_64BIT_REGISTER_AUTOMATIC_OUTPUT.Width = 155;
            // 
            // BOTTOM_BUTTONS_PANEL
            // 
            BOTTOM_BUTTONS_PANEL.Controls.Add(TEXTBOX_START_BUTTON);
            BOTTOM_BUTTONS_PANEL.Controls.Add(TEXTBOX_STOP_BUTTON);
            BOTTOM_BUTTONS_PANEL.Dock = System.Windows.Forms.DockStyle.Right;
            BOTTOM_BUTTONS_PANEL.Location = new System.Drawing.Point(681, 0);
            BOTTOM_BUTTONS_PANEL.Size = new System.Drawing.Size(303, 37);
            BOTTOM_BUTTONS_PANEL.TabIndex = 18;
            // 
            // TEXTBOX_START_BUTTON
            // 
            TEXTBOX_START_BUTTON.Location = new System.Drawing.Point(11, 0);
            TEXTBOX_START_BUTTON.Size = new System.Drawing.Size(134, 30);
            TEXTBOX_START_BUTTON.TabIndex = 19;
            TEXTBOX_START_BUTTON.TextKey = "TEXT_START_UPPER";
            TEXTBOX_START_BUTTON.UseVisualStyleBackColor = true;
            // 
            // TEXTBOX_STOP_BUTTON
            // 
            TEXTBOX_STOP_BUTTON.Enabled = false;
            TEXTBOX_STOP_BUTTON.Location = new System.Drawing.Point(161, 0);
            TEXTBOX_STOP_BUTTON.Size = new System.Drawing.Size(134, 30);
            TEXTBOX_STOP_BUTTON.TabIndex = 18;
            TEXTBOX_STOP_BUTTON.TextKey = "TEXT_STOP_UPPER";
            TEXTBOX_STOP_BUTTON.UseVisualStyleBackColor = true;
            // 
            // BIT_SELECTION_REPORT_LAYER
            // 
            BIT_SELECTION_REPORT_LAYER.AutoSize = true;
            BIT_SELECTION_REPORT_LAYER.Font = new System.Drawing.Font("Courier New", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            BIT_SELECTION_REPORT_LAYER.ForeColor = System.Drawing.Color.DimGray;
            BIT_SELECTION_REPORT_LAYER.Location = new System.Drawing.Point(8, 4);
            BIT_SELECTION_REPORT_LAYER.Size = new System.Drawing.Size(30, 12);
            BIT_SELECTION_REPORT_LAYER.TabIndex = 19;
            BIT_SELECTION_REPORT_LAYER.Text = ". . .";
            // 
            // CONTROL_BOTTOM_LINE_CONTENTS
            // 
            CONTROL_BOTTOM_LINE_CONTENTS.Location = new System.Drawing.Point(59, 40);
            CONTROL_BOTTOM_LINE_CONTENTS.Size = new System.Drawing.Size(0, 0);
            CONTROL_BOTTOM_LINE_CONTENTS.TabIndex = 0;
            CONTROL_BOTTOM_LINE_CONTENTS.Text = "control1";
            // 
            // CONTROL_BOTTOM_BAR_TOOL_PANEL
            // 
            CONTROL_BOTTOM_BAR_TOOL_PANEL.Location = new System.Drawing.Point(177, 40);
            CONTROL_BOTTOM_BAR_TOOL_PANEL.Size = new System.Drawing.Size(0, 0);
            CONTROL_BOTTOM_BAR_TOOL_PANEL.TabIndex = 0;
            CONTROL_BOTTOM_BAR_TOOL_PANEL.Text = "control2";
            // 
            // CONTROL_BOTTOM_BAR_BUTTONS
            // 
            CONTROL_BOTTOM_BAR_BUTTONS.Location = new System.Drawing.Point(296, 40);
            CONTROL_BOTTOM_BAR_BUTTONS.Size = new System.Drawing.Size(0, 0);
            CONTROL_BOTTOM_BAR_BUTTONS.TabIndex = 0;
            CONTROL_BOTTOM_BAR_BUTTONS.Text = "control3";
            // 
            // INCREASE_BUTTON_LINE_LAYER
            // 
            INCREASE_BUTTON_LINE_LAYER.Enabled = false;
            INCREASE_BUTTON_LINE_LAYER.Image = CPU_Control_Images.arrow_left_green;
            INCREASE_BUTTON_LINE_LAYER.Location = new System.Drawing.Point(905, 3);
            INCREASE_BUTTON_LINE_LAYER.Size = new System.Drawing.Size(26, 20);
            INCREASE_BUTTON_LINE_LAYER.TabIndex = 14;
            INCREASE_BUTTON_LINE_LAYER.UseVisualStyleBackColor = true;
            // 
            // DECREASE_BUTTON_LINE_LAYER
            // 
            DECREASE_BUTTON_LINE_LAYER.Image = CPU_Control_Images.arrow_right_green;
            DECREASE_BUTTON_LINE_LAYER.Location = new System.Drawing.Point(933, 3);
            DECREASE_BUTTON_LINE_LAYER.Size = new System.Drawing.Size(26, 20);
            DECREASE_BUTTON_LINE_LAYER.TabIndex = 13;
            DECREASE_BUTTON_LINE_LAYER.UseVisualStyleBackColor = true;
            // 
            // CPUID_INFO_LAYER
            // 
            CPUID_INFO_LAYER.BackgroundImage = CPU_Control_Images.cpuid;
            CPUID_INFO_LAYER.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            CPUID_INFO_LAYER.Location = new System.Drawing.Point(3, 3);
            CPUID_INFO_LAYER.Size = new System.Drawing.Size(24, 24);
            CPUID_INFO_LAYER.TabIndex = 9;
            // 
            // CpuMsrBlockReadForm
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            AutoScroll = true;
            ClientSize = new System.Drawing.Size(984, 694);
            Controls.Add(CONTAINER_SPLIT_MAIN_UI);
            Text = "CPU_MSR_BLOCK_READ";
            CONTAINER_SPLIT_MAIN_UI.Panel1.ResumeLayout(false);
            CONTAINER_SPLIT_MAIN_UI.Panel2.ResumeLayout(false);
            CONTAINER_SPLIT_MAIN_UI.Panel2.PerformLayout();
            CONTAINER_SPLIT_MAIN_UI.ResumeLayout(false);
            GROUPBOX_BASIC_OPERATIONS_PANEL.ResumeLayout(false);
            GROUP_SETTINGS_FRAME.ResumeLayout(false);
            GROUP_SETTINGS_INNER_PANEL.ResumeLayout(false);
            GROUPBOX_READ_REGISTER_LIST_PANEL.ResumeLayout(false);
            GROUPBOX_READ_REGISTER_LIST_PANEL.PerformLayout();
            GUI_GROUP_MAIN_BACKPANEL.ResumeLayout(false);
            NAME_GROUP_INTERNAL_RAW_DETAIL.ResumeLayout(false);
            DATA_LIST_ANCHOR_BACK_PAD.ResumeLayout(false);
            BOTTOM_BUTTONS_PANEL.ResumeLayout(false);
            ResumeLayout(false);
		}

		/// <summary>
		/// The order is required. Rows must exist before UPDATE_ADDRESS_COLUMNS writes into them,
		/// and that method sets each address cell's Tag to the bool that SHOW_ROW_VALUES later
		/// casts.
		/// </summary>
		private void INITIALIZE_DATA()
		{
			FILL_PROCESSOR_LIST();
			INITIALIZE_REFRESH_INTERVAL();
			CREATE_ROWS();
			UPDATE_ADDRESS_COLUMNS();
			RESET_BIT_REPORT();
		}

		/// <summary>
		/// Lists processors as 1-based labels, so combo index 0 is shown as "1" and the index is
		/// passed to the reader unchanged.
		/// </summary>
		private void FILL_PROCESSOR_LIST()
		{
			int count = CacheHub.DefinitionCache.NameDefinition.ProcessorCount;
			string[] names = new string[count];

			for(int index = 0; index < count; index++)
			{
				names[index] = (index + 1).ToString();
			}

			MSR_READ_PROCESSOR_BINDING_COMBO_BOX.Items = names;
			MSR_READ_PROCESSOR_BINDING_COMBO_BOX.SelectedIndex = 0;
		}

		private void INITIALIZE_REFRESH_INTERVAL()
		{
			// Index 2 is the "1 sec" entry, and it also becomes the default that the combo's
			// default button returns to.
			BASELINE_INTERVAL_COMBO_BOX.SelectedIndex = 2;
			BASELINE_INTERVAL_COMBO_BOX.DefaultIndex = BASELINE_INTERVAL_COMBO_BOX.SelectedIndex;
			SET_REFRESH_INTERVAL(BASELINE_INTERVAL_COMBO_BOX.SelectedIndex);
		}

		private ListViewItem.ListViewSubItem CREATE_CELL(ListViewItem item, string text, Color foreColor, object tag)
		{
			ListViewItem.ListViewSubItem cell = new ListViewItem.ListViewSubItem(item, text, foreColor, MSR_BACK_COLOR, MSR_LINE_TEXT_FONT);

			if(tag != null)
			{
				cell.Tag = tag;
			}

			return cell;
		}

		/// <summary>
		/// Builds the fixed 32 rows. Subitem 0 is the item's own text (the left address), 1 to 3
		/// hold EDX, EAX and the combined value, 4 is the empty separator, 5 is the right address
		/// and 6 to 8 hold its values. Initial Tags are boxed uint for the 32-bit cells and ulong
		/// for the 64-bit cells, because later code unboxes them with exactly those types.
		/// </summary>
		private void CREATE_ROWS()
		{
			MSR_LINE_TEXT_FONT = CONTAINER_LIST_VIEW_CONTENTS.Font;

			for(int row = 0; row < 32; row++)
			{
				ListViewItem item = new ListViewItem("");
				item.ForeColor = MSR_ADDRESS_COLOR;
				item.BackColor = MSR_BACK_COLOR;
				item.Font = MSR_LINE_TEXT_FONT;
				item.UseItemStyleForSubItems = false;
				item.Tag = row;

				item.SubItems.Add(CREATE_CELL(item, MSR_LINE_NUMBER_HEX_DUMMY, MSR_CHANGE_COLOR, 0u));
				item.SubItems.Add(CREATE_CELL(item, MSR_LINE_NUMBER_HEX_DUMMY, MSR_CHANGE_COLOR, 0u));
				item.SubItems.Add(CREATE_CELL(item, MSR_DATA_HEX64_DUMMY, MSR_CHANGE_COLOR, 0ul));
				item.SubItems.Add(CREATE_CELL(item, "", MSR_CHANGE_COLOR, null));
				item.SubItems.Add(CREATE_CELL(item, "", MSR_ADDRESS_COLOR, null));
				item.SubItems.Add(CREATE_CELL(item, MSR_LINE_NUMBER_HEX_DUMMY, MSR_CHANGE_COLOR, 0u));
				item.SubItems.Add(CREATE_CELL(item, MSR_LINE_NUMBER_HEX_DUMMY, MSR_CHANGE_COLOR, 0u));
				item.SubItems.Add(CREATE_CELL(item, MSR_DATA_HEX64_DUMMY, MSR_CHANGE_COLOR, 0ul));

				CONTAINER_LIST_VIEW_CONTENTS.Items.Add(item);
			}
		}

		/// <summary>
		/// The left cell of row r shows start+r and the right cell shows start+r+32, both capped at
		/// 0xFFFFFFFF. For start 0x10, row 3 shows 0x00000013 and 0x00000033. Tag true marks the
		/// row for a reset repaint by SHOW_ROW_VALUES.
		/// </summary>
		private void UPDATE_ADDRESS_COLUMNS()
		{
			ulong start = (ulong) MSR_START_ADDRESS_TEXTBOX.Value;

			for(int row = 0; row < 32; row++)
			{
				ulong firstAddress = CLAMP_ADDRESS(start + (ulong) row);
				ulong secondAddress = CLAMP_ADDRESS(firstAddress + 32ul);

				ListViewItem item = CONTAINER_LIST_VIEW_CONTENTS.Items[row];
				item.SubItems[0].Text = "0x" + string.Format("{0:X8}", firstAddress);
				item.SubItems[0].Tag = true;
				item.SubItems[5].Text = "0x" + string.Format("{0:X8}", secondAddress);
				item.SubItems[5].Tag = true;
			}
		}

		/// <summary>
		/// Caps the address at the largest 32-bit value, so near the top several rows can show the
		/// same address. With start 0xFFFFFFF0, left rows 15 and above all read 0xFFFFFFFF.
		/// </summary>
		private ulong CLAMP_ADDRESS(ulong address)
		{
			if(address > 4294967295ul)
			{
				return 4294967295ul;
			}
			return address;
		}

		private void REGISTER_EVENTS()
		{
			MSR_START_ADDRESS_TEXTBOX.ValueChanged += new EventHandler(PROCESS_EVENT_MSR);
			BASELINE_INTERVAL_COMBO_BOX.ValueChanged += new EventHandler(ON_INTERVAL_CHANGED);
			MSR_READ_PROCESSOR_BINDING_COMBO_BOX.ValueChanged += new EventHandler(ON_PROCESSOR_CHANGED);
			INCREASE_BUTTON_LINE_LAYER.Click += new EventHandler(ON_PREVIOUS_BLOCK_CLICK);
			DECREASE_BUTTON_LINE_LAYER.Click += new EventHandler(ON_NEXT_BLOCK_CLICK);
			TEXTBOX_START_BUTTON.Click += new EventHandler(ON_START_CLICK);
			TEXTBOX_STOP_BUTTON.Click += new EventHandler(ON_STOP_CLICK);
			CONTAINER_LIST_VIEW_CONTENTS.ItemSelectionChanged += new ListViewItemSelectionChangedEventHandler(ON_ITEM_SELECTION_CHANGED);
			EVENT_TICK_TIMER.Tick += new EventHandler(ON_TIMER_TICK);
		}

		/// <summary>
		/// Shared repaint after an address change. The timer is paused while addresses, arrows and
		/// zeroed values are written, then restored. A disabled Start button means polling is on,
		/// so a fresh read follows at once instead of waiting for the next tick.
		/// </summary>
		private void PROCESS_EVENT_MSR(object sender, EventArgs e)
		{
			bool wasRunning = EVENT_TICK_TIMER.Enabled;

			EVENT_TICK_TIMER.Enabled = false;
			UPDATE_ADDRESS_COLUMNS();
			UPDATE_NAVIGATION_BUTTONS();
			SHOW_VALUES(null, null);
			EVENT_TICK_TIMER.Enabled = wasRunning;

			if(!TEXTBOX_START_BUTTON.Enabled)
			{
				ON_TIMER_TICK(null, null);
			}
		}

		/// <summary>
		/// Previous-block is usable above address 0. Next-block is usable below 4294967232 (2^32
		/// minus 64), because at that start the 64-register block already ends at 0xFFFFFFFF.
		/// </summary>
		private void UPDATE_NAVIGATION_BUTTONS()
		{
			long address = (long) MSR_START_ADDRESS_TEXTBOX.Value;

			INCREASE_BUTTON_LINE_LAYER.Enabled = address > 0L;
			DECREASE_BUTTON_LINE_LAYER.Enabled = address < 4294967232L;
		}

		private void ON_INTERVAL_CHANGED(object sender, EventArgs e)
		{
			SET_REFRESH_INTERVAL(BASELINE_INTERVAL_COMBO_BOX.SelectedIndex);
		}

		/// <summary>
		/// Maps the combo index to the milliseconds named by the item texts. Index 5 and any other
		/// value, including -1 for no selection, fall through to 10000.
		/// </summary>
		private void SET_REFRESH_INTERVAL(int index)
		{
			int interval;

			switch(index)
			{
				case 0:
					interval = 250;
					break;
				case 1:
					interval = 500;
					break;
				case 2:
					interval = 1000;
					break;
				case 3:
					interval = 2000;
					break;
				case 4:
					interval = 5000;
					break;
				default:
					interval = 10000;
					break;
			}

			EVENT_TICK_TIMER.Interval = interval;
		}

		/// <summary>
		/// Resets the cells to zero so the first read from the newly chosen processor is not shown
		/// as a change. No read is started here.
		/// </summary>
		private void ON_PROCESSOR_CHANGED(object sender, EventArgs e)
		{
			SHOW_VALUES(null, null);
		}

		private void ON_PREVIOUS_BLOCK_CLICK(object sender, EventArgs e)
		{
			MOVE_START_ADDRESS(-64L);
		}

		private void ON_NEXT_BLOCK_CLICK(object sender, EventArgs e)
		{
			MOVE_START_ADDRESS(64L);
		}

		/// <summary>
		/// Moves the start address by one 64-register block and clamps it to 0..4294967295. From
		/// 0x20, a step of -64 gives -32, which is stored as 0. The repaint is requested directly
		/// after Value is assigned.
		/// </summary>
		private void MOVE_START_ADDRESS(long offset)
		{
			long address = (long) MSR_START_ADDRESS_TEXTBOX.Value + offset;

			if(address <= 0L)
			{
				address = 0L;
			}

			if(address >= 4294967295L)
			{
				address = 4294967295L;
			}

			MSR_START_ADDRESS_TEXTBOX.Value = (decimal) address;
			PROCESS_EVENT_MSR(null, null);
		}

		private void ON_STOP_CLICK(object sender, EventArgs e)
		{
			EVENT_TICK_TIMER.Enabled = false;
			TEXTBOX_START_BUTTON.Enabled = true;
			TEXTBOX_STOP_BUTTON.Enabled = false;
		}

		/// <summary>
		/// Performs one read straight away instead of waiting a full interval.
		/// </summary>
		private void ON_START_CLICK(object sender, EventArgs e)
		{
			EVENT_TICK_TIMER.Enabled = true;
			TEXTBOX_START_BUTTON.Enabled = false;
			TEXTBOX_STOP_BUTTON.Enabled = true;
			ON_TIMER_TICK(null, null);
		}

		private void ON_ITEM_SELECTION_CHANGED(object sender, ListViewItemSelectionChangedEventArgs e)
		{
			UPDATE_BIT_REPORT();
		}

		/// <summary>
		/// Reads 64 consecutive registers from the start address on the chosen processor into two
		/// arrays. If the reader reports failure, every cell is reset to zero. The bit report is
		/// refreshed afterwards because the selected row's values may have changed.
		/// </summary>
		private void ON_TIMER_TICK(object sender, EventArgs e)
		{
			if(STATE_CHANGE_MONITOR)
			{
				return;
			}

			STATE_CHANGE_MONITOR = true;

			uint address = (uint) MSR_START_ADDRESS_TEXTBOX.Value;
			uint[] eaxValues = null;
			uint[] edxValues = null;

			if(Connection.Accessors.Msr.TryGetPair(address, 64, ref eaxValues, ref edxValues, MSR_READ_PROCESSOR_BINDING_COMBO_BOX.SelectedIndex))
			{
				SHOW_VALUES(eaxValues, edxValues);
			}
			else
			{
				SHOW_VALUES(null, null);
			}

			UPDATE_BIT_REPORT();
			STATE_CHANGE_MONITOR = false;
		}

		/// <summary>
		/// Accepts only two non-null arrays of exactly 64 entries. Anything else, including the
		/// null calls used for resets, zeroes every cell with reset set.
		/// </summary>
		private void SHOW_VALUES(uint[] eaxValues, uint[] edxValues)
		{
			if(eaxValues != null && edxValues != null && eaxValues.Length == edxValues.Length && edxValues.Length == 64)
			{
				for(int index = 0; index < 64; index++)
				{
					SHOW_ROW_VALUES(index, eaxValues[index], edxValues[index], false);
				}
				return;
			}

			for(int index = 0; index < 64; index++)
			{
				SHOW_ROW_VALUES(index, 0u, 0u, true);
			}
		}

		/// <summary>
		/// Entries 0 to 31 go to the left half (columns 1 to 3). Entries 32 to 63 go to row
		/// index-32 on the right (columns 6 to 8), with the address cell just before them. For
		/// example, entry 40 lands in row 8, columns 6 to 8.
		/// </summary>
		private void SHOW_ROW_VALUES(int row, uint eax, uint edx, bool reset)
		{
			int column = 1;

			if(row >= 32)
			{
				column += 5;
				row -= 32;
			}

			// EDX forms the high half: eax 0x1 and edx 0x2 give 0x0000000200000001.
			ulong value = eax | (ulong) edx << 32;
			ListViewItem.ListViewSubItemCollection cells = CONTAINER_LIST_VIEW_CONTENTS.Items[row].SubItems;

			// A reset, or an address cell still tagged true, repaints without highlighting: zero
			// is shown in light gray, anything else in black, and bold is cleared. Clearing the
			// address Tag makes later reads compare values instead of resetting.
			if(reset || (bool) cells[column - 1].Tag)
			{
				cells[column - 1].Tag = false;
				cells[column].Tag = edx;
				cells[column + 1].Tag = eax;
				cells[column + 2].Tag = value;

				Color color = value == 0ul ? MSR_CHANGE_COLOR : MSR_TEXT_COLOR;

				for(int index = column; index <= column + 2; index++)
				{
					cells[index].ForeColor = color;
				}

				for(int index = column; index <= column + 2; index++)
				{
					if(cells[index].Font.Style != FontStyle.Regular)
					{
						cells[index].Font = new Font(cells[index].Font, FontStyle.Regular);
					}
				}

				cells[column].Text = "0x" + string.Format("{0:X8}", edx);
				cells[column + 1].Text = "0x" + string.Format("{0:X8}", eax);
				cells[column + 2].Text = "0x" + string.Format("{0:X16}", value);
				return;
			}

			// Each cell is compared with the value last stored in its Tag. A changed value is
			// stored and drawn bold in the first fade color; an unchanged cell moves one fade
			// step.
			if((uint) cells[column].Tag != edx)
			{
				cells[column].Tag = edx;
				cells[column].ForeColor = MSR_BIT_FIELD_COLOR[0];
				cells[column].Font = new Font(cells[column].Font, FontStyle.Bold);
				cells[column].Text = "0x" + string.Format("{0:X8}", edx);
			}
			else
			{
				FADE_HIGHLIGHT(row, column);
			}

			if((uint) cells[column + 1].Tag != eax)
			{
				cells[column + 1].Tag = eax;
				cells[column + 1].ForeColor = MSR_BIT_FIELD_COLOR[0];
				cells[column + 1].Font = new Font(cells[column + 1].Font, FontStyle.Bold);
				cells[column + 1].Text = "0x" + string.Format("{0:X8}", eax);
			}
			else
			{
				FADE_HIGHLIGHT(row, column + 1);
			}

			if((ulong) cells[column + 2].Tag != value)
			{
				cells[column + 2].Tag = value;
				cells[column + 2].ForeColor = MSR_BIT_FIELD_COLOR[0];
				cells[column + 2].Font = new Font(cells[column + 2].Font, FontStyle.Bold);
				cells[column + 2].Text = "0x" + string.Format("{0:X16}", value);
			}
			else
			{
				FADE_HIGHLIGHT(row, column + 2);
			}
		}

		/// <summary>
		/// Moves a highlighted cell one color along the fade sequence and leaves plain gray or
		/// black cells alone. When the last entry is reached the font returns to regular, so a
		/// change stays visible through four further unchanged reads.
		/// </summary>
		private void FADE_HIGHLIGHT(int row, int column)
		{
			ListViewItem.ListViewSubItem cell = CONTAINER_LIST_VIEW_CONTENTS.Items[row].SubItems[column];

			if(cell.ForeColor == MSR_CHANGE_COLOR || cell.ForeColor == MSR_TEXT_COLOR)
			{
				return;
			}

			int last = MSR_BIT_FIELD_COLOR.Length - 1;

			for(int index = 0; index < last; index++)
			{
				if(cell.ForeColor == MSR_BIT_FIELD_COLOR[index])
				{
					cell.ForeColor = MSR_BIT_FIELD_COLOR[index + 1];

					if(index + 1 == last)
					{
						cell.Font = new Font(cell.Font, FontStyle.Regular);
					}
					return;
				}
			}
		}

		/// <summary>
		/// The cached address is set to ulong.MaxValue, which no 32-bit address can equal, so the
		/// first report always builds its text.
		/// </summary>
		private void RESET_BIT_REPORT()
		{
			BIT_SELECTION_REPORT_LAYER.Tag = new ulong[] { 0ul, 0ul, ulong.MaxValue };
			BIT_SELECTION_REPORT_LAYER.Text = "";
		}

		/// <summary>
		/// Uses only the first selected row and takes the combined 64-bit values from the Tags of
		/// columns 3 and 8. The label's Tag caches the last shown values and left address; when all
		/// three match, the text is not rebuilt.
		/// </summary>
		private void UPDATE_BIT_REPORT()
		{
			ListView.SelectedListViewItemCollection selected = CONTAINER_LIST_VIEW_CONTENTS.SelectedItems;

			if(selected == null || selected.Count <= 0)
			{
				BIT_SELECTION_REPORT_LAYER.Text = "";
				return;
			}

			ulong[] shown = (ulong[]) BIT_SELECTION_REPORT_LAYER.Tag;
			ulong firstValue = (ulong) selected[0].SubItems[3].Tag;
			ulong secondValue = (ulong) selected[0].SubItems[8].Tag;

			ulong start = (ulong) MSR_START_ADDRESS_TEXTBOX.Value;
			int row = (int) selected[0].Tag;
			uint firstAddress = (uint) CLAMP_ADDRESS(start + (ulong) row);
			uint secondAddress = (uint) CLAMP_ADDRESS(start + (ulong) row + 32ul);

			if(shown[0] == firstValue && shown[1] == secondValue && shown[2] == firstAddress)
			{
				return;
			}

			shown[0] = firstValue;
			shown[1] = secondValue;
			shown[2] = firstAddress;
			BIT_SELECTION_REPORT_LAYER.Tag = shown;

			BIT_SELECTION_REPORT_LAYER.Text =
				Translation.Translate("TEXT_ADDRESS") + ": 0x" + string.Format("{0:X8}", firstAddress) + "  |  " +
				Translation.Translate("TEXT_BINARY") + ": " + FORMAT_BINARY(firstValue) + "\r\n" +
				Translation.Translate("TEXT_ADDRESS") + ": 0x" + string.Format("{0:X8}", secondAddress) + "  |  " +
				Translation.Translate("TEXT_BINARY") + ": " + FORMAT_BINARY(secondValue);
		}

		/// <summary>
		/// Writes all 64 bits from high to low, with a space after each group of four and " - "
		/// between the upper and lower 32 bits. For value 1 the string ends in "0000 0000 0000 0000
		/// 0000 0000 0000 0001".
		/// </summary>
		private string FORMAT_BINARY(ulong value)
		{
			string result = null;

			for(int bit = 63; bit >= 0; bit--)
			{
				result += ((value >> bit) & 1ul) == 1ul ? "1" : "0";

				if(bit > 0 && bit % 4 == 0)
				{
					result += bit == 32 ? " - " : " ";
				}
			}

			return result;
		}
	}
}
