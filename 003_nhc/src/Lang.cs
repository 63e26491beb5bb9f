/*
 * Looks up localized text and shows message dialogs for the program. Text comes from a file-based
 * resource set in the program's "lang" folder, which is loaded lazily once and read in the culture
 * chosen by SetLanguage; until then the culture is the installed UI culture. Messages either
 * resolves a resource key through GetText or keeps literal text, builds a caption from
 * ProductInfo.Title, and passes both to SessionDialog. SessionDialog shows a message box when the
 * process runs in the active console session, and otherwise sends a Terminal Services message to
 * that session. The dialog enums use the WinForms and Win32 values, so they cast directly to the
 * library types.
 */
namespace SOLVAVIA
{
	using System;
	using System.Resources;
	using System.IO;
	using System.Globalization;
	using System.Windows.Forms;
	using static Native.WtsApi;
	using static Native.Kernel32;

	public static class Lang
	{

		public const string NewLine = "\r\n";

		public const string CrLf = "\r\n";

		public const string Lf = "\n";

		public const string Cr = "\r";

		public const char LfChar = '\n';

		/// <summary>
		/// The fallback is used only for a null key. A non-null key that is missing from the
		/// resources still gets the error marker from GetText(key).
		/// </summary>
		public static
		string
		GetText (string key, string fallback) {
			if (key == null)
			return fallback;
			else return GetText (key);
		}

		public static
		string
		GetText (string key) {
			// A null key gives null, not the error marker.
			if (key == null)
			return null;

			// If the resource file could not be loaded, every lookup returns an empty string, so a
			// non-null key never yields null here.
			if (LanguageSettings.LanguageResources == null)
			return "";

			string s = LanguageSettings.LanguageResources.GetString (key, LanguageSettings.CurrentCulture);

			// A missing key shows up in the UI as a marker that names the key. Call HasText to
			// test whether a key exists without producing that marker.
			return  s != null  ?  s
					:  "{ ERROR: Resource \"lang." + key + "\" not found! }";
		}

		public static
		bool
		HasText (string key) {
			if (key == null)
			return false;

			if (LanguageSettings.LanguageResources == null)
			return false;

			if (LanguageSettings.LanguageResources.GetString (key, LanguageSettings.CurrentCulture) != null)
			return true;
			else return false;
		}

		/// <summary>
		/// The getter reports "en" for the invariant culture. The setter skips SetLanguage only
		/// when the value equals the lower-case current tag: "de-de" while German (Germany) is
		/// active does nothing, but "de-DE" differs in case and sets the same culture again.
		/// </summary>
		public static string Language
		{
			get { return LanguageSettings.GetLanguage (); }
			set { if (value != LanguageSettings.GetCultureTag ()) LanguageSettings.SetLanguage (value); }
		}


		public static class LanguageSettings
		{
			/// <summary>
			/// Derived from the current tag. "de-de" gives language "de" and locale "de-de". "fr"
			/// gives "fr" and null. The invariant culture's empty tag gives null for both.
			/// </summary>
			public static void SplitCultureTag (
												ref	string language,
												ref	string locale  )
			{
				string tag = GetCultureTag ();

				if (tag == null || tag.Length == 0) {
					language = null;
					locale = null;
					return;
				}

				// Only tags longer than two characters are split, at "-"; the first part is the
				// language and the whole tag is the locale.
				if (tag.Length > 2) {
					string mainLanguage = tag.Split (
							tagSeparators,
							StringSplitOptions.RemoveEmptyEntries
						) [0];
						language = mainLanguage;
						locale = tag;
					return;
				}

				language = tag;
				locale = null;
			}


			/// <summary>
			/// Any casing of "en" selects the invariant culture, so English texts come from
			/// lang.resources itself. Other tags go through GetCultureInfo. Any exception,
			/// including the one from a null tag, is shown as a literal error and returns false,
			/// and the culture stays as it was.
			/// </summary>
			public static bool SetLanguage (string tag)
			{
				try {
					if (tag.Length == 2
						&& tag.ToLowerInvariant () == "en"
					) { culture = CultureInfo.InvariantCulture; }
					else culture = CultureInfo.GetCultureInfo (tag);

					return true;
			}
				catch (Exception thrownException) {
					Messages.ShowError (thrownException.Message, Messages.TextKind.Literal);
					return false;
				}
			}

			private static
			ResourceManager resourceManager = null;
			/// <summary>
			/// The flag is set even when loading returned null. A failed load is therefore not
			/// retried, and its error dialog appears at most once.
			/// </summary>
			public static ResourceManager LanguageResources
			{

				get {
					if (resourceManagerLoaded) return resourceManager;

					resourceManager = LoadResourceManager ();
					resourceManagerLoaded = true;

					return resourceManager;
			}
			}

			/// <summary>
			/// This is internal, so code in the same assembly can change the culture without going
			/// through SetLanguage.
			/// </summary>
			internal static CultureInfo culture = CultureInfo.InstalledUICulture;

			static bool resourceManagerLoaded = false;

			public static CultureInfo CurrentCulture
			{ get { return culture; } }

			private static readonly string[] tagSeparators = new string [] { "-" };

			/// <summary>
			/// Lower-cases the IETF tag, so "en-US" becomes "en-us"; the invariant culture gives
			/// "".
			/// </summary>
			public static string GetCultureTag () => culture.IetfLanguageTag.ToLowerInvariant ();

			public static
			string GetCultureTag (CultureInfo cultureInfo) => cultureInfo.IetfLanguageTag.ToLowerInvariant ();

			public static
			string GetLanguage () {
				if (culture == CultureInfo.InvariantCulture) return "en";

				return GetCultureTag ();
			}

			private static ResourceManager LoadResourceManager ()
			{
				ResourceManager r_mng = null;

				try {

					// A missing file throws here to reach the shared error handling in the catch
					// block.
					if (File.Exists (Path.Combine (Program.ProgramDirectory, "lang", "lang.resources"))) {
						r_mng = ResourceManager.CreateFileBasedResourceManager (
											"lang",
											Path.Combine (Program.ProgramDirectory, "lang"),
											null
										);

						// Reads the neutral set now, so an unreadable file fails inside this try
						// rather than at the first lookup.
						r_mng.GetResourceSet (CultureInfo.InvariantCulture, true, true);
					}  else { throw new Exception (); }
				}
				catch {

					// Uses SessionDialog with a literal caption. Messages would call GetText for
					// its caption, which re-enters LanguageResources before resourceManagerLoaded
					// is set and so calls this loader again.
					SessionDialog.SendSessionMessage (

					"Indispensable resource file \"lang\\lang.resources\" not valid or not found!",

					"ERROR - Notebook Hardware Control",

					DialogButtons.OK,
					DialogIcon.Error, DefaultButton.Button1
				);
				}

				return r_mng;
		}
		}


			/// <summary>
			/// TextKind decides whether the text is a resource key passed through GetText or is
			/// shown as given. Warning and error captions read "&lt;localized TEXT_WARNING_UPPER or
			/// TEXT_ERROR_UPPER&gt; - &lt;Title&gt;".
			/// </summary>
			public
		static
		class
		Messages
		{
			public
		enum
		TextKind
		{
			   ResourceKey = 0,
			   Literal = 1
		}

			/// <summary>
			/// Shows an OK dialog and discards the answer.
			/// </summary>
			public static
			void
			ShowInfo (
			string text,
			TextKind      kind  )
			{
				if (kind == TextKind.Literal)
				{SessionDialog.SendSessionMessage (text, ProductInfo.Title, DialogButtons.OK, DialogIcon.Information, DefaultButton.Button1); return;}

				SessionDialog.SendSessionMessage (GetText (text), ProductInfo.Title, DialogButtons.OK, DialogIcon.Information, DefaultButton.Button1);
			}


			/// <summary>
			/// Same as the full overload below, with the information icon fixed.
			/// </summary>
			public static
			DialogChoice
			ShowInfo (
			string text,
			TextKind      kind,
			DialogButtons      buttons,
			DefaultButton      defaultButton )
			=> ShowInfo (text, kind, buttons, DialogIcon.Information, defaultButton);


			public static
			DialogChoice
			ShowInfo (
			string text,
			TextKind      kind,
			DialogButtons      buttons,
			DialogIcon      icon,
			DefaultButton      defaultButton )
			{
				if (kind == TextKind.Literal)
				return SessionDialog.SendSessionMessage (text, ProductInfo.Title, buttons, icon, defaultButton);

				else return SessionDialog.SendSessionMessage (GetText (text), ProductInfo.Title, buttons, icon, defaultButton);
			}


			public static
			void
			ShowWarning (
			string text,
			TextKind      kind  )
			{
				if (kind == TextKind.Literal)
				{SessionDialog.SendSessionMessage (text, GetText ("TEXT_WARNING_UPPER") + " - " + ProductInfo.Title,
						DialogButtons.OK, DialogIcon.Warning, DefaultButton.Button1);
				return;}

				SessionDialog.SendSessionMessage (GetText (text), GetText ("TEXT_WARNING_UPPER") + " - " + ProductInfo.Title,
						DialogButtons.OK, DialogIcon.Warning, DefaultButton.Button1);
			}

			/// <summary>
			/// Returns the button the user chose, as a DialogChoice.
			/// </summary>
			public static
			DialogChoice
			ShowWarning (
			string text,
			TextKind      kind,
			DialogButtons      buttons,
			DefaultButton      defaultButton )
			{
				if (kind == TextKind.Literal)
				return SessionDialog.SendSessionMessage (text, GetText ("TEXT_WARNING_UPPER") + " - " + ProductInfo.Title,
						buttons, DialogIcon.Warning, defaultButton);

				else return SessionDialog.SendSessionMessage (GetText (text), GetText ("TEXT_WARNING_UPPER") + " - " + ProductInfo.Title,
						buttons, DialogIcon.Warning, defaultButton);
			}


			public static
			void
			ShowError (
			string text,
			TextKind      kind  )
			{
				// The branch order is the reverse of ShowWarning's, but the result is the same:
				// only non-literal text goes through GetText.
				if (kind != TextKind.Literal)
				{SessionDialog.SendSessionMessage (GetText (text), GetText ("TEXT_ERROR_UPPER") + " - " + ProductInfo.Title,
						DialogButtons.OK, DialogIcon.Error, DefaultButton.Button1);
				return;}

				SessionDialog.SendSessionMessage (text, GetText ("TEXT_ERROR_UPPER") + " - " + ProductInfo.Title,
						DialogButtons.OK, DialogIcon.Error, DefaultButton.Button1);
			}
		}

    /// <summary>
    /// Title is produced on first read by passing the byte table unchanged through the delegate
    /// chain to TALVALIX.Protection.Strings.Decoder.Decode. The result is then cached.
    /// </summary>
    public class ProductInfo
    {
		private static byte[] GetEncodedTitle () => encodedTitle;

		private static string DecodedTitle {
			get {
				return titleDecoder (bytesProvider ());
			}
		}

		/// <summary>
		/// Caching depends on a non-null result; a null from the decoder is decoded again on every
		/// read.
		/// </summary>
		public static string Title { get { if (cachedTitle == null) { cachedTitle = DecodedTitle; } return cachedTitle; } }

		static readonly byte[] encodedTitle = new byte []
		{
			22, 22, 102, 20, 62, 80, 131, 37, 66, 66,
			106, 30, 91, 252, 84, 32, 167, 8, 151,
			207, 14, 14, 40, 90, 38, 38, 46, 46, 52,
			81, 88, 88, 128, 128, 178, 199, 60, 83,
			110, 15, 74, 74, 78, 44, 106, 122, 0,
			97, 8, 40, 98, 130, 42, 42, 116, 116,
			77, 61, 68, 32, 4, 4, 10, 10, 163,
			80, 24, 80, 114, 114, 111, 213, 177,
			202, 122, 31, 82, 61, 108, 108, 20,
			123, 124, 124, 28, 28, 86, 30, 96,
			12, 122, 45, 158, 208, 76, 76, 96, 96,
			68, 25, 48, 48, 58, 58, 54, 22, 126,
			126, 94, 49, 2, 2, 102, 188, 26, 109,
			120, 59, 80, 80, 36, 36, 104, 104,
			100, 15, 32, 82, 30, 113, 118, 56, 77,
			189, 70, 35, 200, 16, 110, 181, 187,
			225, 202, 116, 152, 5, 161, 183, 134,
			18, 115
		};

		/// <summary>
		/// Each delegate wraps the next: bytesProvider calls bytesSource, which returns
		/// encodedTitle, and titleDecoder calls decoder.
		/// </summary>
		private static ByteSource bytesSource = new ByteSource (GetEncodedTitle);
		private static ByteProvider bytesProvider = new ByteProvider (bytesSource.Invoke);
		private static ByteDecoder decoder = new ByteDecoder (TALVALIX.Protection.Strings.Decoder.Decode);
		private static TextDecoder titleDecoder = new TextDecoder (decoder.Invoke);
		private static string cachedTitle = null;

		private delegate byte[] ByteSource ();
		private delegate byte[] ByteProvider ();
		private delegate string ByteDecoder (byte [] b);
		private delegate string TextDecoder (byte [] b);
	}

		/// <summary>
		/// Routes a dialog to whichever session can show it, and returns the user's choice.
		/// </summary>
		private static class SessionDialog
		{
			public static DialogChoice SendSessionMessage (string text, string caption, DialogButtons buttons, DialogIcon icon, DefaultButton defaultButton)
			{
				int processSession = Program.CurrentProcess.SessionId;
				int consoleSession = WTSGetActiveConsoleSessionId ();

				// A normal message box works only in the process's own interactive session. If it
				// throws, the call is retried on the default desktop.
				if (processSession == consoleSession) {
					try {
						return MessageBoxWrapper.ShowMessageBox (text, caption, buttons, icon, defaultButton);
					}
					catch {
						return MessageBoxWrapper.ShowMessageBox (text, caption, buttons, icon, defaultButton, DialogOptions.DefaultDesktopOnly);
					}
				}

				// Combines the Win32 message box style bits. For example, YesNo 4 | Question 32 |
				// Button2 256 gives 292.
				int style = (int) buttons | (int) icon | (int) defaultButton;
				int response = 0;

				// WTSSendMessage takes string lengths in bytes, two per UTF-16 character. A
				// timeout of 0 with bWait true waits until the user answers, and response receives
				// the button id.
				bool sent = WTSSendMessage (IntPtr.Zero, consoleSession, caption, caption.Length * 2, text, text.Length * 2, style, 0, out response, true);

				// If sending fails, falls back to a service-notification message box.
				if (!sent)
				return MessageBoxWrapper.ShowMessageBox (text, caption, buttons, icon, defaultButton, DialogOptions.ServiceNotification);

				// The Win32 button ids (IDOK = 1 to IDNO = 7) match DialogChoice values.
				return (DialogChoice) response;
			}

			/// <summary>
			/// Each overload casts the local enums to the matching WinForms enums, whose numeric
			/// values are identical.
			/// </summary>
			private class MessageBoxWrapper
			{
				public static DialogChoice ShowMessageBox (string text)
					=> (DialogChoice) MessageBox.Show (text);

				public static DialogChoice ShowMessageBox (string text, string caption)
					=> (DialogChoice) MessageBox.Show (text, caption);

				public static DialogChoice ShowMessageBox (string text, string caption, DialogButtons buttons)
					=> (DialogChoice) MessageBox.Show (text, caption, (MessageBoxButtons) buttons);

				public static DialogChoice ShowMessageBox (string text, string caption, DialogButtons buttons, DialogIcon icon)
					=> (DialogChoice) MessageBox.Show (text, caption, (MessageBoxButtons) buttons, (MessageBoxIcon) icon);

				public static DialogChoice ShowMessageBox (string text, string caption, DialogButtons buttons, DialogIcon icon, DefaultButton defaultButton)
					=> (DialogChoice) MessageBox.Show (text, caption, (MessageBoxButtons) buttons, (MessageBoxIcon) icon,
						(MessageBoxDefaultButton) defaultButton);

				public static DialogChoice ShowMessageBox (string text, string caption, DialogButtons buttons, DialogIcon icon, DefaultButton defaultButton, DialogOptions options)
					=> (DialogChoice) MessageBox.Show (text, caption, (MessageBoxButtons) buttons, (MessageBoxIcon) icon,
						(MessageBoxDefaultButton) defaultButton, (MessageBoxOptions) options);
			}
		}

		public
		enum
		DialogButtons
		{
			OK = 0,
			OkCancel = 1,
			AbortRetryIgnore = 2,
			YesNoCancel = 3,
			YesNo = 4,
			RetryCancel = 5
		}

		/// <summary>
		/// Several names share a value, as in MessageBoxIcon: Error, Hand and Stop are 16; Warning
		/// and Exclamation are 48; Information and Asterisk are 64.
		/// </summary>
		public
		enum
		DialogIcon
		{
			Information = 64,
			Error = 16,
			Warning = 48,
			Hand = 16,
			Asterisk = 64,
			None = 0,
			Question = 32,
			Stop = 16,
			Exclamation = 48
		}

		/// <summary>
		/// These are style bits, ORed into the Win32 style in SendSessionMessage.
		/// </summary>
		public
		enum
		DefaultButton
		{
			Button1 = 0,
			Button2 = 256,
			Button3 = 512
		}

		public
		enum
		DialogChoice
		{
			None = 0,
			OK = 1,
			Cancel = 2,
			Abort = 3,
			Retry = 4,
			Ignore = 5,
			Yes = 6,
			No = 7
		}

		/// <summary>
		/// These have the same values as MessageBoxOptions. SessionDialog uses DefaultDesktopOnly
		/// and ServiceNotification as fallbacks.
		/// </summary>
		[Flags]
		public
		enum
		DialogOptions
		{
			DefaultDesktopOnly = 131072,
			RightAlign = 524288,
			RtlReading = 1048576,
			ServiceNotification = 2097152
		}
	}
}
