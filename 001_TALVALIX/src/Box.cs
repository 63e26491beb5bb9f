/*
 * A white, double-buffered base control that scales with the font. It offers empty virtual hooks,
 * nhcRefresh and Remove, for derived controls to fill. It holds a ShowLabelLine flag that the
 * designer never writes out. Placing an attached control comes from UserControlExt.
 */
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.ComponentModel;

namespace TALVALIX
{
    public class Box : UserControlExt
    {
        private IContainer components;
        private bool _ShowLabelLine_;
        public Box()
        {
            InitializeComponent();
        }


        /// <summary>
        /// On Box itself this does nothing, so any refresh work has to come from an override.
        /// </summary>
        public virtual void nhcRefresh()
        {
            
        }

        /// <summary>
        /// This is an empty hook: calling it on a plain Box changes nothing and does not take the
        /// control off its parent.
        /// </summary>
        public virtual void Remove()
        {

        }

        /// <summary>Scaled to the font, a page or section keeps its size limits in proportion (SizeLimits).</summary>
        protected override void ScaleControl(System.Drawing.SizeF factor, BoundsSpecified specified)
        {
            SizeLimits.Scale(this, factor, () => base.ScaleControl(factor, specified));
        }

        #region Component Designer generated code
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// With AutoScaleMode.Font, WinForms compares the current font's size to the 6x13 base to
        /// get the scale factor. That factor is what reaches ScaleControl above.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.DoubleBuffered = true;
            this.ResumeLayout(false);
        }



        // 
        // Controls Properties Area
        //

        public virtual bool ShowLabelLine {
            get { return _ShowLabelLine_; }
            set { _ShowLabelLine_ = value; }
        }

        // because we adding new property here,
        // we need add new should serialize method here also
        public virtual bool ShouldSerializeShowLabelLine()
        {
            return false;
        }
        #endregion
    }
}
