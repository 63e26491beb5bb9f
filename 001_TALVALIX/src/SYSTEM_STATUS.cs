/*
 * Shows memory figures and power-on time from
 * Backend.Connection.Accessors.DiagnosticState.Diagnostics in a 480-wide box. nhcRefresh reads a
 * fresh snapshot and keeps it in status. It rewrites the memory labels only when their values
 * differ from the last ones shown, and it reformats the power-on time on every call. The memory
 * picture builds a fuller tooltip from that same snapshot just before it appears, so it reflects
 * the last refresh. FormatBytes, FormatPercent and FormatTime turn raw byte and second counts into
 * display text.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DORBEZO;

namespace TALVALIX
{
    public class SYSTEM_STATUS : Box
    {
        /// <summary>
        /// Stays -1 until the first ShowLabelLine set copies the line's designer height of 46, so
        /// later sets can restore it.
        /// </summary>
        const int ShowLabelLine_Unset = -1; // Height not yet taken from the label
        int showLabelLineHeight = ShowLabelLine_Unset; // Height of the separator line

        public override bool ShowLabelLine
        {
            get { return label1.Visible; }
            set
            {
                // Captured once, before any set changes MinimumSize; without this, hiding and then
                // showing would restore the halved height.
                if (showLabelLineHeight==-1)
                    showLabelLineHeight = label1.MinimumSize.Height;
                if (value)
                {
                    // Showing restores the full height, 46 from the designer.
                    Size a = new Size(label1.MinimumSize.Width, showLabelLineHeight);
                    label1.MinimumSize = a;
                    label1.MaximumSize = a;
                    label1.Visible = value;
                }
                else
                {
                    Size a = label1.MinimumSize;
                    // Hiding sets half the height, 46/2 = 23, and makes the line invisible.
                    a = new Size(a.Width, showLabelLineHeight/2);
                    label1.MinimumSize = a;
                    label1.MaximumSize = a;
                    label1.Visible = value;
                }
           }
        } // label1.Visible

        /// <summary>
        /// Returning false keeps the designer from writing ShowLabelLine into generated code.
        /// </summary>
        public override bool ShouldSerializeShowLabelLine()
        {
            return false;
        } // Don't serialize that

        private const UInt64 KB = 0x400; // 1024
        private const UInt64 MB = 0x100000; // 1024*1024
        private const UInt64 GB = 0x40000000; // 1024*1024*1024

        DORBEZO.DivisionSystemStatus status; // Actual server status
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Starts near UInt64.MaxValue so the first nhcRefresh writes each label unless a reading
        /// equals that value.
        /// </summary>
        UInt64 lastInstalledMemory = UInt64.MaxValue - 5; // Last known installed memory
        UInt64 lastUsablePhysicalMemory = UInt64.MaxValue - 5; // Last known usable physical memory
        UInt64 lastFreePhysicalMemory = UInt64.MaxValue - 5; // Last known free physical memory

            
        public SYSTEM_STATUS()
        {
            InitializeComponent();
            IniciarObjetos();
            this.nhcRefresh();
        }

        public override void nhcRefresh()
        {
            // Get actual status
            status = Backend.Connection.Accessors.DiagnosticState.Diagnostics;

            if (lastInstalledMemory != status.InstalledMemory)
            {
                lastInstalledMemory = status.InstalledMemory;
                installedMemoryValue.Value = this.FormatBytes(status.InstalledMemory);
            }

            // Also fires when usable memory changed, because lastUsablePhysicalMemory is compared
            // here before the next block updates it; the percentage uses both values, so this
            // order must stay.
            if ((lastFreePhysicalMemory != status.FreePhysicalMemory) || (lastUsablePhysicalMemory != status.UsablePhysicalMemory))
            {
                lastFreePhysicalMemory = status.FreePhysicalMemory;
                freeMemoryValue.Value = this.FormatPercent(status.UsablePhysicalMemory, status.FreePhysicalMemory);
            }

            if (lastUsablePhysicalMemory != status.UsablePhysicalMemory)
            {
                lastUsablePhysicalMemory = status.UsablePhysicalMemory;
                usableMemoryValue.Value = this.FormatBytes(status.UsablePhysicalMemory);
            }

            // Rewritten on every call, with no last-value check.
            powerOnTimeValue.Value = this.FormatTime(status.PowerOnTime);
        }

        private void IniciarObjetos()
        {
            // The tooltip text is built when it is about to show, not on each refresh.
            this.PicMemory.BeforeTooltipShows += new EventHandler(this.ShowMemoryTooltip);
        }

        /// <summary>
        /// Reads status, so it depends on the constructor's nhcRefresh having filled it first.
        /// </summary>
        private void ShowMemoryTooltip(Object sender, EventArgs e)
        {
            String MemoryTooltip = // Prepare the tootip with memory status
                Translation.Translate("SYSTEM_STATUS_MEMORY_TOOLTIP")+":\r\n"+
                "---\r\n"+Translation.Translate("SYSTEM_STATUS_INSTALLED_PHYSICAL_MEMORY")+": "+
                this.FormatBytes(status.InstalledMemory)+"\r\n"+
                Translation.Translate("SYSTEM_STATUS_USABLE_PHYSICAL_MEMORY")+": "+
                this.FormatBytes(status.UsablePhysicalMemory)+"\r\n"+
                Translation.Translate("SYSTEM_STATUS_FREE_PHYSICAL_MEMORY")+": "+
                this.FormatPercent(status.UsablePhysicalMemory, status.FreePhysicalMemory) + "\r\n---\r\n" +
                Translation.Translate("SYSTEM_STATUS_TOTAL_VIRTUAL_MEMORY")+": " +
                this.FormatBytes(status.TotalVirtualMemory) + "\r\n" +
                Translation.Translate("SYSTEM_STATUS_FREE_VIRTUAL_MEMORY")+": " +
                this.FormatPercent(status.TotalVirtualMemory, status.FreeVirtualMemory) + "\r\n---\r\n" +
                Translation.Translate("SYSTEM_STATUS_TOTAL_PAGING_FILE_MEMORY")+": "+
                this.FormatBytes(status.TotalPagingFileMemory) + "\r\n" +
                Translation.Translate("SYSTEM_STATUS_FREE_PAGING_FILE_MEMORY")+": "+
                this.FormatPercent(status.TotalPagingFileMemory, status.FreePagingFileMemory);
            PicMemory.ToolTipText = MemoryTooltip; // Show the tooltip
        }

        private String FormatPercent(UInt64 total, UInt64 free)
        {
            // Calculate the free percentage
            double cw=(free * 100d);
            // Example: total 8 GB and free 2 GB give 25, shown as the free bytes plus "  (25%)". A
            // total of 0 makes this Infinity, or NaN if free is also 0.
            cw=cw/total;
            cw=Math.Round(cw,0);
            return this.FormatBytes(free)+"  ("+cw.ToString()+"%)";
        }

        private String FormatBytes(UInt64 y)
        {
            // Convert a byte value to appropriate system (Bytes,KB,MB,GB)
            String Result = "";
            // Picks the largest unit the value reaches and rounds to two decimals: 1536 gives 1.5
            // KB, while 1023 stays "1023 Bytes".
            if (y >= GB)
            {
                Double cx = y/(double)(GB);
                cx=Math.Round(cx,2);
                Result = CipherTables.Conversions.ToText(cx) + " GB";
            }
            else if (y >= MB)
            {
                Double cx = y/(double)(MB);
                cx=Math.Round(cx,2);
                Result = CipherTables.Conversions.ToText(cx) + " MB";
            }
            else if (y >= KB)
            {
                Double cx = y/(double)(KB);
                cx=Math.Round(cx,2);
                Result = CipherTables.Conversions.ToText(cx) + " KB";
            }
            else
                Result = y+" Bytes";

            return Result;
        }

        private String FormatTime (UInt64 m)
        {
            // Calculate days, h, min and sec
            UInt64 t;
            UInt64 t2;
            // Splits seconds into hours t, minutes t3 and leftover seconds t2; for example, 90061
            // gives t 25, t3 1 and t2 1.
            t = (m/(UInt64)3600);
            t2=m-(t*3600);
            UInt64 t3 = (t2 / 60);

            t2 = t2 - (t3*60);

            // Return the formatted string full or simple
            if (t >= 24)
            {
                UInt64 d=(t/24);
                t = t%24;
                return d+"d  "+t.ToString("D2")+"h  "+t3.ToString("D2")+"min  "+t2.ToString("D2")+"sec";
            }
            if (t>=1)
                return t.ToString("D2")+"h  "+t3.ToString("D2")+"min  "+t2.ToString("D2")+"sec";

            return t3.ToString("D2")+"min  "+t2.ToString("D2")+"sec";
        }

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
            this.LblStatus = new TALVALIX.garvetraLabel();
            this.installedMemoryValue = new TALVALIX.ValueLabelBox();
            this.freeMemoryValue = new TALVALIX.ValueLabelBox();
            this.powerOnTimeValue = new TALVALIX.ValueLabelBox();
            this.label1 = new System.Windows.Forms.Label();
            this.PicMemory = new TALVALIX.garvetraPictureBox();
            this.usableMemoryValue = new TALVALIX.ValueLabelBox();
            ((System.ComponentModel.ISupportInitialize)(this.PicMemory)).BeginInit();
            this.SuspendLayout();
            // 
            // LblStatus
            // 
            this.LblStatus.AutoSize = true;
            this.LblStatus.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline);
            this.LblStatus.ForeColor = System.Drawing.Color.CornflowerBlue;
            this.LblStatus.Location = new System.Drawing.Point(54, 2);
            this.LblStatus.Size = new System.Drawing.Size(100, 13);
            this.LblStatus.TabIndex = 249;
            this.LblStatus.TextKey = "SYSTEM_STATUS";
            // 
            // PicMemory
            // 
            this.PicMemory.Image = global::TALVALIX.Status_Images.greencube;
            this.PicMemory.Location = new System.Drawing.Point(0, 0);
            this.PicMemory.Size = new System.Drawing.Size(48, 40);
            this.PicMemory.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.PicMemory.TabIndex = 245;
            this.PicMemory.TabStop = false;
            // 
            // usableMemoryValue
            // 
            this.usableMemoryValue.AutoSize = true;
            this.usableMemoryValue.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.usableMemoryValue.FixedWidth = 180;
            this.usableMemoryValue.WidthText = "NHC_PARAMETER_STATUS_VALUE_DISTANCE";
            this.usableMemoryValue.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold);
            this.usableMemoryValue.Location = new System.Drawing.Point(55, 41);
            this.usableMemoryValue.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.usableMemoryValue.Size = new System.Drawing.Size(175, 13);
            this.usableMemoryValue.TabIndex = 255;
            this.usableMemoryValue.TextFormat = "SYSTEM_STATUS_USABLE_PHYSICAL_MEMORY";
            this.usableMemoryValue.Value = "";
            this.usableMemoryValue.ValueColors = new System.Drawing.Color[] {
        System.Drawing.Color.OrangeRed,
        System.Drawing.Color.HotPink,
        System.Drawing.Color.DeepSkyBlue,
        System.Drawing.Color.CornflowerBlue};
            this.usableMemoryValue.ValueColorsCurrentData = 3u;
            this.usableMemoryValue.ValueColorsMaxData = 3u;
            // 
            // freeMemoryValue
            // 
            this.freeMemoryValue.AutoSize = true;
            this.freeMemoryValue.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.freeMemoryValue.FixedWidth = 180;
            this.freeMemoryValue.WidthText = "NHC_PARAMETER_STATUS_VALUE_DISTANCE";
            this.freeMemoryValue.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold);
            this.freeMemoryValue.Location = new System.Drawing.Point(55, 60);
            this.freeMemoryValue.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.freeMemoryValue.Size = new System.Drawing.Size(161, 13);
            this.freeMemoryValue.TabIndex = 252;
            this.freeMemoryValue.TextFormat = "SYSTEM_STATUS_FREE_PHYSICAL_MEMORY";
            this.freeMemoryValue.Value = "";
            this.freeMemoryValue.ValueColors = new System.Drawing.Color[] {
        System.Drawing.Color.OrangeRed,
        System.Drawing.Color.HotPink,
        System.Drawing.Color.DeepSkyBlue,
        System.Drawing.Color.CornflowerBlue};
            this.freeMemoryValue.ValueColorsCurrentData = 3u;
            this.freeMemoryValue.ValueColorsMaxData = 3u;
            // 
            // installedMemoryValue
            // 
            this.installedMemoryValue.AutoSize = true;
            this.installedMemoryValue.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.installedMemoryValue.FixedWidth = 180;
            this.installedMemoryValue.WidthText = "NHC_PARAMETER_STATUS_VALUE_DISTANCE";
            this.installedMemoryValue.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold);
            this.installedMemoryValue.Location = new System.Drawing.Point(54, 22);
            this.installedMemoryValue.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.installedMemoryValue.Size = new System.Drawing.Size(189, 13);
            this.installedMemoryValue.TabIndex = 251;
            this.installedMemoryValue.TextFormat = "SYSTEM_STATUS_INSTALLED_PHYSICAL_MEMORY";
            this.installedMemoryValue.Value = "";
            this.installedMemoryValue.ValueColors = new System.Drawing.Color[] {
        System.Drawing.Color.OrangeRed,
        System.Drawing.Color.HotPink,
        System.Drawing.Color.DeepSkyBlue,
        System.Drawing.Color.CornflowerBlue};
            this.installedMemoryValue.ValueColorsCurrentData = 3u;
            this.installedMemoryValue.ValueColorsMaxData = 3u;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(58, 95);
            this.label1.Image = global::TALVALIX.Main_Images.orange_line;
            this.label1.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.label1.MaximumSize = new System.Drawing.Size(230, 46);
            this.label1.MinimumSize = new System.Drawing.Size(230, 46);
            this.label1.Size = new System.Drawing.Size(230, 46);
            this.label1.TabIndex = 246;
            // 
            // powerOnTimeValue
            // 
            this.powerOnTimeValue.AutoSize = true;
            this.powerOnTimeValue.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.powerOnTimeValue.FixedWidth = 180;
            this.powerOnTimeValue.WidthText = "NHC_PARAMETER_STATUS_VALUE_DISTANCE";
            this.powerOnTimeValue.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold);
            this.powerOnTimeValue.Location = new System.Drawing.Point(55, 79);
            this.powerOnTimeValue.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.powerOnTimeValue.Size = new System.Drawing.Size(163, 13);
            this.powerOnTimeValue.TabIndex = 254;
            this.powerOnTimeValue.TextFormat = "SYSTEM_STATUS_POWER_ON_TIME";
            this.powerOnTimeValue.Value = "";
            this.powerOnTimeValue.ValueColors = new System.Drawing.Color[] {
        System.Drawing.Color.OrangeRed,
        System.Drawing.Color.HotPink,
        System.Drawing.Color.DeepSkyBlue,
        System.Drawing.Color.CornflowerBlue};
            this.powerOnTimeValue.ValueColorsCurrentData = 3u;
            this.powerOnTimeValue.ValueColorsMaxData = 3u;
            // 
            // SYSTEM_STATUS
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.Controls.Add(this.usableMemoryValue);
            this.Controls.Add(this.powerOnTimeValue);
            this.Controls.Add(this.freeMemoryValue);
            this.Controls.Add(this.installedMemoryValue);
            this.Controls.Add(this.LblStatus);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.PicMemory);
            this.MaximumSize = new System.Drawing.Size(480, 0);
            this.MinimumSize = new System.Drawing.Size(480, 0);
            this.Size = new System.Drawing.Size(480, 141);
            ((System.ComponentModel.ISupportInitialize)(this.PicMemory)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #region Objetos
        private garvetraLabel LblStatus;
        private garvetraPictureBox PicMemory;
        private System.Windows.Forms.Label label1;
        private ValueLabelBox installedMemoryValue;
        private ValueLabelBox powerOnTimeValue;
        private ValueLabelBox usableMemoryValue;
        private ValueLabelBox freeMemoryValue;
        #endregion

    }
}
