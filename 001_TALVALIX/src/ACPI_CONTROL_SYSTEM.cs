/*
 * A collapsible status box that shows the ACPI debugger state from the session configuration store
 * and lets the user change its debug options. The constructor builds the layout, then LoadSettings
 * reads the stored names, status flags and option flags into the controls. PanelPanner is the
 * periodic refresh entry point: it re-reads the status through UpdateExecutableImage and trims
 * debug output through UpdateDbgText. Checkbox handlers write each change back to the session
 * state flags. The pause state is mirrored into any open DebugWindow.
 */
using System;
using Globals = TALVALIX.Backend;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
namespace TALVALIX
{
	public partial class ACPI_CONTROL_SYSTEM : StatusBox
	{
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.ContextMenuStrip TEXT_MENU;
		private LocalizedToolStripMenuItem DEBUG_SHOW;
		private LocalizedToolStripMenuItem TEXT_COPY;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
		private LocalizedToolStripMenuItem TEXT_SELECT_ALL;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
		private LocalizedToolStripMenuItem STATUS_RESET_ALL;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
		private TooltipPanel panel1;
		private ValueLabelBox AUTHOR;
		private ValueLabelBox CLASS;
		private ValueLabelBox FILE;
		private ValueLabelBox MANUFACTURER;
		private ValueLabelBox PRODUCT;
		private TooltipPanel panel3;
		private ControlCheckBox SHOW_DETAILS;
		private TooltipLabel panel4;
		private CodeEditor TEXT_COMMAND;
		private ControlCheckBox ENABLE_DEBUG;
		private TooltipLabel panel2;
		private garvetraLabel STATUS;
		private TooltipPanel panel5;
		private ControlCheckBox SHOW_ONLY_ERRORS;
		private TooltipPanel SEPERATOR_THREAD;
		private ControlCheckBox PAUSE;
		/// <summary>
		/// Set only at the end of the constructor, so PanelPanner does nothing while construction
		/// and LoadSettings are still running.
		/// </summary>
		private bool i_system_valid;
		private bool i_DbgAsc_ShowDetails;
		private bool i_DbgFlags_ShowOnlyError;
		private bool i_Debugger_Pause;
		/// <summary>
		/// Wraps the read-only TEXT_COMMAND editor; it is reset when the output panel is shown or
		/// hidden and cleared from the context menu.
		/// </summary>
		private AcpiDebugView PauseMonitor;
		/// <summary>
		/// Reentrancy guard for PanelPanner, so an overlapping refresh call is skipped instead of
		/// nested.
		/// </summary>
		private bool b_move;
		/// <summary>
		/// Cached status from the last UpdateExecutableImage call; all DbgFlags_ properties test
		/// bits of this copy rather than querying the store.
		/// </summary>
		private DORBEZO.ACPI.AcpiDebuggerCommunication.AcpiStatusFlags m_sStatusFlags;
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (this.components != null)
				{
					this.components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
		
		private void InitializeComponent() {
			this.components = new System.ComponentModel.Container();
			this.TEXT_MENU = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.DEBUG_SHOW = new LocalizedToolStripMenuItem();
			this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
			this.TEXT_COPY = new LocalizedToolStripMenuItem();
			this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
			this.TEXT_SELECT_ALL = new LocalizedToolStripMenuItem();
			this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.STATUS_RESET_ALL = new LocalizedToolStripMenuItem();
			this.panel1 = new TooltipPanel();
			this.AUTHOR = new ValueLabelBox();
			this.CLASS = new ValueLabelBox();
			this.FILE = new ValueLabelBox();
			this.MANUFACTURER = new ValueLabelBox();
			this.PRODUCT = new ValueLabelBox();
			this.panel3 = new TooltipPanel();
			this.SHOW_DETAILS = new ControlCheckBox();
			this.panel4 = new TooltipLabel();
			this.TEXT_COMMAND = new CodeEditor();
			this.ENABLE_DEBUG = new ControlCheckBox();
			this.panel2 = new TooltipLabel();
			this.STATUS = new garvetraLabel();
			this.panel5 = new TooltipPanel();
			this.SHOW_ONLY_ERRORS = new ControlCheckBox();
			this.SEPERATOR_THREAD = new TooltipPanel();
			this.PAUSE = new ControlCheckBox();
			
			this.TEXT_MENU.SuspendLayout();
			this.panel1.SuspendLayout();
			this.panel3.SuspendLayout();
			this.panel4.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.TEXT_COMMAND)).BeginInit();
			this.panel2.SuspendLayout();
			this.panel5.SuspendLayout();
			this.SuspendLayout();
			// 
			// TEXT_MENU
			// 
			this.TEXT_MENU.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.DEBUG_SHOW,this.toolStripSeparator3,this.TEXT_COPY,this.toolStripSeparator2, this.TEXT_SELECT_ALL, this.toolStripSeparator1, this.STATUS_RESET_ALL,});
			this.TEXT_MENU.Size = new System.Drawing.Size(203, 110);
			// 
			// DEBUG_SHOW
			// 
			this.DEBUG_SHOW.Image = ((System.Drawing.Image)(ACPI_Controls_Images.debug_window));
			this.DEBUG_SHOW.Size = new System.Drawing.Size(202, 22);
			this.DEBUG_SHOW.DisplayText = "Show debugger window";
			this.DEBUG_SHOW.Click += new System.EventHandler(this.i_debug_show);
			// 
			// toolStripSeparator3
			// 
			this.toolStripSeparator3.Size = new System.Drawing.Size(199, 6);
			// 
			// TEXT_COPY
			// 
			this.TEXT_COPY.Image = ((System.Drawing.Image)(ACPI_ObjectExplorer_Images.copy));
			this.TEXT_COPY.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.C)));
			this.TEXT_COPY.Size = new System.Drawing.Size(202, 22);
			this.TEXT_COPY.LanguageKey = "TEXT_COPY";
			this.TEXT_COPY.Click += new System.EventHandler(this.i_text_copy);
			// 
			// toolStripSeparator2
			// 
			this.toolStripSeparator2.Size = new System.Drawing.Size(199, 6);
			// 
			// TEXT_SELECT_ALL
			// 
			this.TEXT_SELECT_ALL.Image = ((System.Drawing.Image)(ACPI_ObjectExplorer_Images.select_all));
			this.TEXT_SELECT_ALL.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.A)));
			this.TEXT_SELECT_ALL.Size = new System.Drawing.Size(202, 22);
			this.TEXT_SELECT_ALL.LanguageKey = "TEXT_SELECT_ALL";
			this.TEXT_SELECT_ALL.Click += new System.EventHandler(this.i_text_select_all);
			// 
			// toolStripSeparator1
			// 
			this.toolStripSeparator1.Size = new System.Drawing.Size(199, 6);
			// 
			// STATUS_RESET_ALL
			// 
			this.STATUS_RESET_ALL.Image = ((System.Drawing.Image)(ACPI_Controls_Images.pause));
			this.STATUS_RESET_ALL.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.C | System.Windows.Forms.Keys.Alt)));
			this.STATUS_RESET_ALL.Size = new System.Drawing.Size(202, 22);
			this.STATUS_RESET_ALL.LanguageKey = "ACPI_CONTROL_SYSTEM_CLEAR_TEXT";
			this.STATUS_RESET_ALL.Click += new System.EventHandler(this.i_text_clear);
			
			// 
			// panel1
			// 
			this.panel1.AutoSize = true;
			this.panel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.panel1.Controls.Add(this.AUTHOR);
			this.panel1.Controls.Add(this.CLASS);
			this.panel1.Controls.Add(this.FILE);
			this.panel1.Controls.Add(this.MANUFACTURER);
			this.panel1.Controls.Add(this.PRODUCT);
			this.panel1.VerticalOffset = 5;
			this.panel1.TargetControl = this.panel3;
			this.panel1.Placement = TooltipPanel.TooltipPlacement.Below;
			this.panel1.Location = new System.Drawing.Point(3, 36);
			this.panel1.Size = new System.Drawing.Size(400, 50);
			this.panel1.TabIndex = 27;
			// 
			// AUTHOR
			// 
			this.AUTHOR.AutoSize = true;
			this.AUTHOR.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.AUTHOR.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.AUTHOR.Location = new System.Drawing.Point(310, 34);
			this.AUTHOR.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
			this.AUTHOR.ValueMaxWidth = 250;
			this.AUTHOR.Size = new System.Drawing.Size(86, 13);
			this.AUTHOR.TabIndex = 31;
			this.AUTHOR.TextFormat = "TEXT_AUTHOR";
			this.AUTHOR.TextColor = Color.LightSeaGreen;
			this.AUTHOR.ValueDefault = "TEXT_3_POINTS";
			this.AUTHOR.UseDefaultValue = false;
			this.AUTHOR.ValueColor = Color.LightSeaGreen;
			// 
			// CLASS
			// 
			this.CLASS.AutoSize = true;
			this.CLASS.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.CLASS.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.CLASS.Location = new System.Drawing.Point(310, 17);
			this.CLASS.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
			this.CLASS.Size = new System.Drawing.Size(76, 13);
			this.CLASS.TabIndex = 29;
			this.CLASS.TextFormat = "TEXT_CLASS";
			this.CLASS.TextColor = Color.LightSeaGreen;
			this.CLASS.ValueDefault = "TEXT_3_POINTS";
			this.CLASS.UseDefaultValue = false;
			this.CLASS.ValueColor = Color.LightSeaGreen;
			// 
			// FILE
			// 
			this.FILE.AutoSize = true;
			this.FILE.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.FILE.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.FILE.Location = new System.Drawing.Point(310, 0);
			this.FILE.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
			this.FILE.Size = new System.Drawing.Size(66, 13);
			this.FILE.TabIndex = 30;
			this.FILE.TextFormat = "TEXT_FILE";
			this.FILE.TextColor = Color.LightSeaGreen;
			this.FILE.ValueDefault = "TEXT_3_POINTS";
			this.FILE.UseDefaultValue = false;
			this.FILE.ValueColor = Color.LightSeaGreen;
			// 
			// MANUFACTURER
			// 
			this.MANUFACTURER.AutoSize = true;
			this.MANUFACTURER.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.MANUFACTURER.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.MANUFACTURER.Location = new System.Drawing.Point(0, 0);
			this.MANUFACTURER.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
			this.MANUFACTURER.Size = new System.Drawing.Size(129, 13);
			this.MANUFACTURER.TabIndex = 27;
			this.MANUFACTURER.TextFormat = "TEXT_MANUFACTURER";
			this.MANUFACTURER.TextColor = Color.LightSeaGreen;
			this.MANUFACTURER.ValueDefault = "TEXT_3_POINTS";
			this.MANUFACTURER.UseDefaultValue = false;
			this.MANUFACTURER.ValueColor = Color.LightSeaGreen;
			// 
			// PRODUCT
			// 
			this.PRODUCT.AutoSize = true;
			this.PRODUCT.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.PRODUCT.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.PRODUCT.Location = new System.Drawing.Point(0, 17);
			this.PRODUCT.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
			this.PRODUCT.Size = new System.Drawing.Size(92, 13);
			this.PRODUCT.TabIndex = 28;
			this.PRODUCT.TextFormat = "TEXT_PRODUCT";
			this.PRODUCT.TextColor = Color.LightSeaGreen;
			this.PRODUCT.ValueDefault = "TEXT_3_POINTS";
			this.PRODUCT.UseDefaultValue = false;
			this.PRODUCT.ValueColor = Color.LightSeaGreen;
			// 
			// panel3
			// 
			this.panel3.AutoSize = true;
			this.panel3.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.panel3.Controls.Add(this.SHOW_DETAILS);
			this.panel3.Controls.Add(this.panel4);
			this.panel3.Controls.Add(this.ENABLE_DEBUG);
			this.panel3.Controls.Add(this.panel2);
			this.panel3.Controls.Add(this.panel5);
			this.panel3.Location = new System.Drawing.Point(3, 91);
			this.panel3.Size = new System.Drawing.Size(624, 246);
			this.panel3.TabIndex = 28;
			// 
			// SHOW_DETAILS
			// 
			this.SHOW_DETAILS.AutoSize = true;
			this.SHOW_DETAILS.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.SHOW_DETAILS.ForeColor = System.Drawing.Color.CornflowerBlue;
			this.SHOW_DETAILS.Location = new System.Drawing.Point(3, 43);
			this.SHOW_DETAILS.Size = new System.Drawing.Size(338, 17);
			this.SHOW_DETAILS.TabIndex = 26;
			this.SHOW_DETAILS.MetaField = "ACPI_CONTROL_SYSTEM_SHOW_DETAILS";
			this.SHOW_DETAILS.UseVisualStyleBackColor = true;
			// 
			// panel4
			// 
			this.panel4.Controls.Add(this.TEXT_COMMAND);
			this.panel4.Font = new System.Drawing.Font("Microsoft Sans Serif", 1.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.panel4.Location = new System.Drawing.Point(3, 85);
			this.panel4.Padding = new System.Windows.Forms.Padding(6, 4, 6, 6);
			this.panel4.Size = new System.Drawing.Size(618, 158);
			this.panel4.TabIndex = 28;
			this.panel4.TabStop = false;
			// 
			// TEXT_COMMAND
			// 
			this.TEXT_COMMAND.ContextMenuStrip = this.TEXT_MENU;
			this.TEXT_COMMAND.Dock = System.Windows.Forms.DockStyle.Fill;
			this.TEXT_COMMAND.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.TEXT_COMMAND.IsReadOnly = true;
			this.TEXT_COMMAND.Location = new System.Drawing.Point(6, 7);
			this.TEXT_COMMAND.Margins.Margin1.Width = 0;
			this.TEXT_COMMAND.Size = new System.Drawing.Size(606, 145);
			this.TEXT_COMMAND.Styles.BraceBad.FontName = "Verdana";
			this.TEXT_COMMAND.Styles.BraceLight.FontName = "Verdana";
			this.TEXT_COMMAND.Styles.ControlChar.FontName = "Verdana";
			this.TEXT_COMMAND.Styles.Default.FontName = "Verdana";
			this.TEXT_COMMAND.Styles.IndentGuide.FontName = "Verdana";
			this.TEXT_COMMAND.Styles.LastPredefined.FontName = "Verdana";
			this.TEXT_COMMAND.Styles.LineNumber.FontName = "Verdana";
			this.TEXT_COMMAND.Styles.Max.FontName = "Verdana";
			this.TEXT_COMMAND.TabIndex = 0;
			// 
			// ENABLE_DEBUG
			// 
			this.ENABLE_DEBUG.AutoSize = true;
			this.ENABLE_DEBUG.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.ENABLE_DEBUG.ForeColor = System.Drawing.Color.CornflowerBlue;
			this.ENABLE_DEBUG.Location = new System.Drawing.Point(3, 64);
			this.ENABLE_DEBUG.Size = new System.Drawing.Size(274, 17);
			this.ENABLE_DEBUG.TabIndex = 27;
			this.ENABLE_DEBUG.MetaField = "ACPI_CONTROL_SYSTEM_ENABLE_DEBUGGER";
			this.ENABLE_DEBUG.UseVisualStyleBackColor = true; 
			// 
			// panel2
			// 
			this.panel2.BackColor = System.Drawing.Color.Snow;
			this.panel2.Controls.Add(this.STATUS);
			this.panel2.Font = new System.Drawing.Font("Microsoft Sans Serif", 1.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.panel2.Location = new System.Drawing.Point(3, 4);
			this.panel2.Size = new System.Drawing.Size(618, 23);
			this.panel2.TabIndex = 25;
			this.panel2.TabStop = false;
			// 
			// STATUS
			// 
			this.STATUS.Dock = System.Windows.Forms.DockStyle.Fill;
			this.STATUS.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.STATUS.Location = new System.Drawing.Point(3, 6);
			this.STATUS.Size = new System.Drawing.Size(612, 14);
			this.STATUS.TabIndex = 0;
			this.STATUS.TextKey = "TEXT_3_POINTS";
			this.STATUS.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// panel5
			// 
			this.panel5.AutoSize = true;
			this.panel5.Controls.Add(this.SHOW_ONLY_ERRORS);
			this.panel5.Controls.Add(this.SEPERATOR_THREAD);
			this.panel5.Controls.Add(this.PAUSE);
			this.panel5.Location = new System.Drawing.Point(309, 64);
			this.panel5.Size = new System.Drawing.Size(312, 17);
			this.panel5.TabIndex = 29;
			// 
			// SHOW_ONLY_ERRORS
			// 
			this.SHOW_ONLY_ERRORS.AutoSize = true;
			this.SHOW_ONLY_ERRORS.Dock = System.Windows.Forms.DockStyle.Right;
			this.SHOW_ONLY_ERRORS.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.SHOW_ONLY_ERRORS.ForeColor = System.Drawing.Color.CornflowerBlue;
			this.SHOW_ONLY_ERRORS.Location = new System.Drawing.Point(90, 0);
			this.SHOW_ONLY_ERRORS.Size = new System.Drawing.Size(137, 17);
			this.SHOW_ONLY_ERRORS.TabIndex = 16;
			this.SHOW_ONLY_ERRORS.MetaField = "ACPI_CONTROL_SYSTEM_SHOW_ONLY_ERRORS";
			this.SHOW_ONLY_ERRORS.UseVisualStyleBackColor = true;
			// 
			// SEPERATOR_THREAD
			// 
			this.SEPERATOR_THREAD.Dock = System.Windows.Forms.DockStyle.Right;
			this.SEPERATOR_THREAD.Location = new System.Drawing.Point(227, 0);
			this.SEPERATOR_THREAD.Size = new System.Drawing.Size(20, 17);
			this.SEPERATOR_THREAD.TabIndex = 15;
			// 
			// PAUSE
			// 
			this.PAUSE.AutoSize = true;
			this.PAUSE.Dock = System.Windows.Forms.DockStyle.Right;
			this.PAUSE.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.PAUSE.ForeColor = System.Drawing.Color.CornflowerBlue;
			this.PAUSE.Location = new System.Drawing.Point(247, 0);
			this.PAUSE.Size = new System.Drawing.Size(65, 17);
			this.PAUSE.TabIndex = 14;
			this.PAUSE.MetaField = "TEXT_PAUSE";
			this.PAUSE.UseVisualStyleBackColor = true;
			// 
			// ACPI_CONTROL_SYSTEM
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.BackColor = System.Drawing.Color.White;
			this.Controls.Add(this.panel3);
			this.Controls.Add(this.panel1);
			this.ExpandedSize = 340;
			this.HeaderColor = System.Drawing.Color.CornflowerBlue;
			this.HeaderFont = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.MaximumSize = new System.Drawing.Size(630, 0xffff);
			this.MinimumSize = new System.Drawing.Size(630, 0);
			this.Size = new System.Drawing.Size(630, 340);
			this.TextResourceKey = "ACPI_CONTROL_SYSTEM_STATUS";
			this.Controls.SetChildIndex(this.panel1, 0);
			this.Controls.SetChildIndex(this.panel3, 0);
			this.TEXT_MENU.ResumeLayout(false);
			this.panel1.ResumeLayout(false);
			this.panel1.PerformLayout();
			this.panel3.ResumeLayout(false);
			this.panel3.PerformLayout();
			this.panel4.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.TEXT_COMMAND)).EndInit();
			this.panel2.ResumeLayout(false);
			this.panel5.ResumeLayout(false);
			this.panel5.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
        
		public bool System_Is_Valid{
			get{ return i_system_valid; }
		}

		public DORBEZO.ACPI.AcpiDebuggerCommunication.AcpiStatusFlags StatusFlags {
			get{ return m_sStatusFlags; }
		}
		
		/// <summary>
		/// Like the three properties below, this is true when its bit is set in the cached flags,
		/// so it can lag behind the store until the next refresh.
		/// </summary>
		public bool DbgFlags_HasValidStatus{
			get{
				if ((this.m_sStatusFlags & DORBEZO.ACPI.AcpiDebuggerCommunication.AcpiStatusFlags.ACPI_DEBUGGER_VALID_STATUS) != 0)
					return true;
				return false;
			}
		}

		public bool DbgFlags_HasDbgFalgs{
			get{
				if ((this.m_sStatusFlags & DORBEZO.ACPI.AcpiDebuggerCommunication.AcpiStatusFlags.ACPI_DEBUGGER_HAS_DBG_FLAGS) != 0)
					return true;
				return false;
			}
		}

		public bool DbgFlags_Error{
			get{
				if ((this.m_sStatusFlags & DORBEZO.ACPI.AcpiDebuggerCommunication.AcpiStatusFlags.ACPI_DEBUGGER_ERROR) != 0)
					return true;
				return false;
			}
		}

		public bool DbgFlags_Available{
			get{
				if ((this.m_sStatusFlags & DORBEZO.ACPI.AcpiDebuggerCommunication.AcpiStatusFlags.ACPI_DEBUGGER_AVAILABLE) != 0)
					return true;
				return false;
			}
		}

		public bool Asc_ShowDetails{
			get{
				return i_DbgAsc_ShowDetails;
			}
		}

		/// <summary>
		/// Raised only when the user toggles SHOW_DETAILS, because the handler is attached after
		/// LoadSettings sets the initial checked state.
		/// </summary>
		public event EventHandler AcsShowDetailsChanged;
        
		/// <summary>
		/// Raises the AcsShowDetailsChanged event
		/// </summary>
		/// <param name="e">An EventArgs that
		/// contains the event data</param>
		protected virtual void OnAcsShowDetailsChanged(EventArgs e)
		{
			// Event will be null if there are no subscribers
			if (AcsShowDetailsChanged != null)
			{
				// Use the () operator to raise the event.
				AcsShowDetailsChanged(this, e);
			}
		}

		public bool ShowMessageOnlyWhenError{
			get{
				return i_DbgFlags_ShowOnlyError;
			}
		}

		public bool Dbg_Paused{
			get{
				return i_Debugger_Pause;
			}
			// Besides storing the flag, pushes it into the bound DebugWindow, if any, so an open
			// window pauses or resumes its output in step with this box.
			set{
				i_Debugger_Pause = value;
				DebugWindow _this = (DebugWindow)DebugWindow.Helper.BoundForm;
				if (_this != null) {
					_this.IsOutputPaused = value;
				}
			}
		}
		
		
		/// <summary>
		/// LoadSettings needs PauseMonitor, because i_Debugger_Panner may call Reset on it, so
		/// PauseMonitor must be created first.
		/// </summary>
		public ACPI_CONTROL_SYSTEM(){
			InitializeComponent();
			PauseMonitor = new AcpiDebugView(TEXT_COMMAND);
			this.SuspendLayout();
			LoadSettings();
			this.ResumeLayout(false);
			i_system_valid = true;
		}		
		
		protected override void OnLoad(System.EventArgs e)
		{ int top = 0;
			base.OnLoad (e);
			// Grows the expanded height by the extra height of AUTHOR over CLASS; for example,
			// AUTHOR 26 and CLASS 13 add 13 to ExpandedSize.
			if (this.AUTHOR.Height > this.CLASS.Height) {
				top = this.AUTHOR.Height - this.CLASS.Height;
				ExpandedSize += top;
			}
		}

		private void LoadSettings()
		{ UpdateExecutableImage();
			// Indexes 0 to 4 are read without a length check, so GetNames must return at least
			// five entries; a null entry leaves that box unchanged.
			string[] multi_candidate = Globals.Connection.Accessors.ConfigStore.SessionState.GetNames();
			if (multi_candidate[0] != null)
				MANUFACTURER.Value = multi_candidate[0];
			if (multi_candidate[1] != null)
				PRODUCT.Value = multi_candidate[1];
			if (multi_candidate[2] != null)
				FILE.Value = multi_candidate[2];
			if (multi_candidate[3] != null)
				CLASS.Value = multi_candidate[3];
			if (multi_candidate[4] != null)
				AUTHOR.Value = multi_candidate[4];

			SetControlsEnabled(this.DbgFlags_HasDbgFalgs);
			i_Debugger_Panner(this.DbgFlags_Available);

			if (this.DbgFlags_HasDbgFalgs) {
			  i_DbgAsc_ShowDetails = Globals.Connection.Accessors.ConfigStore.SessionState.StateFlags.IsDebug;
			  SHOW_DETAILS.Checked = i_DbgAsc_ShowDetails;
			  ENABLE_DEBUG.Checked = this.DbgFlags_Available;
			  i_DbgFlags_ShowOnlyError = Globals.Connection.Accessors.ConfigStore.SessionState.StateFlags.IsVerbose;
			  SHOW_ONLY_ERRORS.Checked = i_DbgFlags_ShowOnlyError;
			  Dbg_Paused = Globals.Connection.Accessors.ConfigStore.SessionState.StateFlags.IsStrict;
			  PAUSE.Checked = Dbg_Paused;
			}

			// Handlers are attached only after the initial Checked values are set, so loading does
			// not write the same values back to the session state or raise AcsShowDetailsChanged.
			if (this.DbgFlags_HasDbgFalgs) {
			  SHOW_DETAILS.CheckedChanged += new EventHandler(i_ShowDetails_CheckedChanged);
			  ENABLE_DEBUG.CheckedChanged += new EventHandler(i_EnableDbg_CheckedChanged);
			  SHOW_ONLY_ERRORS.CheckedChanged += new EventHandler(i_SHOW_ONLY_ERRORS_CheckedChanged);
			  PAUSE.CheckedChanged += new EventHandler(i_Pause_CheckedChanged);
			}
		  }

		public void PanelPanner(){
			// Refresh runs only after construction and never nested; b_move is cleared only if
			// both updates return normally.
			if (this.i_system_valid) {
			if (!b_move) {
				b_move = true;
				UpdateExecutableImage();
				UpdateDbgText();
				b_move = false;
			}}
		}

		private void i_ShowDetails_CheckedChanged(object sender, EventArgs e)
		{ Globals.Connection.Accessors.ConfigStore.SessionState.StateFlags.IsDebug = SHOW_DETAILS.Checked;
		  i_DbgAsc_ShowDetails = SHOW_DETAILS.Checked;
		  OnAcsShowDetailsChanged(new EventArgs());
		}

		private void i_EnableDbg_CheckedChanged(object sender, EventArgs e)
		{ Globals.Connection.Accessors.ConfigStore.SessionState.StateFlags.IsTracing = ENABLE_DEBUG.Checked;
		  i_Debugger_Panner(ENABLE_DEBUG.Checked);
		  UpdateExecutableImage();
		}
        
		private void i_SHOW_ONLY_ERRORS_CheckedChanged(object sender, EventArgs e)
		{ Globals.Connection.Accessors.ConfigStore.SessionState.StateFlags.IsVerbose = SHOW_ONLY_ERRORS.Checked;
		  i_DbgFlags_ShowOnlyError = SHOW_ONLY_ERRORS.Checked;
		}

		private void i_Pause_CheckedChanged(object sender, EventArgs e)
		{ Globals.Connection.Accessors.ConfigStore.SessionState.StateFlags.IsStrict = PAUSE.Checked;
		  Dbg_Paused = PAUSE.Checked;
		}

		public void SetControlsEnabled(bool _show){
			SHOW_DETAILS.Enabled = _show;
			ENABLE_DEBUG.Enabled = _show;
			panel5.Enabled = _show;
		}

		/// <summary>
		/// Visibility checks keep the height change from being applied twice; with panel4 at 158
		/// high, showing it takes ExpandedSize from 340 to 498 and hiding it brings it back.
		/// </summary>
		private void i_Debugger_Panner(bool _show){
			if (_show) {
			  if (!panel4.Visible) {
				panel4.Visible = true;
				panel5.Visible = true;
				PauseMonitor.Reset();
				ExpandedSize += panel4.Size.Height;
			  }
			} else {
			if (panel4.Visible) {
				panel4.Visible = false;
				panel5.Visible = false;
				PauseMonitor.Reset();
				ExpandedSize -= panel4.Size.Height;
			}
			}
		}

		private void UpdateExecutableImage(){
		  // Updates the icon and status text only when the flags differ from the cached value, so
		  // an unchanged status costs just this query.
		  DORBEZO.ACPI.AcpiDebuggerCommunication.AcpiStatusFlags ret = Globals.Connection.Accessors.ConfigStore.SessionState.GetStatus();
		  if (m_sStatusFlags != ret) {
			m_sStatusFlags = ret;
			// Without a valid status bit the box shows not-available, sets StoreGlobally and
			// stops, ignoring every other bit.
			if (!this.DbgFlags_HasValidStatus) {
				STATUS.TextKey = "ACPI_CONTROL_NOT_AVAILABLE";
				Icon = ACPI_Controls_Images.icecube;
				this.STATUS.ForeColor = System.Drawing.Color.OrangeRed;
				StoreGlobally = true;
				return;
			}
			// When the debug-flags bit is set, error takes precedence over available, and
			// available over the plain OK state; without that bit the box shows disabled.
			if (this.DbgFlags_HasDbgFalgs) {
				if (this.DbgFlags_Error) {
					this.Icon = ACPI_Controls_Images.error;
					this.STATUS.TextKey = "ACPI_CONTROL_ERROR"; 
					this.STATUS.ForeColor = System.Drawing.Color.Coral;
				} else {
					if (this.DbgFlags_Available) {
						this.Icon = ACPI_Controls_Images.bug;
						this.STATUS.TextKey = "ACPI_CONTROL_DEBUGGER";
						this.STATUS.ForeColor = System.Drawing.Color.Orange;
					} else {
						this.Icon = ACPI_Controls_Images.ok;
						this.STATUS.TextKey = "ACPI_CONTROL_OK";
						this.STATUS.ForeColor = System.Drawing.Color.LimeGreen;
					}
				}
			  } else {
				  this.Icon = ACPI_Controls_Images.pause;
				  this.STATUS.TextKey = "ACPI_CONTROL_DISABLED";
				  this.STATUS.ForeColor = System.Drawing.Color.Orange;
			}}
		  }
		
		private void UpdateDbgText(){
			// Output is trimmed only while the debugger is available and not paused, so a paused
			// view keeps its full text.
			if (this.DbgFlags_Available) {
				if (!this.Dbg_Paused)
					PauseMonitor.TrimOutput();
			}
		}
		
		private void i_text_clear(object sender, EventArgs e){
			PauseMonitor.Clear();
		}

		private void i_text_select_all(object sender, EventArgs e){
			TEXT_COMMAND.Selection.SelectAll();
		}

		private void i_text_copy(object sender, EventArgs e){
			TEXT_COMMAND.Copy();
		}
		private void i_debug_show(object sender, EventArgs e){
			i_DebugShow();
		}
		/// <summary>
		/// Opens a new debug window when none is active, or otherwise brings the existing one to
		/// the front.
		/// </summary>
		private void i_DebugShow() {
			if (!DebugWindow.Helper.IsActive) {
				DebugWindow _debugger = new DebugWindow(this);
				_debugger.Show(this);
				// Reassigning the property runs its setter, which copies the current pause state
				// into the window just created.
				this.Dbg_Paused = this.Dbg_Paused;
				return;
			}
			Windowing.WindowHost.Activate(DebugWindow.Helper.BoundForm);
		}
	}
}
