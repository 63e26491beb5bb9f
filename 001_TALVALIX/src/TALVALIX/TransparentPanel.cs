using System.Windows.Forms;
using System.ComponentModel;

namespace TALVALIX
{
    public class TransparentPanel : Panel
    {
        [Browsable(false)]
        public string PanelName { get { return null; } }

        // Prevent designer from writing Name property in code
        public virtual bool ShouldSerializeName()
        {
            return false;
        }

        public TransparentPanel()
        {
            SetStyle(ControlStyles.DoubleBuffer, true);
            SetStyle(ControlStyles.UserPaint, true);
            this.Refresh();
        }

        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams mod = base.CreateParams;

                mod.ExStyle = mod.ExStyle | 0x20;

                return mod;
            }
        }

        protected override void OnPaintBackground(PaintEventArgs pevent)
        {
        }
    }
}
