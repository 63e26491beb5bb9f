/*
 * Builds a tab page caption from a text and an optional unit, each of which can be set literally
 * or produced from a translation key. TextKey, ToolTipKey and UnitFormat translate their keys via
 * Translation.Translate; while a key is set and its matching check flag is true, the literal
 * setter for that value is ignored. Every caption change goes through ApplyText, which stores
 * _Text but writes base.Text only once the window handle exists; OnHandleCreated then replays the
 * stored text. The ShouldSerialize methods persist a literal value only when no key supplies it.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace TALVALIX
{
    public class ValueTabPage : TabPage
    {
        /// <summary>
        /// Caption text without the unit; empty input is stored as null.
        /// </summary>
        private string _Text;
        private string _TextKey;
        private string _ToolTipKey;
        private string _Unit;
        private string _UnitFormat;
        /// <summary>
        /// Count of spaces placed between text and unit when both are shown.
        /// </summary>
        private int _Indent;
        /// <summary>
        /// Set in ConstructTabPage; until then ApplyText only records the text.
        /// </summary>
        private bool _HandleCreated;

        /// <summary>
        /// When true, a set key locks out the matching literal setter; when false, literal setters
        /// always apply and key setters re-run even for an unchanged key.
        /// </summary>
        private bool _TextKeyCheck = true;
        private bool _ToolTipKeyCheck = true;
        private bool _UnitEnabled = true;

        public ValueTabPage()
        {
            // Double buffering with all painting done in WM_PAINT, plus UserPaint, routes drawing
            // through an off-screen buffer to reduce flicker.
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            this.SetStyle(ControlStyles.UserPaint, true);
        }

        #region property
        public string Text_
        {
            get
            {
                return _Text;
            }
            set
            {
                // Example: with TextKey "X" and TextKeyCheck true, setting Text_ to "Abc" is
                // dropped; it applies once TextKey is null or TextKeyCheck is false.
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
        public bool ShouldSerializeText()
        {
            if (null == TextKey)
            {
                if (null != Text_)
                {
                    return true;
                }
            }
            return false;
        }

        #region TextKey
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

        /// <summary>
        /// The language resource key of the text.
        /// </summary>
        public string TextKey
        {
            get
            {
                return _TextKey;
            }
            set
            {
                // An unchanged key is re-applied only when TextKeyCheck is false, which allows
                // retranslating with the same key.
                if ((_TextKey != value) || (_TextKeyCheck == false))
                {
                    _TextKey = value;
                    // An empty key is normalized to null so "" and null behave the same.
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
                        // _DefaultString always returns null, so clearing the key clears the
                        // caption text.
                        text = _DefaultString;
                    }
                    ApplyText(text);
                }
            }
        }
        #endregion

        #region Tooltip
        public string ToolTipText_
        {
            get
            {
                // Reads TabPage's own ToolTipText.
                return ToolTipText;
            }
            set
            {
                if (_ToolTipKeyCheck == false)
                {
                    ToolTipText = value;
                }
                else if (null == _ToolTipKey)
                {
                    ToolTipText = value;
                }
            }
        }

        public bool ShouldSerializeToolTipText()
        {
            if (null == ToolTipKey)
            {
                if (null != ToolTipText_)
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

        /// <summary>
        /// The language resource key of the tooltip text.
        /// </summary>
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
                    // Unlike TextKey there is no null branch: whatever Translate returns for the
                    // key, including a null key, becomes the tooltip.
                    ToolTipText = Translation.Translate(_ToolTipKey, null);
                }
            }
        }
        #endregion

        #region Unit
        public string Unit
        {
            get
            {
                return _Unit;
            }
            set
            {
                // A literal unit is accepted only when no UnitFormat key is set or UnitEnabled is
                // false.
                if ((_UnitEnabled == false) || (null == _UnitFormat))
                {
                    // An unchanged unit skips the caption rebuild.
                    if (_Unit != value)
                    {
                        _Unit = value;
                        if ("" == _Unit)
                        {
                            _Unit = null;
                        }
                        // Re-applies the stored text so the caption picks up the new unit.
                        ApplyText(_Text);
                    }
                }
            }
        }
        public bool ShouldSerializeUnit()
        {
            if (null == UnitFormat)
            {
                if (null != Unit)
                {
                    return true;
                }
            }
            return false;
        }

        public bool UnitEnabled
        {
            get
            {
                return _UnitEnabled;
            }
            set
            {
                _UnitEnabled = value;
            }
        }

        /// <summary>
        /// The language resource key of the unit.
        /// </summary>
        public string UnitFormat
        {
            get
            {
                return _UnitFormat;
            }
            set
            {
                // As with TextKey, an unchanged key is re-applied only when UnitEnabled is false.
                if ((_UnitFormat != value) || (_UnitEnabled == false))
                {
                    _UnitFormat = value;
                    if ("" == _UnitFormat)
                    {
                        _UnitFormat = null;
                    }
                    // Writes _Unit directly, bypassing the Unit setter's guard; the null
                    // _DefaultString is passed as the fallback.
                    _Unit = Translation.Translate(_UnitFormat, _DefaultString);
                    ApplyText(_Text);
                }
            }
        }

        /// <summary>
        /// The number of spaces between the text and the unit.
        /// </summary>
        public int Indent
        {
            get
            {
                return _Indent;
            }
            set
            {
                if (_Indent != value)
                {
                    _Indent = value;
                    // Rebuilds the caption so the new spacing takes effect.
                    ApplyText(_Text);
                }
            }
        }

        /// <summary>
        /// Returns _Indent spaces, e.g. 3 gives three spaces; for 0 or a negative count the loop
        /// never appends and null is returned, which concatenates as empty.
        /// </summary>
        private string UnitTab()
        {
            string TabSpace = null;
            int Count = 0;
            while (true)
            {
                if (Count >= _Indent)
                {
                    break;
                }
                TabSpace = TabSpace + " ";
                Count++;
            }
            return TabSpace;
        }
        #endregion
        #endregion

        [Browsable(false)]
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

        #region ApplyText
        /// <summary>
        /// Example: text "Speed", unit "MHz" and Indent 1 give "Speed MHz"; Indent 0 gives
        /// "SpeedMHz"; with no unit the caption is just the text.
        /// </summary>
        private void ApplyText(string text)
        {
            if ("" == text)
            {
                text = null;
            }
            _Text = text;

            // Before the handle exists only _Text is updated; ConstructTabPage writes the caption
            // later.
            if (_HandleCreated == true)
            {
                if (null != _Unit)
                {
                    if (_Indent == 0)
                    {
                        base.Text = text + _Unit;
                        return;
                    }
                    base.Text = text + UnitTab() + _Unit;
                    return;
                }
                base.Text = text;
            }
        }
        #endregion

        protected override void OnHandleCreated(EventArgs e)
        {
            // Runs before base.OnHandleCreated so the caption is already set when HandleCreated
            // handlers run.
            ConstructTabPage();
            base.OnHandleCreated(e);
        }

        #region ConstructTabPage
        private void ConstructTabPage()
        {
            // Must be set before ApplyText so the replay actually writes base.Text.
            _HandleCreated = true;

            this.SuspendLayout();
            ApplyText(_Text);

            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
