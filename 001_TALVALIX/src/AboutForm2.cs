/*
 * Builds a control that shows credits as seven styled text segments in a NoteViewer and advances
 * the viewer's animation from a one-second timer. The constructor runs the layout setup first, so
 * that the viewer and the timer exist. It then fills the segments and finally hooks up and starts
 * the timer. Segments with Localize set to true carry a key that the viewer resolves; the others
 * carry finished text, including one name decoded from a static byte array through a chain of
 * delegates.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using TALVALIX.Backend;

namespace TALVALIX
{
	public class AboutForm2 : UserControlExt
	{
		private System.ComponentModel.IContainer components = null;
		private NoteViewer __textControl;
		private System.Windows.Forms.Timer updateTimer;

		/// <summary>
		/// These delegate types only wrap a byte source and a byte-to-string decoder, so
		/// NHC_DEVELOPER can call them in two layers.
		/// </summary>
		delegate byte[] ByteSupplier();
		delegate byte[] ByteProvider();
		delegate string SecondaryDecoder(byte[] b);
		delegate string PrimaryDecoder(byte[] b);

		/// <summary>
		/// Returned unchanged by _encryptedString and passed to Protection.Strings.Decoder.Decode
		/// each time NHC_DEVELOPER is read.
		/// </summary>
		static readonly byte[] encryptedString = new byte[] { 112, 21, 102, 6, 225, 115, 106, 14, 229, 52, 118, 33, 116, 90, 211, 158, 68, 68, 50, 50, 103, 247, 220, 132, 178, 113, 102, 102, 252, 104, 116, 17, 94, 84, 96, 81, 220, 38, 160, 188, 24, 181, 121, 134, 207, 55, 67, 11, 46, 253, 54, 87, 94, 44, 132, 132, 238, 225, 108, 33, 119, 128, 244, 124, 46, 247, 195, 31, 130, 228, 194, 145, 97, 186, 0, 0, 18, 88, 180, 122, 46, 240, 63, 254, 63, 153, 241, 64, 77, 82, 98, 250, 210, 48, 30, 30, 193, 252, 88, 216, 126, 94, 16, 126, 59, 151, 100, 100, 136, 136, 120, 120, 146, 146, 65, 134, 6, 6, 61, 148, 74, 46, 122, 122, 31, 199, 76, 76, 117, 82, 52, 52, 110, 7, 6, 10, 26, 123, 195, 168, 143, 30, 12, 247, 194, 202, 122, 8, 238, 190, 87, 203, 191, 195, 210, 210, 81, 107, 141, 115, 33, 33, 178, 211, 216, 182, 5, 212, 151 };
		static readonly ByteProvider encrypt = new ByteProvider(_encryptedString);
		static readonly ByteSupplier encryptMatrix = new ByteSupplier(encrypt.Invoke);
		static readonly PrimaryDecoder getUTF8String = new PrimaryDecoder(Protection.Strings.Decoder.Decode);
		static readonly SecondaryDecoder chipherString = new SecondaryDecoder(getUTF8String.Invoke);
		/// <summary>
		/// Decodes again on every read: encryptMatrix gets the byte array through encrypt, and
		/// chipherString passes it through getUTF8String to the decoder.
		/// </summary>
		static private string NHC_DEVELOPER { get { return chipherString(encryptMatrix()); } }

		private static byte[] _encryptedString()
		{
			return encryptedString;
		}

		public AboutForm2()
        {
			// Must come first, because SetAllContent writes to __textControl and the timer hookup
			// uses updateTimer, and both are created here.
			InitializeComponent();

			SetAllContent();
			SetAuthoredByNHC_LabelTextFont();
		}

		private void SetAllContent()
		{
			// Each segment gets an indent, a colour, a font, text and a Localize flag, and the
			// order of the array assigned at the end decides the display order.
			NoteViewer.TextSegment
				credits = new NoteViewer.TextSegment(),
				authoredByNHC = new NoteViewer.TextSegment(),
				acpicsAuthors = new NoteViewer.TextSegment(),
				translationTo = new NoteViewer.TextSegment(),
				translator = new NoteViewer.TextSegment(),
				translatorAcknowledgements = new NoteViewer.TextSegment(),
				acpicsAuthorName = new NoteViewer.TextSegment();

			credits.Indent = 1;
			credits.TextColor = Color.RoyalBlue;
			credits.TextFont = new Font("Verdana", 8.25f, FontStyle.Bold | FontStyle.Underline, GraphicsUnit.Point, 0);
			// Translated here, so Localize is false and the viewer shows the text as given.
			credits.Text = Translation.Translate("TEXT_CREDITS") + ":";
			credits.Localize = false;
							
			authoredByNHC.Indent = 0;
			authoredByNHC.TextColor = Color.DarkTurquoise;
			// Keeps bold but drops the underline taken from credits; every later segment shares
			// this font object.
			authoredByNHC.TextFont = new Font(credits.TextFont, FontStyle.Bold);
			// A key, not display text: Localize = true leaves the lookup to the viewer.
			authoredByNHC.Text = "ABOUT_NHC_DEVELOPER";
			authoredByNHC.Localize = true;

			translatorAcknowledgements.Indent = 1;
			translatorAcknowledgements.TextColor = Color.FromArgb(5, 171, 70);
			translatorAcknowledgements.TextFont = authoredByNHC.TextFont;
			translatorAcknowledgements.Text = " " + NHC_DEVELOPER;
			translatorAcknowledgements.Localize = false;

			acpicsAuthors.Indent = 0;
			acpicsAuthors.TextColor = Color.DarkTurquoise;
			acpicsAuthors.TextFont = authoredByNHC.TextFont;
			// Combines the translated heading with the native language name, for example a
			// heading, a space, the name and then ": ".
			acpicsAuthors.Text = Translation.Translate("ABOUT_TRANSLATION_TO") + " " +
				GetTranslationLanguageName() + ": ";
			acpicsAuthors.Localize = false;

			translationTo.Indent = 1;
			translationTo.TextColor = Color.FromArgb(5, 171, 70);
			translationTo.TextFont = authoredByNHC.TextFont;
			translationTo.Text = "NHC_TRANSLATOR_NAME";
			translationTo.Localize = true;

			translator.Indent = 0;
			translator.TextColor = Color.DarkTurquoise;
			translator.TextFont = authoredByNHC.TextFont;
			translator.Text = "ABOUT_ACPICS_CLASS_AUTHOR";
			translator.Localize = true;

			acpicsAuthorName.Indent = 0;
			acpicsAuthorName.TextColor = Color.FromArgb(5, 171, 70);
			acpicsAuthorName.TextFont = authoredByNHC.TextFont;
			acpicsAuthorName.Text = " " + GetAcpicsAuthorName();
			acpicsAuthorName.Localize = false;

			// Headings at indent 0 alternate with their values, so the decoded name follows
			// authoredByNHC and the session name comes last.
			__textControl.Segments = new NoteViewer.TextSegment[] {
				credits, authoredByNHC, translatorAcknowledgements, acpicsAuthors,
				translationTo, translator, acpicsAuthorName
			};
		}

		/// <summary>
		/// Prefers the native name of the culture named by Translation.Language; if that is null,
		/// or GetCultureInfo throws for an unknown name, it falls back to the Localization
		/// culture's native name.
		/// </summary>
		private string GetTranslationLanguageName()
		{
			try
			{
				string translationCulture = 
					Translation.Language;

				if (translationCulture != null)
				{
					System.Globalization.CultureInfo translationCultureInfo =
						System.Globalization.CultureInfo.
						GetCultureInfo(translationCulture);

					if (translationCultureInfo != null)
					{
						return translationCultureInfo.NativeName;
					}
				}
			}
			catch
			{
			}

			return ( Translation.Localization.Culture.NativeName );
		}

		/// <summary>
		/// Needs at least five entries in the session's name list; a null fifth entry shows the
		/// translated TEXT_3_POINTS placeholder instead.
		/// </summary>
		private string GetAcpicsAuthorName()
		{
			string[] regLogos = Connection.Accessors.ConfigStore.SessionState.GetNames();
			if ( ! ( regLogos[4] == null ) ) return regLogos[4];

			return Translation.Translate("TEXT_3_POINTS");
		}

		/// <summary>
		/// Only hooks and starts updateTimer; at the 1000 ms interval set in InitializeComponent,
		/// each tick calls the viewer's animation step.
		/// </summary>
		private void SetAuthoredByNHC_LabelTextFont()
		{
			updateTimer.Tick += new EventHandler(updateTimer_Tick);
			updateTimer.Enabled = true;
		}

		private void updateTimer_Tick(object sender, EventArgs e)
        {
			this.__textControl.callanimationtimer();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Managed components, including the timer created with this container, are released
			// only on explicit disposal and not from the finalizer path.
			if( disposing == true )
			{
				if( components == null == false )
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

        /// <summary>
        /// Equal minimum and maximum widths fix the width at 656, while the height of 0 leaves it
        /// unbounded, so AutoSize can grow the height to fit the viewer, whose AutoHeight is on.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();

			this.__textControl = new NoteViewer();

			this.updateTimer = new System.Windows.Forms.Timer(this.components);

			this.SuspendLayout();

			this.__textControl.AutoHeight = true;
			this.__textControl.Icon = NoteViewer.IconType.Book;
			this.__textControl.Location = new System.Drawing.Point(0, 0);
			this.__textControl.Size = new System.Drawing.Size(656, 99);
			this.__textControl.TabIndex = 4;

			this.updateTimer.Interval = 1000;

			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.AutoSize = true;
			this.AutoSizeMode = AutoSizeMode.GrowAndShrink;
			this.Controls.Add(this.__textControl);
			this.MaximumSize = new System.Drawing.Size(656, 0);
			this.MinimumSize = new System.Drawing.Size(656, 0);
			this.Size = new System.Drawing.Size(656, 102);
			this.ResumeLayout(false);
		}
    }
}
