/*
 * Hosts the status-monitoring page. It is a fixed-size box that reads the monitored items and the
 * on/off state from Backend.Connection.Accessors.LayoutState, then stacks the status panels that
 * have content beneath a header. CheckObjects runs once from the constructor and does all building
 * and event wiring, so every field it sets exists before alive turns true. While monitoring is on,
 * each nhcRefresh flips the picture panel between two background images, and the start/stop button
 * writes the new state back to LayoutState. SyncMonitoringState pulls the state the other way and
 * asks the host form to reload its view when the stored item states differ from the ones held
 * here.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using DORBEZO;

namespace TALVALIX
{
    public class MONITORING : Box
    {
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Panels in the order AddControl stacked them; CheckObjects gives the last entry the
        /// end-of-list styling.
        /// </summary>
        List<Box> controlsList = new List<Box>(0); // Objects in the form
        public List<DORBEZO.Monitoring.MonitorItem> MonitorItems; // List of monitored items

        /// <summary>
        /// Set true only after the constructor finishes and false by Remove; nhcRefresh does
        /// nothing while it is false.
        /// </summary>
        bool alive; // Control still in use
        bool monitoring; // Monitoring state
        bool defaultLayout; // Default layout in use

        MonitoringCoreControlMaximumTemperature summaryStatus;
        AcpiMonitorPanel monitoringStatus;
        PerformanceOverviewPanel divisionsStatus;
        BatteryMonitorPanel linkWeight;

        /// <summary>
        /// Re-entry guards: nhcRefresh and StartStopClicked each return at once while their own
        /// flag is set.
        /// </summary>
        Boolean refreshing;
        Boolean changingState;

        #region Designer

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
            this.mainPanel = new TALVALIX.TooltipPanel();
            this.header = new TALVALIX.MonitoringCoreControlAlertMaximumTemperature();
            this.startStopButton = new TALVALIX.TooltipButton();
            this.optionsButton = new TALVALIX.TooltipButton();
            this.title = new TALVALIX.garvetraLabel();
            this.PanelObjects = new TALVALIX.TooltipPanel();
            this.mainPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // mainPanel
            // 
            this.mainPanel.AutoScroll = true;
            this.mainPanel.Controls.Add(this.header);
            this.mainPanel.Controls.Add(this.startStopButton);
            this.mainPanel.Controls.Add(this.optionsButton);
            this.mainPanel.Controls.Add(this.title);
            this.mainPanel.Controls.Add(this.PanelObjects);
            this.mainPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mainPanel.Location = new System.Drawing.Point(0, 0);
            this.mainPanel.Size = new System.Drawing.Size(656, 480);
            this.mainPanel.TabIndex = 19;
            // 
            // header
            // 
            this.header.AutoSize = true;
            this.header.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.header.BackColor = System.Drawing.Color.White;
            this.header.Location = new System.Drawing.Point(0, 38);
            this.header.MaximumSize = new System.Drawing.Size(480, 0);
            this.header.MinimumSize = new System.Drawing.Size(480, 0);
            this.header.Size = new System.Drawing.Size(480, 107);
            this.header.TabIndex = 25;
            // 
            // startStopButton
            // 
            this.startStopButton.AutoSize = true;
            this.startStopButton.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.startStopButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.startStopButton.Image = global::TALVALIX.Status_Monitoring_Images.PlayImage;
            this.startStopButton.Location = new System.Drawing.Point(533, 232);
            this.startStopButton.MinimumSize = new System.Drawing.Size(36, 36);
            this.startStopButton.Size = new System.Drawing.Size(38, 38);
            this.startStopButton.TabIndex = 24;
            this.startStopButton.UseVisualStyleBackColor = true;
            // 
            // optionsButton
            // 
            this.optionsButton.AutoSize = true;
            this.optionsButton.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.optionsButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.optionsButton.Image = global::TALVALIX.Status_Monitoring_Images.options;
            this.optionsButton.Location = new System.Drawing.Point(577, 232);
            this.optionsButton.MinimumSize = new System.Drawing.Size(36, 36);
            this.optionsButton.Size = new System.Drawing.Size(38, 38);
            this.optionsButton.TabIndex = 23;
            this.optionsButton.ToolTipKey = "MONITORING_SHOW_OPTIONS_TOOLTIP";
            this.optionsButton.UseVisualStyleBackColor = true;
            // 
            // title
            // 
            this.title.AutoSize = true;
            this.title.Font = new System.Drawing.Font("Verdana", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.title.ForeColor = System.Drawing.Color.CornflowerBlue;
            this.title.Location = new System.Drawing.Point(0, 0);
            this.title.Size = new System.Drawing.Size(94, 18);
            this.title.TabIndex = 15;
            this.title.TextKey = "MAIN_MENU_STATUS_MONITORING";
            // 
            // PanelObjects
            // 
            this.PanelObjects.BackColor = System.Drawing.Color.White;
            this.PanelObjects.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.PanelObjects.Location = new System.Drawing.Point(480, 80);
            this.PanelObjects.Size = new System.Drawing.Size(150, 150);
            this.PanelObjects.TabIndex = 11;
            // 
            // MONITORING
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.Controls.Add(this.mainPanel);
            this.MaximumSize = new System.Drawing.Size(656, 480);
            this.MinimumSize = new System.Drawing.Size(656, 480);
            this.Size = new System.Drawing.Size(656, 480);
            this.mainPanel.ResumeLayout(false);
            this.mainPanel.PerformLayout();
            this.ResumeLayout(false);
        }

        private TooltipPanel mainPanel;
        private MonitoringCoreControlAlertMaximumTemperature header;
        private TooltipButton startStopButton;
        private TooltipButton optionsButton;
        private garvetraLabel title;
        private TooltipPanel PanelObjects;
        #endregion

        public bool IsActive
        {
            get { return this.alive; }
        }

        public MONITORING()
        {
            InitializeComponent();
            PanelObjects.BackgroundImage = Main_talvaLixResource.status_monitoring2a;
            // Tag records which of the two background images is shown, 1 or 2; UpdateBackground
            // unboxes it as int, so it must always hold an int.
            PanelObjects.Tag = 1;
            // Builds and stacks the panels and wires the buttons; it runs only here, since a
            // second call would stack duplicate panels and add second click handlers.
            CheckObjects();

            this.alive=true; // We are alive
        }

        public override void Remove()
        {
            this.alive=false; // No longer in use
            // alive is cleared before Dispose so any later nhcRefresh returns without touching
            // disposed controls.
            this.Dispose();
        }

        public override void nhcRefresh() // Refresh the object when changes are detected
        {
            if (alive == false)
                return;

            if (this.refreshing) // Is overloaded by other clocks?
                return;

            this.refreshing = true; // I'm refreshing

            // While monitoring, each call swaps images a and b, so repeated refreshes make the
            // panel blink; when stopped it settles on image a.
            UpdateBackground();

            this.refreshing = false; // Already refreshed
        }

        public void OpenMonitorWindow(Int32 index) // Show the options form with the specific item selected
        {
            if (MonitoringOptionsForm.Layout.IsActive) // Options form is visible?
            {
                Windowing.WindowHost.Activate(MonitoringOptionsForm.Layout.BoundForm); // Bring to front the options form
            }
            else // It not exists, launch it
            {
                // With null arguments this creates the options form; the cast below relies on
                // BoundForm then holding a MonitoringOptionsForm.
                ShowOptionsForm(null, null); // Create and show the Option form
            }
            ((MonitoringOptionsForm)MonitoringOptionsForm.Layout.BoundForm).SelectItem(index);
        }

        public void ReloadMonitorItems() // The item list is updated and refresh de data
        {
            // Only the list reference is replaced; the start/stop button's Enabled state is not
            // recomputed here.
            MonitorItems = Backend.Connection.Accessors.LayoutState.Layouts;
            if (MonitoringOptionsForm.Layout.IsActive)
            {
                ((MonitoringOptionsForm)MonitoringOptionsForm.Layout.BoundForm).SelectItem(-1);
            }
        }

        private void StartStopClicked(Object THandle, EventArgs St) // Start/Stop button clicked
        {
            if (changingState) // Disable button until the monitoring state is changed
                return;
            changingState = true;

            if (monitoring) // Currently alive
            {
                monitoring = false;
                // Called after monitoring is false, so it resets the panel to image a if it was
                // left on b.
                UpdateBackground();
            }
            else // Offline, enable as monitoring
            {
                monitoring = true;
            }

            UpDateMonitoringState();

            // The backend value written here is what CheckObjects and SyncMonitoringState read
            // back later.
            Backend.Connection.Accessors.LayoutState.Active = monitoring;

            changingState = false; // Button enabled
        }

        private void UpDateMonitoringState() // Set the monitoring state to the button and the monitoring box
        {
            // The button offers the opposite of the current state: Stop while running, Play while
            // stopped.
            if (monitoring) // Is monitoring so the button allows stop
            {
                this.startStopButton.Image = Status_Monitoring_Images.StopImage;
                startStopButton.ToolTipKey = "MONITORING_STOP";
                PanelObjects.Tooltips = "MONITORING_RUNNING";
            }
            else // Is not monitoring, button allows the start
            {
                this.startStopButton.Image = Status_Monitoring_Images.PlayImage;
                startStopButton.ToolTipKey = "MONITORING_START";
                PanelObjects.Tooltips = "MONITORING_STOPPED";
            }
        }

        private void UpdateBackground() // Alternate the background image while monitoring
        {
            if (monitoring)
            {
                // Example: Tag 1 while monitoring gives image b and Tag 2; the next call returns
                // to image a and Tag 1.
                if ((int)PanelObjects.Tag == 1)
                {
                    PanelObjects.BackgroundImage = Main_talvaLixResource.status_monitoring2b;
                    PanelObjects.Tag = 2;
                }
                else
                {
                    PanelObjects.BackgroundImage = Main_talvaLixResource.status_monitoring2a;
                    PanelObjects.Tag = 1;
                }
            }
            else if ((int)PanelObjects.Tag != 1)
            {
                PanelObjects.BackgroundImage = Main_talvaLixResource.status_monitoring2a;
                PanelObjects.Tag = 1;
            }
        }

        /// <summary>
        /// Has the EventHandler signature so it serves both as optionsButton's Click handler and as
        /// a direct call from OpenMonitorWindow with null arguments.
        /// </summary>
        private void ShowOptionsForm(Object THandle, EventArgs St) // Show the Options form
        {
            if (MonitoringOptionsForm.Layout.IsActive) // Window alive, put the window on first plane
            {
                MonitoringOptionsForm.Layout.BoundForm.WindowState = FormWindowState.Normal; // Put the window in its own size
                Windowing.WindowHost.Activate(MonitoringOptionsForm.Layout.BoundForm);
            }
            else // Window not exists, create de window and put all data
            {
                MonitoringOptionsForm t = new MonitoringOptionsForm(this);
                t.Show(this);
                t.BringToFront(); // Put the window on first plane
            }
        }

        private void CheckObjects()
        {
            MonitorItems = Backend.Connection.Accessors.LayoutState.Layouts; // Reload the items
            monitoring = Backend.Connection.Accessors.LayoutState.Active;

            UpDateMonitoringState(); // Show the monitoring state, start/stop button

            // Enabled only when at least one item is Enabled, whatever the monitoring state.
            startStopButton.Enabled = IsMonitoring();

            defaultLayout = Backend.Connection.Accessors.LayoutState.IsDefault;
            // The header is stacked only for the default layout; otherwise it stays hidden and the
            // first panel keeps its own location at the top.
            if (defaultLayout)
            {
                AddControl(header);
            }
            else
            {
                header.Visible = false;
            }

            // Each panel below follows the same rule: build it for the layout, keep and stack it
            // only when its flag is true, else dispose it and leave the field null.
            summaryStatus = new MonitoringCoreControlMaximumTemperature(this, defaultLayout);
            if (!summaryStatus.FreeDisable)
            {
                summaryStatus.Dispose();
                summaryStatus = null;
            }
            else
            {
                AddControl(summaryStatus);
            }

            // AcpiMonitorPanel is not built at all unless ConfigStore reports an active session.
            if (Backend.Connection.Accessors.ConfigStore.SessionState.Active)
            {
                monitoringStatus = new AcpiMonitorPanel(this, defaultLayout);
                if (!monitoringStatus.HasContent)
                {
                    monitoringStatus.Dispose();
                    monitoringStatus = null;
                }
                else
                {
                    AddControl(monitoringStatus);
                }
            }

            divisionsStatus = new PerformanceOverviewPanel(this, defaultLayout);
            if (!divisionsStatus.get_available)
            {
                divisionsStatus.Dispose();
                divisionsStatus = null;
            }
            else
            {
                AddControl(divisionsStatus);
            }

            linkWeight = new BatteryMonitorPanel(this, defaultLayout);
            if (!linkWeight.HasContent)
            {
                linkWeight.Dispose();
                linkWeight = null;
            }
            else
            {
                AddControl(linkWeight);
            }

            // Add the latest control to fit en the panel size
            if (controlsList.Count > 0)
            {
                // The bottom panel drops its separator and gets 20 px of bottom padding so the
                // stack ends with a margin.
                controlsList[controlsList.Count - 1].ShowLabelLine = false; // Hide the separator of the last control
                controlsList[controlsList.Count - 1].Padding = new Padding(0, 0, 0, 20);
            }

            // Click handlers are attached last, after every control they touch exists.
            IniciarObjetos(); // Set the events
        }

        private void AddControl(Box cw) // Add the control to the form
        {
            controlsList.Add(cw);

            // Example: a previous panel with Bottom 145 places this one at Top 146, at the same
            // Left.
            if (controlsList.Count > 1) // Fit the control under the previous control
            {
                Box lastform = controlsList[controlsList.Count - 2];
                cw.Left = lastform.Left;
                cw.Top = lastform.Bottom+1; // Avoid overlapping
            }
            this.Controls.Add(cw);
            cw.Visible = true;
            // Keeps each new panel above the docked mainPanel in the z-order.
            cw.BringToFront(); // Bring to the top of the form
        }

        private Boolean IsMonitoring() // Return true if some item is checked
        {
            Int32 nn = -1;
            // Pre-increment from -1 visits indexes 0 to Count-1; an empty list returns false.
            while (++nn < MonitorItems.Count)
            {
                if (MonitorItems[nn].State == DORBEZO.Monitoring.ItemState.Enabled)
                    return true;
            }

            return false;
        }

        private void IniciarObjetos()
        {
            this.startStopButton.Click += new System.EventHandler(this.StartStopClicked);
            this.optionsButton.Click+=new System.EventHandler(this.ShowOptionsForm);
        } // End IniciarObjetos

        internal void SyncMonitoringState()
        {
            bool ff = Backend.Connection.Accessors.LayoutState.Active;

            // Only a real change repaints the button, so repeated syncs leave it alone.
            if(monitoring != ff) // Monitoring changed so update button status
            {
                monitoring=ff;
                UpDateMonitoringState();
            }

            startStopButton.Enabled = IsMonitoring(); // Start/stop button enabled only if there are some item to watch

            // The free version keeps one window: items the backend switched off are shown again from its state
            List<DORBEZO.Monitoring.MonitorItem> stored = Backend.Connection.Accessors.LayoutState.Layouts;
            // A different count, or any index whose State differs, marks a change; MonitorItems
            // itself is not replaced here.
            bool changed = stored.Count != MonitorItems.Count;
            for (int n = 0; !changed && n < stored.Count; n++)
                changed = stored[n].State != MonitorItems[n].State;
            // BeginInvoke queues ReloadViewType on this control's UI thread and returns at once;
            // nothing is queued when no host form instance exists.
            if (changed && ProgramHostForm.Instance != null)
                BeginInvoke(new MethodInvoker(ProgramHostForm.Instance.ReloadViewType));
        }
    }
}
