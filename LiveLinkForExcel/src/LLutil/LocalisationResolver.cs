/*
 * Loads translated strings for a language derived from a culture and serves lookups from them. The
 * strings come from key=value properties files stored inside jar (zip) archives in a plugins
 * folder. Both constructors call Init, which fills the archive-location table, picks a code such
 * as "de_DE", then reads each chosen archive into a string table and an error table; IsInitialized
 * becomes true only after that. Localize and LocalizeError unescape values they find and return a
 * marked ID for a missing key, which is also logged to a file when its folder exists.
 * LocalizeAndCapitalize title-cases results only for English.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Diagnostics;
using System.Text;
using System.Text.RegularExpressions;
using System.IO;
using System.Globalization;

namespace LLutil
{
    public class LocalisationResolver : ILocalisationResolver
    {
        /// <summary>
        /// A new array is built on every call. The codes use a hyphen, which is the form
        /// ConvertCultureInfoToClosestRENNETORCode returns.
        /// </summary>
        public string[] SupportedLanguageCodes { get { return new string[] {"zh-CN", "zh-TW", "en-US", "fr-FR", 
                                                                                   "de-DE", "it-IT", "ja-JP", "ko-KR", "es-ES"}; } }

        /// <summary>
        /// Matches SupportedLanguageCodes by index, so index 0 pairs "zh-CN" with "Chinese,
        /// Simplified".
        /// </summary>
        public string[] SupportedLanguageNames { get { return new string[] {"Chinese, Simplified", "Chinese, Traditional", "English", "French", 
                                                                                     "German", "Italian", "Japanese", "Korean", "Spanish" }; } }

        /// <summary>
        /// Each member keys one entry in ResourceLocations. Declaration order sets the load order
        /// when every member is loaded.
        /// </summary>
        public enum LanguageResources
        {
            Resources,
            Design,
            GeomMesh,
            Install,
            Maxwell,
            Particle,
            Post,
            Solid,
            Solver,
            Transport,
            ExternalResources
        };



        /// <summary>
        /// Set only at the end of Init, after the tables are loaded. SetRennetorLanguage and
        /// GetRennetorLanguageArgument refuse to run until it is true.
        /// </summary>
        private bool _isInitialized = false;
        /// <summary>
        /// Key to raw value from the resource properties files; escapes are resolved only at lookup
        /// time.
        /// </summary>
        private Dictionary<string, string> StringTranslator = new Dictionary<string, string>();
        private Dictionary<string, string> ErrorTranslator = new Dictionary<string, string>();
        /// <summary>
        /// Words that LocalizeAndCapitalize leaves lower-case unless it is told to ignore this
        /// list.
        /// </summary>
        private List<string> noCapWords = new List<string>();
        /// <summary>
        /// Each entry has three parts: [0] is the archive name relative to the plugins folder, [1]
        /// is the resource entry path with {0} for the language, and [2] is the error entry path,
        /// or empty when there is none.
        /// </summary>
        private Dictionary<LanguageResources, string[]> ResourceLocations = new Dictionary<LanguageResources, string[]>();

        /// <summary>
        /// With all set to true, every LanguageResources member is loaded; otherwise only Resources
        /// and ExternalResources are loaded. The assert on the folder works only in debug builds.
        /// </summary>
        public LocalisationResolver(CultureInfo localCulture, string pluginsFolder, bool all)
        {
            Debug.Assert(!String.IsNullOrEmpty(pluginsFolder), "!String.IsNullOrEmpty(pluginsFolder)");
            List<LanguageResources> resourceJarFiles;
            
            if (all)
            {
                // Parsing the enum names gives the members in declaration order, so Resources
                // loads first. Because a duplicate key keeps its first value, earlier resources
                // win.
                resourceJarFiles = Enum.GetNames(typeof(LanguageResources)).Select(s => (LanguageResources)Enum.Parse(typeof(LanguageResources), s)).ToList();
            }
            else
            {
                resourceJarFiles = new List<LanguageResources>();
                resourceJarFiles.Add(LanguageResources.Resources);
                resourceJarFiles.Add(LanguageResources.ExternalResources);
            }

            Init(localCulture, pluginsFolder, resourceJarFiles);
        }

        /// <summary>
        /// The caller picks the resources; Init throws on an empty list.
        /// </summary>
        public LocalisationResolver(CultureInfo localCulture, string pluginsFolder, List<LanguageResources> resourceJarFiles)
        {
            Init(localCulture, pluginsFolder, resourceJarFiles);
        }

        /// <summary>
        /// The order of steps matters. Locations must exist before loading indexes them, and the
        /// language must be known before entry names are formatted with it.
        /// </summary>
        private void Init(CultureInfo localCulture, string pluginsFolder, List<LanguageResources> resourceJarFiles)
        {
            PopulateResourceLocations();
            if (resourceJarFiles.Count == 0)
            {
                throw new Exception("No .jar resource files specificed");
            }

            LocalCulture = localCulture;
            ResourceJarFiles = resourceJarFiles;
            RennetorPluginsFolder = pluginsFolder;

            PopulateNoCapWordList();

            RennetorLanguage = DetermineRennetorLanguage(LocalCulture);

            LoadResourceStrings();
            _isInitialized = true;
        }

        public bool IsInitialized 
        {
            get { return _isInitialized; }
        }

        public CultureInfo LocalCulture { get; private set; }

        public string RennetorPluginsFolder { get; private set; }

        /// <summary>
        /// Underscore form such as "en_US". It fills the {0} in entry paths, is the value of the
        /// -Dcs.locale argument, and is what the English check in LocalizeAndCapitalize compares
        /// against.
        /// </summary>
        public string RennetorLanguage { get; private set; }

        private List<LanguageResources> ResourceJarFiles { get; set; }

        public void SetRennetorLanguage()
        {
            
            if(!IsInitialized)
            {
                throw new Exception("LocalizationHelper not initialized");
            }

            // Sets a variable named "-Dcs.locale" in this process's environment, which child
            // processes started afterwards inherit.
            Environment.SetEnvironmentVariable("-Dcs.locale", RennetorLanguage);
        }

        public string GetRennetorLanguageArgument()
        {
            if (!IsInitialized)
            {
                throw new Exception("LocalizationHelper not initialized");
            }

            // For a French culture this returns "-Dcs.locale=fr_FR".
            return "-Dcs.locale=" + RennetorLanguage;
        }
 
        /// <summary>
        /// A null ID returns null, and a missing key returns "# " plus the ID and is logged. A
        /// found value has its escape sequences resolved by Regex.Unescape and any $TRANSLATE$
        /// marker removed, so "$TRANSLATE$ Open" becomes "Open".
        /// </summary>
        public string Localize(string resourceID)
        {
            if (resourceID == null)
            {
                return null;
            }

            string ret;

           if (StringTranslator.ContainsKey(resourceID))
            {
                ret = Regex.Unescape(StringTranslator[resourceID]);
            }
            else
            {
                Debug.WriteLine("Could not localize: " + resourceID);
                WriteToFile("Could not localize: " + resourceID);
                return "# " + resourceID;
            }

            if (ret.Contains("$TRANSLATE$"))
            {
                ret = ret.Replace("$TRANSLATE$", string.Empty).Trim();
            }

            return ret;
        }

        public string LocalizeAndCapitalizeAll(string resourceID)
        {
            return LocalizeAndCapitalize(resourceID, true);
        }

        /// <summary>
        /// With ignoreNoCapWordList set to true, every word is capitalised. A missing key's "# id"
        /// text is capitalised like any other string.
        /// </summary>
        public string LocalizeAndCapitalize(string resourceID, bool ignoreNoCapWordList = false)
        {
            if (!RennetorLanguage.Equals("en_US"))
            {
                // Only for English
                return Localize(resourceID);
            }

            try
            {
                // The lookbehind splits after each delimiter and keeps it at the end of its token,
                // so "speed of light" becomes "speed ", "of ", "light". The class [ -/] is the
                // character range from space to slash, so it also splits after characters such as
                // ',', '.', '(' and '-'.
                string[] tokens = Regex.Split(Localize(resourceID), "(?<=[ -/])"); // Use a "positive look behind" to find both the "before" and "after" sides of a delimiter-space or " - " or "/";
                string phrase = null;
                for (int i = 0; i < tokens.Length; i++)
                {
                    phrase = tokens[i];

                    // Every token except the last loses its final character, the delimiter, but
                    // only in the copy used for comparison; tokens[i] keeps it.
                    if (i == tokens.Length - 1 || tokens.Length == 1) // remove the trailing space
                    {
                        //noop
                    }
                    else
                    {
                        phrase = phrase.Substring(0, phrase.Length - 1);
                    }

                    // Removing trailing punctuation lets "of," match the no-cap word "of".
                    while (phrase.EndsWith(".") || phrase.EndsWith(",") || phrase.EndsWith("?") || phrase.EndsWith("!"))   // Temporarily trim off end delimiters
                    {
                        phrase = phrase.Substring(0, phrase.Length - 1);
                    }
                    // "speed of light" becomes "Speed of Light", or "Speed Of Light" when the list
                    // is ignored. Only the first character of the original token is changed.
                    if (!noCapWords.Contains(phrase) || ignoreNoCapWordList)     // No capitalize words
                    {
                        // The phrase is empty when a token is only a delimiter, as with the middle
                        // token of "a  b", or the empty last token after a trailing space.
                        if (phrase.Length > 0)                                   // Ignore spaces
                        {
                            StringBuilder p = new StringBuilder(tokens[i]);
                            p[0] = Char.ToUpper(tokens[i][0]);
                            tokens[i] = p.ToString();
                        }
                    }
                }
                return String.Join(String.Empty, tokens);
            }
            catch (Exception)
            {
                // The raw ID is returned, not the translation. This happens, for example, when a
                // null ID makes Localize return null and Regex.Split throws.
                Debug.WriteLine("Could not capitalize: " + resourceID);
                return resourceID;
            }
        }

        /// <summary>
        /// Works like Localize but reads the error table and marks a missing key with "¤ ". There
        /// is no null check here, so the ID must not be null, because ContainsKey throws on null.
        /// </summary>
        public string LocalizeError(string resourceID)
        {
            string ret;
            if (ErrorTranslator.ContainsKey(resourceID))
            {
                ret = Regex.Unescape(ErrorTranslator[resourceID]);
            }
            else
            {
                Debug.WriteLine("Could not localize error: " + resourceID);
                WriteToFile("Could not localize error: " + resourceID);
                return "¤ " + resourceID;
            }

            if(ret.Contains("$TRANSLATE$"))
            {
                ret = ret.Replace("$TRANSLATE$", string.Empty).Trim();
            }


            return ret;
        }

        public string ConvertCultureInfoToClosestRENNETORCode(CultureInfo ci)
        {
            // For culture "fr-CA" this gives "fr_FR", which is returned as "fr-FR".
            var RENNETORFormatCode = DetermineRennetorLanguage(ci);
            return RENNETORFormatCode.Replace('_', '-');
        }

        private void PopulateResourceLocations()
        {
            // Guard so the table is filled only once per instance; adding the same key twice would
            // throw.
            if (ResourceLocations.Count != 0)
            {
                return;
            }

            // The various Rennetor jar files and locations of resource inside them:
            ResourceLocations.Add(LanguageResources.Resources, new string[] { "com.rennetor.resources_1.0.0.jar",
                                              "com/rennetor/resources/RennetorResource_{0}.properties",
                                              "com/rennetor/resources/RennetorError_{0}.properties" });

            ResourceLocations.Add(LanguageResources.ExternalResources, new string[] { "com.rennetor.externalresources_1.0.0.jar",
                                              "com/rennetor/externalresources/resources/ExternalResource_{0}.properties",
                                              "com/rennetor/externalresources/resources/ExternalError_{0}.properties" });
            
            ResourceLocations.Add(LanguageResources.Design, new string[] { "com.rennetor.design_1.0.0.jar",
                                              "com/rennetor/design/resources/DesignResource_{0}.properties",
                                              "com/rennetor/design/resources/DesignError_{0}.properties" });

            ResourceLocations.Add(LanguageResources.GeomMesh, new string[] { "com.rennetor.geommesh_1.0.0.jar",
                                              "com/rennetor/geommesh/resources/GeomMeshResource_{0}.properties",
                                              "com/rennetor/geommesh/resources/GeomMeshError_{0}.properties" });
            
            // The empty error path makes LoadResourceStrings skip the error table for this
            // archive.
            ResourceLocations.Add(LanguageResources.Install, new string[] { "com.rennetor.install_1.0.0.jar",
                                              "com/rennetor/install/InstallerResource_{0}.properties",
                                              "" });
            
            ResourceLocations.Add(LanguageResources.Maxwell, new string[] { "com.rennetor.maxwell_1.0.0.jar",
                                              "com/rennetor/maxwell/resources/MaxwellResource_{0}.properties",
                                              "com/rennetor/maxwell/resources/MaxwellError_{0}.properties" });

            ResourceLocations.Add(LanguageResources.Particle, new string[] { "com.rennetor.particle_1.0.0.jar",
                                              "com/rennetor/particle/resources/ParticleResource_{0}.properties",
                                              "com/rennetor/particle/resources/ParticleError_{0}.properties" });

            ResourceLocations.Add(LanguageResources.Post, new string[] { "com.rennetor.post_1.0.0.jar",
                                              "com/rennetor/post/resources/PostResource_{0}.properties",
                                              "com/rennetor/post/resources/PostError_{0}.properties" });

            ResourceLocations.Add(LanguageResources.Solid, new string[] { "com.rennetor.solid_1.0.0.jar",
                                              "com/rennetor/solid/resources/SolidResource_{0}.properties",
                                              "com/rennetor/solid/resources/SolidError_{0}.properties" });

            ResourceLocations.Add(LanguageResources.Solver, new string[] { "com.rennetor.solver_1.0.0.jar",
                                              "com/rennetor/solver/resources/SolverResource_{0}.properties",
                                              "com/rennetor/solver/resources/SolverError_{0}.properties" });
            
            ResourceLocations.Add(LanguageResources.Transport, new string[] { "com.rennetor.transport_1.0.0.jar",
                                              "com/rennetor/transport/resources/TransportResource_{0}.properties",
                                              "com/rennetor/transport/resources/TransportError_{0}.properties" });
        }

        private void PopulateNoCapWordList()
        {
            // Guard against filling the list a second time.
            if (noCapWords.Count != 0)
            {
                return;
            }

            noCapWords.Add("a");
            noCapWords.Add("an");
            noCapWords.Add("at");
            noCapWords.Add("and");
            noCapWords.Add("but");
            noCapWords.Add("by");
            noCapWords.Add("for");
            noCapWords.Add("from");
            noCapWords.Add("in");
            noCapWords.Add("near");
            noCapWords.Add("of");
            noCapWords.Add("off");
            noCapWords.Add("on");
            noCapWords.Add("or");
            noCapWords.Add("so");
            noCapWords.Add("the");
            noCapWords.Add("to");
            noCapWords.Add("vs");
            noCapWords.Add("with");
        }

        private string DetermineRennetorLanguage(CultureInfo localCulture)
        {
            string LCIDLanguage;
            string ret;
            // The name is split at the first hyphen. "zh-TW" becomes "zh_TW", "zh-SG" becomes
            // "zh_CN", and "pt-BR" or the invariant culture's empty name falls to the default,
            // "en_US".
            int i = localCulture.Name.IndexOf("-");
            LCIDLanguage = i >= 0 ? localCulture.Name.Substring(0, i) : localCulture.Name;
            var LCIDRegion = i >= 0 ? localCulture.Name.Substring(i + 1) : string.Empty;

            switch (LCIDLanguage)
            {
                case "zh":
                    if (LCIDRegion == "TW" || LCIDRegion == "CHT" || LCIDRegion == "Hant")
                    {
                        ret = "zh_TW";
                    }
                    else
                    {
                        ret = "zh_CN";
                    }

                    break;
                case "fr":
                    ret = "fr_FR";
                    break;
                case "de":
                    ret = "de_DE";
                    break;
                case "it":
                    ret = "it_IT";
                    break;
                case "ja":
                    ret = "ja_JP";
                    break;
                case "ko":
                    ret = "ko_KR";
                    break;
                case "es":
                    ret = "es_ES";
                    break;
                case "en":
                    ret = "en_US";
                    break;
                default:
                    Debug.WriteLine("Cannot match a supported RENNETOR language to: " + localCulture.Name);
                    ret = "en_US";
                    break;
            }

            return ret;
        }

        /// <summary>
        /// Both tables are cleared first, so a reload replaces the old entries. An archive missing
        /// from the plugins folder is skipped without an error, and its keys are simply absent.
        /// </summary>
        private void LoadResourceStrings()
        {
            StringTranslator.Clear();
            ErrorTranslator.Clear();

            foreach(var lang in ResourceJarFiles)
            {
                // Working on a copy keeps the {0} patterns in ResourceLocations unformatted.
                var resourceLocations = new string[3];
                ResourceLocations[lang].CopyTo(resourceLocations, 0);

                byte[] data = null;
                string[] dataLine = null;

                var dataContainerFile = new FileInfo(Path.Combine(RennetorPluginsFolder, resourceLocations[0]));
                if (dataContainerFile.Exists)
                {
                    var dataExtractor = new ZipFileReader();
                    List<ICompressedFileMetaData> dataContentFiles = dataExtractor.ReadZipCompressedFile(dataContainerFile);

                    // For "de_DE" the Solver pattern becomes
                    // "com/rennetor/solver/resources/SolverResource_de_DE.properties".
                    resourceLocations[1] = string.Format(resourceLocations[1], RennetorLanguage);

                    foreach (ICompressedFileMetaData dataContentFileMetadata in dataContentFiles)
                    {
                        if (dataContentFileMetadata.FileName.CompareTo(resourceLocations[1]) == 0)
                        {
                            // Only a non-empty entry is read; if none matches, data stays null and
                            // no lines are read.
                            if (dataContentFileMetadata.UncompressedSize != 0 || dataContentFileMetadata.UncompressedSize64 != 0)
                            {
                                data = dataExtractor.GetZipFileEntry(dataContentFileMetadata);
                                break;
                            }
                        }
                    }

                    // The bytes are decoded as ISO-8859-1 and split on CRLF. If that yields
                    // exactly one line, the text is split again on LF alone, so files with LF-only
                    // line endings also parse. Empty lines are removed, which keeps line[0] valid
                    // below.
                    dataLine = data == null ? new string[0] : Encoding.GetEncoding("iso-8859-1").GetString(data).Split(new string[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
                    if (dataLine.Length == 1)
                    {
                    dataLine = Encoding.GetEncoding("iso-8859-1").GetString(data).Split(new string[] { "\n" }, StringSplitOptions.RemoveEmptyEntries);
                    }

                    string[] tokenizedLine = null;

                    foreach (string line in dataLine)
                    {
                        // Lines starting with '#' are comments. Only lines with exactly one '='
                        // are kept, so a value containing '=' is dropped. "Ok = OK" gives the key
                        // "Ok" and the value "OK".
                        if (line[0] != '#')
                        {
                            tokenizedLine = line.Split('=');

                            if (tokenizedLine.Length == 2)
                            {
                                try
                                {
                                    StringTranslator.Add(tokenizedLine[0].TrimEnd(' '), tokenizedLine[1].TrimStart(' '));
                                }
                                catch (ArgumentException)
                                {
                                    // A duplicate key keeps its first value, and it is reported
                                    // only for ExternalResources.
                                    if (lang == LanguageResources.ExternalResources)
                                    {
                                        Debug.WriteLine("DUPLICATE Localization key encountered: " + (tokenizedLine[0].TrimEnd(' ')));
                                    }
                                }
                            }
                        }
                    }

                    if (resourceLocations[2] != string.Empty)
                    {
                        // The error path is formatted with the same language code, and its entry
                        // is parsed by the same rules into ErrorTranslator.
                        resourceLocations[2] = string.Format(resourceLocations[2], RennetorLanguage);

                        foreach (ICompressedFileMetaData dataContentFileMetadata in dataContentFiles)
                        {
                            if (dataContentFileMetadata.FileName.CompareTo(resourceLocations[2]) == 0)
                            {
                                if (dataContentFileMetadata.UncompressedSize != 0 || dataContentFileMetadata.UncompressedSize64 != 0)
                                {
                                    data = dataExtractor.GetZipFileEntry(dataContentFileMetadata);
                                    break;
                                }
                            }
                        }

                        dataLine = data == null ? new string[0] : Encoding.GetEncoding("iso-8859-1").GetString(data).Split(new string[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
                        if (dataLine.Length == 1)
                        {
                            dataLine = Encoding.GetEncoding("iso-8859-1").GetString(data).Split(new string[] { "\n" }, StringSplitOptions.RemoveEmptyEntries);
                        }

                        foreach (string line in dataLine)
                        {
                            if (line[0] != '#')
                            {
                                tokenizedLine = line.Split('=');

                                if (tokenizedLine.Length == 2)
                                {
                                    try
                                    {
                                    ErrorTranslator.Add(tokenizedLine[0].TrimEnd(' '), tokenizedLine[1].TrimStart(' '));
                                    }
                                    catch (ArgumentException)
                                    {
                                        if (lang == LanguageResources.ExternalResources)
                                        {
                                            Debug.WriteLine("DUPLICATE Localization key encountered: " + (tokenizedLine[0].TrimEnd(' ')));
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            Debug.WriteLine(string.Format("String translator count {0}", StringTranslator.Count()));
            Debug.WriteLine(string.Format("Error translator count {0}", ErrorTranslator.Count()));
        }

        /// <summary>
        /// These lists are never cleared, so they build up across BuildDebugList calls.
        /// </summary>
        List<String> mainDic = new List<string>();
        List<String> errDic = new List<string>();

        /// <summary>
        /// Writes both tables as "key = value" lines to two text files in a fixed folder.
        /// StreamWriter throws if that folder does not exist.
        /// </summary>
        public void BuildDebugList()
        {
            foreach(KeyValuePair<string, string> kvp in StringTranslator)
            {
                mainDic.Add(kvp.Key + " = " + kvp.Value);
            }

            using(var writer = new StreamWriter(@"C:\rennetorTemp\" + "mainDictionary.txt"))
            {
                foreach(var kvp in mainDic)
                {
                    writer.WriteLine(kvp);
                }
            }

            foreach(KeyValuePair<string, string> kvp in ErrorTranslator)
            {
                errDic.Add(kvp.Key + " = " + kvp.Value);
            }

            using (var writer = new StreamWriter(@"C:\rennetorTemp\" + "errorDictionary.txt"))
            {
                foreach (var kvp in errDic)
                {
                    writer.WriteLine(kvp);
                }
            }
        }

        /// <summary>
        /// Appends a UTC-timestamped line only when the log folder already exists. Every exception
        /// is swallowed, so a logging failure never breaks a lookup.
        /// </summary>
        void WriteToFile(string msg)
        {
            try
            {
                if (Directory.Exists(@"C:\RennetorTemp"))
                {
                    File.AppendAllText(@"C:\RennetorTemp\" + "MissingLocalizationStrings.txt", string.Format(@"{0}: {1}" + "\r\n", DateTime.Now.ToUniversalTime(), msg));
                }
            }
            catch(Exception)
            { }
        }
    }
}
