using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Security.Permissions;
using Microsoft.Win32;
using System.Drawing.Printing;
using TALVALIX;

namespace TALVALIX
{
    public class LayoutOptions
    {
        public int Spacing;
        public bool Wrap;
        public bool Visible;
        public bool Enabled;
    }
}

namespace TALVALIX
{
    /// <summary>
    /// ToolStrip element that hosts a flow layout panel with a content control.
    /// </summary>
    public class FlowPanelHost : System.Windows.Forms.ToolStripControlHost
    {
        private FlowLayoutPanel flowPanel;

        [Browsable(false)]
        public string HiddenText
        {
            get { return null; }
        }

        public virtual bool ShouldSerializeName()
        {
            return false;
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public ControlCheckBox Content
        {
            get { return content; }
            set { content = value; }
        }

        private ControlCheckBox content = new ControlCheckBox();

        /// <summary>  
        /// Main working area of the toolpanel.  
        /// </summary>  
        public FlowPanelHost()
          : base(new FlowLayoutPanel())
        {
            //reference the underlying flow layout panel  
            flowPanel = (FlowLayoutPanel)this.Control;

            //set back color to transparent  
            flowPanel.BackColor = Color.Transparent;
            flowPanel.Controls.Add(content);
            content.AutoSize = true;
        }

        // Mono's ToolStripControlHost centres the hosted panel at the panel's own size: give it the item's bounds.
        protected override void OnBoundsChanged()
        {
            base.OnBoundsChanged();
            Control.Bounds = Bounds;
        }
    }
}
