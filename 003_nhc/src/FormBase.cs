/*
 * Hides the designer-only members: DesignName is kept out of the property grid and always returns
 * null, and ShouldSerializeName returning false tells the designer not to write Name.
 */
using System.ComponentModel;
using System.Windows.Forms;

namespace SOLVAVIA
{
    public class FormBase : Form
    {
        [Browsable(false)]
        public string DesignName
        {
            get { return null; }
        }

        public virtual bool ShouldSerializeName()
        {
            return false;
        }

        public FormBase()
        {
        }
    }
}
