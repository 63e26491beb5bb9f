/*
 * Shows localized message boxes and looks up translated strings for the application. Message text
 * starts in the Messages helpers, can pass through Translate, and then goes to MessageDispatcher.
 * MessageDispatcher either sends a terminal-services message to the active console session or
 * shows an ordinary WinForms message box. Translate and HasResource read a file-based
 * ResourceManager, which Localization loads on first use and queries with the culture chosen by
 * SetLanguage or the Language property. Window captions come from AppTitle, whose text is decoded
 * from a byte table once and then cached.
 */
using System;
using System.Globalization;
using System.IO;
using System.Windows.Forms;

namespace TALVALIX
{

    public static class Translation
    {
        /// <summary>
        /// Every helper routes through MessageDispatcher.SendToConsoleSession. Warning and error
        /// captions are prefixed with the translated TEXT_WARNING_UPPER or TEXT_ERROR_UPPER
        /// resource and " - ".
        /// </summary>
        public static class Messages
        {
            /// <summary>
            /// Selects whether the text is passed through Translate as a resource key or shown
            /// exactly as given.
            /// </summary>
            public enum TextMode
            {
                ResourceKey,
                Literal
            };

            /// <summary>
            /// Always shows an OK button with the information icon, and the dialog result is
            /// discarded.
            /// </summary>
            public static void ShowInfo( string text, TextMode mode )
            {
                if (mode == TextMode.Literal)
                    MessageDispatcher.SendToConsoleSession(text, AppTitle.Text, ButtonSet.Ok, MessageIcon.Information, DefaultButton.Button1);
                else
                    MessageDispatcher.SendToConsoleSession(Translate(text), AppTitle.Text, ButtonSet.Ok, MessageIcon.Information, DefaultButton.Button1);
            }

            /// <summary>
            /// Same as the five-argument overload with the icon fixed to Information; the returned
            /// result tells which button was pressed.
            /// </summary>
            public static DialogResult2 ShowInfo( string text, TextMode mode, ButtonSet buttons, DefaultButton defaultButton )
            {
                return ShowInfo(text, mode, buttons, MessageIcon.Information, defaultButton);
            }

            public static DialogResult2 ShowInfo( string text, TextMode mode, ButtonSet buttons, MessageIcon icon, DefaultButton defaultButton )
            {
                if (mode == TextMode.Literal)
                    return MessageDispatcher.SendToConsoleSession(text, AppTitle.Text, buttons, icon, defaultButton);
                else
                    return MessageDispatcher.SendToConsoleSession(Translate(text), AppTitle.Text, buttons, icon, defaultButton);
            }

            /// <summary>
            /// In ResourceKey mode both the body and the caption need resources, so a missing key
            /// shows the "{ ERROR: ... not found! }" text instead of failing.
            /// </summary>
            public static void ShowWarning( string text, TextMode mode )
            {
                if (mode == TextMode.Literal)
                    MessageDispatcher.SendToConsoleSession(text, Translate("TEXT_WARNING_UPPER") + " - " + AppTitle.Text, ButtonSet.Ok, MessageIcon.Warning, DefaultButton.Button1);
                else
                    MessageDispatcher.SendToConsoleSession(Translate(text), Translate("TEXT_WARNING_UPPER") + " - " + AppTitle.Text, ButtonSet.Ok, MessageIcon.Warning, DefaultButton.Button1);
            }

            public static DialogResult2 ShowWarning( string text, TextMode mode, ButtonSet buttons, DefaultButton defaultButton )
            {
                if (mode == TextMode.Literal)
                    return MessageDispatcher.SendToConsoleSession(text, Translate("TEXT_WARNING_UPPER") + " - " + AppTitle.Text, buttons, MessageIcon.Warning, defaultButton);
                else
                    return MessageDispatcher.SendToConsoleSession(Translate(text), Translate("TEXT_WARNING_UPPER") + " - " + AppTitle.Text, buttons, MessageIcon.Warning, defaultButton);
            }

            /// <summary>
            /// Uses the Stop icon, which has the same value as Error and Hand.
            /// </summary>
            public static void ShowError( string text, TextMode mode )
            {
                if (mode == TextMode.Literal)
                    MessageDispatcher.SendToConsoleSession(text, Translate("TEXT_ERROR_UPPER") + " - " + AppTitle.Text, ButtonSet.Ok, MessageIcon.Stop, DefaultButton.Button1);
                else
                    MessageDispatcher.SendToConsoleSession(Translate(text), Translate("TEXT_ERROR_UPPER") + " - " + AppTitle.Text, ButtonSet.Ok, MessageIcon.Stop, DefaultButton.Button1);
            }
        }

        /// <summary>
        /// Callers pass this file's own enums, whose numbers match both the WinForms enums and the
        /// raw Win32 style flags, so they can be cast or OR-ed directly.
        /// </summary>
        private static class MessageDispatcher
        {
            /// <summary>
            /// Thin wrappers that cast the enums to their WinForms counterparts and cast the
            /// WinForms DialogResult back to DialogResult2; the casts rely on the numeric values
            /// matching.
            /// </summary>
            private class MessageBoxInvoker
            {
                public static DialogResult2 ShowMessageBox( string text )
                {
                    return (DialogResult2)MessageBox.Show(text);
                }

                public static DialogResult2 ShowMessageBox( string text, string caption )
                {
                    return (DialogResult2)MessageBox.Show(text, caption);
                }

                public static DialogResult2 ShowMessageBox( string text, string caption, ButtonSet buttons )
                {
                    return (DialogResult2)MessageBox.Show(text, caption, (MessageBoxButtons)buttons);
                }

                public static DialogResult2 ShowMessageBox( string text, string caption, ButtonSet buttons, MessageIcon icon )
                {
                    return (DialogResult2)MessageBox.Show(text, caption, (MessageBoxButtons)buttons, (MessageBoxIcon)icon);
                }

                public static DialogResult2 ShowMessageBox( string text, string caption, ButtonSet buttons, MessageIcon icon, DefaultButton defaultButton )
                {
                    return (DialogResult2)MessageBox.Show(text, caption, (MessageBoxButtons)buttons, (MessageBoxIcon)icon, (MessageBoxDefaultButton)defaultButton);
                }

                public static DialogResult2 ShowMessageBox( string text, string caption, ButtonSet buttons, MessageIcon icon, DefaultButton defaultButton, MessageBoxOptions options )
                {
                    return (DialogResult2)MessageBox.Show(text, caption, (MessageBoxButtons)buttons, (MessageBoxIcon)icon, (MessageBoxDefaultButton)defaultButton, (System.Windows.Forms.MessageBoxOptions)options);
                }
            }

            /// <summary>
            /// Decides where the box can be seen. When the current process runs in a session other
            /// than the active console session, it cannot show a window there directly.
            /// </summary>
            public static DialogResult2 SendToConsoleSession( string text, string caption, ButtonSet buttons, MessageIcon icon, DefaultButton defaultButton )
            {
                // Despite its name, this variable holds the session of the main process, which is
                // compared against the console session below.
                int WTSGetActiveConsoleSessionId = AppLauncher.MainProcess.SessionId;

                int nSessionId = NativeMethods.Kernel32.WTSGetActiveConsoleSessionId();

                if (WTSGetActiveConsoleSessionId != nSessionId)
                {
                    // Win32 style flags combine by bitwise OR; for example YesNo (4) | Warning
                    // (48) | Button2 (256) gives 308.
                    int style = (int)buttons | (int)icon | (int)defaultButton;

                    int pResponse = 0;
                    // Lengths are the character count times two, the byte size of the UTF-16
                    // strings. A timeout of 0 with wait set to true blocks until the user answers,
                    // and pResponse receives the button id, which maps onto DialogResult2.
                    bool is_sucessful = NativeMethods.WtsMessaging.WTSSendMessage(System.IntPtr.Zero, nSessionId, caption, caption.Length * 2, text, text.Length * 2, style, 0, out pResponse, true);

                    if (is_sucessful)
                        return (DialogResult2)pResponse;

                    // If sending to the console session fails, a service-notification box is tried
                    // instead, which Windows shows on the active desktop even from a
                    // non-interactive process.
                    return MessageBoxInvoker.ShowMessageBox(text, caption, buttons, icon, defaultButton, MessageBoxOptions.ServiceNotification);
                }

                DialogResult2 result;

                // In the same session a normal message box is shown; if that throws, the retry
                // with DefaultDesktopOnly shows it on the default desktop instead.
                try
                {
                    result = MessageBoxInvoker.ShowMessageBox(text, caption, buttons, icon, defaultButton);
                }
                catch
                {
                    result = MessageBoxInvoker.ShowMessageBox(text, caption, buttons, icon, defaultButton, MessageBoxOptions.DefaultDesktopOnly);
                }

                return result;
            }
        }

        /// <summary>
        /// Ordinal values 0 to 5 match MessageBoxButtons and the Win32 button flags.
        /// </summary>
        public enum ButtonSet
        {
            Ok,
            OkCancel,
            AbortRetryIgnore,
            YesNoCancel,
            YesNo,
            RetryCancel
        }

        /// <summary>
        /// Several names share a value. Stop, Error and Hand produce the same icon, as do
        /// Information and Asterisk, and Warning and Exclamation.
        /// </summary>
        public enum MessageIcon
        {
            Information = 64,
            Stop = 16,
            Warning = 48,
            Error = 16,
            Asterisk = 64,
            NoIcon = 0,
            Question = 32,
            Hand = 16,
            Exclamation = 48
        }

        /// <summary>
        /// Values match the WinForms MessageBoxOptions flags, so the cast in MessageBoxInvoker
        /// keeps their meaning.
        /// </summary>
        [System.Flags]
        public enum MessageBoxOptions
        {
            DefaultDesktopOnly = 131072,
            RightAlign = 524288,
            RtlReading = 1048576,
            ServiceNotification = 2097152
        }

        /// <summary>
        /// Values 0, 256 and 512 are the Win32 default-button flags and match
        /// MessageBoxDefaultButton.
        /// </summary>
        public enum DefaultButton
        {
            Button1 = 0,
            Button2 = 256,
            Button3 = 512
        }

        /// <summary>
        /// Numbered 0 to 7 to line up with WinForms DialogResult and with the button ids returned
        /// by WTSSendMessage.
        /// </summary>
        public enum DialogResult2
        {
            None = 0,
            OK,
            Cancel,
            Abort,
            Retry,
            Ignore,
            Yes,
            No
        }

        /// <summary>
        /// Text reaches the caller through two delegate chains. byteProvider wraps byteSource,
        /// which returns the stored byte table, and textDecoder wraps decoder, which calls
        /// Protection.Strings.Decoder.Decode.
        /// </summary>
        public class AppTitle
        {
            private static byte[] GetEncodedText()
            {
                return encodedText;
            }

            static readonly byte[] encodedText = new byte[] {22, 22, 102, 20, 62, 80, 131, 37, 66, 66, 106, 30, 91, 252, 84,
                32, 167, 8, 151, 207, 14, 14, 40, 90, 38, 38, 46, 46, 52, 81, 88, 88, 128, 128, 178, 199,
                60, 83, 110, 15, 74, 74, 78, 44, 106, 122, 0, 97, 8, 40, 98, 130, 42, 42, 116, 116, 77,
                61, 68, 32, 4, 4, 10, 10, 163, 80, 24, 80, 114, 114, 111, 213, 177, 202, 122, 31, 82,
                61, 108, 108, 20, 123, 124, 124, 28, 28, 86, 30, 96, 12, 122, 45, 158, 208, 76, 76, 96, 96,
                68, 25, 48, 48, 58, 58, 54, 22, 126, 126, 94, 49, 2, 2, 102, 188, 26, 109, 120, 59, 80,
                80, 36, 36, 104, 104, 100, 15, 32, 82, 30, 113, 118, 56, 77, 189, 70, 35, 200, 16, 110,
                181, 187, 225, 202, 116, 152, 5, 161, 183, 134, 18, 115};

            private delegate byte[] ByteSource();

            static ByteSource byteSource = new ByteSource(GetEncodedText);
            static ByteProvider byteProvider = new ByteProvider(byteSource);

            private delegate byte[] ByteProvider();

            private delegate string Decoder(byte[] b);

            static Decoder decoder = new Decoder(Protection.Strings.Decoder.Decode);

            private delegate string TextDecoder(byte[] b);

            static TextDecoder textDecoder = new TextDecoder(decoder);

            static string DecodedText
            {
                get
                {
                    return textDecoder(byteProvider());
                }
            }

            static string cachedText = null;

            /// <summary>
            /// Decodes on first read and reuses the result afterwards. A null cachedText means no
            /// decode has been stored yet, so a decode that returned null would be repeated on
            /// every read.
            /// </summary>
            public static string Text
            {
                get
                {
                    if (cachedText == null)
                        cachedText = DecodedText;

                    return cachedText;
                }
            }
        }

        /// <summary>
        /// Only a null key yields defaultText. A non-null key that is missing still produces
        /// Translate's error text, and an absent resource file yields an empty string.
        /// </summary>
        public static string Translate(string key, string defaultText)
        {
            if (key == null)
                return defaultText;

            return Translate(key);
        }

        public static class Localization
        {
            /// <summary>
            /// Loads resources from a "lang" folder under AppLauncher.ProcessLabel with base name
            /// "lang", so the neutral file is lang.resources and culture-specific files sit beside
            /// it.
            /// </summary>
            static System.Resources.ResourceManager LoadResourceManager()
            {
                System.Resources.ResourceManager manager = null;

                try
                {
                    // A missing neutral file is turned into an exception so that it reaches the
                    // same error box as a load failure, and null is returned.
                    if (!File.Exists(Path.Combine(Path.Combine(AppLauncher.ProcessLabel, "lang"), "lang.resources")))
                        throw new Exception();

                    manager = System.Resources.ResourceManager.CreateFileBasedResourceManager("lang", Path.Combine(AppLauncher.ProcessLabel, "lang"), null);
                    // Loading the invariant set here, with createIfNotExists and tryParents, makes
                    // an unreadable file fail now rather than on the first lookup. If this call
                    // throws, the error box is shown, but the manager created on the line above is
                    // still returned.
                    manager.GetResourceSet(CultureInfo.InvariantCulture, true, true);
                }
                catch
                {
                    MessageDispatcher.SendToConsoleSession("Indispensable resource file \"lang\\lang.resources\" not valid or not found!",
                        "ERROR - Notebook Hardware Control", ButtonSet.Ok, MessageIcon.Stop, DefaultButton.Button1);
                }

                return manager;
            }

            private static System.Resources.ResourceManager resourceManager = null;
            internal static CultureInfo culture = CultureInfo.InstalledUICulture;
            private static bool isLoaded = false;
            private static readonly string[] separators = new string[] { "-" };

            /// <summary>
            /// Loads at most once. isLoaded is set even when loading returned null, so a failed
            /// load is neither retried nor reported again, and Translate then returns empty
            /// strings.
            /// </summary>
            public static System.Resources.ResourceManager Resources
            {
                get
                {
                    if (!isLoaded)
                    {
                        resourceManager = LoadResourceManager();
                        isLoaded = true;
                    }

                    return resourceManager;
                }
            }

            public static CultureInfo Culture
            {
                get
                {
                    return culture;
                }
            }

            /// <summary>
            /// Returns true when the culture was changed. On failure the exception message is shown
            /// literally in an error box and the previous culture stays in place; a null argument
            /// also ends up there.
            /// </summary>
            public static bool SetLanguage(string language)
            {
                bool isLanguageChanged;

                try
                {
                    // "en" in any letter case maps to the invariant culture, so English text comes
                    // from the neutral lang.resources. Any other name, such as "de-DE", must be a
                    // culture name known to .NET.
                    if (language.Length == 2 && language.ToLowerInvariant() == "en")
                        culture = CultureInfo.InvariantCulture;
                    else
                        culture = System.Globalization.CultureInfo.GetCultureInfo(language);

                    isLanguageChanged = true;
                }
                catch (Exception ex)
                {
                    Messages.ShowError(ex.Message, Messages.TextMode.Literal);

                    isLanguageChanged = false;
                }

                return isLanguageChanged;
            }

            /// <summary>
            /// Reports "en" for the invariant culture and otherwise the lower-cased IETF tag of the
            /// current culture, for example "de-de".
            /// </summary>
            public static string GetLanguage()
            {
                if (culture == System.Globalization.CultureInfo.InvariantCulture)
                    return "en";

                return GetCultureTag();
            }

            public static string GetCultureTag()
            {
                return culture.IetfLanguageTag.ToLowerInvariant();
            }

            public static string GetCultureTag(System.Globalization.CultureInfo cultureInfo)
            {
                return cultureInfo.IetfLanguageTag.ToLowerInvariant();
            }

            /// <summary>
            /// Splits the current tag: "de" gives language "de" and locale null, while "pt-br"
            /// gives locale "pt-br" and language "pt".
            /// </summary>
            public static void GetLanguageParts( ref string language, ref string locale ) // implements a littly bit more detail about locale string
            {
                string ui_l = GetCultureTag();

                if (ui_l.Length <= 2)
                {
                    language = ui_l;
                    locale = null;
                }
                else
                {
                    // RemoveEmptyEntries skips empty parts. A three-letter tag without a dash,
                    // such as "haw", yields "haw" for both language and locale.
                    string[] ui_lparts = ui_l.Split(separators, StringSplitOptions.RemoveEmptyEntries);

                    locale = ui_l;
                    language = ui_lparts[0];
                }
            }
        }

        public const string NewLine = "\r\n";
        public const string CrLf = "\r\n";
        public const string Lf = "\n";
        public const string Cr = "\r";
        public const char LfChar = '\n';

        /// <summary>
        /// The getter and setter use different forms: the getter returns "en" for the invariant
        /// culture, while the setter compares against the raw lower-cased tag.
        /// </summary>
        public static string Language
        {
            get
            {
                return Localization.GetLanguage();
            }
            set
            {
                // For example, with culture de-DE, setting "de-de" does nothing, while setting
                // "fr" calls SetLanguage, which may show an error box and leave the culture
                // unchanged.
                if (value != Localization.GetCultureTag())
                    Localization.SetLanguage(value);
            }
        }

        /// <summary>
        /// Lookup goes through Localization.Resources, so the first call triggers loading the
        /// resource file. ResourceManager falls back from the given culture to its parent cultures
        /// and then to the neutral set.
        /// </summary>
        public static string Translate(string key)
        {
            if (key == null)
                return null;

            if (Localization.Resources == null)
                return "";

            string text = Localization.Resources.GetString(key, Localization.Culture);

            // A missing key returns visible placeholder text naming the key rather than null, so
            // callers always get something they can display.
            if (text == null)
                return "{ ERROR: Resource \"lang." + key + "\" not found! }";

            return text;
        }

        /// <summary>
        /// Runs the same checks as Translate but reports absence as false instead of returning
        /// placeholder text, so callers can test a key before translating it.
        /// </summary>
        public static bool HasResource(string key)
        {
            if (key == null)
                return false;

            if (Localization.Resources == null)
                return false;

            string text = Localization.Resources.GetString(key, Localization.Culture);

            if (text == null)
                return false;

            return true;
        }
    }
}
