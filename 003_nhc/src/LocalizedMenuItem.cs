/*
 * A menu item whose text and tooltip can come from language resource keys. Setting a key looks up
 * the string through Lang.GetText and applies it at once. While localization is on and a key is
 * set, the literal setters are ignored. The ShouldSerialize methods tell the WinForms designer to
 * save literal text only when no key is set.
 */
namespace SOLVAVIA {
	using System.Windows.Forms;

	public
	class
	LocalizedMenuItem
	:
	ToolStripMenuItem {

		private string textKey;

		private string toolTipText;

		private string toolTipKey;

		public string DisplayText       { get => Text;         set => Text = value; }

		public string Text_                  {  get => Text;

											 // The key takes precedence: a literal value is
											 // dropped while localizeText is true and a key is
											 // set.
											 set {if (localizeText && textKey != null) return; ApplyText (value); } }

		public
		bool     ShouldSerializeText_ ()             => ( (TextKey == null) && (Text_ != null) );

		void
		ApplyText (string text)                { Text = text; }

		public bool LocalizeText                     { get => localizeText;    set { localizeText = value; } }

		public string TextKey            {  get => textKey;

									   set {
										// Setting the same key again is a no-op only while
										// localizing; an empty string counts as no key.
										if ( (textKey == value) && localizeText ) return;

										if (value == "") textKey = null;
										else textKey = value;

										// A null key clears the text through NoText. A missing
										// resource shows the GetText error marker.
										ApplyText (textKey == null
											? NoText
											: Lang.GetText (textKey, null)
										);
									   } }

		public string ToolTipText_ {  get => toolTipText;

						set { if (localizeToolTip && toolTipKey != null) return; ApplyToolTip (value); } }

		public
		bool
		ShouldSerializeToolTipText ()
			       => ( (ToolTipKey == null)
					&& (ToolTipText_ != null)
				  );

		void
		ApplyToolTip (string text) { toolTipText = ToolTipText = text; }

		public bool LocalizeToolTip                   {  get => localizeToolTip;    set => localizeToolTip = value; }

		public string ToolTipKey           {  get => toolTipKey;

									 set {if ((toolTipKey == value) && localizeToolTip) return;

										if (value == "") toolTipKey = null;
										else toolTipKey = value;
										// A null key gives a null tooltip, because the fallback
										// applies only to null keys.
										ApplyToolTip (Lang.GetText (toolTipKey, null)); } }

		[System.ComponentModel.Browsable (false)]

		public
		string NoText   { get => null; }

		/// <summary>
		/// Returning false stops the designer from saving Name.
		/// </summary>
		public virtual bool ShouldSerializeName () => false;

		bool
		localizeText =
			 true;

		bool
		localizeToolTip =
			 true;
	}

}
