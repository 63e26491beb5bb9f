/*
 * Finds *.resources files in the lang folder under AppLauncher.ProcessLabel and builds two
 * parallel arrays for a language picker: native display names and the culture names taken from the
 * file names. An English entry goes first unless its culture lookup throws. The method also
 * chooses which entry should be selected for the current culture. ModifyNHCComboToolsLanguage then
 * passes the chosen culture name to the translation layer and to both backend connections.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace TALVALIX;

public class talvaLix
{
    private static readonly char[] FILENAME_SPLIT_CHARS = new char[] { '.' };

    /// <summary>
    /// Returns false and leaves all three ref values untouched when no files are found. Both arrays
    /// are replaced together, and only when at least one entry was collected. Any unexpected
    /// exception is shown as an error, and the method returns false.
    /// </summary>
    public static bool
        LoadAllLanguageFiles(ref string[] LanguageCultureNames, ref string[] LanguageFileNames, ref int SelectedIndex)
    {
        var result = false;

        try
        {
            var languageDir = Path.Combine(AppLauncher.ProcessLabel, "lang");
            var files = Directory.GetFiles(languageDir, "*.resources", SearchOption.TopDirectoryOnly);
            if (files == null || files.Length == 0)
            {
                return false;
            }

            var currentLanguage = Translation.Localization.GetCultureTag();
            // Index 0 is the default, which is the English entry whenever it was added.
            SelectedIndex = 0;

            var LanguageItems = new List<string>(0);
            var InternalLanguageItems = new List<string>(0);
            try
            {
                var cultureInfo = CultureInfo.GetCultureInfo("en");
                LanguageItems.Add(cultureInfo.NativeName);
                InternalLanguageItems.Add(Translation.Localization.GetCultureTag(cultureInfo));
            }
            catch
            {
            }

            var exactMatch = false;
            var fallbackIndex = -1;
            for (var i = 0; i < files.Length; i++)
            {
                if (files[i] == null)
                {
                    continue;
                }

                var fileName = Path.GetFileName(files[i]);
                var resTypeAttributes = fileName.Split(talvaLix.FILENAME_SPLIT_CHARS,
                    StringSplitOptions.RemoveEmptyEntries);
                // Only names with exactly three dot-separated parts are used, and the middle part
                // is the culture. For example, "app.de.resources" splits into app, de, resources,
                // which gives "de".
                if (resTypeAttributes.Length != 3)
                {
                    continue;
                }

                try
                {
                    // An unknown culture name throws here, before either list is changed. The file
                    // is then skipped, and the two lists stay the same length.
                    var cultureInfo = CultureInfo.GetCultureInfo(resTypeAttributes[1]);
                    LanguageItems.Add(cultureInfo.NativeName);
                    InternalLanguageItems.Add(resTypeAttributes[1]);
                    // Once an exact match is found, the remaining files are still listed but no
                    // longer compared.
                    if (exactMatch)
                    {
                        continue;
                    }

                    var languageName = Translation.Localization.GetCultureTag(cultureInfo);
                    if (currentLanguage == languageName)
                    {
                        SelectedIndex = LanguageItems.Count - 1;
                        exactMatch = true;
                    }
                    else if (currentLanguage.Length > languageName.Length &&
                             TextUtils.IndexOf(currentLanguage, languageName) == 0)
                    {
                        fallbackIndex = LanguageItems.Count - 1;
                    }
                }
                catch
                {
                }
            }

            if (!exactMatch && fallbackIndex >= 0)
            {
                SelectedIndex = fallbackIndex;
            }

            if (LanguageItems.Count > 0)
            {
                LanguageCultureNames = LanguageItems.ToArray();
                LanguageFileNames = InternalLanguageItems.ToArray();
            }

            result = true;
        }
        catch (Exception ex)
        {
            Translation.Messages.ShowError(ex.Message, Translation.Messages.TextMode.Literal);
            result = false;
        }

        return result;
    }

    /// <summary>
    /// Sets the same culture name in three places: the translation layer and both backend
    /// connections.
    /// </summary>
    public static void ModifyNHCComboToolsLanguage(string LanguageCultureName)
    {
        Translation.Language = LanguageCultureName;
        Backend.Connection.Accessors.MessageState.CultureName = LanguageCultureName;
        Backend.SecondaryConnection.Bridges.Hooks.ControlHook.CultureName = LanguageCultureName;
    }
}
