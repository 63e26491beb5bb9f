/*
 * A TreeNode whose label and tooltip each come either from a translation id passed through
 * Translation.Translate or from a direct value. Setting TextId or ToolTipId translates the id and
 * writes the result through SetText or SetToolTip. The TextEditable and ToolTipEditable flags
 * decide whether direct assignments to Text_ and ToolTip are ignored once an id is set. The
 * ShouldSerialize methods let designer serialization keep a direct value only when no id is set,
 * and never keep Name, which doubles as FileName and as the fallback label.
 */
using System.Runtime.Serialization;
using System.Windows.Forms;

namespace TALVALIX
{
    /// <summary>
    /// 汎用TreeNode
    /// </summary>
    public class MenuNode : TreeNode
    {
        /// <summary>テキストを差外に変更できるor固定にできる</summary>
        private bool textEditable = true;
        /// <summary>ToolTipを差外に変更できるor固定にできる</summary>
        private bool toolTipEditable = true;

        private string textId;
        private string toolTip;
        private string toolTipId;



        public MenuNode()
        {
        }

        public MenuNode(string text) : base(text)
        {
        }

        public MenuNode(string text, TreeNode[] children) : base(text, children)
        {
        }

        public MenuNode(string text, int imageIndex, int selectedImageIndex) : base(text, imageIndex, selectedImageIndex)
        {
        }

        public MenuNode(string text, int imageIndex, int selectedImageIndex, TreeNode[] children) : base(text, imageIndex, selectedImageIndex, children)
        {
        }

        public MenuNode(SerializationInfo serializationInfo, StreamingContext context) : base(serializationInfo, context)
        {
        }



        /// <summary>
        /// text 
        /// </summary>
        public string NodeText { get => Text; set => Text = value; }
        public string Text_
        {
            get => Text;
            set
            {
                // While the node is editable, an id owns the label and direct values are dropped.
                // With TextEditable false, the value is always applied, even over an id.
                if(true == textEditable && textId != null)
                {
                    return;
                }
                SetText(value);
            }
        }
        public bool ShouldSerializeText_()
        {
            // Persist the literal text only when no id would rebuild it.
            if(TextId == null && Text_ != null)
            {
                return true;
            }
            return false;
        }
        private void SetText(string text)
        {
            Text = text;
        }



        /// <summary>
        /// テキストを差外に変更できるor固定にできる
        /// </summary>
        public bool TextEditable { get => textEditable; set => textEditable = value; }



        /// <summary>
        /// Id 
        /// </summary>
        public string TextId
        {
            get => textId;
            set
            {
                // Only an editable node skips a repeated id; a non-editable node translates the
                // same id again every time.
                if(textId == value && true == textEditable)
                {
                    return;
                }
                textId = value;
                // An empty id counts as none, so TextId = "" stores null and the label falls back
                // to FileName, which is the node's Name.
                if(textId == "")
                {
                    textId = null;
                }
                string text;
                if(textId != null)
                {
                    text = Translation.Translate(textId, null);
                }
                else
                {
                    text = FileName;
                }
                SetText(text);
            }
        }



        /// <summary>
        /// ToolTip
        /// </summary>
        public string ToolTip
        {
            get => toolTip;
            set
            {
                // A non-editable node applies the value whatever ToolTipId holds; an editable node
                // ignores it while an id is set.
                if(false == toolTipEditable)
                {
                }
                else
                {
                    if(ToolTipId != null)
                    {
                        return;
                    }
                }
                SetToolTip(value);
                return;
            }
        }
        public bool ShouldSerializeToolTipText()
        {
            if(ToolTipId == null && toolTip != null)
            {
                return true;
            }
            return false;
        }
        private void SetToolTip(string text)
        {
            // The backing field and the base ToolTipText are written together, so the ToolTip
            // getter and the serialization check see the same value.
            toolTip = text;
            this.ToolTipText = text;
        }



        /// <summary>
        /// ToolTipを差外に変更できるor固定にできる
        /// </summary>
        public bool ToolTipEditable { get => toolTipEditable; set => toolTipEditable = value; }



        /// <summary>
        /// ToolTip名
        /// </summary>
        public string ToolTipId
        {
            get => toolTipId;
            set
            {
                if(toolTipId == value && true == toolTipEditable)
                {
                    return;
                }
                toolTipId = value;
                if(toolTipId == "")
                {
                    toolTipId = null;
                }
                // Unlike TextId, a cleared id is still passed to Translate, with no fallback to
                // FileName.
                string text = Translation.Translate(toolTipId, null);
                SetToolTip(text);
            }
        }



        /// <summary>
        /// ファイル名
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public string FileName { get => Name; set => Name = value; }



        /// <summary>
        /// Keeps the designer from persisting Name, the value behind FileName.
        /// </summary>
        public virtual bool ShouldSerializeName()
        {
            return false;
        }
    }
}
