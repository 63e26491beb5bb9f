/*
 * Lets a tool strip label take its text and tooltip either literally or from translation keys.
 * Text_ writes Text unconditionally, while LabelText obeys the key lock: with a key set and the
 * check flag true, literal values are ignored. TextKey and ToolTipKey translate through
 * Translation.Translate, and all writes go through ApplyText and ApplyToolTip. The tooltip is also
 * kept in _ToolTipText_ so ToolTipText_ and ShouldSerializeToolTipText read back what was last
 * applied.
 */
using System.ComponentModel;
using System.Windows.Forms;

namespace TALVALIX
{
    public class ValueToolStripLabel : ToolStripLabel
    {
        private string _TextKey;
        private string _ToolTipText_;
        private string _ToolTipKey;

        private bool _TextKeyCheck = true;
        private bool _ToolTipKeyCheck = true;

        #region Text
        /// <summary>
        /// Bypasses the TextKey lock and writes Text directly.
        /// </summary>
        public string Text_
        {
            get
            {
                return Text;
            }
            set
            {
                Text = value;
            }
        }

        public string LabelText
        {
            get
            {
                return Text;
            }
            set
            {
                // With TextKeyCheck false the literal value always wins; otherwise it applies only
                // while no TextKey is set.
                if (_TextKeyCheck == false)
                {
                    ApplyText(value);
                }
                else if (null == _TextKey)
                {
                    ApplyText(value);
                }
            }
        }

        /// <summary>
        /// True only when no key supplies the text and a literal text exists.
        /// </summary>
        public bool ShouldSerializeText_()
        {
            if (null == TextKey)
            {
                if (null != LabelText)
                {
                    return true;
                }
            }
            return false;
        }

        public bool TextKeyCheck
        {
            get
            {
                return _TextKeyCheck;
            }
            set
            {
                _TextKeyCheck = value;
            }
        }

        public string TextKey
        {
            get
            {
                return _TextKey;
            }
            set
            {
                // An unchanged key is re-applied only when TextKeyCheck is false.
                if ((_TextKey != value) || (_TextKeyCheck == false))
                {
                    _TextKey = value;
                    // Empty and null keys are treated alike.
                    if ("" == _TextKey)
                    {
                        _TextKey = null;
                    }

                    string text;
                    if (null != _TextKey)
                    {
                        text = Translation.Translate(_TextKey, null);
                    }
                    else
                    {
                        // _UnknowString always returns null, so clearing the key clears the label
                        // text.
                        text = _UnknowString;
                    }
                    ApplyText(text);
                }
            }
        }
        #endregion

        #region ToolTip
        public string ToolTipText_
        {
            get
            {
                return _ToolTipText_;
            }
            set
            {
                // Same lock rule as LabelText, keyed on _ToolTipKey.
                if (_ToolTipKeyCheck == false)
                {
                    ApplyToolTip(value);
                }
                else if (null == _ToolTipKey)
                {
                    ApplyToolTip(value);
                }
            }
        }

        /// <summary>
        /// Checks the stored field, so it reflects the last applied tooltip, literal or translated.
        /// </summary>
        public bool ShouldSerializeToolTipText()
        {
            if (null == ToolTipKey)
            {
                if (null != _ToolTipText_)
                {
                    return true;
                }
            }
            return false;
        }

        public bool ToolTipKeyCheck
        {
            get
            {
                return _ToolTipKeyCheck;
            }
            set
            {
                _ToolTipKeyCheck = value;
            }
        }

        public string ToolTipKey
        {
            get
            {
                return _ToolTipKey;
            }
            set
            {
                if ((_ToolTipKey != value) || (_ToolTipKeyCheck == false))
                {
                    _ToolTipKey = value;
                    if ("" == _ToolTipKey)
                    {
                        _ToolTipKey = null;
                    }
                    // Translates even a null key and applies the result as the tooltip.
                    ApplyToolTip(Translation.Translate(_ToolTipKey, null));
                }
            }
        }
        #endregion

        [Browsable(false)]
        public string _UnknowString
        {
            get
            {
                return null;
            }
        }

        /// <summary>
        /// Returning false keeps the designer from persisting Name.
        /// </summary>
        public virtual bool ShouldSerializeName()
        {
            return false;
        }

        public ValueToolStripLabel()
        {
        }

        private void ApplyText(string text)
        {
            Text = text;
        }

        /// <summary>
        /// The field copy lets the ToolTipText_ getter return exactly what was applied here.
        /// </summary>
        private void ApplyToolTip(string text)
        {
            _ToolTipText_ = text;
            this.ToolTipText = text;
        }
    }
}
