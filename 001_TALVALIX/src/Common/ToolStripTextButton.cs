using System.ComponentModel;
using System.Windows.Forms;

namespace TALVALIX
{
    /// <summary>Tool bar button whose text and tooltip come from the language table (as ValueToolStripLabel).</summary>
    public class ToolStripTextButton : ToolStripButton
    {
        private string textKey;
        private string toolTipKey;
        private bool autoTranslate = true;

        /// <summary>The shown text; ignored while a text key translates it.</summary>
        public string DisplayText
        {
            get { return Text; }
            set { if (!autoTranslate || textKey == null) Text = value; }
        }

        /// <summary>Whether TextKey and ToolTipKey replace the text set through DisplayText.</summary>
        public bool AutoTranslate
        {
            get { return autoTranslate; }
            set { autoTranslate = value; }
        }

        public string TextKey
        {
            get { return textKey; }
            set
            {
                if (textKey == value && autoTranslate) return;
                textKey = value == "" ? null : value;
                Text = textKey != null ? Translation.Translate(textKey, null) : null;
            }
        }

        public string ToolTipKey
        {
            get { return toolTipKey; }
            set
            {
                if (toolTipKey == value && autoTranslate) return;
                toolTipKey = value == "" ? null : value;
                ToolTipText = Translation.Translate(toolTipKey, null);
            }
        }

        public virtual bool ShouldSerializeName() { return false; }
    }
}
