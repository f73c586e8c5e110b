/*
 * Translates resource keys into display text for one process-wide locale. A single FlLocale is
 * created lazily: it takes its locale from the cs.locale system property, then from the
 * preferences that LightweightPreferences merges, then falls back to en_US, unpacks the locale
 * property files from the plugin archives, and loads one dictionary per LocaleBundle, resource
 * bundles ahead of error bundles. The static getString overloads run lookupString. It splits off
 * '@' appends and '#' parameters and looks up the remaining key, also trying it without leading
 * and trailing punctuation. If no entry matches, it falls back to the key itself, then
 * capitalizes, inserts the parameters and translates the appends.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;

using Rennetor.Logging;
using Util;

namespace RallaVik
{

    public class FlLocale
    {
        /// <summary>
        /// Order matters: DetermineRennetorLanguage takes the first entry whose language part
        /// matches, so "pt-BR" maps to "pt_PT". These are also the only locales createInstance
        /// accepts and the only ones unpacked from each archive.
        /// </summary>
        public static readonly string[] AllLocales = { "zh_CN", "zh_TW", "en_US", "fr_FR", "de_DE", "it_IT", "ja_JP", "ko_KR", "es_ES", "sv_SE", "pt_PT", "nl_NL", "hi_IN" };
        /// <summary>
        /// Preference name read when the cs.locale system property is missing or names a locale
        /// outside AllLocales.
        /// </summary>
        public static readonly string LocalPreferenceKey = "general.language.language";
        /// <summary>
        /// When a finished lookup result starts with this tag, lookupString removes it just before
        /// trimming.
        /// </summary>
        public static readonly string TRANSLATE_TAG = "$TRANSLATE$"; //$NON-NLS-1$

        /// <summary>
        /// Each match is a '#' plus everything up to the next '#', so "Open_X#a#b" gives the
        /// parameters "a" and "b".
        /// </summary>
        private static readonly Regex paramPattern = new Regex("[#][^#]*");
        /// <summary>
        /// Same shape as paramPattern but for '@'; each match becomes one appended key that is
        /// translated separately.
        /// </summary>
        private static readonly Regex appendPattern = new Regex("[@][^@]*");
        /// <summary>
        /// Delimiters for title capitalization; SplitWithDelimeters keeps them as their own
        /// elements, so the text is rebuilt unchanged apart from capital letters.
        /// </summary>
        private static readonly Regex capitalizePattern = new Regex("[\\s-/\\(]"); //$NON-NLS-1$

        /// <summary>
        /// Words that doCapitalize leaves in lower case unless they are the first or last element;
        /// the match is case-sensitive.
        /// </summary>
        private List<string> nonCapital = new List<string>();

        // a list of all the dictionaries, the resource bundles first.
        private List<Dictionary<string, string>> allDicts = new List<Dictionary<string, string>>();
        /// <summary>
        /// Holds the same resource-bundle dictionaries as the front of allDicts, without the error
        /// bundles; lookups that must skip error messages search only this list. Both lists are
        /// rebuilt together in doSetLocale.
        /// </summary>
        private List<Dictionary<string, string>> resourceDicts = new List<Dictionary<string, string>>();

        private string locale;
        /// <summary>
        /// True only for en_US; every capitalization and upper-casing step is a no-op for other
        /// locales.
        /// </summary>
        private bool useTitleCapitalization;

        /// <summary>
        /// Volatile, and set only after flLocaleInstance is assigned, so the unlocked first check
        /// in flLocale never returns a null instance.
        /// </summary>
        private static volatile bool isInstanceCreated = false;
        private static object instanceCreationLock = new object();
        private static FlLocale flLocaleInstance;
        /// <summary>
        /// Set only after both bundle lists have been unpacked; if an unpack throws, it stays false
        /// and the next call tries again.
        /// </summary>
        private static bool isResourcesUnPacked = false;

        /// <summary>
        /// BEFOREPARAMETERS capitalizes the translated text before '#' parameters are inserted, so
        /// parameter values keep their own case. AFTERPARAMETERS also capitalizes the inserted
        /// values and appended text.
        /// </summary>
        private enum Capitalize
        {
            NEVER, BEFOREPARAMETERS, AFTERPARAMETERS
        }

        /// <summary>
        /// this.locale is still null here, so doSetLocale always loads the dictionaries for the
        /// given locale.
        /// </summary>
        private FlLocale(string locale)
        {
            Logger.Log("Constructing a FlLocale:" + locale);
            initNonCapital();
            doSetLocale(locale);
        }

        /// <summary>
        /// Double-checked locking: the lock is taken only until the instance exists, and
        /// createInstance runs at most once.
        /// </summary>
        private static FlLocale flLocale
        {
            get
            {
                if (!isInstanceCreated)
                {
                    lock (instanceCreationLock)
                    {
                        if (!isInstanceCreated)
                        {
                            flLocaleInstance = createInstance();
                            isInstanceCreated = true;
                        }
                    }
                }
                return flLocaleInstance;
            }
        }

        /// <summary>
        /// Resources are unpacked before the constructor runs. The constructor loads every
        /// dictionary, LocaleBundle reads those dictionaries from files under the locale root, and
        /// it caches the first read, even an empty one.
        /// </summary>
        private static FlLocale createInstance()
        {
            // Does it hold *any* locale setting overall?
            string locale = SystemUtil.GetProperty("cs.locale"); //$NON-NLS-1$

            // if SystemProperties value is either null, or is not there in the
            // list of known locales, try to find it from preferences instead.

            if (!AllLocales.Contains(locale))
            {
                if (locale == null)
                {
                    Logger.Log("FlLocale - SystemProperties do not contain any locale setting."); //$NON-NLS-1$
                }
                else
                {
                    Logger.Log("FlLocale - SystemProperty's locale " + locale + " is unknown or not supported.");//$NON-NLS-1$ //$NON-NLS-2$
                }

                LightweightPreferences preferences = new LightweightPreferences();

                // TryGetValue sets locale to null when the key is absent, and that null is
                // replaced by en_US just below.
                if (!preferences.NameToValue.TryGetValue(LocalPreferenceKey, out locale))
                {
                    locale = getDefaultLocale();
                    Logger.Log("Preferences do not have locale setting, default locale:" + locale + " is used instead."); //$NON-NLS-1$ //$NON-NLS-2$
                }

                // a sanity check in case the resource/application is malformed
                if (!AllLocales.Contains(locale))
                {
                    // A preference value outside AllLocales, for example "xx_YY", is logged and
                    // replaced by en_US.
                    Logger.Log("Unknown fetched locale: " + locale + ", default is used instead."); //$NON-NLS-1$ //$NON-NLS-2$
                    locale = getDefaultLocale();
                }
            }

            UnpackResources();

            return new FlLocale(locale);
        }

        private static string getDefaultLocale()
        {
            return "en_US";
        }

        /// <summary>
        /// Public so callers can unpack before the first lookup; after one full success, later
        /// calls return at once.
        /// </summary>
        public static void UnpackResources()
        {
            if (isResourcesUnPacked)
            {
                return;
            }

            string localeRoot = SystemUtil.GetLocaleRoot();
            // Plugin archives are expected in the plugins folder under the CS root; each bundle
            // names its archive file there.
            string jarRoot = SystemUtil.GetCsRoot() + "/plugins"; //$NON-NLS-1$

            doUnpackResources(localeRoot, jarRoot, LocaleBundle.ResourceBundles);
            doUnpackResources(localeRoot, jarRoot, LocaleBundle.ErrorBundles);
            
            isResourcesUnPacked = true;
        }

        private static void doUnpackResources(string localeRoot, string jarRoot, List<LocaleBundle> bundles)
        {
            foreach (LocaleBundle bundle in bundles)
            {
                // Only needed for the .jar plugins.
                string jarFile = jarRoot + "/" + bundle.PluginName; //$NON-NLS-1$
                // A bundle whose archive is missing is skipped, and this is logged only in develop
                // mode. Its dictionaries then come from whatever file already sits under the
                // locale root, or are empty.
                if (!File.Exists(jarFile))
                {
                    if (SystemUtil.IsDevelop())
                    {
                        Logger.Log("Missing plugin when unpacking resources: " + jarFile); //$NON-NLS-1$
                    }

                    continue;
                }

                string outputPath = localeRoot + "/" + bundle.PluginShortName; //$NON-NLS-1$

                foreach (string locale in AllLocales)
                {
                    // Copies one locale file per entry in AllLocales into localeRoot/<short name>.
                    // Any nonzero result aborts with CsException, so later bundles are not
                    // unpacked.
                    int result = ResourceUnpacker.CopyFromArchive(jarFile, outputPath, bundle.GetLocalePath(locale), 0);

                    if (result != 0)
                    {
                        throw new CsException("Error when unpacking locale resources. Error code: " + result); //$NON-NLS-1$
                    }
                }
            }
        }

        /// <summary>
        /// Reading the locale forces the singleton to be created, with its resource unpacking, if
        /// that has not happened yet.
        /// </summary>
        public static string getLocale()
        {
            return flLocale.locale;
        }

        /// <summary>
        /// The locale is not checked against AllLocales. An unknown name loads empty dictionaries,
        /// so lookups fall back to their keys, and a null locale throws NullReferenceException in
        /// doSetLocale.
        /// </summary>
        public static void setLocale(string locale)
        {
            flLocale.doSetLocale(locale);
        }

        /// <summary>
        /// Setting the current locale again does nothing. Otherwise both lists are refilled from
        /// LocaleBundle's cache, so switching back to a locale already used does not re-read its
        /// files.
        /// </summary>
        private void doSetLocale(string locale)
        {
            if (this.locale == null || !this.locale.Equals(locale))
            {
                this.locale = locale;
                useTitleCapitalization = locale.Equals("en_US"); //$NON-NLS-1$

                allDicts.Clear();
                resourceDicts.Clear();

                // Load the resource bundles first so that they are searched
                // before the error bundles.
                foreach (LocaleBundle bundle in LocaleBundle.ResourceBundles)
                {
                    // Both calls return the same cached dictionary object, so allDicts and
                    // resourceDicts share their resource entries.
                    allDicts.Add(bundle.GetDictionary(locale));
                    resourceDicts.Add(bundle.GetDictionary(locale));
                }

                foreach (LocaleBundle bundle in LocaleBundle.ErrorBundles)
                {
                    allDicts.Add(bundle.GetDictionary(locale));
                }
            }
        }

        // fallback is English_US
        public static string DetermineRennetorLanguage(System.Globalization.CultureInfo culture)
        {
            // Simplified locale determination

            int hypenIndex = culture.Name.IndexOf("-");
            // Splits the culture name at its first hyphen: "fr-FR" gives "fr" and "FR", and a
            // neutral name such as "fr" gives "fr" and an empty specifier.
            string language = hypenIndex >= 0 ? culture.Name.Substring(0, hypenIndex) : culture.Name;
            string specifier = hypenIndex >= 0 ? culture.Name.Substring(hypenIndex + 1) : string.Empty;

            string closestLocale = null;

            // Chinese is chosen by region or script tag rather than by language, because
            // AllLocales holds two Chinese locales.
            if (language == "zh")
            {
                if (specifier == "TW" || specifier == "CHT" || specifier == "Hant") // Windows/Linux/Mac
                {
                    closestLocale = "zh_TW";
                }
                else
                {
                    closestLocale = "zh_CN";
                }
            }
            else
            {
                // The first entry in AllLocales that starts with the language and an underscore
                // wins. An empty culture name matches nothing and ends up as en_US.
                foreach (string locale in AllLocales)
                {
                    if (locale.StartsWith(language + "_"))
                    {
                        closestLocale = locale;
                        break;
                    }
                }
            }

            // null locale or no such locale resource
            if (closestLocale == null)
            {
                // Can't determine, falling back

                return "en_US"; //$NON-NLS-1$
            }

            // Use the locale if any resource bundle has entries for it.
            foreach (LocaleBundle bundle in LocaleBundle.ResourceBundles)
            {
                // GetDictionary loads and caches the file. The locale is used only if at least one
                // resource bundle has entries for it, meaning its file was present under the
                // locale root.
                if (bundle.GetDictionary(closestLocale).Count > 0)
                {
                    return closestLocale;
                }
            }

            return "en_US"; //$NON-NLS-1$
        }

        #region Helper Functions

        /// <summary>
        /// The only overload that also searches the error bundles; it never capitalizes.
        /// </summary>
        public static string getString(string searchedString)
        {
            return flLocale.lookupString(searchedString, true, true, FlLocale.Capitalize.NEVER);
        }

        public static string getString(string searchedString, bool capitalize)
        {
            return getString(searchedString, capitalize, true);
        }

        /// <summary>
        /// With capitalize set, capitalizeParameters decides whether inserted parameter values and
        /// appends are title-cased too.
        /// </summary>
        public static string getString(string searchedString, bool capitalize, bool capitalizeParameters)
        {
            if (capitalize)
            {
                if (capitalizeParameters)
                {
                    return flLocale.lookupString(searchedString, false, true, FlLocale.Capitalize.AFTERPARAMETERS);
                }
                else
                {
                    return flLocale.lookupString(searchedString, false, true, FlLocale.Capitalize.BEFOREPARAMETERS);
                }
            }

            return flLocale.lookupString(searchedString, false, true, FlLocale.Capitalize.NEVER);
        }

        /// <summary>
        /// Upper-cases the whole translation only under en_US, with a fixed en-US culture so the
        /// result does not depend on the thread's culture; other locales get the translation
        /// unchanged.
        /// </summary>
        public static string getUpperCaseString(string str)
        {
            string result = getString(str);

            if (result != null && flLocale.useTitleCapitalization)
            {
                result = result.ToUpper(new System.Globalization.CultureInfo("en-US", false)); //$NON-NLS-1$
            }

            return result;
        }

        /// <summary>
        /// Replaces '#' and '@' with their full-width forms, so text passed as a parameter is not
        /// split again by paramPattern or appendPattern. For example, "a#b" becomes "a＃b", and
        /// insertParameters decodes it back.
        /// </summary>
        public static string encode(string argument)
        {
            return argument.Replace('#', '＃').Replace('@', '＠'); //$NON-NLS-1$ //$NON-NLS-2$
        }

        /// <summary>
        /// Also turns any full-width '＃' or '＠' that was already in the text into ASCII.
        /// </summary>
        public static string decode(string argument)
        {
            return argument.Replace('＃', '#').Replace('＠', '@'); //$NON-NLS-1$ //$NON-NLS-2$
        }

        //
        // NOTE! This is a hack to work around a .NET bug that CultureInfo.CurrentCulture and
        // CultureInfo.CurrentUICulture are not properly reset before a callback into Matlab
        //
        // The designed usage is:
        //      FlLocale.SetDefaultCulture(new System.Globalization.CultureInfo("en-us", false));
        //
        // For more background information, please see the following Microsoft .NET Fx
        // feedback link:
        //      https://connect.microsoft.com/VisualStudio/feedback/details/386734
        //
        public static void SetDefaultCulture(System.Globalization.CultureInfo culture)
        {
            // Changes only the calling thread's CurrentCulture; the thread's CurrentUICulture is
            // left as it was.
            Thread.CurrentThread.CurrentCulture = culture;

            Type cultureInfoType = typeof(System.Globalization.CultureInfo);

            try
            {
                // Note: This method is subject to the same caveats as InvokeMember are
                // in that it is safe against benign API changes, but not safe against 
                // feature removal and refactoring.

                cultureInfoType.InvokeMember("s_userDefaultCulture", //$NON-NLS-1$
                   BindingFlags.NonPublic | BindingFlags.Static | BindingFlags.SetField, null, culture, new object[] { culture });

                // Writes private static fields of CultureInfo through reflection. If a field is
                // missing, InvokeMember throws and the catch swallows it, and when the first call
                // fails the second is skipped.
                cultureInfoType.InvokeMember("s_userDefaultUICulture", //$NON-NLS-1$
                    BindingFlags.NonPublic | BindingFlags.Static | BindingFlags.SetField, null, culture, new object[] { culture });
            }
            catch
            {
                // Ignore failures
            }
        }

        /// <summary>
        /// Returns the text unchanged unless the current locale is en_US.
        /// </summary>
        public static string capitalize(string searchedString)
        {
            return flLocale.doCapitalize(searchedString);
        }

        #endregion


        #region Internal Methods

        /// <summary>
        /// Entries are compared case-sensitively, so "dB" stays as written and "The" in mid-title
        /// is not listed.
        /// </summary>
        void initNonCapital()
        {
            nonCapital.Add("a"); //$NON-NLS-1$
            nonCapital.Add("an"); //$NON-NLS-1$
            nonCapital.Add("at"); //$NON-NLS-1$
            nonCapital.Add("and"); //$NON-NLS-1$
            nonCapital.Add("but"); //$NON-NLS-1$
            nonCapital.Add("by"); //$NON-NLS-1$
            nonCapital.Add("dB"); //$NON-NLS-1$
            nonCapital.Add("for"); //$NON-NLS-1$
            nonCapital.Add("from"); //$NON-NLS-1$
            nonCapital.Add("in"); //$NON-NLS-1$
            nonCapital.Add("an"); //$NON-NLS-1$
            nonCapital.Add("near"); //$NON-NLS-1$
            nonCapital.Add("of"); //$NON-NLS-1$
            nonCapital.Add("off"); //$NON-NLS-1$
            nonCapital.Add("on"); //$NON-NLS-1$
            nonCapital.Add("or"); //$NON-NLS-1$
            nonCapital.Add("so"); //$NON-NLS-1$
            nonCapital.Add("the"); //$NON-NLS-1$
            nonCapital.Add("to"); //$NON-NLS-1$
            nonCapital.Add("vs"); //$NON-NLS-1$
            nonCapital.Add("with"); //$NON-NLS-1$
        }


        /// <summary>
        /// Example: "save as a file" splits into "save", " ", "as", " ", "a", " ", "file". The
        /// first and last elements are capitalized, "as" is not listed, and "a" is one letter,
        /// giving "Save As a File".
        /// </summary>
        private string doCapitalize(string searchedString)
        {
            if (searchedString == null || !useTitleCapitalization)
            {
                return searchedString;
            }

            StringBuilder result = new StringBuilder();

            string[] words = SplitWithDelimeters(capitalizePattern, searchedString);

            for (int i = 0; i < words.Length; i++)
            {
                string word = words[i];

                // Indices count delimiter elements too, so the first and last elements are always
                // eligible for a capital letter.
                if (i == 0 || i == (words.Length - 1) || !nonCapital.Contains(word))
                {
                    // One-character words such as "x" are never changed; longer words get only
                    // their first character upper-cased.
                    if (word.Length > 1)
                    {
                        // Only capitalize the first letter
                        string firstLetter = word.Substring(0, 1).ToUpper(new System.Globalization.CultureInfo("en-US", false)); //$NON-NLS-1$
                        word = firstLetter + word.Substring(1, word.Length - 1);
                    }
                }

                result.Append(word);
            }

            return result.ToString();
        }


        /// <summary>
        /// The order is fixed: split off appends, then parameters, look up the key, fall back,
        /// capitalize (before or after parameters), insert parameters, add translated appends,
        /// strip TRANSLATE_TAG, and trim.
        /// </summary>
        private string lookupString(string searchString, bool searchErrorBundles, bool extractAppends, Capitalize capitalize)
        {
            if (searchString == null)
            {
                return null;
            }

            // A blank string is returned as it is, without trimming.
            if (searchString.Trim().Length == 0)
            {
                return searchString;
            }


            // A leading '#' marks literal text: "#Hello" returns "Hello" with no lookup,
            // parameters or appends, and "#@..." returns an empty string.
            if (searchString.Length > 0 && searchString.ElementAt(0) == '#')
            {
                if (searchString.Length > 1 && searchString.ElementAt(1) == '@')
                {
                    return ""; //$NON-NLS-1$
                }
                return searchString.Substring(1);
            }

            string searchedString = null;

            List<string> parameters = new List<string>();
            List<string> appends = new List<string>();

            if (extractAppends)
            {
                // Appends are cut before parameters, so a '#' after an '@' belongs to the append.
                // "Key@Other#5" gives the key "Key" and the append "Other#5", which the recursive
                // lookup splits again.
                searchString = extractParameters(searchString, appends, appendPattern);
            }

            // Only text before the first '#' stays as the key: "Open_X#a.m" looks up "Open_X" with
            // the parameter "a.m".
            searchString = extractParameters(searchString, parameters, paramPattern);

            // Dictionaries are searched in list order and the first hit wins, so a resource bundle
            // shadows an error bundle with the same key.
            List<Dictionary<string, string>> dicts = resourceDicts;

            if (searchErrorBundles)
            {
                dicts = allDicts;
            }

            foreach (Dictionary<string, string> dict in dicts)
            {
                searchedString = searchResourceBundle(searchString, dict, true);

                if (searchedString != null)
                {
                    break;
                }
            }

            if (searchedString == null)
            {
                // No dictionary matched. If the key has no content between its punctuation, or its
                // middle part parses as a number, for example "(42)", it is kept as it is.
                string[] splitString = parseString(searchString);

                // no other characters
                if (splitString[1].Length == 0)
                {
                    searchedString = searchString;
                }
                else // check if numeric
                {
                    double miniNum;

                    // double.TryParse uses the current culture, so which strings count as numbers
                    // depends on the thread's culture.
                    if (double.TryParse(splitString[1], out miniNum))
                    {
                        searchedString = searchString;
                    }

                }

            }


            if (searchedString == null)
            {
                double num;

                // A last numeric check on the whole key before it is treated as a missing
                // resource.
                if (double.TryParse(searchString, out num))
                {
                    searchedString = searchString;
                }
            }


            if (searchedString == null)
            {
                searchedString = searchString;
                if (SystemUtil.IsDevelop())
                {
                    Logger.Log("Missing resource (" + locale + "): " + searchedString); //$NON-NLS-1$ //$NON-NLS-2$
                }

                // Only true misses get underscores turned into spaces, for example
                // "File_not_found" becomes "File not found"; numeric and punctuation-only keys
                // keep theirs.
                searchedString = searchedString.Replace('_', ' '); //$NON-NLS-1$
            }

            // Capitalize before inserting parameters
            if (Capitalize.BEFOREPARAMETERS == capitalize)
            {
                searchedString = doCapitalize(searchedString);
            }

            // Parameters are inserted before appends are added, so a '#' inside appended
            // translations is not replaced by this call's parameters.
            searchedString = insertParameters(searchedString, parameters);
            // Appends are searched in the same dictionary set as the main key, based on
            // searchErrorBundles.
            searchedString = appendResources(searchedString, appends, searchErrorBundles);

            // Capitalize after inserting parameters
            if (Capitalize.AFTERPARAMETERS == capitalize)
            {
                searchedString = doCapitalize(searchedString);
            }

            // The tag is stripped only when it is at the very start of the finished text, after
            // parameters and appends are in place.
            if (searchedString.StartsWith(TRANSLATE_TAG))
            {
                searchedString = searchedString.Substring(TRANSLATE_TAG.Length);
            }

            return searchedString.Trim();

        }


        /// <summary>
        /// Collects every match without its leading sign and cuts the string at the first match.
        /// "Open_X#a#b" returns "Open_X" and adds "a" and "b"; "Key##" adds two empty strings; with
        /// no match, the string is unchanged.
        /// </summary>
        private string extractParameters(string searchedString, List<string> parameters, Regex pattern)
        {
            MatchCollection matches = pattern.Matches(searchedString);

            for (int i = 0; i < matches.Count; ++i)
            {
                parameters.Add(matches[i].Value.Substring(1));

                if (i == 0)
                {
                    searchedString = searchedString.Substring(0, matches[i].Index);
                }
            }

            return searchedString;
        }


        /// <summary>
        /// With one parameter every '#' is replaced: "Open #" with "a.m" gives "Open a.m". With
        /// several, "#0", "#1" and so on are replaced in order: "Copy #0 to #1" with "a" and "b"
        /// gives "Copy a to b".
        /// </summary>
        private string insertParameters(string searchedString, List<string> parameters)
        {
            if (parameters.Count > 0)
            {
                if (parameters.Count == 1)
                {
                    searchedString = searchedString.Replace("#", decode(parameters.ElementAt(0)));
                }
                else
                {
                    for (int i = 0; i < parameters.Count; ++i)
                    {
                        searchedString = searchedString.Replace("#" + i, decode(parameters.ElementAt(i)));
                    }
                }
            }

            return searchedString;
        }


        /// <summary>
        /// Each append is translated with no further '@' extraction and no capitalization. Results
        /// are joined with no separator, so "Label@Unit" gives the translation of "Label" followed
        /// by the translation of "Unit".
        /// </summary>
        private string appendResources(string searchedString, List<string> appends, bool searchErrorBundles)
        {
            if (appends.Count > 0)
            {
                StringBuilder sb = new StringBuilder(searchedString);

                foreach (string str in appends)
                {
                    sb.Append(lookupString(str, searchErrorBundles, false, Capitalize.NEVER));
                }

                return sb.ToString();
            }

            return searchedString;
        }




        /// <summary>
        /// Tries the exact key first. It then tries the key's content part, keeping its punctuation
        /// around the translation: "(Save...)" uses "Save" and gives "(" + translation + "...)".
        /// Finally it tries shorter forms of the trailing punctuation.
        /// </summary>
        private string searchResourceBundle(string searchedString, Dictionary<string, string> bundle, bool keepNonLetters)
        {

            string localeString = null;

            if (bundle.ContainsKey(searchedString))
            {
                localeString = bundle[searchedString];
            }
            else
            {
                string[] splitString = parseString(searchedString);

                // A key made only of punctuation has an empty middle, so it gets no partial match.
                if (splitString[1].Length > 0)
                {
                    if (bundle.ContainsKey(splitString[1]))
                    {
                        String moreString = bundle[splitString[1]];
                        if (keepNonLetters)
                        {
                            localeString = splitString[0] + moreString + splitString[2];
                        }
                        else
                        {
                            localeString = moreString;
                        }

                    }
                    else
                    {
                        // Trailing punctuation is dropped one character at a time from the right.
                        // For "Save...:" the keys tried are "Save...", "Save..", "Save." and
                        // "Save". A hit on "Save..." returns its translation followed by ":".
                        String tempString = splitString[2];

                        for (int i = 0; i < tempString.Length; i++)
                        {
                            String newSearchedString = splitString[0] + splitString[1] + tempString.Substring(0, tempString.Length - i - 1);


                            if (bundle.ContainsKey(newSearchedString))
                            {
                                String moreString = bundle[newSearchedString];

                                if (keepNonLetters)
                                {
                                    localeString = moreString + tempString.Substring(tempString.Length - i - 1);
                                    break;
                                }
                                else
                                {
                                    localeString = moreString;
                                    break;
                                }//if
                            }//if
                        }//for
                    }//else
                }//if
            }//else

            return localeString;
        }//function

        /*
         * takes a string and searches its characters from both ends until it finds characters that
         * are not extraneous, such as <ASCII values ! - / : - @ [ - ' { - ~>, and dissects
         * the String in three pieces: starting part, middle and ending part.
         */
        public static string[] parseString(string str)
        {
            // Splits into leading punctuation, content, and trailing punctuation: "(Save...)"
            // gives "(", "Save" and "...)". An empty string gives three empty strings.
            char[] strCharArr = str.ToCharArray();

            int begPartInd = (int)(0);
            int endPartInd = (int)(strCharArr.Length - 1);
            char curStr;

            if (endPartInd < 0)
                return new string[] { "", "", "" };

            for (;
                 begPartInd <= endPartInd;
                 begPartInd++)
            {
                curStr = strCharArr[begPartInd];
                if (isValidChar(curStr))
                {
                    break;
                }
            }


            // Find last letter of the string
            curStr = strCharArr[endPartInd];
            // The backward scan stops at begPartInd. A string with no content characters comes
            // back as the whole string, followed by two empty parts.
            while (endPartInd > begPartInd && !isValidChar(curStr))
            {
                curStr = strCharArr[--endPartInd];
            }
            endPartInd++;

            return new string[] {str.Substring(0, begPartInd),
          str.Substring(begPartInd, (int)(endPartInd - begPartInd)),
          str.Substring(endPartInd)};
        }




        private static bool isValidChar(char c)
        {
            // Letters, digits, '_' and Unicode symbol characters count as content; punctuation and
            // whitespace count as extraneous.
            return (char.IsLetterOrDigit(c)) || (c.CompareTo('_') == 0) || (char.IsNumber(c)) || (char.IsSymbol(c));
        }

        /// <summary>
        /// Returns text and delimiters as alternating elements, so joining them rebuilds the input.
        /// "a-b c" gives "a", "-", "b", " ", "c"; adjacent delimiters produce empty text elements
        /// between them, and empty input gives no elements.
        /// </summary>
        private string[] SplitWithDelimeters(Regex regex, string searchedString)
        {
            if (searchedString == null || searchedString.Length == 0)
            {
                return new string[] { };
            }

            List<string> words = new List<string>();
            int lastMatchEnd = 0;

            foreach (Match match in regex.Matches(searchedString))
            {
                int begIndex = match.Index;
                string delimiter = match.Value;

                words.Add(searchedString.Substring(lastMatchEnd, begIndex - lastMatchEnd));

                words.Add(delimiter);

                lastMatchEnd = match.Index + match.Length;
            }

            words.Add(searchedString.Substring(lastMatchEnd));

            return words.ToArray();
        }
        #endregion
    }

    /// <summary>
    /// A lightweight reader of the user, installation and security preference files,
    /// used by FlLocale to find the locale setting.
    /// </summary>
    public class LightweightPreferences
    {

        /// <summary>
        /// Merged result that callers read; ReadPrefsFile may replace it outright with the
        /// installation map when there is no user file.
        /// </summary>
        public Dictionary<String, String> NameToValue = new Dictionary<String, String>();
        /// <summary>
        /// Raw lines of the user file, comments included; InstContents holds the raw lines of the
        /// installation file.
        /// </summary>
        public IList<String> Contents = new List<String>();

        public IList<String> InstContents = new List<String>();

        public LightweightPreferences()
        {
            this.ReadPrefsFile();
        }

        /// <summary>
        /// Merge order: user file, then installation values when the user file is missing or its
        /// installer uuid differs, then security preferences, which override everything.
        /// </summary>
        private void ReadPrefsFile()
        {
            String userPrefs = SystemUtil.GetPreferencesFilename();
            // The user file is read straight into the public NameToValue. For a duplicate key in a
            // file, the last value read is kept.
            bool hasUserPreferences = ReadPrefsFile(userPrefs, ref NameToValue, ref Contents);

            // The installation defaults file is looked up under the CS root.
            String installPrefs = Path.Combine(SystemUtil.GetCsRoot(), SystemUtil.GetInstallDefaultPrefsFileName());
            Dictionary<String, String> instUuid = new Dictionary<string, string>();
            bool hasInstallPreferences = ReadPrefsFile(installPrefs, ref instUuid, ref InstContents);

            if (hasUserPreferences)
            {
                // For backwards compatibility
                if (hasInstallPreferences)
                {
                    String uuidKey = "installer.installer.uuid";

                    String saveUuid;
                    NameToValue.TryGetValue(uuidKey, out saveUuid);

                    String installUuid;
                    instUuid.TryGetValue(uuidKey, out installUuid);

                    // The user has been installed with a newer version of the installation.
                    // Update the user preferences to match the newer version
                    if (saveUuid != installUuid)
                    {
                        // Runs when the two uuid values differ, including when only one file has a
                        // uuid. Every installation entry then overwrites the user value, and keys
                        // that exist only in the user file are kept.
                        foreach (KeyValuePair<String, String> pair in instUuid)
                        {
                            NameToValue[pair.Key] = pair.Value;
                        }
                    }
                }
            }
            else
            {
                if (hasInstallPreferences)
                {
                    // With no readable user file, the installation map itself becomes NameToValue.
                    NameToValue = instUuid;
                }
            }

            // Override with security preferences, if exists.
            String securityPrefsFile = SystemUtil.GetInstallSecurityPrefsFile();
            Dictionary<String, String> instSecurityPrefs = new Dictionary<String, String>();
            IList<String> securityPrefsContents = new List<String>();
            // Security preferences are applied last, so their values win over both user and
            // installation settings.
            bool hasSecurityPrefs = ReadPrefsFile(securityPrefsFile, ref instSecurityPrefs, ref securityPrefsContents);
            if (hasSecurityPrefs)
            {
                foreach (KeyValuePair<String, String> pair in instSecurityPrefs)
                {
                    NameToValue[pair.Key] = pair.Value;
                }
            }

        }

        /// <summary>
        /// Returns false for a missing or unreadable file. Lines starting with '#' and lines
        /// without '=' are skipped, the name is everything before the first '=' (not trimmed), and
        /// a repeated name keeps its last value.
        /// </summary>
        private static bool ReadPrefsFile(string prefsFile, ref Dictionary<String, String> nameToValue, ref IList<String> contents)
        {
            if (!File.Exists(prefsFile))
            {
                return false;
            }

            // Removes one level of backslash escaping from values: the file text C\:\\dir becomes
            // C:\dir.
            Regex qRegex = new Regex("\\\\(.)");

            try
            {
                foreach (string curLine in File.ReadAllLines(prefsFile))
                {
                    contents.Add(curLine);

                    if (!(curLine.StartsWith("#")))
                    {
                        int eqIndex;
                        if ((eqIndex = curLine.IndexOf('=')) >= 0)
                        {
                            String name = curLine.Substring(0, eqIndex);
                            String val = curLine.Substring(eqIndex + 1);

                            String unquoted = qRegex.Replace(val, "$1");

                            nameToValue[name] = unquoted;
                        }
                    }
                }
            }
            catch (IOException e)
            {
                Logger.Log("Failed to load preference file '" + prefsFile + "':  " + e.Message);
                // File.ReadAllLines reads the whole file before the loop starts, so a read failure
                // adds no lines or values.
                return false;
            }

            return true;
        }

        /// <summary>
        /// Decodes a comma-separated value. "a$cb,$n,c$$d" gives "a,b", null and "c$d"; an empty
        /// value gives an empty array; a missing name or "$N" gives null.
        /// </summary>
        public String[] GetStringArray(String prefsName)
        {
            String unencodedValue = null;
            if (NameToValue.ContainsKey(prefsName))
                unencodedValue = NameToValue[prefsName];
            else
                return null;

            if (unencodedValue.Length == 0)
                return new String[0];

            if (unencodedValue == "$N")
                return null;


            String[] parts = unencodedValue.Split(',');
            for (int i = 0; i < parts.Length; i++)
            {
                String str = parts[i];
                int dollarIndex = str.IndexOf('$');
                if (dollarIndex >= 0)
                {
                    if (str == "$n")
                    {
                        str = null;
                    }
                    else
                    {
                        StringBuilder buf = new StringBuilder();
                        for (int j = 0; j < str.Length; j++)
                        {
                            // A '$' escapes the next character: "$c" becomes ',', "$e" becomes
                            // nothing, and any other character stands for itself; a '$' at the
                            // very end is kept as it is.
                            if (str[j] == '$' && j < str.Length - 1)
                            {
                                char c = str[j + 1];
                                if (c == 'e')
                                { }
                                else if (c == 'c')
                                {
                                    buf.Append(',');
                                }
                                else
                                {
                                    buf.Append(c);
                                }
                                j++; // Advance past the following
                            }
                            else
                            {
                                buf.Append(str[j]);
                            }
                        }
                        str = buf.ToString();
                    }
                    parts[i] = str;
                }
            }
            return parts;
        }       
    }
}
