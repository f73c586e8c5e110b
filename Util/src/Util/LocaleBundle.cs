/*
 * Reads the list of locale property bundles and loads each bundle's key/value text for a locale. A
 * static constructor reads resource.def and error.def under the CS root's data/locale folder. Each
 * non-comment line there holds a plugin archive name and a resource path, separated by a comma.
 * GetDictionary parses a bundle's .properties file once per locale and keeps the result in a
 * shared static cache, so later calls return the same dictionary object.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

using Rennetor.Logging;
using RallaVik;

namespace Util
{
    /// <summary>
    /// This class is a light weight mechanism to read the contents of properties files
    /// 
    /// Basically, it's a dictionary of strings, but we use it because we need unicode escaping to decode string data such as \u307b , etc.
    /// </summary>
    internal class LocaleBundle
    {
        public static List<LocaleBundle> ResourceBundles { get; protected set; }
        public static List<LocaleBundle> ErrorBundles { get; protected set; }

        static LocaleBundle()
        {
            //load locale resource properties file
            string initResPath = SystemUtil.GetCsRoot() + Path.DirectorySeparatorChar + "data" + Path.DirectorySeparatorChar + "locale" + Path.DirectorySeparatorChar + "resource.def"; //$NON-NLS-1$ //$NON-NLS-2$
            ResourceBundles = new List<LocaleBundle>();
            // Resource bundles are read before error bundles; a missing definition file leaves its
            // list empty, and lookups then fall back to their keys.
            ReadBundles(initResPath, ResourceBundles);

            //load locale error messages
            string errPath = SystemUtil.GetCsRoot() + Path.DirectorySeparatorChar + "data" + Path.DirectorySeparatorChar + "locale" + Path.DirectorySeparatorChar + "error.def"; //$NON-NLS-1$ //$NON-NLS-2$
            ErrorBundles = new List<LocaleBundle>();
            ReadBundles(errPath, ErrorBundles);
        }

        private static void ReadBundles(string defFilePath, List<LocaleBundle> definitions)
        {
            if (!File.Exists(defFilePath))
            {
                Logger.Log("Local resource definition file is missing: " + defFilePath); //$NON-NLS-1$
                return;
            }

            try
            {
                foreach (string curLine in File.ReadAllLines(defFilePath))
                {
                    // Only the first comma splits the line, so the path part may contain more
                    // commas; surrounding spaces are trimmed from both parts.
                    if (!(curLine.StartsWith("#")) && curLine.IndexOf(',') >= 0)
                    {
                        LocaleBundle bundle = new LocaleBundle();
                        bundle.PluginName = curLine.Substring(0, curLine.IndexOf(',')).Trim();
                        // For example "com.rennetor.foo_1.0.0.jar" becomes "foo", which names the
                        // unpacked folder under the locale root.
                        bundle.PluginShortName = bundle.PluginName.Replace("com.rennetor.", "").Replace("_1.0.0.jar", "");
                        bundle.PathName = curLine.Substring(curLine.IndexOf(',') + 1).Trim();

                        definitions.Add(bundle);
                    }
                }
            }
            catch (IOException IOE)
            {
                Logger.Log("Failed to load locale definition file '" + defFilePath + "':  " + IOE.Message); //$NON-NLS-1$ //$NON-NLS-2$
            }
        }

        public string PluginName { get; protected set; }
        public string PluginShortName { get; protected set; }
        private string PathName { get; set; }

        static Regex unescapeRegex = new Regex(@"\\[uU]([0-9A-F]{4})", RegexOptions.IgnoreCase);

        /// <summary>
        /// Builds the archive path of a locale file: a PathName of "res/messages" and the locale
        /// "fr_FR" give "res/messages_fr_FR.properties", for any locale string.
        /// </summary>
        public string GetLocalePath(string locale)
        {
            if (FlLocale.AllLocales.Contains(locale))
            {
                return PathName + "_" + locale + ".properties"; //$NON-NLS-1$ //$NON-NLS-2$
            }
            return PathName + "_" + locale + ".properties"; //$NON-NLS-1$ //$NON-NLS-2$
        }

        public string GetLocaleFileName(string locale)
        {
            return Path.GetFileName(GetLocalePath(locale));
        }

        /// <summary>
        /// Combined with the locale, this forms the cache key that keeps different bundles'
        /// dictionaries apart.
        /// </summary>
        private string GetUniqueTag()
        {
            return PluginShortName + "_" + PathName; //$NON-NLS-1$
        }

        // Caching dictionaries between calls to getDictionary.

        private static Dictionary<string, Dictionary<string, string>> dictionaryCache = new Dictionary<string, Dictionary<string, string>>();

        /// <summary>
        /// The first call for a bundle and locale reads the file, and later calls return the cached
        /// dictionary. An empty result is cached too, so a file that appears afterwards is not
        /// read.
        /// </summary>
        public Dictionary<String, String> GetDictionary(String locale)
        {
            string uniqueTag = GetUniqueTag() + "_" + locale; //$NON-NLS-1$

            if (!dictionaryCache.ContainsKey(uniqueTag))
                dictionaryCache.Add(uniqueTag, CreateDictonary(locale));
            
            return dictionaryCache[uniqueTag];
        }

        private Dictionary<String, String> CreateDictonary(String locale)
        {
            string localeRoot = SystemUtil.GetLocaleRoot();

            // Only the file name of the locale path is used, inside the plugin's short-name folder
            // under the locale root that UnpackResources writes to.
            string bundleFile = Path.Combine(localeRoot, PluginShortName, GetLocaleFileName(locale));

            Dictionary<string, string> result = new Dictionary<string, string>();

            if (File.Exists(bundleFile))
            {
                try
                {
                    foreach (string line in File.ReadAllLines(bundleFile, Encoding.GetEncoding("ISO-8859-1")))
                    {
                        if (!(line.StartsWith("#")))
                        {
                            int splitPoint = line.IndexOf('=');
                            if (splitPoint >= 0)
                            {
                                string key = line.Substring(0, splitPoint).Trim();
                                // The value is unescaped first, then literal "\n" sequences become
                                // newlines, then it is trimmed; a line holds the whole value, and
                                // there are no continuation lines.
                                string value = Unescape(line.Substring(splitPoint + 1)).Replace("\\n", "\n").Trim();
                                // The first occurrence of a key wins; later duplicates are dropped
                                // and logged only in develop mode.
                                if (!result.ContainsKey(key))
                                    result.Add(key, value);
                                else if (SystemUtil.IsDevelop())
                                    Logger.Log("Duplicated resource (" + locale + "): " + key);
                            }
                        }
                    }
                }
                catch (IOException IOE)
                {
                    Logger.Log("Failed to read locale file '" + bundleFile + "':  " + IOE.Message); //$NON-NLS-1$ //$NON-NLS-2$
                }
            }

            return result;
        }



        private string Unescape(string line)
        {
            // This simple regexp parser converts u00FC into 'ü' or U00FC into 'ü'
            return unescapeRegex.Replace(line, match => ((char)int.Parse(match.Groups[1].Value, System.Globalization.NumberStyles.HexNumber)).ToString());
        }
    }
}
