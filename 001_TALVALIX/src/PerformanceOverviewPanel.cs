/*
 * Shows three checkboxes bound to memory-capacity items of a MONITORING object and writes the
 * user's toggles back to those items. The constructor builds the designer controls and then calls
 * SetCheckboxLists. That method uses set_readable_status_control to find each box's matching entry
 * in MonitorItems, store its index in Tag and subscribe status_click. When a box is toggled,
 * status_click sets that item's State to Enabled or Disabled and passes the change on through
 * SetLayout and SyncMonitoringState. The updatable flag decides whether unavailable items are
 * disabled or hidden, and whether the visible boxes are restacked.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;
using DORBEZO;

namespace TALVALIX
{
    public class PerformanceOverviewPanel : Box
    {
        /// <summary>
        /// Sentinel meaning label_line_height has not yet been read from the line label's designer
        /// MinimumSize height.
        /// </summary>
        const int KEEP_AUTO_HEIGHT = -1;
        private System.Windows.Forms.Label label_line;
        private System.ComponentModel.IContainer components;
        private ControlCheckBox Class_label_free_physical_memory;
        private garvetraPictureBox Class_icon_warning;
        private ControlCheckBox Class_label_free_virtual_memory;
        private ControlCheckBox Class_label_free_paging_file_memory;
        private garvetraLabel Class_label_title;
        bool updatable;
        private MONITORING status_monitoring;
        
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

        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.Class_label_free_physical_memory = new TALVALIX.ControlCheckBox();
            this.Class_label_free_virtual_memory = new TALVALIX.ControlCheckBox();
            this.Class_label_free_paging_file_memory = new TALVALIX.ControlCheckBox();
            this.Class_icon_warning = new TALVALIX.garvetraPictureBox();
            this.Class_label_title = new TALVALIX.garvetraLabel();
            this.label_line = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.Class_icon_warning)).BeginInit();
            this.SuspendLayout();
            // 
            // Class_label_free_physical_memory
            // 
            this.Class_label_free_physical_memory.AutoSize = true;
            this.Class_label_free_physical_memory.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Class_label_free_physical_memory.ForeColor = System.Drawing.Color.DarkTurquoise;
            this.Class_label_free_physical_memory.Location = new System.Drawing.Point(57, 22);
            this.Class_label_free_physical_memory.Size = new System.Drawing.Size(172, 17);
            this.Class_label_free_physical_memory.TabIndex = 273;
            this.Class_label_free_physical_memory.MetaField = "SYSTEM_STATUS_FREE_PHYSICAL_MEMORY";
            this.Class_label_free_physical_memory.UseVisualStyleBackColor = true;
            // 
            // Class_label_free_virtual_memory
            // 
            this.Class_label_free_virtual_memory.AutoSize = true;
            this.Class_label_free_virtual_memory.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Class_label_free_virtual_memory.ForeColor = System.Drawing.Color.DarkTurquoise;
            this.Class_label_free_virtual_memory.Location = new System.Drawing.Point(57, 41);
            this.Class_label_free_virtual_memory.Size = new System.Drawing.Size(161, 17);
            this.Class_label_free_virtual_memory.TabIndex = 274;
            this.Class_label_free_virtual_memory.MetaField = "SYSTEM_STATUS_FREE_VIRTUAL_MEMORY";
            this.Class_label_free_virtual_memory.UseVisualStyleBackColor = true;
            // 
            // Class_label_free_paging_file_memory
            // 
            this.Class_label_free_paging_file_memory.AutoSize = true;
            this.Class_label_free_paging_file_memory.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Class_label_free_paging_file_memory.ForeColor = System.Drawing.Color.DarkTurquoise;
            this.Class_label_free_paging_file_memory.Location = new System.Drawing.Point(57, 60);
            this.Class_label_free_paging_file_memory.Size = new System.Drawing.Size(187, 17);
            this.Class_label_free_paging_file_memory.TabIndex = 277;
            this.Class_label_free_paging_file_memory.MetaField = "SYSTEM_STATUS_FREE_PAGING_FILE_MEMORY";
            this.Class_label_free_paging_file_memory.UseVisualStyleBackColor = true;
            // 
            // Class_icon_warning
            // 
            this.Class_icon_warning.Image = global::TALVALIX.Status_Images.greencube;
            this.Class_icon_warning.Location = new System.Drawing.Point(0, 0);
            this.Class_icon_warning.Size = new System.Drawing.Size(48, 40);
            this.Class_icon_warning.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.Class_icon_warning.TabIndex = 276;
            this.Class_icon_warning.TabStop = false;
            this.Class_icon_warning.ToolTipTextKey = "MONITORING_SYSTE_STATUS_TITLE";
            // 
            // Class_label_title
            // 
            this.Class_label_title.AutoSize = true;
            this.Class_label_title.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline);
            this.Class_label_title.ForeColor = System.Drawing.Color.CornflowerBlue;
            this.Class_label_title.Location = new System.Drawing.Point(54, 2);
            this.Class_label_title.Size = new System.Drawing.Size(173, 13);
            this.Class_label_title.TabIndex = 271;
            this.Class_label_title.TextKey = "MONITORING_SYSTE_STATUS_TITLE";
            // 
            // label_line
            // 
            this.label_line.AutoSize = true;
            this.label_line.Image = global::TALVALIX.Main_Images.orange_line;
            this.label_line.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.label_line.Location = new System.Drawing.Point(58, 80);
            this.label_line.MaximumSize = new System.Drawing.Size(230, 46);
            this.label_line.MinimumSize = new System.Drawing.Size(230, 46);
            this.label_line.Size = new System.Drawing.Size(230, 46);
            this.label_line.TabIndex = 272;
            // 
            // PerformanceOverviewPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.Controls.Add(this.Class_label_free_paging_file_memory);
            this.Controls.Add(this.Class_icon_warning);
            this.Controls.Add(this.Class_label_free_virtual_memory);
            this.Controls.Add(this.Class_label_free_physical_memory);
            this.Controls.Add(this.label_line);
            this.Controls.Add(this.Class_label_title);
            this.MaximumSize = new System.Drawing.Size(480, 0);
            this.MinimumSize = new System.Drawing.Size(480, 0);
            this.Size = new System.Drawing.Size(480, 126);
            ((System.ComponentModel.ISupportInitialize)(this.Class_icon_warning)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        public override bool ShowLabelLine
        {
            get
            {
                return label_line.Visible;
            }
            set
            {
                // The first set captures the designer height (46) and later sets reuse it, so
                // hiding gives 23 each time instead of halving an already halved size.
                if (label_line_height == KEEP_AUTO_HEIGHT)
                {
                    label_line_height = label_line.MinimumSize.Height;
                }
                Size s;
                if (value)
                {
                    s = new Size(label_line.MinimumSize.Width, label_line_height);
                }
                else
                {
                    s = label_line.MinimumSize;
                    s = new Size(s.Width, label_line_height/2);
                }
                label_line.MinimumSize = s;
                label_line.MaximumSize = s;
                label_line.Visible = value;
            }
        }
        /// <summary>
        /// Returning false keeps the designer from ever writing this property into generated code.
        /// </summary>
        public override bool ShouldSerializeShowLabelLine()
        {
            return false;
        }

        /// <summary>
        /// Reports false only when the panel is not updatable and no checkbox matched an available
        /// item.
        /// </summary>
        public bool get_available { get { return available; } }
        bool available;
        int label_line_height = KEEP_AUTO_HEIGHT;
        
        public PerformanceOverviewPanel(MONITORING status_monitoring, bool restricted)
        {
            InitializeComponent();
            this.status_monitoring = status_monitoring;
            // The restricted argument becomes updatable: unavailable items are then disabled
            // rather than hidden, and stacking is skipped.
            this.updatable = restricted;
            // Layout is suspended so the visibility changes and the stacking below are applied in
            // one pass.
            this.SuspendLayout();
            available = SetCheckboxLists();
            this.ResumeLayout(false);
        }

        private bool SetCheckboxLists()
        {
            int checkbox_count = 0;
            set_readable_status_control(Class_label_free_physical_memory, Definitions.style_data_ids.PHYSICAL_MEMORY_CAPACITY, ref checkbox_count);
            set_readable_status_control(Class_label_free_virtual_memory, Definitions.style_data_ids.VIRTUAL_MEMORY_CAPACITY, ref checkbox_count);
            set_readable_status_control(Class_label_free_paging_file_memory, Definitions.style_data_ids.PAGING_FILE_MEMORY_CAPACITY, ref checkbox_count);
            // In updatable mode the boxes keep their designer positions, and the panel counts as
            // available even with zero matches.
            if (updatable)
                return true;
            if (checkbox_count == 0)
                return false;

            // Boxes hidden for NotAvailable items are left out by AddIfVisible, so only the
            // remaining ones are arranged.
            ControlStacker stacker = new ControlStacker(Class_label_free_physical_memory, Class_label_free_virtual_memory, Class_label_free_paging_file_memory, label_line);
            stacker.AddIfVisible(Class_label_free_physical_memory);
            stacker.AddIfVisible(Class_label_free_virtual_memory);
            stacker.AddIfVisible(Class_label_free_paging_file_memory);
            stacker.ArrangeControls();
            return true;
        }

        private void set_readable_status_control(ControlCheckBox readable_system_status, Definitions.style_data_ids SYSTEM_STATUS_ID, ref int checkbox_count)
        {
            // The scan stops at the first item whose code matches, because every branch after the
            // match returns.
            for (int status_index = 0; status_index < status_monitoring.MonitorItems.Count; status_index++)
            {
                if (status_monitoring.MonitorItems[status_index].code != SYSTEM_STATUS_ID)
                    continue;

                // NotAvailable items are not counted and get neither a Tag nor a handler, so
                // toggling the box can never reach them.
                if (status_monitoring.MonitorItems[status_index].State == Monitoring.ItemState.NotAvailable)
                {
                    if (updatable)
                        readable_system_status.Enabled = false;
                    else
                        readable_system_status.Visible = false;
                    return;
                }

                checkbox_count++;
                // The list index is stored so that status_click can find the item again, which
                // assumes MonitorItems keeps its order afterwards.
                readable_system_status.Tag = status_index;
                if (status_monitoring.MonitorItems[status_index].State == Monitoring.ItemState.Enabled)
                    readable_system_status.Checked = true;
                else
                    readable_system_status.Checked = false;
                // The handler is attached after Checked is set, so the initial state does not
                // trigger a write-back.
                readable_system_status.CheckedChanged += status_click;
                return;
            }
            // When no item matches, the box is only disabled and stays visible even when not
            // updatable, and it is not counted.
            readable_system_status.Enabled = false;
        }

        void status_click(object sender, EventArgs e)
        {
            ControlCheckBox readable_system_status = (ControlCheckBox)sender;
            // Boxes that were never linked have no Tag, so their events are ignored.
            if (readable_system_status.Tag == null)
                return;

            int status_index = (int)readable_system_status.Tag;
            if (readable_system_status.Checked)
                status_monitoring.MonitorItems[status_index].State = Monitoring.ItemState.Enabled;
            else
                status_monitoring.MonitorItems[status_index].State = Monitoring.ItemState.Disabled;
            // The item's State is updated before it is passed to SetLayout, and the monitoring
            // object is synchronised only after that.
            Backend.Connection.Accessors.LayoutState.SetLayout(status_monitoring.MonitorItems[status_index], true, true);
            status_monitoring.SyncMonitoringState();
        }
    }
}
