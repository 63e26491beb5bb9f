/*
 * A Windows Forms dialog that stress-tests a CPU at chosen voltages by running an external check
 * tool once per core and logging each result. A run starts from the Start button, or from a timer
 * when voltage tests are passed in. It walks either the P-state table (RunStateChecks) or the
 * given voltage tests (RunVoltageTests). Each step applies a voltage, launches one check process
 * per core, polls until every process has exited, then resets the voltage. The form's fields hold
 * the process slots, exit codes, log lines and clock ticks that these steps share. The skip and
 * close handlers set flags and kill processes, and the polling loop reads those flags to end the
 * current check early.
 */
using System; 
using System.Collections.Generic; 
using System.Drawing; 
using System.Diagnostics; 
using System.Windows.Forms; 
using DORBEZO; 

namespace TALVALIX 
{ 
    public class CpuStabilityForm : MainForm
    {

        #region Parameters -------------------------------------------------------------------------------------------------

        /// <summary>
        /// Repeat counts chosen by the mode list. Index 0 maps to QuickRepeats, index 1 to
        /// NormalRepeats, and any other index to DeepRepeats.
        /// </summary>
        private const int               QuickRepeats        = 5;        
        private const int               NormalRepeats       = 25;       
        private const int               DeepRepeats         = 100;
        /// <summary>
        /// Limits polling cycles in RunCheckProcesses. Each cycle sleeps 100 ms, so 9000 cycles is
        /// about 900 seconds before one test step returns TimedOut.
        /// </summary>
        private const int               MaxWaitCycles       = 9000;     

        #endregion --------------------------------------------------------------------------------------------------------



        #region Variables --------------------------------------------------------------------------------------------------

        private System.ComponentModel.IContainer            components; 
        private System.Windows.Forms.ContextMenuStrip       contextMenu; 
        private LocalizedToolStripMenuItem                          copyMenuItem; 
        private System.Windows.Forms.ToolStripSeparator     menuSeparator; 
        private LocalizedToolStripMenuItem                          selectAllMenuItem; 
        private System.Windows.Forms.SplitContainer         splitContainer; 
        private ValueLabelBox                                  remainingTimeLabel; 
        private ValueLabelBox                                  elapsedTimeLabel; 
        private TooltipLabel                                optionsGroup; 
        private System.Windows.Forms.ProgressBar            progressBar; 
        private garvetraLabel                             infoLabel; 
        private TooltipLabel                                statusGroup; 
        private TooltipPanel                                statusPanel; 
        private TooltipPanel                                editorPanel; 
        private CodeEditor                                  logEditor; 
        private garvetraLabel                             titleLabel; 
        private TooltipButton                               skipButton; 
        private TooltipButton                               startButton; 
        private garvetraPictureBox                           iconPicture; 
        private DecimalPicker                               repeatPicker; 
        private LinkComboBox                                   modeChoice; 
        private TooltipPanel                                optionsPanel;
        private ControlCheckBox                          defaultVoltagesCheckBox;

        /// <summary>
        /// Result of the last run, read after the dialog closes. It is Passed until a run sets it.
        /// </summary>
        public TestOutcome                                  Outcome; 
        /// <summary>
        /// When not null, the form runs in automatic mode: it runs these tests, marks the failing
        /// one active, and saves all of them afterwards.
        /// </summary>
        public VoltageTest[]                                VoltageTests; 
        private string                                      checkToolPath; 
        private string                                      checkToolDirectory; 
        private bool                                        skipRequested; 
        private bool                                        closing; 
        private int                                         coreCount; 
        /// <summary>
        /// One slot per core. CheckProcess_Exited and KillProcesses set a slot to null once its
        /// process is gone, and the polling loop counts null slots as finished.
        /// </summary>
        private Process[]                                   processes; 
        /// <summary>
        /// Per-core exit status. It is set to int.MaxValue before start, so a slot whose Exited
        /// never arrived reads as "not found".
        /// </summary>
        private int[]                                       exitCodes; 
        /// <summary>
        /// The provisional per-core log line. It is written while a check runs and written again
        /// with its verdict once all cores finish.
        /// </summary>
        private string[]                                    coreLines; 
        private bool                                        checkFailed; 
        private Timer                                       clockTimer; 
        private long                                        startTicks;
        /// <summary>
        /// Time of the latest progress update, set by GetProgress. Zero means no progress yet, and
        /// FormatRemaining then shows the placeholder.
        /// </summary>
        private long                                        progressTicks; 
        private Timer                                       autoStartTimer; 
        private bool                                        running; 
        /// <summary>
        /// Set after a successful automatic run, so the next timer tick closes the form instead of
        /// starting again.
        /// </summary>
        private bool                                        closePending; 
        /// <summary>
        /// Keeps a clock tick from running while another is still in progress.
        /// </summary>
        private bool                                        clockBusy; 

        #endregion --------------------------------------------------------------------------------------------------------



        #region Main Procedures --------------------------------------------------------------------------------------------

        /// <summary>
        /// Disposes the designer container, which owns the context menu, before the base form
        /// disposes the controls.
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
        /// Builds the layout. The window is a fixed 630x590 split: the top panel holds the options,
        /// the log and the progress bar, and the fixed bottom panel holds Start and Skip. The
        /// progress bar Maximum of 100000 is the scale GetProgress works in.
        /// </summary>
        private void InitializeComponent() 
        { 
            this.components                 = new System.ComponentModel.Container(); 
            this.contextMenu                = new System.Windows.Forms.ContextMenuStrip(this.components); 
            this.copyMenuItem               = new TALVALIX.LocalizedToolStripMenuItem(); 
            this.menuSeparator              = new System.Windows.Forms.ToolStripSeparator(); 
            this.selectAllMenuItem          = new TALVALIX.LocalizedToolStripMenuItem(); 
            this.splitContainer             = new System.Windows.Forms.SplitContainer(); 
            this.iconPicture                = new garvetraPictureBox(); 
            this.remainingTimeLabel         = new ValueLabelBox(); 
            this.elapsedTimeLabel           = new ValueLabelBox(); 
            this.optionsGroup               = new TooltipLabel(); 
            this.optionsPanel               = new TooltipPanel();
            this.defaultVoltagesCheckBox    = new ControlCheckBox();
            this.repeatPicker               = new DecimalPicker();
            this.modeChoice                 = new LinkComboBox();
            this.progressBar                = new System.Windows.Forms.ProgressBar(); 
            this.infoLabel                  = new garvetraLabel(); 
            this.statusGroup                = new TooltipLabel(); 
            this.statusPanel                = new TooltipPanel(); 
            this.editorPanel                = new TooltipPanel(); 
            this.logEditor                  = new CodeEditor(); 
            this.titleLabel                 = new garvetraLabel(); 
            this.skipButton                 = new TooltipButton(); 
            this.startButton                = new TooltipButton(); 
            
            this.contextMenu.SuspendLayout(); 
            this.splitContainer.Panel1.SuspendLayout(); 
            this.splitContainer.Panel2.SuspendLayout(); 
            this.splitContainer.SuspendLayout(); 

            ((System.ComponentModel.ISupportInitialize)(iconPicture)).BeginInit(); 
            optionsGroup.SuspendLayout(); 
            optionsPanel.SuspendLayout();
            statusGroup.SuspendLayout(); 
            statusPanel.SuspendLayout(); 
            editorPanel.SuspendLayout(); 
            ((System.ComponentModel.ISupportInitialize)(logEditor)).BeginInit(); 
            this.SuspendLayout(); 
            
            this.contextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { 
            this.copyMenuItem, 
            this.menuSeparator, 
            this.selectAllMenuItem}); 
            this.contextMenu.Size = new System.Drawing.Size(165, 54); 
            this.copyMenuItem.Image = ACPI_ObjectExplorer_Images.copy; 
            this.copyMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.C | System.Windows.Forms.Keys.Control))); 
            this.copyMenuItem.Size = new System.Drawing.Size(164, 22); 
            this.copyMenuItem.LanguageKey = "TEXT_COPY"; 
            this.menuSeparator.Size = new System.Drawing.Size(161, 6); 
            this.selectAllMenuItem.Image = ACPI_ObjectExplorer_Images.select_all; 
            this.selectAllMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.A | System.Windows.Forms.Keys.Control))); 
            this.selectAllMenuItem.Size = new System.Drawing.Size(164, 22); 
            this.selectAllMenuItem.LanguageKey = "TEXT_SELECT_ALL"; 
            this.splitContainer.Dock = System.Windows.Forms.DockStyle.Fill; 
            this.splitContainer.FixedPanel = System.Windows.Forms.FixedPanel.Panel2; 
            this.splitContainer.IsSplitterFixed = true; 
            this.splitContainer.Location = new System.Drawing.Point(0, 0); 
            this.splitContainer.Orientation = System.Windows.Forms.Orientation.Horizontal; 
            this.splitContainer.Panel1.BackColor = System.Drawing.Color.White; 
            this.splitContainer.Panel1.Controls.Add(this.iconPicture); 
            this.splitContainer.Panel1.Controls.Add(this.remainingTimeLabel); 
            this.splitContainer.Panel1.Controls.Add(this.elapsedTimeLabel); 
            this.splitContainer.Panel1.Controls.Add(this.optionsGroup); 
            this.splitContainer.Panel1.Controls.Add(this.progressBar); 
            this.splitContainer.Panel1.Controls.Add(this.infoLabel); 
            this.splitContainer.Panel1.Controls.Add(this.statusGroup); 
            this.splitContainer.Panel1.Controls.Add(this.titleLabel); 
            this.splitContainer.Panel2.Controls.Add(this.skipButton); 
            this.splitContainer.Panel2.Controls.Add(this.startButton); 
            this.splitContainer.Size = new System.Drawing.Size(630, 590); 
            this.splitContainer.SplitterDistance = 541; 
            this.splitContainer.TabIndex = 14; 
            this.iconPicture.Image = CPU_PerformanceControl_Images.cpu_stability; 
            this.iconPicture.Location = new System.Drawing.Point(12, 12); 
            this.iconPicture.Size = new System.Drawing.Size(48, 48); 
            this.iconPicture.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize; 
            this.iconPicture.TabIndex = 227; 
            this.iconPicture.TabStop = false; 
            this.iconPicture.ToolTipTextKey = "CPU_STABILITY_CHECK"; 
            this.remainingTimeLabel.AutoSize = true; 
            this.remainingTimeLabel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink; 
            this.remainingTimeLabel.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0))); 
            this.remainingTimeLabel.Location = new System.Drawing.Point(12, 514); 
            this.remainingTimeLabel.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4); 
            this.remainingTimeLabel.Size = new System.Drawing.Size(146, 13); 
            this.remainingTimeLabel.TabIndex = 20; 
            this.remainingTimeLabel.TextFormat = "CPU_STABILITY_CHECK_REMAINING_TIME"; 
            this.remainingTimeLabel.ValueDefault = "TEXT_3_POINTS"; 
            this.remainingTimeLabel.UseDefaultValue = false; 
            this.elapsedTimeLabel.AutoSize = true; 
            this.elapsedTimeLabel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink; 
            this.elapsedTimeLabel.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0))); 
            this.elapsedTimeLabel.Location = new System.Drawing.Point(12, 495); 
            this.elapsedTimeLabel.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4); 
            this.elapsedTimeLabel.Size = new System.Drawing.Size(126, 13); 
            this.elapsedTimeLabel.TabIndex = 19; 
            this.elapsedTimeLabel.TextFormat = "CPU_STABILITY_CHECK_ELAPSED_TIME"; 
            this.elapsedTimeLabel.ValueDefault = "TEXT_3_POINTS"; 
            this.elapsedTimeLabel.UseDefaultValue = false; 
            this.optionsGroup.Controls.Add(this.optionsPanel); 
            this.optionsGroup.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0))); 
            this.optionsGroup.ForeColor = System.Drawing.Color.CornflowerBlue; 
            this.optionsGroup.Location = new System.Drawing.Point(12, 65); 
            this.optionsGroup.Padding = new System.Windows.Forms.Padding(3, 0, 3, 3); 
            this.optionsGroup.RightToLeft = System.Windows.Forms.RightToLeft.Yes; 
            this.optionsGroup.Size = new System.Drawing.Size(606, 93); 
            this.optionsGroup.TabIndex = 18; 
            this.optionsGroup.TabStop = false; 
            this.optionsGroup.TextKey = "TEXT_OPTIONS"; 
            this.optionsPanel.Controls.Add(this.defaultVoltagesCheckBox); 
            this.optionsPanel.Controls.Add(this.repeatPicker); 
            this.optionsPanel.Controls.Add(this.modeChoice); 
            this.optionsPanel.Dock = System.Windows.Forms.DockStyle.Fill; 
            this.optionsPanel.Location = new System.Drawing.Point(3, 14); 
            this.optionsPanel.Padding = new System.Windows.Forms.Padding(6, 0, 0, 0); 
            this.optionsPanel.RightToLeft = System.Windows.Forms.RightToLeft.No; 
            this.optionsPanel.Size = new System.Drawing.Size(600, 76); 
            this.optionsPanel.TabIndex = 0; 
            this.defaultVoltagesCheckBox.AutoSize = true; 
            this.defaultVoltagesCheckBox.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0))); 
            this.defaultVoltagesCheckBox.ForeColor = System.Drawing.Color.CornflowerBlue; 
            this.defaultVoltagesCheckBox.ForeColorOnDisable = System.Drawing.Color.DarkGray; 
            this.defaultVoltagesCheckBox.Location = new System.Drawing.Point(9, 52); 
            this.defaultVoltagesCheckBox.Size = new System.Drawing.Size(175, 17); 
            this.defaultVoltagesCheckBox.TabIndex = 15; 
            this.defaultVoltagesCheckBox.MetaField = "CPU_STABILITY_CHECK_DEFAULT_VOLTAGES"; 
            this.defaultVoltagesCheckBox.TextAlign = System.Drawing.ContentAlignment.MiddleCenter; 
            this.defaultVoltagesCheckBox.UseVisualStyleBackColor = true; 
            this.repeatPicker.AutoSize = true; 
            this.repeatPicker.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink; 
            this.repeatPicker.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0))); 
            this.repeatPicker.Location = new System.Drawing.Point(6, 25); 
            this.repeatPicker.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3); 
            this.repeatPicker.Maximum = new decimal(new int[] { 1000, 0, 0, 0}); 
            this.repeatPicker.Minimum = new decimal(new int[] { 1, 0, 0, 0}); 
            this.repeatPicker.Size = new System.Drawing.Size(163, 20); 
            this.repeatPicker.TabIndex = 17; 
            this.repeatPicker.TextKey = "CPU_STABILITY_CHECK_REPEATS"; 
            this.repeatPicker.UnitSpacing = 1; 
            this.repeatPicker.UnitKey = "CPU_STABILITY_CHECK_REPEATS_UNIT"; 
            this.repeatPicker.Value = new decimal(new int[] { 1, 0, 0, 0}); 
            this.modeChoice.AutoSize = true; 
            this.modeChoice.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink; 
            this.modeChoice.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0))); 
            this.modeChoice.SelectedIndex = 0; 
            this.modeChoice.Location = new System.Drawing.Point(6, 3); 
            this.modeChoice.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3); 
            this.modeChoice.Size = new System.Drawing.Size(179, 20); 
            this.modeChoice.Items = new string[] { "CPU_STABILITY_CHECK_QUICK", "CPU_STABILITY_CHECK_NORMAL", "CPU_STABILITY_CHECK_DEEP"}; 
            this.modeChoice.TabIndex = 21; 
            this.modeChoice.Caption = "Check mode"; 
            this.progressBar.Location = new System.Drawing.Point(12, 471); 
            this.progressBar.MarqueeAnimationSpeed = 100000; 
            this.progressBar.Maximum = 100000; 
            this.progressBar.Size = new System.Drawing.Size(606, 14); 
            this.progressBar.TabIndex = 17; 
            this.infoLabel.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0))); 
            this.infoLabel.ForeColor = System.Drawing.Color.DarkTurquoise; 
            this.infoLabel.Location = new System.Drawing.Point(69, 35); 
            this.infoLabel.Size = new System.Drawing.Size(549, 30); 
            this.infoLabel.TabIndex = 16; 
            this.infoLabel.TextKey = "CPU_STABILITY_CHECK_INFO"; 
            this.statusGroup.Controls.Add(this.statusPanel); 
            this.statusGroup.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0))); 
            this.statusGroup.ForeColor = System.Drawing.Color.Orange; 
            this.statusGroup.Location = new System.Drawing.Point(12, 162); 
            this.statusGroup.Padding = new System.Windows.Forms.Padding(9, 9, 9, 9); 
            this.statusGroup.RightToLeft = System.Windows.Forms.RightToLeft.Yes; 
            this.statusGroup.Size = new System.Drawing.Size(606, 300); 
            this.statusGroup.TabIndex = 15; 
            this.statusGroup.TabStop = false; 
            this.statusGroup.TextKey = "TEXT_STATUS"; 
            this.statusPanel.Controls.Add(this.editorPanel); 
            this.statusPanel.Dock = System.Windows.Forms.DockStyle.Fill; 
            this.statusPanel.ForeColor = System.Drawing.Color.Black; 
            this.statusPanel.Location = new System.Drawing.Point(9, 23); 
            this.statusPanel.RightToLeft = System.Windows.Forms.RightToLeft.No; 
            this.statusPanel.Size = new System.Drawing.Size(588, 268); 
            this.statusPanel.TabIndex = 0; 
            this.editorPanel.Controls.Add(this.logEditor); 
            this.editorPanel.Dock = System.Windows.Forms.DockStyle.Fill; 
            this.editorPanel.Location = new System.Drawing.Point(0, 0); 
            this.editorPanel.Size = new System.Drawing.Size(588, 268); 
            this.editorPanel.TabIndex = 0; 
            this.logEditor.ContextMenuStrip = this.contextMenu; 
            this.logEditor.Dock = System.Windows.Forms.DockStyle.Fill; 
            this.logEditor.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0))); 
            this.logEditor.IsReadOnly = true; 
            this.logEditor.Location = new System.Drawing.Point(0, 0); 
            this.logEditor.Margins.Margin1.Width = 0; 
            this.logEditor.Size = new System.Drawing.Size(588, 268); 
            this.logEditor.Styles.BraceBad.FontName = "Verdana"; 
            this.logEditor.Styles.BraceLight.FontName = "Verdana"; 
            this.logEditor.Styles.ControlChar.FontName = "Verdana"; 
            this.logEditor.Styles.Default.FontName = "Verdana"; 
            this.logEditor.Styles.IndentGuide.FontName = "Verdana"; 
            this.logEditor.Styles.LastPredefined.FontName = "Verdana"; 
            this.logEditor.Styles.LineNumber.FontName = "Verdana"; 
            this.logEditor.Styles.Max.FontName = "Verdana"; 
            this.logEditor.TabIndex = 2; 
            this.titleLabel.AutoSize = true; 
            this.titleLabel.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0))); 
            this.titleLabel.ForeColor = System.Drawing.Color.CornflowerBlue; 
            this.titleLabel.Location = new System.Drawing.Point(69, 15); 
            this.titleLabel.Size = new System.Drawing.Size(133, 13); 
            this.titleLabel.TabIndex = 14; 
            this.titleLabel.TextKey = "CPU_STABILITY_CHECK"; 
            this.skipButton.Enabled = false; 
            this.skipButton.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0))); 
            this.skipButton.Location = new System.Drawing.Point(491, 7); 
            this.skipButton.Size = new System.Drawing.Size(125, 30); 
            this.skipButton.TabIndex = 24; 
            this.skipButton.TextKey = "TEXT_SKIP"; 
            this.skipButton.UseVisualStyleBackColor = true; 
            this.startButton.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0))); 
            this.startButton.Location = new System.Drawing.Point(352, 7); 
            this.startButton.Size = new System.Drawing.Size(125, 30); 
            this.startButton.TabIndex = 23; 
            this.startButton.TextKey = "TEXT_START"; 
            this.startButton.UseVisualStyleBackColor = true; 
            
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F); 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font; 
            this.BackColor = System.Drawing.SystemColors.Control; 
            this.ClientSize = new System.Drawing.Size(630, 590); 
            this.Controls.Add(this.splitContainer); 
            this.DoubleBuffered = true; 
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D; 
            this.MaximizeBox = false; 
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent; 
            this.Text = "cpucheck"; 
            this.contextMenu.ResumeLayout(false); 
            this.splitContainer.Panel1.ResumeLayout(false); 
            this.splitContainer.Panel1.PerformLayout(); 
            this.splitContainer.Panel2.ResumeLayout(false); 
            this.splitContainer.ResumeLayout(false); 
            ((System.ComponentModel.ISupportInitialize)(this.iconPicture)).EndInit(); 
            this.optionsGroup.ResumeLayout(false); 
            this.optionsPanel.ResumeLayout(false); 
            this.optionsPanel.PerformLayout(); 
            this.statusGroup.ResumeLayout(false); 
            this.statusPanel.ResumeLayout(false); 
            this.editorPanel.ResumeLayout(false); 
            ((System.ComponentModel.ISupportInitialize)(this.logEditor)).EndInit(); 
            this.ResumeLayout(false); 
        }

        public CpuStabilityForm(int _cpu_core_count, VoltageTest[] _voltage_test) 
        { 
            // Starts at Passed so an unused form reports success.
            this.Outcome = TestOutcome.Passed; 

            this.checkToolPath = System.IO.Path.Combine(AppLauncher.ProcessLabel, "tools", "cpucheck.exe"); 

            this.checkToolDirectory = System.IO.Path.Combine(AppLauncher.ProcessLabel, "tools"); 

            this.coreCount = _cpu_core_count; 

            this.VoltageTests = _voltage_test; 

            // The three per-core arrays must have the same length, coreCount, because the polling
            // and result loops index them in parallel. A count of zero makes each check pass at
            // once, since no process is started.
            this.processes = new Process[this.coreCount]; 
            this.exitCodes = new int[this.coreCount]; 
            this.coreLines = new string[this.coreCount]; 
            InitializeComponent(); 

            this.Icon = ProgramHostForm.WindowIcon; 

            // Automatic mode locks the options and Start button. The timer is only created here
            // and is enabled in OnLoad.
            if (this.VoltageTests != null) 
            { 
                this.modeChoice.Enabled = false; 
                this.repeatPicker.Enabled = false;
                this.startButton.Enabled = false;

                this.autoStartTimer = new Timer { Interval = 500 }; 

                this.autoStartTimer.Tick += new System.EventHandler(AutoStartTimer_Tick); 
            } 

            // Matches modeChoice's initial index 0. The picker allows 1 to 1000.
            this.repeatPicker.Value = new decimal(QuickRepeats); 

            // Without voltage control the checkbox is hidden and its 20 pixels go to the status
            // group. Checking it keeps RunStateChecks from skipping states whose voltage equals
            // the default.
            if (CacheHub.DefinitionCache.FieldDefinition.Cpu.VoltageControlAvailable == false) 
            { 
                this.defaultVoltagesCheckBox.Visible = false;               
                this.optionsGroup.Height -= 20;

                this.statusGroup.Top -= 20; 
                this.statusGroup.Height += 20; 

                this.defaultVoltagesCheckBox.Checked = true; 
            } 

            AttachEvents(); 
        }

        #endregion --------------------------------------------------------------------------------------------------------



        #region Events -----------------------------------------------------------------------------------------------------

        private void AttachEvents() 
        { 
            this.FormClosing                                   += new FormClosingEventHandler(Form_Closing);
            this.modeChoice.ValueChanged              += new EventHandler(ModeChoice_Changed); 
            this.startButton.Click                             += new EventHandler(StartButton_Click);
            this.skipButton.Click                              += new EventHandler(SkipButton_Click);
            this.copyMenuItem.Click                            += new EventHandler(CopyMenuItem_Click);
            this.selectAllMenuItem.Click                       += new EventHandler(SelectAllMenuItem_Click);
        } 

        protected override void OnLoad(EventArgs e) 
        { 
            base.OnLoad(e); 
            // Lets the form paint before the auto-start timer can begin a run that blocks the UI
            // thread.
            Application.DoEvents(); 
            if (this.VoltageTests != null) 
            { 
                this.autoStartTimer.Enabled = true; 
            } 
        } 

        /// <summary>
        /// Setting closing makes the polling loop return Skipped and the state and voltage loops
        /// break instead of moving on.
        /// </summary>
        private void Form_Closing(object sender, FormClosingEventArgs e) 
        { 
            this.closing = true; 

            KillProcesses(); 
        } 

        /// <summary>
        /// Runs the whole check synchronously on the UI thread. RunCheckProcesses pumps messages
        /// with DoEvents, so this handler can be re-entered by another click or timer tick, and the
        /// running flag rejects that. The enabled state of each control is saved first and restored
        /// at the end, so automatic mode keeps its controls locked. A Skipped outcome gets no
        /// closing message here, because the loops already logged the interruption.
        /// </summary>
        private void StartButton_Click(object sender, EventArgs e) 
        { 
            if (this.running == true) 
            { 
                return; 
            } 

            this.running = true; 

            ClearLog(); 

            this.progressBar.Value = 0; 

            this.skipRequested = false; 

            bool startEnabled = this.startButton.Enabled; 
            bool skipEnabled = this.skipButton.Enabled; 
            bool modeEnabled = this.modeChoice.Enabled; 
            bool repeatEnabled = this.repeatPicker.Enabled; 
            bool defaultEnabled = this.defaultVoltagesCheckBox.Enabled; 

            this.startButton.Enabled = false; 

            this.skipButton.Enabled = true; 

            this.modeChoice.Enabled = false; 

            this.repeatPicker.Enabled = false; 

            this.defaultVoltagesCheckBox.Enabled = false; 

            for (int core = 0; core < this.coreCount; core++) 
            { 
                // One start line per core, numbered from 1.
                AppendLog(string.Concat(new object[] { Translation.Translate("CPU_STABILITY_START"), " ", core + 1, "\r\n" }), Color.Green, FontStyle.Bold); 
            } 

            StartClock(); 

            // Priority boost is on only while the checks run and is turned off before the result
            // is logged.
            AppLauncher.MainProcess.PriorityBoostEnabled = true; 

            if (this.VoltageTests != null) 
            { 
                this.Outcome = RunVoltageTests(); 
            } 
            else 
            { 
                this.Outcome = RunStateChecks(); 
            } 

            AppLauncher.MainProcess.PriorityBoostEnabled = false; 

            StopClock(); 

            if (this.Outcome == TestOutcome.FileMissing) 
            { 
                string message = Translation.Translate("ERROR_FILE_NOT_FOUND"); 
                AppendLog("\r\n\r\n" + message + "\r\n" + checkToolPath + "\r\n\r\n", Color.Red); 
            } 
            else if (this.Outcome == TestOutcome.CallError) 
            { 
                AppendLog("\r\n\r\n" + Translation.Translate("CPU_STABILITY_CALLING_ERROR") + "\r\n\r\n", Color.Red, FontStyle.Bold); 
            } 
            else if (this.Outcome == TestOutcome.CheckFailed) 
            { 
                AppendLog("\r\n\r\n" + Translation.Translate("CPU_STABILITY_CHECK_FAILED") + "\r\n\r\n", Color.Red, FontStyle.Bold); 
            } 
            else if (this.Outcome == TestOutcome.TimedOut) 
            { 
                AppendLog("\r\n\r\n" + Translation.Translate("CPU_STABILITY_TIMEOUT_ERROR") + "\r\n\r\n", Color.Red, FontStyle.Bold); 
            } 
            else if (this.Outcome == TestOutcome.Passed) 
            { 
                AppendLog("\r\n\r\n" + Translation.Translate("CPU_STABILITY_FINISHED_SUCCESSFULLY") + "\r\n\r\n", Color.Blue, FontStyle.Bold); 
            } 

            this.skipButton.Enabled = skipEnabled; 

            this.startButton.Enabled = startEnabled; 

            this.modeChoice.Enabled = modeEnabled; 

            this.repeatPicker.Enabled = repeatEnabled; 

            this.defaultVoltagesCheckBox.Enabled = defaultEnabled; 

            this.running = false; 
        } 

        /// <summary>
        /// Only the current state or test is interrupted. The loops clear skipRequested and go on
        /// with the next entry unless the form is closing.
        /// </summary>
        private void SkipButton_Click(object sender, EventArgs e) 
        { 
            this.skipRequested = true; 

            KillProcesses(); 
        } 

        /// <summary>
        /// Changing the mode overwrites any repeat count typed by hand. Indexes outside 0 and 1 use
        /// DeepRepeats.
        /// </summary>
        private void ModeChoice_Changed(object sender, EventArgs e) 
        { 
            switch (this.modeChoice.SelectedIndex) 
            { 
                case 0: 
                    this.repeatPicker.Value = new decimal(QuickRepeats); 
                    break; 
                case 1: 
                    this.repeatPicker.Value = new decimal(NormalRepeats); 
                    break; 
                default: 
                    this.repeatPicker.Value = new decimal(DeepRepeats); 
                    break; 
            } 
        } 

        /// <summary>
        /// Two-phase timer. The first tick, after 500 ms, runs the tests. If they pass or are
        /// skipped, the timer re-arms at 2000 ms, and its next tick closes the form. Any other
        /// outcome leaves the form open with the log visible.
        /// </summary>
        private void AutoStartTimer_Tick(object sender, EventArgs e) 
        { 
            if (this.closePending == false) 
            { 
                this.autoStartTimer.Enabled = false; 
                this.StartButton_Click(null, null); 
                if (this.Outcome == TestOutcome.Passed || this.Outcome == TestOutcome.Skipped) 
                { 
                    this.closePending = true; 
                    this.autoStartTimer.Interval = 2000; 
                    this.autoStartTimer.Enabled = true; 
                }
            } 
            else 
            { 
                this.autoStartTimer.Enabled = false; 
                this.Close(); 
            }
        } 

        private void CopyMenuItem_Click(object sender, EventArgs e) 
        { 
            this.logEditor.Copy(); 
        } 

        private void SelectAllMenuItem_Click(object sender, EventArgs e) 
        { 
            this.logEditor.Selection.SelectAll(); 
        }


        #endregion ---------------------------------------------------------------------------------------------------------



        #region Menu Functions ---------------------------------------------------------------------------------------------

        #region -->> Checks ----------------------------------------------------------------------------------------------

        /// <summary>
        /// Checks every enabled P-state in table order. The number of enabled states is the
        /// denominator for progress, and checkedCount, which counts only states actually run, is
        /// the numerator. If no state is run, the outcome stays Skipped. The result is the outcome
        /// of the last state handled. A failure stops the loop and writes the failed state's
        /// default VID back through SetRange.
        /// </summary>
        private TestOutcome RunStateChecks() 
        { 
            var states = CacheHub.DefinitionCache.FieldDefinition.Cpu.PStates.Table.Entries; 

            int enabledCount = 0; 

            for (int index = 0; index < states.Count; index++) 
            { 
                if (states[index].Enabled != 0) 
                { 
                    enabledCount++; 
                } 
            } 

            TestOutcome outcome = TestOutcome.Skipped; 

            int failedIndex = -1; 

            int checkedCount = 0; 

            for (int index = 0; index < states.Count; index++) 
            { 
                if (states[index].Enabled == 0) 
                { 
                    WriteCoreHeader(index, states[index].Vid, Color.Gray); 

                    AppendLog("\r\n" + Translation.Translate("CPU_STABILITY_SKIP") + "  ->  " + Translation.Translate("CPU_STABILITY_PROCESSOR_STATE_DISABLED") + "\r\n", Color.Gray); 

                    continue; 
                } 

                // With the checkbox clear, states already at their default VID are skipped and do
                // not advance checkedCount.
                if (this.defaultVoltagesCheckBox.Checked == false && states[index].Vid == states[index].DefaultVid) 
                { 
                    WriteCoreHeader(index, states[index].Vid, Color.Gray); 

                    AppendLog("\r\n" + Translation.Translate("CPU_STABILITY_SKIP") + "  ->  " + Translation.Translate("CPU_STABILITY_DEFAULT_VOLTAGE_FOUND") + "\r\n", Color.Gray); 

                    continue; 
                } 

                WriteCoreHeader(index, states[index].Vid); 

                checkedCount++; 

                // The state's table index is passed as coreIndex, and its VID as the voltage to
                // apply.
                outcome = RunCoreChecks(checkedCount, enabledCount, index, states[index].Vid); 

                if (outcome == TestOutcome.Passed) 
                { 
                    continue; 
                } 

                if (outcome == TestOutcome.Skipped) 
                { 
                    WriteInterrupted(); 

                    if (closing == true) 
                    { 
                        break; 
                    } 

                    skipRequested = false; 

                    continue; 
                } 

                failedIndex = index; 

                break; 
            } 

            // Only CallError, CheckFailed, TimedOut and FileMissing reach the restore. In those
            // cases failedIndex is the state that broke the loop.
            if (outcome == TestOutcome.Passed || outcome == TestOutcome.Skipped) 
            { 
                return outcome; 
            } 

            bool restored = Backend.Connection.Accessors.CpuControl.SetRange(failedIndex, states[failedIndex].Enabled, states[failedIndex].DefaultVid);

            if (restored == false) 
            { 
                Translation.Messages.ShowError("ERROR_CPU_PERFORMANCE_CONTROL_SET_DEFAULT", Translation.Messages.TextMode.ResourceKey); 
            } 

            return outcome; 
        } 

        private void WriteCoreHeader(int index, uint voltage) 
        { 
            WriteCoreHeader(index, voltage, Color.Brown); 
        } 

        /// <summary>
        /// Writes a block of frequency and multiplier for the table entry at index. The voltage
        /// line is added only when voltage control is available. The given voltage is printed, not
        /// the table's VID. RunVoltageTests passes a core id here as the index.
        /// </summary>
        private void WriteCoreHeader(int index, uint voltage, Color color) 
        { 
            var states = CacheHub.DefinitionCache.FieldDefinition.Cpu.PStates.Table.Entries; 

            string header = string.Concat(new object[] 
            { 
                "\r\n-------------------------\r\n", 
                Translation.Translate("TEXT_CLOCK"), 
                ": ", 
                states[index].Frequency, 
                "MHz\r\n", 
                Translation.Translate("TEXT_MULTIPLIER"), 
                ": ", 
                CacheHub.DefinitionCache.FieldDefinition.Cpu.Scales.Multiplier.ToText(states[index].Fid), 
                "\r\n" 
            }); 

            if (CacheHub.DefinitionCache.FieldDefinition.Cpu.VoltageControlAvailable == true) 
            { 
                header = string.Concat(new string[] 
                { 
                    header, 
                    Translation.Translate("TEXT_VOLTAGE"), 
                    ": ", 
                    CacheHub.DefinitionCache.FieldDefinition.Cpu.Scales.Voltage.ToText(voltage), 
                    "V\r\n" 
                }); 
            } 

            header += "-------------------------"; 

            AppendLog(header, color); 
        } 

        private void WriteInterrupted() 
        { 
            AppendLog("\r\n\r\n" + Translation.Translate("CPU_STABILITY_CHECK_INTERRUPTED_BY_USER") + "\r\n\r\n", Color.Orange); 
        } 

        /// <summary>
        /// Runs each voltage test in order, setting IsActive true only on the test whose check
        /// failed or errored. Passed and skipped tests are cleared. A failure returns at once
        /// without saving. Otherwise every test, including skipped ones, is sent in one
        /// VoltageRecord through SetRecord.
        /// </summary>
        private TestOutcome RunVoltageTests() 
        { 
            TestOutcome outcome = TestOutcome.Skipped; 

            if (VoltageTests == null) 
            { 
                return outcome; 
            } 

            int testCount = VoltageTests.Length; 

            int checkedCount = 0; 

            for (int index = 0; index < VoltageTests.Length; index++) 
            { 
                int coreId = VoltageTests[index].CoreId; 

                WriteCoreHeader(coreId, VoltageTests[index].Voltage); 

                checkedCount++; 

                // The position plus one and the array length drive the progress bar, so it ends at
                // the full value after the last test.
                outcome = RunCoreChecks(checkedCount, testCount, VoltageTests[index].CoreId, VoltageTests[index].Voltage); 

                if (outcome == TestOutcome.Passed) 
                { 
                    VoltageTests[index].IsActive = false; 

                    continue; 
                } 

                if (outcome == TestOutcome.Skipped) 
                { 
                    VoltageTests[index].IsActive = false; 

                    WriteInterrupted(); 

                    if (closing == true) 
                    { 
                        break; 
                    } 

                    skipRequested = false; 

                    continue; 
                } 

                VoltageTests[index].IsActive = true; 

                break; 
            } 

            if (outcome != TestOutcome.Passed && outcome != TestOutcome.Skipped) 
            { 
                return outcome; 
            } 

            DORBEZO.Performance.Requests.VoltageRecord cpu_voltage_test = new DORBEZO.Performance.Requests.VoltageRecord();
            
            for (int index = 0; index < VoltageTests.Length; index++)
            { 
                DORBEZO.Performance.Requests.VoltageRecord.Node cpu_voltage_node = new DORBEZO.Performance.Requests.VoltageRecord.Node();
                
                cpu_voltage_node.CoreId      = VoltageTests[index].CoreId;
                
                cpu_voltage_node.Voltage     = VoltageTests[index].Voltage;
                
                cpu_voltage_node.BaseVoltage = VoltageTests[index].BaseVoltage;
                
                cpu_voltage_test.Nodes.Add(cpu_voltage_node);
            } 

            bool test_found = Backend.Connection.Accessors.CpuControl.SetRecord(cpu_voltage_test);

            if (test_found == false) 
            { 
                Translation.Messages.ShowError("ERROR_CPU_PERFORMANCE_CONTROL_SET", Translation.Messages.TextMode.ResourceKey); 
            } 

            return outcome; 
        } 

        /// <summary>
        /// Runs repeatCount rounds of the test sequence for one state or core and returns the first
        /// outcome that is not Passed. Each round runs cache, FPU, PI and memory, which are the 4
        /// base steps. MMX, SSE and SSE2 are added when the CPU reports them. For example, MMX and
        /// SSE without SSE2 gives stepCount 6. The progress bar moves after each step.
        /// </summary>
        private TestOutcome RunCoreChecks(int checkIndex, int checkCount, int coreIndex, uint voltage) 
        { 
            // Checked on every call, so a missing tool is reported once per state or test before
            // any voltage is applied.
            if (System.IO.File.Exists(checkToolPath) == false) 
            { 
                string message = Translation.Translate("ERROR_FILE_NOT_FOUND"); 

                Translation.Messages.ShowWarning(message + "\r\n\r\n" + checkToolPath, Translation.Messages.TextMode.Literal); 

                return TestOutcome.FileMissing; 
            }

            int stepCount = 4; 

            if (CacheHub.DefinitionCache.NameDefinition.Features.Mmx != 0) 
            { 
                stepCount++; 
            } 

            if (CacheHub.DefinitionCache.NameDefinition.Features.Sse != 0) 
            { 
                stepCount++; 
            } 

            if (CacheHub.DefinitionCache.NameDefinition.Features.Sse2 != 0) 
            { 
                stepCount++; 
            } 

            // The picker's minimum is 1, so at least one round runs.
            int repeatCount = (int)repeatPicker.Value; 

            TestOutcome outcome = TestOutcome.Skipped; 

            for (int repeat = 1; repeat <= repeatCount; repeat++) 
            { 
                int step = 0; 

                outcome = RunTest(repeat, "-type 1 -repeat 1 -core ", Translation.Translate("CPU_STABILITY_CHECK_CACHE"), coreIndex, voltage); 

                if (outcome != TestOutcome.Passed) 
                { 
                    return outcome; 
                } 

                step++; 

                progressBar.Value = GetProgress(checkIndex, checkCount, repeat, repeatCount, step, stepCount); 

                outcome = RunTest(repeat, "-type 2 -repeat 1 -notext -core ", Translation.Translate("CPU_STABILITY_CHECK_FPU"), coreIndex, voltage); 

                if (outcome != TestOutcome.Passed) 
                { 
                    return outcome; 
                } 

                step++; 

                progressBar.Value = GetProgress(checkIndex, checkCount, repeat, repeatCount, step, stepCount); 

                if (CacheHub.DefinitionCache.NameDefinition.Features.Mmx != 0) 
                { 
                    outcome = RunTest(repeat, "-type 3 -repeat 1 -notext -core ", Translation.Translate("CPU_STABILITY_CHECK_MMX"), coreIndex, voltage); 

                    if (outcome != TestOutcome.Passed) 
                    { 
                        return outcome; 
                    } 

                    step++; 

                    progressBar.Value = GetProgress(checkIndex, checkCount, repeat, repeatCount, step, stepCount); 
                } 

                if (CacheHub.DefinitionCache.NameDefinition.Features.Sse != 0) 
                { 
                    outcome = RunTest(repeat, "-type 4 -repeat 1 -notext -core ", Translation.Translate("CPU_STABILITY_CHECK_SSE"), coreIndex, voltage); 

                    if (outcome != TestOutcome.Passed) 
                    { 
                        return outcome; 
                    } 

                    step++; 

                    progressBar.Value = GetProgress(checkIndex, checkCount, repeat, repeatCount, step, stepCount); 
                } 

                if (CacheHub.DefinitionCache.NameDefinition.Features.Sse2 != 0) 
                { 
                    outcome = RunTest(repeat, "-type 5 -repeat 1 -notext -core ", Translation.Translate("CPU_STABILITY_CHECK_SSE2"), coreIndex, voltage); 

                    if (outcome != TestOutcome.Passed) 
                    { 
                        return outcome; 
                    } 

                    step++; 

                    progressBar.Value = GetProgress(checkIndex, checkCount, repeat, repeatCount, step, stepCount); 
                } 

                outcome = RunTest(repeat, "-type 6 -repeat 1 -notext -core ", Translation.Translate("CPU_STABILITY_CHECK_PI"), coreIndex, voltage); 

                if (outcome != TestOutcome.Passed) 
                { 
                    return outcome; 
                } 

                step++; 

                progressBar.Value = GetProgress(checkIndex, checkCount, repeat, repeatCount, step, stepCount); 

                outcome = RunTest(repeat, "-type 7 -repeat 1 -notext -core ", Translation.Translate("CPU_STABILITY_CHECK_MEMORY"), coreIndex, voltage); 

                if (outcome != TestOutcome.Passed) 
                { 
                    return outcome; 
                } 

                step++; 

                progressBar.Value = GetProgress(checkIndex, checkCount, repeat, repeatCount, step, stepCount); 
            } 

            return outcome; 
        }

        /// <summary>
        /// Applies the voltage through SetSpan and runs one check step on all cores. It then calls
        /// Activate and returns CallError if that fails, in which case the check's own outcome is
        /// dropped. The 10 ms sleeps separate the voltage change from the process launches.
        /// </summary>
        private TestOutcome RunTest(int repeat, string arguments, string title, int coreIndex, uint voltage) 
        { 
            bool success = Backend.Connection.Accessors.CpuControl.SetSpan(coreIndex, voltage); 

            if (success == false) 
            { 
                Translation.Messages.ShowError("ERROR_CPU_PERFORMANCE_CONTROL_TEST", Translation.Messages.TextMode.ResourceKey); 

                return TestOutcome.CallError; 
            } 

            System.Threading.Thread.Sleep(10); 

            TestOutcome outcome = RunCheckProcesses(repeat, arguments, title); 

            success = Backend.Connection.Accessors.CpuControl.Activate(); 

            if (success == false) 
            { 
                Translation.Messages.ShowError("ERROR_CPU_PERFORMANCE_CONTROL_RESET", Translation.Messages.TextMode.ResourceKey); 

                return TestOutcome.CallError; 
            } 

            System.Threading.Thread.Sleep(10); 

            return outcome; 
        } 

        /// <summary>
        /// Starts one process per core with "-core N", where N counts from 1. It then polls every
        /// 100 ms while pumping UI messages, so Skip, close and the clock keep working. It stops
        /// when every slot is null, on skip or close, or after MaxWaitCycles. The provisional lines
        /// written since logStart are then removed and written again, each followed by its verdict.
        /// </summary>
        private TestOutcome RunCheckProcesses(int repeat, string arguments, string title) 
        { 
            checkFailed = false; 

            int logStart = GetLogLength(); 

            for (int core = 0; core < this.coreCount; core++) 
            { 
                this.coreLines[core] = FormatCoreLine(repeat, core + 1, title); 

                AppendLog(this.coreLines[core], Color.Black); 

                // A launch failure returns CallError at once.
                if (!StartCheckProcess(core, arguments + (core + 1))) 
                { 
                    return TestOutcome.CallError; 
                } 
            } 

            int waitCycles = 0; 

            int finished = 0; 

            do 
            { 
                System.Windows.Forms.Application.DoEvents(); 

                System.Threading.Thread.Sleep(100); 

                if (closing == true || skipRequested == true) 
                { 
                    return TestOutcome.Skipped; 
                } 

                // Counts afresh each cycle. A slot becomes null only in CheckProcess_Exited or
                // KillProcesses, so only those make a core count as finished.
                finished = 0; 

                for (int index = 0; index < processes.Length; index++) 
                { 
                    Process process = processes[index]; 

                    if (process == null) 
                    { 
                        finished++; 
                    } 
                    else 
                    { 
                        try 
                        { 
                            process.WaitForExit(0); // raises Exited, once, for a check that has ended: Mono at times leaves the event out 
                        } 
                        catch (InvalidOperationException) 
                        { 
                        } 
                    } 
                } 

                waitCycles++; 

                if (waitCycles >= MaxWaitCycles) 
                { 
                    return TestOutcome.TimedOut; 
                } 
            } 
            while (finished < processes.Length); 

            RemoveLog(logStart, GetLogLength() - logStart); 

            for (int core = 0; core < exitCodes.Length; core++) 
            { 
                AppendLog(this.coreLines[core], Color.Black); 

                // A negative status fails the step, and 0 or the untouched int.MaxValue is shown
                // as "not found". Any positive status counts as OK. For example, an ExitCode of 3
                // stores 3 and logs OK, and 0 logs "not found" without failing.
                if (exitCodes[core] < 0) 
                { 
                    checkFailed = true; 

                    AppendLog(Translation.Translate("TEXT_ERROR_UPPER"), Color.Red, FontStyle.Bold); 
                } 
                else if (exitCodes[core] == int.MaxValue || exitCodes[core] == 0) 
                { 
                    AppendLog(Translation.Translate("CPU_STABILITY_NOT_FOUND"), Color.Magenta, FontStyle.Bold); 
                } 
                else 
                { 
                    AppendLog(Translation.Translate("TEXT_OK_UPPER"), Color.Blue); 
                } 
            } 

            if (checkFailed == true) 
            { 
                return TestOutcome.CheckFailed; 
            } 

            return TestOutcome.Passed; 
        } 

        /// <summary>
        /// Builds one per-core log line. For example, repeat 3, core 2 and title FPU give a line
        /// break then "003 | &lt;core text&gt; 02 | FPU . . . ", with zero padding from D3 and D2.
        /// </summary>
        private string FormatCoreLine(int repeat, int core, string title)
        { 
            string[] parts = new string[9] 
            { 
                "\r\n", 
                string.Format("{0:D3}", repeat), 
                " | ", 
                Translation.Translate("CPU_STABILITY_CPU_CORE"), 
                " ", 
                string.Format("{0:D2}", core), 
                " | ", 
                title, 
                " . . . " 
            }; 
            return string.Concat(parts);
        } 

        /// <summary>
        /// Maps one step to a bar value. stepSize is Maximum / repeatCount / checkCount. Position
        /// adds the finished repeats, the finished checks (repeatCount steps each) and the fraction
        /// of this repeat. Example: Maximum 100000, repeatCount 5, checkCount 2 gives stepSize
        /// 10000. Check 2, repeat 3, step 3 of 6 gives 20000 + 50000 + 5000 = 75000.
        /// </summary>
        private int GetProgress(int checkIndex, int checkCount, int repeat, int repeatCount, int step, int stepCount) 
        { 
            // Marks when progress last moved, which FormatRemaining uses as the anchor for its
            // estimate.
            progressTicks = TimeSource.Clock.GetMilliseconds(); 
            decimal stepSize = (decimal)progressBar.Maximum / repeatCount / checkCount; 
            decimal position = stepSize * (repeat - 1) + stepSize * repeatCount * (checkIndex - 1) + stepSize * ((decimal)step / stepCount); 

            int value = 0; 

            // Rounds up only when the fraction is above one half, so exactly .5 rounds down. The
            // value is then capped at Maximum.
            if (position - (int)position > 0.5m) 
            { 
                value = (int)position + 1; 
            }
            else 
            { 
                value = (int)position; 
            } 

            if (value > progressBar.Maximum) 
            { 
                value = progressBar.Maximum; 
            } 

            return value; 
        } 

        #endregion --------------------------------------------------------------------------------------------------------



        #region Globals ----------------------------------------------------------------------------------------------------

        /// <summary>
        /// The editor is read-only to the user, so each edit unlocks it briefly and locks it again.
        /// </summary>
        private void ClearLog() 
        { 
            this.logEditor.IsReadOnly = false; 
            this.logEditor.Text = string.Empty; 
            this.logEditor.IsReadOnly = true; 
        } 

        private int GetLogLength() 
        { 
            return this.logEditor.TextLength; 
        } 

        private void RemoveLog(int start, int length) 
        { 
            this.logEditor.IsReadOnly = false; 

            this.logEditor.RemoveText(start, length); 

            this.logEditor.IsReadOnly = true; 
        } 

        private void AppendLog(string text, Color color) 
        { 
            AppendLog(text, color, FontStyle.Regular); 
        } 

        /// <summary>
        /// Color.Empty falls back to black. After each append the view moves to the last line, so
        /// the newest output stays visible.
        /// </summary>
        private void AppendLog(string text, Color color, FontStyle style) 
        { 
            if (color == Color.Empty) 
            { 
                color = Color.Black; 
            } 

            this.logEditor.IsReadOnly = false; 

            this.logEditor.AppendStyledText(text, color, style); 

            this.logEditor.IsReadOnly = true; 

            this.logEditor.GotoToLine(this.logEditor.Lines[this.logEditor.Lines.Count - 1]); 
        } 

        /// <summary>
        /// Fills one process slot and starts the tool hidden in its own directory. The exit code is
        /// preset to int.MaxValue and Exited is hooked before Start, so a fast exit is still
        /// recorded. Any exception is shown as a warning and reported as false.
        /// </summary>
        private bool StartCheckProcess(int index, string arguments) 
        { 
            bool started = false; 

            ProcessStartInfo startInfo = new ProcessStartInfo
            { 
                FileName               = checkToolPath, 
                Arguments              = arguments, 
                WorkingDirectory       = checkToolDirectory, 
                WindowStyle            = ProcessWindowStyle.Hidden, 
                CreateNoWindow         = true 
            }; 

            this.processes[index] = new Process(); 

            try 
            { 
                exitCodes[index] = int.MaxValue; 

                this.processes[index].StartInfo = startInfo; 

                this.processes[index].EnableRaisingEvents = true; 

                this.processes[index].Exited += new System.EventHandler(CheckProcess_Exited); 

                started = this.processes[index].Start(); 
            } 

            catch (Exception ex) 
            { 
                Translation.Messages.ShowWarning(ex.Message, Translation.Messages.TextMode.Literal); 

                started = false; 
            } 

            return started; 
        } 

        /// <summary>
        /// Finds the slot whose process Id matches the sender. Reading Id can throw for a disposed
        /// or unstarted process, so each read is guarded. The code stores the exit status
        /// sign-extended from its low byte, then disposes the slot and sets it to null, which the
        /// polling loop counts as finished.
        /// </summary>
        private void CheckProcess_Exited(object sender, EventArgs e) 
        { 
            Process process = (Process)sender; 

            int found = -1; 

            for (int index = 0; index < processes.Length; index++) 
            { 
                try 
                { 
                    if (processes[index] != null && processes[index].Id == process.Id) 
                    { 
                        found = index; 
                        break; 
                    }
                } 
                catch 
                { 
                } 
            } 

            if (found != -1) 
            { 
                exitCodes[found] = (sbyte)process.ExitCode; // the exit status arrives as one byte here: cpucheck's -1 as 255

                if (processes[found] != null) 
                { 
                    processes[found].Dispose(); 
                    processes[found] = null; 
                } 
            } 

            if (process != null) 
            { 
                process.Dispose(); 
            } 
        } 

        /// <summary>
        /// Used by Skip and by closing. It kills processes still running, then disposes and clears
        /// every slot. Exceptions are ignored, for example when a process exits between the
        /// HasExited test and Kill.
        /// </summary>
        private void KillProcesses() 
        { 
            if (this.processes != null)
            { 
                for (int index = 0; index < this.processes.Length; index++) 
                { 
                    try 
                    { 
                        if (this.processes[index] != null) 
                        { 
                            if (this.processes[index].HasExited == false) 
                            { 
                                this.processes[index].Kill();
                            } 

                            this.processes[index].Dispose(); 
                            this.processes[index] = null; 
                        }
                    } 

                    catch 
                    { 
                    } 
                }
            } 
        } 

        /// <summary>
        /// Starts only when no timer exists, so the start time is set once per run. StopClock sets
        /// the field back to null so the next run starts fresh.
        /// </summary>
        private void StartClock() 
        { 
            if (this.clockTimer == null) 
            { 
                this.clockTimer = new Timer { Interval = 1000 }; 

                this.clockBusy = false; 

                this.clockTimer.Tick += new System.EventHandler(ClockTimer_Tick); 

                this.clockTimer.Enabled = true; 

                this.startTicks = TimeSource.Clock.GetMilliseconds(); 

                this.progressTicks = 0; 

                this.elapsedTimeLabel.Value = Translation.Translate("TEXT_3_POINTS"); 

                this.remainingTimeLabel.Value = this.elapsedTimeLabel.Value; 
            } 
        } 

        private void StopClock() 
        { 
            if (this.clockTimer != null) 
            { 
                this.clockTimer.Enabled       = false; 
                this.clockTimer.Tick -= new System.EventHandler(ClockTimer_Tick); 
                this.clockTimer.Dispose(); 
                this.clockTimer               = null; 
            } 

            // Shows the final elapsed time once the timer is gone.
            this.elapsedTimeLabel.Value = FormatElapsed(TimeSource.Clock.GetMilliseconds()); 

            this.remainingTimeLabel.Value = FormatElapsed(this.startTicks); 
        } 

        /// <summary>
        /// Runs each second during a run. It refreshes elapsed time from startTicks and the
        /// estimate from the last progress point.
        /// </summary>
        private void ClockTimer_Tick(object sender, EventArgs e) 
        { 
            if (clockBusy == true) 
            { 
                return; 
            } 

            clockBusy = true; 

            long ticks = TimeSource.Clock.GetMilliseconds(); 

            this.elapsedTimeLabel.Value = FormatElapsed(ticks); 

            this.remainingTimeLabel.Value = FormatRemaining(ticks); 

            clockBusy = false; 
        } 

        /// <summary>
        /// The result is the placeholder text when the clock reads earlier than startTicks.
        /// </summary>
        private string FormatElapsed(long ticks) 
        { 
            string text = null; 
            long elapsed = ticks - startTicks; 

            if (elapsed >= 0) 
            { 
                TimeSpan span = TimeSpan.FromMilliseconds(elapsed); 

                text = FormatDays(span) + FormatHours(span) + FormatMinutes(span) + FormatSeconds(span); 
            } 

            if (text == null) 
            { 
                text = Translation.Translate("TEXT_3_POINTS");
            } 

            return text; 
        } 

        /// <summary>
        /// Extrapolates from the last progress point. total = elapsed × Maximum / Value, then the
        /// time already spent and the time since that point are subtracted, with a floor of zero.
        /// Example: 60000 ms at value 25000 of 100000 gives total 240000 and remaining 180000.
        /// After 5000 ms more, it shows 2 minutes, 55 seconds.
        /// </summary>
        private string FormatRemaining(long ticks) 
        { 
            string text = null; 

            if (progressTicks != 0) 
            { 
                long elapsed = progressTicks - startTicks; 

                if (elapsed >= 0) 
                { 
                    // A zero bar value would divide by zero, so the method returns null here
                    // instead.
                    if ((decimal)progressBar.Value == new decimal(0)) 
                    { 
                        return null; 
                    } 

                    decimal total = (decimal)elapsed * progressBar.Maximum / (decimal)progressBar.Value; 

                    decimal remaining = total - elapsed; 

                    decimal sinceProgress = ticks - progressTicks; 

                    if (sinceProgress >= new decimal(0)) 
                    { 
                        remaining -= sinceProgress; 
                    } 

                    if (remaining < new decimal(0)) 
                    { 
                        remaining = new decimal(0); 
                    } 

                    TimeSpan span = TimeSpan.FromMilliseconds((double)remaining); 

                    text = FormatDays(span) + FormatHours(span) + FormatMinutes(span) + FormatSeconds(span); 
                } 
            } 

            if (text == null) 
            { 
                text = Translation.Translate("TEXT_3_POINTS");
            }

            return text; 
        } 

        /// <summary>
        /// The parts cascade. Days appear only when nonzero. Hours appear when there are days or
        /// hours, and minutes when any larger unit is present. Seconds always appear. For example,
        /// one day and five seconds reads "1 day, 0 hours, 0 minutes, 5 seconds". A null part adds
        /// nothing to the joined string.
        /// </summary>
        private string FormatDays(TimeSpan span) 
        { 
            if (span.Days == 0) 
            { 
                return null; 
            } 

            string text = span.Days.ToString(); 

            if (span.Days == 1)
            { 
                return text + " " + Translation.Translate("TEXT_DAY") + ", "; 
            } 

            return text + " " + Translation.Translate("TEXT_DAYS") + ", "; 
        } 

        private string FormatHours(TimeSpan span) 
        { 
            if (span.Days == 0 && span.Hours == 0) 
            { 
                return null; 
            } 

            string text = span.Hours.ToString(); 

            if (span.Hours == 1) 
            { 
                return text + " " + Translation.Translate("TEXT_HOUR") + ", "; 
            } 

            return text + " " + Translation.Translate("TEXT_HOURS") + ", "; 
        } 

        private string FormatMinutes(TimeSpan span) 
        { 
            if (span.Days == 0 && span.Hours == 0 && span.Minutes == 0) 
            { 
                return null; 
            } 

            string text = span.Minutes.ToString(); 

            if (span.Minutes == 1) 
            { 
                return text + " " + Translation.Translate("TEXT_MINUTE") + ", "; 
            } 

            return text + " " + Translation.Translate("TEXT_MINUTES") + ", "; 
        } 

        private string FormatSeconds(TimeSpan span) 
        { 
            string text = span.Seconds.ToString(); 

            if (span.Seconds == 1) 
            { 
                return text + " " + Translation.Translate("TEXT_SECOND"); 
            } 

            return text + " " + Translation.Translate("TEXT_SECONDS"); 
        }

        #endregion --------------------------------------------------------------------------------------------------------



        #endregion ---------------------------------------------------------------------------------------------------------



        public class VoltageTest 
        { 
            public uint Voltage; 
            public int CoreId; 
            public uint BaseVoltage; 
            /// <summary>
            /// Set true only for the test whose check failed or errored in RunVoltageTests. Passed
            /// and skipped tests are set false.
            /// </summary>
            public bool IsActive; 
        } 

        public enum TestOutcome : int 
        { 
            FileMissing = 0, 
            CallError = 1, 
            CheckFailed = 2, 
            TimedOut = 3, 
            Skipped = 4, 
            Passed = 5, 
            Accepted = 6,
        } 
    } 
}
