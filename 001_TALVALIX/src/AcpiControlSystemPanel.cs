/*
 * Builds a fixed-size panel that stacks a status table, one meter per session-state entry and a
 * note at the bottom, and refreshes them on demand. The constructor first creates the title, table
 * and note. It then creates the meters and chains each control to the next with a bottom
 * attachment, and finally subscribes to the table's detail toggle. nhcRefresh does nothing once
 * Remove has run; otherwise it tells the table to pan and calls each meter's timer_handler in list
 * order. The nhcElementsToBeReordered list is shared state: it fixes the chain order, the refresh
 * order and which meters follow the detail toggle.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using DORBEZO;

namespace TALVALIX
{
    public class AcpiControlSystemPanel : Box
    {
        #region TALVALIX_MEMBERS

        #region Methods

        #region Dispose Methods

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // nhcComponents is disposed only on the managed path, when disposing is true; the base
            // class gets its Dispose(bool) call in both cases.
            if (disposing && (this.nhcComponents != null))
            {
                this.nhcComponents.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Initializer Methods

        /// <summary>
        /// Initializes the visual elements.
        /// </summary>
        private void nhcInitializeVisualElements()
        {
            var nhcContentControlBehavior = new NoteViewer.TextSegment();
            var nhcContentControlBehaviorB = new NoteViewer.TextSegment();
            var nhcContentControlBehaviorC = new NoteViewer.TextSegment();

            nhcLabelTitle = new garvetraLabel();
            nhcPanelMain = new TooltipPanel();
            this.nhcAcpiMemoryInformation = new NoteViewer();
            nhcCustomContentControlAcpiTable = new ACPI_CONTROL_SYSTEM();
            // Layout is suspended on both the inner panel and this control while properties are
            // set, and resumed at the end, so positions are worked out once rather than after each
            // assignment.
            this.nhcPanelMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // nhcLabelTitle
            // 
            this.nhcLabelTitle.AutoSize = true;
            this.nhcLabelTitle.Font = new System.Drawing.Font("Verdana", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.nhcLabelTitle.ForeColor = System.Drawing.Color.CornflowerBlue;
            this.nhcLabelTitle.Location = new System.Drawing.Point(0, 0);
            this.nhcLabelTitle.Size = new System.Drawing.Size(182, 18);
            this.nhcLabelTitle.TabIndex = 15;
            this.nhcLabelTitle.TextKey = "ACPI_CONTROL_SYSTEM";
            // 
            // nhcPanelMain
            // 
            this.nhcPanelMain.AutoScroll = true;
            // These children live inside the scrolling main panel rather than directly in this
            // control, and the meters added later go into the same panel so they can be chained to
            // them.
            this.nhcPanelMain.Controls.Add(this.nhcAcpiMemoryInformation);
            this.nhcPanelMain.Controls.Add(this.nhcCustomContentControlAcpiTable);
            this.nhcPanelMain.Controls.Add(this.nhcLabelTitle);
            this.nhcPanelMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.nhcPanelMain.Location = new System.Drawing.Point(0, 0);
            this.nhcPanelMain.Size = new System.Drawing.Size(656, 480);
            this.nhcPanelMain.TabIndex = 17;
            // 
            // nhcAcpiMemoryInformation
            // 
            this.nhcAcpiMemoryInformation.AutoHeight = true;
            // The note is also the last link of the attachment chain built in
            // nhcInitializeAcpiControlSystem, hung below either the last meter or the table.
            this.nhcAcpiMemoryInformation.Location = new System.Drawing.Point(0, 311);
            this.nhcAcpiMemoryInformation.Size = new System.Drawing.Size(630, 169);
            this.nhcAcpiMemoryInformation.TabIndex = 224;
            // 
            // nhcContentControlBehavior
            // 
            nhcContentControlBehavior.Indent = 2;
            nhcContentControlBehavior.TextColor = Color.DarkOrange;
            nhcContentControlBehavior.TextFont = new Font("Arial", 8.25F, FontStyle.Underline, GraphicsUnit.Point, ((byte)(0)));
            nhcContentControlBehavior.Text = "ACPI_CONTROL_SYSTEM_INFO_TITLE";
            // 
            // nhcContentControlBehaviorB
            // 
            nhcContentControlBehaviorB.Indent = 2;
            nhcContentControlBehaviorB.TextColor = Color.DeepSkyBlue;
            nhcContentControlBehaviorB.Text = "ACPI_CONTROL_SYSTEM_INFO_TEXT";
            // 
            // nhcContentControlBehaviorC
            // 
            nhcContentControlBehaviorC.Indent = 0;
            nhcContentControlBehaviorC.TextColor = Color.MediumTurquoise;
            nhcContentControlBehaviorC.Text = "ACPI_CONTROL_SYSTEM_INFO_ID";
            // 
            // nhcContentControlAcpiBehaviour
            // 
            this.nhcAcpiMemoryInformation.Segments =
                new NoteViewer.TextSegment[] {nhcContentControlBehavior, nhcContentControlBehaviorB, nhcContentControlBehaviorC};
            // 
            // nhcCustomContentControlAcpiTable
            // 
            nhcCustomContentControlAcpiTable.KeepExpanded = true;
            nhcCustomContentControlAcpiTable.BackColor = Color.White;
            nhcCustomContentControlAcpiTable.nhcHeight = 340;
            nhcCustomContentControlAcpiTable.HeaderColor = Color.CornflowerBlue;
            nhcCustomContentControlAcpiTable.HeaderFont = new Font("Verdana", 8.25F, FontStyle.Bold,
                                                                     GraphicsUnit.Point, ((byte) (0)));
            nhcCustomContentControlAcpiTable.Location = new System.Drawing.Point(0, 36);
            // Equal minimum and maximum widths pin the table at 630 wide, while the 65535 maximum
            // height leaves its height effectively unbounded.
            nhcCustomContentControlAcpiTable.MaximumSize = new System.Drawing.Size(630, 65535);
            nhcCustomContentControlAcpiTable.MinimumSize = new System.Drawing.Size(630, 0);
            nhcCustomContentControlAcpiTable.SettingsKey = "AcpiControlSystemStatus";
            nhcCustomContentControlAcpiTable.UseSettings = true;
            nhcCustomContentControlAcpiTable.BoxSize = new Size(630, 340);
            nhcCustomContentControlAcpiTable.TabIndex = 16;
            nhcCustomContentControlAcpiTable.TextResourceKey = "ACPI_CONTROL_SYSTEM_STATUS";
            // 
            // AcpiControlSystemPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.Controls.Add(this.nhcPanelMain);
            // Equal minimum, maximum and actual size fix the panel at 656 by 480; taller content
            // scrolls inside the main panel, which fills it.
            this.MaximumSize = new System.Drawing.Size(656, 480);
            this.MinimumSize = new System.Drawing.Size(656, 480);
            this.Size = new System.Drawing.Size(656, 480);
            this.nhcPanelMain.ResumeLayout(false);
            this.nhcPanelMain.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        #endregion

        #region Private Members

        /// <summary>
        /// The components.
        /// </summary>
        private System.ComponentModel.IContainer nhcComponents = null;

        /// <summary>
        /// The label control component.
        /// </summary>
        private garvetraLabel nhcLabelTitle;

        /// <summary>
        /// The main panel.
        /// </summary>
        private TooltipPanel nhcPanelMain;

        /// <summary>
        /// Custom Content box
        /// </summary>
        private ACPI_CONTROL_SYSTEM nhcCustomContentControlAcpiTable;

        /// <summary>
        /// The Acpi Memory Information label control.
        /// </summary>
        private NoteViewer nhcAcpiMemoryInformation;

        /// <summary>
        /// Is InstanceVisible
        /// </summary>
        private bool nhcInstanceVisible;

        /// <summary>
        /// Is already refreshing?
        /// </summary>
        private bool nhcInstanceRefreshing;

        /// <summary>
        /// Elements to be reordered...
        /// </summary>
        private List<meter> nhcElementsToBeReordered;

        #endregion

		#region Properties

		/// <summary>
		/// Checks if instance is visible
		/// </summary>
		public bool nhcInstanceIsVisible
		{
			// Becomes true at the end of the constructor and false in Remove; nhcRefresh reads the
			// same flag to decide whether to do any work.
			get { return this.nhcInstanceVisible; }
		}

		#endregion

        #region Methods

        #region Constructor

        public AcpiControlSystemPanel() : base()
        {
            // Order matters: nhcInitializeAcpiControlSystem reads and attaches to the table, panel
            // and note that nhcInitializeVisualElements creates. The detail event is wired only
            // after the meters exist, so its handler always finds the full list.
            nhcInitializeVisualElements();
            this.SuspendLayout();
            nhcInitializeAcpiControlSystem();
            this.ResumeLayout(false);

            nhcInitializeExtendedElements();

            // Set last, so nhcRefresh stays a no-op until every child control has been built.
            this.nhcInstanceVisible = true;
        }

        #endregion

        /// <summary>
        /// Remove This Control from Containers.
        /// </summary>
        public override void Remove()
        {
            // Clearing the flag first makes any later nhcRefresh return at once instead of
            // touching controls that Dispose is about to release.
            this.nhcInstanceVisible = false;

            base.Dispose();
        }

        /// <summary>
        /// Auto-reload...
        /// </summary>
        public override void nhcRefresh()
        {
            if (this.nhcInstanceVisible)
            {
                // Reentrancy guard: if the pan call or a timer handler leads back into nhcRefresh,
                // the nested call returns instead of running the work twice.
                if (this.nhcInstanceRefreshing)
                {
                    return;
                }

                this.nhcInstanceRefreshing = true;
                // The table is handled before the meters, and the meters then run in list order,
                // index 0 first, which is also their top-to-bottom chain order.
                this.nhcCustomContentControlAcpiTable.PanelPanner();
                if (this.nhcElementsToBeReordered != null)
                {
                    for (int i = 0; i < this.nhcElementsToBeReordered.Count; i++)
                    {
                        this.nhcElementsToBeReordered[i].timer_handler();
                    }
                }
                this.nhcInstanceRefreshing = false;
            }
        }

        /// <summary>
        /// Add to the acpi control system the elements with is processes info....
        /// </summary>
        private void nhcInitializeAcpiControlSystem()
        {
            // One meter is built per entry; a count of 0 builds none and leaves the table attached
            // straight to the note.
            int nhcCount = Backend.Connection.Accessors.ConfigStore.SessionState.GetCount();
            // The table's detail setting is read once and passed to every meter, so all meters
            // start in agreement with it before the change handler is wired.
            bool nhcOldVisibility = this.nhcCustomContentControlAcpiTable.Asc_ShowDetails;

            this.nhcElementsToBeReordered = new List<meter>(0);

            // Chain example with three entries: the table holds meter 0, meter 0 holds meter 1,
            // meter 1 holds meter 2, and addPostElement then hangs the note below meter 2. Each
            // link sits on the bottom side of its predecessor, offset by half that predecessor's
            // header height, e.g. 10 for a header of 20 or 21 because of integer division.
            for (int i = 0; i < nhcCount; i++)
            {
                meter gainElement = new meter(i, nhcOldVisibility);

                this.nhcElementsToBeReordered.Add(gainElement);
                this.nhcPanelMain.Controls.Add(gainElement);

                if (i == 0)
                {
                    this.nhcCustomContentControlAcpiTable.VerticalOffset =
                        this.nhcCustomContentControlAcpiTable.HeaderHeight / 2;
                    this.nhcCustomContentControlAcpiTable.Side = UserControlExt.AttachSide.Bottom;
                    this.nhcCustomContentControlAcpiTable.AttachedControl = gainElement;
                }
                else
                {
                    meter prevElement = this.nhcElementsToBeReordered[i - 1];
                    prevElement.VerticalOffset = prevElement.HeaderHeight / 2;
                    prevElement.Side = UserControlExt.AttachSide.Bottom;
                    prevElement.AttachedControl = gainElement;
                }

                // Keys run AcpiControlSystemElement_0, AcpiControlSystemElement_1 and so on,
                // following the session-state index.
                gainElement.SettingsKey = "AcpiControlSystemElement_" + i;
                gainElement.UseSettings = true;
                // Each new meter is raised in z-order as it is added; the title and the table are
                // raised again after the loop so they end up above every meter.
                gainElement.BringToFront();

                // Meters stay unlocked only when the table reports DbgFlags_HasDbgFalgs; otherwise
                // LockControls is called on each one.
                if (!this.nhcCustomContentControlAcpiTable.DbgFlags_HasDbgFalgs)
                {
                    gainElement.LockControls();
                }
            }

            addPostElement();

            this.nhcLabelTitle.BringToFront();
            this.nhcCustomContentControlAcpiTable.BringToFront();
        }

        /// <summary>
        /// Initializes events
        /// </summary>
        private void nhcInitializeExtendedElements()
        {
            // The handler below sets every meter's Expanded to the table's Asc_ShowDetails each
            // time this event fires.
            this.nhcCustomContentControlAcpiTable.AcsShowDetailsChanged += this.nhcCustomContentControlAcpiTable_ExpandedChanged;
        }

        /// <summary>
        /// Copies the table's Asc_ShowDetails into every meter; the null check covers a call made
        /// before the list exists, and an empty list changes nothing.
        /// </summary>
        private void nhcCustomContentControlAcpiTable_ExpandedChanged(object sender, EventArgs e)
        {
            if (this.nhcElementsToBeReordered != null)
            {
                for (int i = 0; i < this.nhcElementsToBeReordered.Count; i++)
                {
                    this.nhcElementsToBeReordered[i].Expanded =
                        this.nhcCustomContentControlAcpiTable.Asc_ShowDetails;
                }
            }
        }

        /// <summary>
        /// Closes the attachment chain by hanging the note below the last control: the table when
        /// the list is empty, otherwise the final meter. It uses the same bottom side and
        /// half-header offset as the links built in the loop.
        /// </summary>
        private void addPostElement()
        {
            // Sets last...

            if (this.nhcElementsToBeReordered.Count == 0)
            {
                this.nhcCustomContentControlAcpiTable.Side = UserControlExt.AttachSide.Bottom;
                this.nhcCustomContentControlAcpiTable.VerticalOffset =
                    this.nhcCustomContentControlAcpiTable.HeaderHeight / 2;
                this.nhcCustomContentControlAcpiTable.AttachedControl = this.nhcAcpiMemoryInformation;
            }
            else
            {
                // In the loop this meter never received an AttachedControl, because no later meter
                // followed it.
                meter lastItemToBeReordered =
                    this.nhcElementsToBeReordered[this.nhcElementsToBeReordered.Count - 1];
                lastItemToBeReordered.Side = UserControlExt.AttachSide.Bottom;
                lastItemToBeReordered.VerticalOffset = lastItemToBeReordered.HeaderHeight / 2;
                lastItemToBeReordered.AttachedControl = this.nhcAcpiMemoryInformation;
            }
        }

        #endregion

        #endregion
    }
}
