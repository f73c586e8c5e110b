/*
 * Loads translated text for one language out of .properties entries packed inside plugin jar
 * archives, and answers lookups by key. Construction fixes the set of jars, maps the given culture
 * to a language code such as "de_DE", and then fills two dictionaries: one of general strings and
 * one of error messages. Localize, LocalizeAndCapitalize and LocalizeError read only from those
 * dictionaries, so they reflect whatever the constructor loaded. The same language code is also
 * handed out as a "-Dcs.locale" switch or environment variable. Missing keys are logged to a file
 * under C:\RennetorTemp when that folder exists.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Diagnostics;
using System.Globalization;
using System.Text.RegularExpressions;
using System.IO;
using System.Linq;

namespace Rennetor.LiveLink.Excel.Core.Util
{
    public class LocalisationResolver : ILocalisationResolver
    {
        /// <summary>
        /// Set only as the last step of Init, after the dictionaries are filled;
        /// SetRennetorLanguage and GetRennetorLanguageArgument refuse to run while it is false.
        /// </summary>
        private bool _isInitialized;

        /// <summary>
        /// Builds a new array on every get, so callers may change it freely; entries line up by
        /// index with SupportedLanguageNames, for example index 3 is "fr-FR" and "French".
        /// </summary>
        public string[] SupportedLanguageCodes
        {
            get { return new string[] { "zh-CN", "zh-TW", "en-US", "fr-FR", "de-DE", "it-IT", "ja-JP", "ko-KR", "es-ES" }; }
        }

        public string[] SupportedLanguageNames
        {
            get { return new string[] { @"Chinese, Simplified", @"Chinese, Traditional", @"English", @"French", @"German", @"Italian", @"Japanese", @"Korean", @"Spanish" }; }
        }

        /// <summary>
        /// Key to raw value from the *Resource_xx_YY files; values stay escaped until Localize runs
        /// Regex.Unescape on them.
        /// </summary>
        private Dictionary<string, string> StringTranslator = new Dictionary<string, string>();
        /// <summary>
        /// Key to raw value from the *Error_xx_YY files, read through LocalizeError.
        /// </summary>
        private Dictionary<string, string> ErrorTranslator = new Dictionary<string, string>();
        
        /// <summary>
        /// Filled once by PopulateNoCapWordList and matched case-sensitively, so "The" is not
        /// treated as a small word while "the" is.
        /// </summary>
        private List<string> noCapWords = new List<string>();

        public CultureInfo LocalCulture { get; private set; }
        public string RennetorPluginsFolder { get; private set; }
        /// <summary>
        /// Underscore form such as "en_US", used to format the .properties paths and the locale
        /// switch; ConvertCultureInfoToClosestRENNETORCode turns it into the hyphen form.
        /// </summary>
        public string RennetorLanguage { get; private set; }
        /// <summary>
        /// Order matters: LoadResourceStrings reads the jars in this order, and the first jar to
        /// define a key keeps it.
        /// </summary>
        private List<LanguageResources> ResourceJarFiles { get; set; }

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
        }

        /// <summary>
        /// Each value holds three entries: the jar file name, the path template of the strings
        /// file, and the path template of the errors file; {0} in a template takes
        /// RennetorLanguage.
        /// </summary>
        private Dictionary<LanguageResources, string[]> ResourceLocations = new Dictionary<LanguageResources, string[]>();

        public LocalisationResolver(CultureInfo localCulture, string pluginsFolder, bool all)
        {
            Debug.Assert(!string.IsNullOrEmpty(pluginsFolder), @"!String.IsNullOrEmpty(pluginsFolder)");
            List<LanguageResources> enumValues;
            // With all set, every enum value is loaded in declaration order, so Resources wins
            // duplicate keys and ExternalResources comes last; otherwise only those two are
            // loaded.
            if (all)
            {
                enumValues  = Enum.GetNames(typeof(LanguageResources)).Select<string, LanguageResources>(s => (LanguageResources)Enum.Parse(typeof(LanguageResources), s)).ToList<LanguageResources>();
            } else {
                enumValues = new List<LanguageResources>();
                enumValues.Add(LanguageResources.Resources);
                enumValues.Add(LanguageResources.ExternalResources);
            }
            Init(localCulture, pluginsFolder, enumValues);
        }

        public LocalisationResolver(CultureInfo localCulture, string pluginsFolder, List<LanguageResources> resourceJarFiles)
        {
            // An empty list makes Init throw ArgumentException, and a null list fails at its Count
            // check.
            Init(localCulture, pluginsFolder, resourceJarFiles);
        }

        private void Init(CultureInfo localCulture, string pluginsFolder, List<LanguageResources> resourceJarFiles) 
        {
            // Must run before LoadResourceStrings, which indexes ResourceLocations for every
            // requested jar.
            PopulateResourceLocations();

            if (resourceJarFiles.Count == 0)
            {
                throw new ArgumentException("No .jar resource files specificed");
            }

            LocalCulture = localCulture;
            ResourceJarFiles = resourceJarFiles;
            RennetorPluginsFolder = pluginsFolder; 

            PopulateNoCapWordList();

            // The language has to be known before loading, because it is formatted into each
            // .properties path inside the jars.
            RennetorLanguage = DetermineRennetorLanguage(LocalCulture);
            LoadResourceStrings();
            _isInitialized = true;
        }

        public bool IsInitialized
        {
            get { return _isInitialized; }
        }

        public void SetRennetorLanguage()
        {
            if (!IsInitialized)
            {
                throw new ApplicationException("LocalizationHelper not initialized");
            }
            // Puts the language into this process's environment under the same name that
            // GetRennetorLanguageArgument uses as a command-line switch.
            Environment.SetEnvironmentVariable("-Dcs.locale", RennetorLanguage);
        }

        public string GetRennetorLanguageArgument()
        {
            if (!IsInitialized)
            {
                throw new ApplicationException("LocalizationHelper not initialized");
            }

            // For example a German culture yields "-Dcs.locale=de_DE".
            return "-Dcs.locale=" + RennetorLanguage;
        }

        public string Localize(string resourceID)
        {
            string result;

            // A null key returns null without any logging.
            if (resourceID == null)
            {
                return null;
            }

            if (StringTranslator.ContainsKey(resourceID))
            {
                result = Regex.Unescape(StringTranslator[resourceID]);
            }
            else
            {
                Debug.WriteLine(@"Could not localize: " + resourceID);
                WriteToFile(@"Could not localize: " + resourceID);
                // Unknown keys come back as "# " plus the key, so untranslated text shows up in
                // the UI instead of an empty string.
                return @"# " + resourceID;
            }

            // The $TRANSLATE$ marker is removed and the surrounding whitespace trimmed, so
            // "$TRANSLATE$ Open" is returned as "Open".
            if (result.Contains(@"$TRANSLATE$"))
            {
                result = result.Replace(@"$TRANSLATE$", string.Empty).Trim();
            }

            return result;
        }

        public string LocalizeAndCapitalizeAll(string resourceID)
        {
            return LocalizeAndCapitalize(resourceID, true);
        }

        public string LocalizeAndCapitalize(string resourceID, bool ignoreNoCapWordList = false)
        {
            // Only US English is title-cased; every other language gets the plain translation.
            if (!RennetorLanguage.Equals("en_US"))
            {
                return Localize(resourceID);
            }

            try
            {
                // The lookbehind splits just after any character in the range space to '/', which
                // includes space, '-', '/', ',' and '.', and it keeps that character on the end of
                // its piece; "solid and fluid" becomes "solid ", "and ", "fluid".
                var localised = Regex.Split(Localize(resourceID), @"(?<=[ -/])");

                string trimmedText = null;
                for (int i = 0; i < localised.Length; i++)
                {
                    trimmedText = localised[i];
                    // Every piece except the last still ends with its delimiter, so that character
                    // is dropped before the word is compared; a single-piece result has no
                    // delimiter and is left whole.
                    if (i != (localised.Length - 1) && localised.Length != 1)
                    {
                        trimmedText = trimmedText.Substring(0, (trimmedText.Length - 1));
                    }
                    // Trailing sentence punctuation is dropped, so "vs." is compared as "vs".
                    while (trimmedText.EndsWith(".") || trimmedText.EndsWith(",") || trimmedText.EndsWith("?") || trimmedText.EndsWith("!"))
                    {
                        trimmedText = trimmedText.Substring(0, (trimmedText.Length - 1));
                    }

                    // Listed small words stay lower case unless ignoreNoCapWordList is set. This
                    // check does not treat the first word differently from the others.
                    if (noCapWords.Contains(trimmedText) && ignoreNoCapWordList == false)
                    {
                        continue;
                    }
                    if (trimmedText.Length == 0)
                    {
                        continue;
                    }


                    // The original piece is edited, not trimmedText, so delimiters and punctuation
                    // survive; "solid and fluid" becomes "Solid and Fluid".
                    StringBuilder cap = new StringBuilder(localised[i]);       
                    cap[0] = char.ToUpper(localised[i][0]);
                    localised[i] = cap.ToString();
                }

                return string.Join(string.Empty, localised);
            }
            catch (Exception)
            {
                Debug.WriteLine(@"Could not capitalize: " + resourceID);
                return resourceID;
            }
        }

        /// <summary>
        /// There is no null check here, and Dictionary.ContainsKey throws ArgumentNullException on
        /// a null key.
        /// </summary>
        public string LocalizeError(string resourceID)
        {
            string result;

            if (ErrorTranslator.ContainsKey(resourceID))
            {
                result = Regex.Unescape(ErrorTranslator[resourceID]);
            }

            else
            {
                Debug.WriteLine(@"Could not localize error: " + resourceID);
                WriteToFile(@"Could not localize error: " + resourceID);
                // Missing error keys use a different prefix from Localize's "# ", so the two kinds
                // of missing text can be told apart.
                return @"¤ " + resourceID;
            }

            if (result.Contains(@"$TRANSLATE$"))
            {
                result = result.Replace(@"$TRANSLATE$", string.Empty).Trim();
            }

            return result;
        }

        public string ConvertCultureInfoToClosestRENNETORCode(CultureInfo ci)
        {
            // For example "de-AT" maps to "de_DE" and is returned as "de-DE", the form used in
            // SupportedLanguageCodes.
            string language = DetermineRennetorLanguage(ci);
            return language.Replace('_', '-');
        }

        private void PopulateResourceLocations()
        {
            // Both constructors reach Init, and this guard keeps Add from throwing on keys already
            // present.
            if (ResourceLocations.Count != 0)
            {
                return;
            }
            ResourceLocations.Add(LanguageResources.Resources, new string[] { @"com.rennetor.resources_1.0.0.jar", @"com/rennetor/resources/RennetorResource_{0}.properties", @"com/rennetor/resources/RennetorError_{0}.properties" });
            ResourceLocations.Add(LanguageResources.ExternalResources, new string[] { @"com.rennetor.externalresources_1.0.0.jar", @"com/rennetor/externalresources/resources/ExternalResource_{0}.properties", @"com/rennetor/externalresources/resources/ExternalError_{0}.properties" });
            ResourceLocations.Add(LanguageResources.Design, new string[] { @"com.rennetor.design_1.0.0.jar", @"com/rennetor/design/resources/DesignResource_{0}.properties", @"com/rennetor/design/resources/DesignError_{0}.properties" });
            ResourceLocations.Add(LanguageResources.GeomMesh, new string[] { @"com.rennetor.geommesh_1.0.0.jar", @"com/rennetor/geommesh/resources/GeomMeshResource_{0}.properties", @"com/rennetor/geommesh/resources/GeomMeshError_{0}.properties" });
            // The empty third entry marks a jar with no error file; LoadResourceStrings skips the
            // error pass when it sees it.
            ResourceLocations.Add(LanguageResources.Install, new string[] { @"com.rennetor.install_1.0.0.jar", @"com/rennetor/install/InstallerResource_{0}.properties", @"" });
            ResourceLocations.Add(LanguageResources.Maxwell, new string[] { @"com.rennetor.maxwell_1.0.0.jar", @"com/rennetor/maxwell/resources/MaxwellResource_{0}.properties", @"com/rennetor/maxwell/resources/MaxwellError_{0}.properties" });
            ResourceLocations.Add(LanguageResources.Particle, new string[] { @"com.rennetor.particle_1.0.0.jar", @"com/rennetor/particle/resources/ParticleResource_{0}.properties", @"com/rennetor/particle/resources/ParticleError_{0}.properties" });
            ResourceLocations.Add(LanguageResources.Post, new string[] { @"com.rennetor.post_1.0.0.jar", @"com/rennetor/post/resources/PostResource_{0}.properties", @"com/rennetor/post/resources/PostError_{0}.properties" });
            ResourceLocations.Add(LanguageResources.Solid, new string[] { @"com.rennetor.solid_1.0.0.jar", @"com/rennetor/solid/resources/SolidResource_{0}.properties", @"com/rennetor/solid/resources/SolidError_{0}.properties" });
            ResourceLocations.Add(LanguageResources.Solver, new string[] { @"com.rennetor.solver_1.0.0.jar", @"com/rennetor/solver/resources/SolverResource_{0}.properties", @"com/rennetor/solver/resources/SolverError_{0}.properties" });
            ResourceLocations.Add(LanguageResources.Transport, new string[] { @"com.rennetor.transport_1.0.0.jar", @"com/rennetor/transport/resources/TransportResource_{0}.properties", @"com/rennetor/transport/resources/TransportError_{0}.properties" });
        }

        private void PopulateNoCapWordList()
        {
            // The guard keeps the list from being filled twice if Init runs again on the same
            // instance.
            if (noCapWords.Count != 0)
            {
                return;
            }
            noCapWords.Add(@"a");
            noCapWords.Add(@"an");
            noCapWords.Add(@"at");
            noCapWords.Add(@"and");
            noCapWords.Add(@"but");
            noCapWords.Add(@"by");
            noCapWords.Add(@"for");
            noCapWords.Add(@"from");
            noCapWords.Add(@"in");
            noCapWords.Add(@"near");
            noCapWords.Add(@"of");
            noCapWords.Add(@"off");
            noCapWords.Add(@"on");
            noCapWords.Add(@"or");
            noCapWords.Add(@"so");
            noCapWords.Add(@"the");
            noCapWords.Add(@"to");
            noCapWords.Add(@"vs");
            noCapWords.Add(@"with");
        }

        private string DetermineRennetorLanguage(CultureInfo localCulture)
        {
            string language;

            // Only the first hyphen divides language from region. "zh-TW" gives "zh" and "TW",
            // while a culture with an empty Name, such as the invariant culture, gives "" and
            // falls through to the default.
            int i = localCulture.Name.IndexOf("-");
            string language1 = (i >= 0) ? localCulture.Name.Substring(0, i) : localCulture.Name;
            string region = (i >= 0) ? localCulture.Name.Substring(i + 1) : string.Empty;

            switch (language1)
            {
                case @"zh":
                    // Any Chinese culture that does not match these exact regions falls back to
                    // Simplified.
                    if (region == "TW" || region == @"CHT" || region == @"Hant")
                    {
                        language = @"zh_TW";
                        break;
                    }
                    else
                    {
                        language = @"zh_CN";
                        break;
                    }
                case @"fr":
                    language = @"fr_FR";
                    break;
                case @"de":
                    language = @"de_DE";
                    break;
                case @"it":
                    language = @"it_IT";
                    break;
                case @"ja":
                    language = @"ja_JP";
                    break;
                case @"ko":
                    language = @"ko_KR";
                    break;
                case @"es":
                    language = @"es_ES";
                    break;
                case @"en":
                    language = @"en_US";
                    break;
                // Unsupported languages, for example "pt-BR", are served in US English.
                default:
                    Debug.WriteLine(@"Cannot match a supported RENNETOR language to: " + localCulture.Name);
                    language = @"en_US";
                    break;
            }

            return language;
        }

        private void LoadResourceStrings()
        {
            // Clearing first means a reload replaces the dictionaries rather than merging into
            // them.
            StringTranslator.Clear();
            ErrorTranslator.Clear();

            foreach (LanguageResources resources in ResourceJarFiles)
            {
                var fileAndPath = new string[3];
                // Works on a copy so the string.Format calls below leave the templates stored in
                // ResourceLocations unchanged.
                ResourceLocations[resources].CopyTo(fileAndPath, 0);

                byte[] resourceBytes = null;
                string[] keyPairs = null;

                FileInfo jar = new FileInfo(Path.Combine(RennetorPluginsFolder, fileAndPath[0]));
                // A jar missing from the plugins folder is skipped without notice, which leaves
                // its keys unresolved.
                if (jar.Exists)
                {
                    ZipFileReader zfr = new ZipFileReader();
                    List<ICompressedFileMetaData> fileList = zfr.ReadZipCompressedFile(jar);
                    // The {0} in each path is replaced with the chosen language, for example
                    // "RennetorResource_de_DE.properties".
                    fileAndPath[1] = string.Format(fileAndPath[1], RennetorLanguage);

                    foreach (ICompressedFileMetaData cfmd in fileList)
                    {
                        if (cfmd.FileName.CompareTo(fileAndPath[1]) == 0)
                        {
                            // Zero-size entries are passed over, so an empty match does not stop
                            // the search.
                            if (cfmd.UncompressedSize != 0 || cfmd.UncompressedSize64 != 0L)
                            {
                                resourceBytes = zfr.GetZipFileEntry(cfmd);
                                break;
                            }
                        }
                    }

                    keyPairs = resourceBytes == null ? new string[0] : Encoding.GetEncoding("iso-8859-1").GetString(resourceBytes).Split(new[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
                    // A file with LF-only line endings does not split on CRLF and comes back as
                    // one line, so it is split again on LF.
                    if (keyPairs.Length == 1)
                    {
                        keyPairs = Encoding.GetEncoding("iso-8859-1").GetString(resourceBytes).Split(new[] { "\n" }, StringSplitOptions.RemoveEmptyEntries);
                    }

                    string[] ar1 = null;
                    foreach (string text in keyPairs)
                    {
                        // Empty lines were already removed by RemoveEmptyEntries, so text[0]
                        // always exists here; lines starting with '#' are comments.
                        if (text[0].Equals('#') == false)
                        {
                            ar1 = text.Split('=');
                            // A line with more than one '=' gives three or more parts and is
                            // skipped. Spaces are trimmed only at the end of the key and the start
                            // of the value.
                            if (ar1.Length == 2)
                            {
                                string key = ar1[0].TrimEnd(' ');
                                // When a key repeats, the first value kept wins, whether the
                                // repeat comes from a later jar or from later in the same file.
                                if (!StringTranslator.ContainsKey(key))
                                {
                                    StringTranslator.Add(key, ar1[1].TrimStart(' '));
                                }
                                else
                                {
                                    // Duplicates are reported only for ExternalResources, the jar
                                    // that loads last with all set.
                                    if (resources == LanguageResources.ExternalResources)
                                    {
                                        Debug.WriteLine(@"DUPLICATE Localization key encountered: " + ar1[0].TrimEnd(' '));
                                    }
                                }
                            }
                        }
                    }

                    // A jar with no error file, such as Install, skips this whole pass.
                    if (fileAndPath[2] != string.Empty)
                    {
                        fileAndPath[2] = string.Format(fileAndPath[2], RennetorLanguage);
                        foreach (ICompressedFileMetaData cfmd in fileList)
                        {
                            if (cfmd.FileName.CompareTo(fileAndPath[2]) == 0)
                            {
                                if (cfmd.UncompressedSize != 0 || cfmd.UncompressedSize64 != 0L)
                                {
                                    resourceBytes = zfr.GetZipFileEntry(cfmd);
                                    break;
                                }
                            }
                        }

                        keyPairs = resourceBytes == null ? new string[0] : Encoding.GetEncoding("iso-8859-1").GetString(resourceBytes).Split(new[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
                        if (keyPairs.Length == 1)
                        {
                            keyPairs = Encoding.GetEncoding("iso-8859-1").GetString(resourceBytes).Split(new[] { "\n" }, StringSplitOptions.RemoveEmptyEntries);
                        }

                        foreach (string text in keyPairs)
                        {
                            if (text[0].Equals('#') == false)
                            {
                                ar1 = text.Split('=');
                                if (ar1.Length == 2)
                                {
                                    string key = ar1[0].TrimEnd(' ');
                                    if (!ErrorTranslator.ContainsKey(key))
                                    {
                                        ErrorTranslator.Add(key, ar1[1].TrimStart(' '));
                                    }
                                    else
                                    {
                                        if (resources == LanguageResources.ExternalResources)
                                        {
                                            Debug.WriteLine(@"DUPLICATE Localization key encountered: " + ar1[0].TrimEnd(' '));
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            Debug.WriteLine(@"String translator count " + StringTranslator.Count());
            Debug.WriteLine(@"Error translator count " + ErrorTranslator.Count());
        }

        List<string> mainDic = new List<string>();
        List<string> errDic = new List<string>();
        /// <summary>
        /// Dumps both dictionaries as "key = value" lines to fixed files. mainDic and errDic are
        /// fields that are never cleared, so each call writes the earlier entries out again.
        /// </summary>
        public void BuildDebugList()
        {
            foreach (KeyValuePair<string, string> kvp in StringTranslator)
            {
                mainDic.Add((kvp.Key + " = " + kvp.Value));
            }
            using (StreamWriter writer = new StreamWriter(@"C:\rennetorTemp\mainDictionary.txt"))
            {
                foreach (string s in mainDic)
                {
                    writer.WriteLine(s);
                }
            }
            foreach (KeyValuePair<string, string> kvp in ErrorTranslator)
            {
                errDic.Add((kvp.Key + " = " + kvp.Value));
            }
            using (StreamWriter writer = new StreamWriter(@"C:\rennetorTemp\errorDictionary.txt"))
            {
                foreach (string s in errDic)
                {
                    writer.WriteLine(s);
                }
            }
        }

        /// <summary>
        /// Logs only when C:\RennetorTemp already exists, stamping each line with UTC time. Any I/O
        /// failure goes to debug output so a lookup never throws because of logging.
        /// </summary>
        private void WriteToFile(string msg) {
            try {
            if(!(System.IO.Directory.Exists(@"C:\RennetorTemp"))) {
                return;
            }
            System.IO.File.AppendAllText(@"C:\RennetorTemp\MissingLocalizationStrings.txt", string.Format("{0}: {1}\r\n", System.DateTime.Now.ToUniversalTime(), msg));
            } catch (System.Exception e) {
             System.Diagnostics.Debug.WriteLine(e);
            }
        }
            
    }
}
