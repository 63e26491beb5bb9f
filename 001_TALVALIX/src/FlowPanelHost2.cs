using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;

namespace TALVALIX
{
    /// <summary>
    /// A ToolStripControlHost which hosts a button inside a flow layout panel.
    /// </summary>
    public class FlowPanelHost2 : ToolStripControlHost
    {
        private FlowLayoutPanel StackControlHost;

        [System.ComponentModel.Browsable(false)]
        public string _DefaultString
        {
            get
            {
                return null;
            }
        }

        /// <summary>
        /// Indicates whether the Name property should be persisted.
        /// </summary>
        /// <returns>Always false.</returns>
        public virtual bool ShouldSerializeName()
        {
            return false;
        }

        /// <summary>
        /// The hosted button.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public TooltipButton Content
        {
            get
            {
                return stackPanel;
            }
            set
            {
                stackPanel = value;
            }
        }

        private TooltipButton stackPanel = new TooltipButton();

        /// <summary>
        /// Initializes a new instance of the FlowPanelHost2 class.
        /// </summary>
        public FlowPanelHost2()
            : base(new FlowLayoutPanel())
        {
            // The base constructor keeps the panel passed above as Control, so this cast cannot
            // fail.
            StackControlHost = (FlowLayoutPanel)Control;
            StackControlHost.BackColor = Color.Transparent;
            // Field initializers run before the constructor body, so the button already exists
            // when it is added to the panel.
            StackControlHost.Controls.Add(stackPanel);
            stackPanel.Padding = new Padding(12, 1, 12, 1);
            stackPanel.AutoSize = true;
            // The button sizes itself to its text plus the 12-pixel side padding, growing and
            // shrinking as that changes.
            stackPanel.AutoSizeMode = AutoSizeMode.GrowAndShrink;
        }
    }
}
