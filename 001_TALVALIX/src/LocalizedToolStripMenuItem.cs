using System.ComponentModel;
using System.Windows.Forms;


namespace TALVALIX
{
    /// <summary>
    /// Menu item that can be customized with additional properties
    /// The Text can be taken from the Language table when the LanguageKey property is set
    /// the ToolTip can also be localized
    /// </summary>
    public class LocalizedToolStripMenuItem : ToolStripMenuItem
    {
        //last given Language Key
        string ToolStripMenuItem_LanguageKey;
        string ToolStripMenuItem_ToolTip;
        string ToolStripMenuItem_ToolTipLanguageKey;


        /// <summary>
        /// Gets or sets the text to be displayed
        /// </summary>
        public string DisplayText
        {
            get{ return base.Text;}
            set{ base.Text = value;}
        }

        /// <summary>
        /// Gets or sets the text to be displayed
        /// Only works when Language Translation is Disabled or no Language Key is set
        /// </summary>
        public string Text_
        {
            get{ return base.Text;}
            set
            {
                if(!LanguageTranslationOn) 
                {
                    SetText(value);
                    return;
                }

                //save in case LanguageTranslationOn is changed (we can then revert back to ordinary type mode)
                if(ToolStripMenuItem_LanguageKey == null) SetText(value);
            }
        }

        public bool ShouldSerializeText_()
        {
            if(LanguageKey == null)
            {
                if(Text_ != null) return true;
            }

            return false;
        }


        void SetText(string _text)
        {
            base.Text = _text;
        }

        /// <summary>
        /// Indicates if Language Translation is being used for this menu item
        /// </summary>
        /// <seealso cref="LanguageKey"/>
        public bool LanguageTranslationOn
        {
            get
            {
                return isLanguageTranslationOn;
            }
            set
            {
                isLanguageTranslationOn = value;
            }
        }

        public string LanguageKey
        {
            get
            {
                return ToolStripMenuItem_LanguageKey;
            }
            set
            {
                if(ToolStripMenuItem_LanguageKey != value || !isLanguageTranslationOn)
                {
                    ToolStripMenuItem_LanguageKey = value;
                    if(ToolStripMenuItem_LanguageKey == "") ToolStripMenuItem_LanguageKey = null; //can't be an empty string.  Use Language Key Defaults

                    string str;
                    if(ToolStripMenuItem_LanguageKey != null) str = Translation.Translate(ToolStripMenuItem_LanguageKey, null); //If the new Language Key is valid, get that text
                    else str = Language_Key;

                    SetText(str);
                }
            }
        }

        /// <summary>
        /// Gets or sets the text to be shown in the ToolTip
        ///  Only works when ToolTip Translation is Disabled or no ToolTip Language Key is set
        /// </summary>
        public string ToolTipText_
        {
            get
            {
                return ToolStripMenuItem_ToolTip;
            }
            set
            {
                if(!isToolTipTranslationOn)
                {
                    SetToolTipString(value);
                    return;
                }

                //save in case ToolTipTranslationOn is changed
                if(ToolTipLanguageKey == null) SetToolTipString(value);
            }
        }


        public bool ShouldSerializeToolTipText()
        {
            if(ToolTipLanguageKey == null &&  ToolTipText_ != null) return true;

            return false;
        }
        void SetToolTipString(string _text)
        {
            ToolStripMenuItem_ToolTip = _text;
            ToolTipText = _text;
        }

        /// <summary>
        /// Indicates if Language Translation is being used for the ToolTip
        /// </summary>
        /// <seealso cref="ToolTipLanguageKey"/>
        public bool ToolTipTranslationOn
        {
            get
            {
                return isToolTipTranslationOn;
            }
            set
            {
                isToolTipTranslationOn = value;
            }
        }


        

        public string ToolTipLanguageKey
        {
            get
            {
                return ToolStripMenuItem_ToolTipLanguageKey;
            }
            set
            {
                if(ToolStripMenuItem_ToolTipLanguageKey != value || !isToolTipTranslationOn)
                {
                    ToolStripMenuItem_ToolTipLanguageKey = value;
                    if(ToolStripMenuItem_ToolTipLanguageKey == "") ToolStripMenuItem_ToolTipLanguageKey = null; //can't be an empty string.  Use Language Key Defaults

                    string str = Translation.Translate(ToolStripMenuItem_ToolTipLanguageKey, null);
                                        
                    SetToolTipString(str);
                }
            }
        }
        



        //We do not want it to show up under Misc on the Designer
        //we still want it to be a Property for the Indexer
        [Browsable(false)]
        public string Language_Key
        {
            get
            {
                return null;
            }
        }

        public virtual bool ShouldSerializeName()
        {
            return false;
        }


        bool isLanguageTranslationOn = true;
        bool isToolTipTranslationOn = true;

    }
}
