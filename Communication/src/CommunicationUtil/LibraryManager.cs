/*
 * Builds library catalog rows and search keywords for model files under library folders, keeping
 * all state in static caches shared by every caller. Directory listings are re-read only when a
 * directory's write time increases, and each re-read drops the cached model info of the files it
 * listed before. Per-file model info is pulled from the model archive through ResourceUnpacker,
 * keyed by path and file write time, and can be saved to and loaded from a '#'-separated file in
 * the settings directory. When a product tag is present and its include XML loads, one-window mode
 * limits which folders and models under the applications root are accepted. Directory helpers must
 * run in order: an ...AndRefresh call fills both listing maps before ListFilesNoRefresh reads
 * them.
 */
using RallaVik;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;
using System.Xml.Linq;

namespace Rennetor.CommunicationUtil
{
    public class LibraryManager {

        /// <summary>
        /// Attributes whose quoted values GetKeywords indexes as descriptive keywords, either
        /// directly or through a description key lookup.
        /// </summary>
        private static string[] indexDescrAttributes = { "entityName", "entityComments" };
        /// <summary>
        /// Substrings that open a referenced name in a model.xml line; GetKeywords uses the last
        /// character of each, a single or a double quote, as the delimiter that ends the name.
        /// </summary>
        private static string[] indexTagAttributes = { "[key='", "<features key=\"" };
        private static char TAG_SEARCH_PREFIX = '@';
        /// <summary>
        /// Stop words that AddDescriptiveKeywords drops; matching is exact and done after
        /// lower-casing, so a multi-word value such as "heat sink" is never dropped.
        /// </summary>
        private static HashSet<string> ignoreKeywords = new HashSet<string>(new string[] { "cape-open", "a", "about", "at", "after",
            "all", "also", "am", "an", "and", "another", "any", "are", "as", "at", "be", "because", "been", "before", "being",
            "between", "both", "but", "by", "came", "can", "come", "could", "did", "do", "does", "each", "for", "from", "get", "goes",
            "got", "had", "has", "have", "here", "how", "if", "in", "into", "is", "its", "let", "like", "make", "many", "might",
            "more", "most", "much", "must", "never", "nor", "not", "now", "of", "off", "on", "one", "only", "or", "other", "out", "over",
            "shall", "should", "since", "so", "some", "still", "such", "than", "that", "the", "their", "them", "then", "there",
            "therefore", "these", "they", "this", "those", "though", "through", "thus", "to", "too", "under", "use", "very", "was",
            "well", "were", "what", "when", "where", "which", "while", "who", "why", "will", "would", "yes", "yet", "you", "your"});

        /// <summary>
        /// Raised by every ClearLibraryFileInfo call and read or lowered only through the accessors
        /// below; nothing in this class writes the cache file on its own when it is set.
        /// </summary>
        private static bool refreshModelInfoMap = false;

        /// <summary>
        /// Cache file holding one line per model: path#lastModified#info0#info1#info2#info3#info4,
        /// written by WriteModelInfoMapFile and parsed by ReadModelInfoMapFile.
        /// </summary>
        private static string LIBRARYINFO_FILE_PATH =
            Path.Combine(SystemUtil.getSettingsDirName(), "libraryinfo.txt");
        /// <summary>
        /// Full file path mapped to a five-element string array: [0] no-header flag, [1] runnable
        /// flag, [2] pdf resources, [3] expected computation time, [4] last computation time.
        /// </summary>
        private static Dictionary<string, string[]> modelInfoMap = new Dictionary<string, string[]>();
        /// <summary>
        /// File write time in milliseconds since the epoch at the moment its info was computed;
        /// entries are added and removed together with modelInfoMap, which WriteModelInfoMapFile
        /// relies on when it indexes this map with every key of the other.
        /// </summary>
        private static Dictionary<string, long> lastModifiedMap = new Dictionary<string, long>();
        /// <summary>
        /// Last directory write time seen by IsDirectoryDirty, in milliseconds since the epoch.
        /// </summary>
        private static Dictionary<string, long> lastModifiedDirMap = new Dictionary<string, long>();
        /// <summary>
        /// Cached child listings per directory path; UpdateDirectoryMaps always replaces this map
        /// and fileArrayMap together, so a key in one is also a key in the other.
        /// </summary>
        private static Dictionary<string, DirectoryInfo[]> subdirectoryArrayMap = new Dictionary<string, DirectoryInfo[]>();
        private static Dictionary<string, FileInfo[]> fileArrayMap = new Dictionary<string, FileInfo[]>();

        /// <summary>
        /// Null until IsOneWindow first computes it; after that it is recomputed only after
        /// ClearModelFilters.
        /// </summary>
        private static bool? isOneWindow = (bool?)null;
        /// <summary>
        /// Paths that one-window mode accepts, relative to a root: top folder names, folder1 plus
        /// separator plus folder2, and folder1/folder2/model.ext entries.
        /// </summary>
        private static HashSet<string> llIncludeSet = new HashSet<string>();
        /// <summary>
        /// Set before the XML is read, so a failed read is not retried until ClearModelFilters
        /// resets it.
        /// </summary>
        private static bool llIncludeSetInitialized = false;
        /// <summary>
        /// True only after the include XML has been parsed to the end; IsOneWindow caches this as
        /// its answer.
        /// </summary>
        private static bool llXMLFileExists = false;

        public static string RUNNABLE_APPLICATIONS_CATALOG = @"\Applications";

        // models that meet this limit are considered to not have a header
        // it is the size of a mesh1.mphbin file in MPH created by RENNETOR 4.4
        private static int MESH_HEADER_FILE_SIZE_LIMIT = 500;

        /// <summary>
        /// Tells whether a library folder has anything to show, using the cached one-window
        /// decision.
        /// </summary>
        internal static bool HasLibraryChildren(String clientPath, String libraryName) {
            return HasLibraryChildren(clientPath, libraryName, IsOneWindow());
        }

        /// <summary>
        /// In one-window mode a subdirectory counts only if its path relative to the library root
        /// is in llIncludeSet, with no recursion; otherwise each subdirectory is searched
        /// recursively for an accepted file. If no subdirectory counts, the folder's own files are
        /// tested with AcceptInLibrary.
        /// </summary>
        private static bool HasLibraryChildren(String clientPath, String libraryName, bool isOneWindow) {
            var dir = new DirectoryInfo(clientPath);
            var dirchildren = ListDirectoriesAndRefresh(dir);
            var isChild = false;
            foreach (var subdir in dirchildren) {
                // Substring drops the root and its separator, so root C:\lib with subdirectory
                // C:\lib\Heat yields "Heat"; this assumes each subdirectory lies under
                // GetLibraryRoot(libraryName).
                isChild = isOneWindow ? llIncludeSet.Contains(subdir.FullName.Substring(SystemUtil.GetLibraryRoot(libraryName).Length + 1)) :
                    HasLibraryChildren(subdir.FullName, libraryName, false);
                if (isChild) {
                    break;
                }
            }
            if (isChild) {
                return true;
            } else {
                // No refresh is needed here because ListDirectoriesAndRefresh above has already
                // filled or confirmed the file listing for dir.
                var filechildren = ListFilesNoRefresh(dir);
                foreach (var file in filechildren) {
                    if (AcceptInLibrary(file, libraryName)) {
                        return true;
                    }
                }
                return false;
            }
        }

        /// <summary>
        /// One-window mode is on only when the product tag is non-empty and its include XML was
        /// read successfully; the answer stays cached until ClearModelFilters.
        /// </summary>
        private static bool IsOneWindow() {
            if (isOneWindow.HasValue)
                return isOneWindow.Value;

            // Defaults to false first, so an empty tag or a failed XML read caches false.
            isOneWindow = false;
            String productTag = SystemUtil.GetOneWindowType();
            if (productTag != null && productTag.Length > 0)
            {
                InitializeLLIncludeSet(productTag);
                isOneWindow = llXMLFileExists;
            }
            return isOneWindow.Value;
        }

        /// <summary>
        /// The "parts" library accepts every .mph file, helper files included; other libraries
        /// accept only model files, further filtered by the include list in one-window mode.
        /// </summary>
        private static bool AcceptInLibrary(FileInfo file, String libraryName) {
            String clientPath = file.FullName;
            if ("parts".Equals(libraryName))
                return clientPath.EndsWith(".mph");
            if (!IsModelMph(clientPath))
                return false;
            if (!IsOneWindow())
                return true;
            return LiveLinkAccept(clientPath);
        }

        /// <summary>
        /// Case-sensitive suffix test: "pipe.mph" and "pipe.mphapp" pass, while
        /// "pipe_materials.mph", "pipe_geom_sequence.mph" and "pipe_geom_subsequence.mph" are
        /// rejected.
        /// </summary>
        private static bool IsModelMph(String clientPath) {
            return (clientPath.EndsWith(".mph") &&
                (!(clientPath.EndsWith("_materials.mph") || clientPath.EndsWith("_geom_sequence.mph") || clientPath.EndsWith("_geom_subsequence.mph")))) ||
                clientPath.EndsWith(".mphapp");
        }

        /// <summary>
        /// Files outside the applications root always pass, as do all files while the include XML
        /// is not loaded; inside the root with the XML loaded, the path after the root and its
        /// separator must be in llIncludeSet.
        /// </summary>
        internal static bool LiveLinkAccept(String clientPath) {
            String applicationsRoot = SystemUtil.GetApplicationsRoot();
            return !(clientPath.StartsWith(applicationsRoot) && llXMLFileExists) || 
                llIncludeSet.Contains(clientPath.Substring(applicationsRoot.Length + 1));
        }

        /*
	     * Refresh last modified time of directory, if it has changed, refresh its children arrays and return
	     * them, else return last read arrays of children files and directories.
	     */
        internal static FileInfo[] ListFilesAndRefresh(DirectoryInfo dir) {

            // IsDirectoryDirty comes first so it always runs and records the directory's time
            // stamp; if the key test came first and short-circuited, the stamp would stay
            // unrecorded and the next call would re-list again.
            if (IsDirectoryDirty(dir) || !fileArrayMap.ContainsKey(dir.FullName)) {
                    return RefreshDirectoryAndGetFiles(dir);
            } else {
                    return fileArrayMap[dir.FullName];
            }
        }

        /*
	     * IMPORTANT: To be used only right after we refresh the directory, or the file structure changes. DO NOT
	     * use this to be efficient, as we should not check for directory last modified date if we do not need
	     * to, i.e. when we know for sure something has changed in the directory.
	     */
        internal static FileInfo[] ListFilesNoRefresh(DirectoryInfo dir) {
            // Throws KeyNotFoundException when dir has never been listed, so an ...AndRefresh call
            // for the same directory must come first.
            return fileArrayMap[dir.FullName];
        }

        /*
	     * Refresh last modified time of directory, if it has changed, refresh children arrays and return them.
	     */
        internal static DirectoryInfo[] ListDirectoriesAndRefresh(DirectoryInfo dir) {
            // Same operand order as in ListFilesAndRefresh; both branches leave fileArrayMap
            // holding dir, which ListFilesNoRefresh depends on.
            if (IsDirectoryDirty(dir) || !subdirectoryArrayMap.ContainsKey(dir.FullName)) {
                    return RefreshDirectoryAndGetSubdirs(dir);
            } else {
                    return subdirectoryArrayMap[dir.FullName];
            }
        }

        /// <summary>
        /// Re-lists files and subdirectories without consulting or updating lastModifiedDirMap, so
        /// a later ...AndRefresh call still re-lists if the directory's write time exceeds the
        /// stored one.
        /// </summary>
        internal static void ForceRefreshDirectory(DirectoryInfo dir) {
            dir.Refresh();
            RefreshDirectoryAndGetFiles(dir);
        }

        /*
	     * Return files in dir. Update the last modified time and files arrays of this directory.
	     */
        private static FileInfo[] RefreshDirectoryAndGetFiles(DirectoryInfo dir) {
            // Subdirectories are listed too so both listing maps stay in step.
            var files = dir.GetFiles();
            UpdateDirectoryMaps(dir.FullName, files, dir.GetDirectories());
            return files;
        }

        /*
	     * Return subdirectories of dir. Update the last modified time and subdirectories arrays of this
	     * directory.
	     */
        private static DirectoryInfo[] RefreshDirectoryAndGetSubdirs(DirectoryInfo dir) {
            // Files are listed as well, which is what lets ListFilesNoRefresh follow this call.
            var subdirs = dir.GetDirectories();
            UpdateDirectoryMaps(dir.FullName, dir.GetFiles(), subdirs);
            return subdirs;
        }

        /*
	     * Clear the last modified time and the children files, update maps.
	     */
        private static void UpdateDirectoryMaps(String dirPath, FileInfo[] files, DirectoryInfo[] subdirs) {
            // Cached model info is dropped for every file in the old listing, changed or not, and
            // the refresh flag is raised; files new to the listing are checked later by
            // GetModelInfo against their write times.
            FileInfo[] filesToClear = null;
            if (fileArrayMap.ContainsKey(dirPath)) {
                filesToClear = fileArrayMap[dirPath];
                fileArrayMap.Remove(dirPath);
            }
            if (filesToClear != null) {
                ClearLibraryFileInfo(filesToClear);
            }
            // Old keys are removed before Add because Dictionary.Add throws on an existing key.
            fileArrayMap.Add(dirPath,files);
            if (subdirectoryArrayMap.ContainsKey(dirPath)) {
                subdirectoryArrayMap.Remove(dirPath);
            }
            subdirectoryArrayMap.Add(dirPath,subdirs);
        }

        /*
	     * Check if the last modified date of a directory has changed since last time LibraryServlet called. If so,
	     * the maps of last modified dates by directory, and of children directories by directory are updated.
	     */
        private static bool IsDirectoryDirty(DirectoryInfo dir) {
            // Refresh is needed because DirectoryInfo caches its attributes; without it
            // LastWriteTime could be stale.
            dir.Refresh();
            long currModified = SystemUtil.MillisecondsSinceEpoch(dir.LastWriteTime);
            String dirPath = dir.FullName;
            bool hasKey = lastModifiedDirMap.ContainsKey(dirPath);
            // Only a strictly newer time counts: with 1000 stored, a current 1000 is clean and
            // 1500 is dirty and gets stored; an older time is also clean and is not stored.
            bool isDirty = !hasKey || currModified > lastModifiedDirMap[dirPath];
            if (isDirty) {
                if (hasKey) {
                    lastModifiedDirMap.Remove(dirPath);
                }
                lastModifiedDirMap.Add(dirPath,currModified); // dedicated directory last modified
            }
            return isDirty;
        }

        /// <summary>
        /// Appends a catalog row for an accepted model file. Returns false only when the file no
        /// longer exists, after dropping its cached info; a file that is not accepted returns true
        /// with nothing added.
        /// </summary>
        internal static bool AddLibraryFileInfo(
            FileInfo file, 
            List<String[]> catalogInfo,
            String libraryName
        ) {
            if (!file.Exists) {
                ClearLibraryFileInfo(new FileInfo[] { file });
                return false;
            }

            String ext = file.Extension;
            if (!AcceptInLibrary(file, libraryName))
                return true;
            String[] info = GetModelInfo(file, libraryName);
            // Row layout: "false" marking a file, full path, name without extension ("pipe.mph"
            // gives "pipe"), no-header flag, size in bytes, cached write time, runnable flag, pdf
            // resources, expected and last computation times. lastModifiedMap holds the key here
            // because GetModelInfo has just ensured it.
            catalogInfo.Add(new String[]{Boolean.FalseString.ToLowerInvariant(),
                file.FullName, 
                file.Name.Replace(ext, ""),
                info[0],
                file.Length.ToString(), 
                lastModifiedMap[file.FullName].ToString(),
                info[1],
                info[2],
                info[3],
                info[4]
            });
            return true;
        }

        /// <summary>
        /// Drops cached info for the named files in dir; names with no cached entry are ignored,
        /// yet the refresh flag is still raised.
        /// </summary>
        internal static void ClearLibraryFileInfo(DirectoryInfo dir, String[] filenames) {
            foreach (String filename in filenames) {
                var filePath = Path.Combine(dir.FullName, filename);
                if (modelInfoMap.ContainsKey(filePath)) {
                    modelInfoMap.Remove(filePath);
                }
                if(lastModifiedMap.ContainsKey(filePath))
                    lastModifiedMap.Remove(filePath);
            }
            SetRefreshModelInfoMapFile();
        }

        /// <summary>
        /// Same as above for FileInfo objects, keyed by their full paths.
        /// </summary>
        internal static void ClearLibraryFileInfo(FileInfo[] files) {
            foreach (FileInfo file in files) {
                var filePath = file.FullName;
                if (modelInfoMap.ContainsKey(filePath)) {
                    modelInfoMap.Remove(filePath);
                }
                if (lastModifiedMap.ContainsKey(filePath))
                    lastModifiedMap.Remove(filePath);
            }
            SetRefreshModelInfoMapFile();
        }

        internal static void AddSubcatalogInfo(DirectoryInfo dir, List<String[]> catalogInfo) {
            // Directory row: Boolean.TrueString, path, name, subdirectory count and file count.
            // Array elements are evaluated left to right, so ListDirectoriesAndRefresh runs before
            // ListFilesNoRefresh needs its listing.
            catalogInfo.Add(new String[]{Boolean.TrueString, dir.FullName, dir.Name, 
                ListDirectoriesAndRefresh(dir).Length.ToString(),
                ListFilesNoRefresh(dir).Length.ToString()});
        }

        /// <summary>
        /// Returns cached info when both maps hold the path and the stored write time equals the
        /// file's current one; otherwise it recomputes, e.g. a stored 1000 against a current 2000
        /// triggers a new read of the archive.
        /// </summary>
        private static String[] GetModelInfo(FileInfo file, String libraryName) {
            // An empty map is first loaded from the cache file.
            if (modelInfoMap.Keys.Count == 0) {
                    ReadModelInfoMapFile();
            }
            bool hasInfo = modelInfoMap.ContainsKey(file.FullName);
            bool hasLastmodified = lastModifiedMap.ContainsKey(file.FullName);
            long lastmodified = SystemUtil.MillisecondsSinceEpoch(file.LastWriteTime);
            // update info if it is not present in the map or in the file
            if ((hasInfo && (!hasLastmodified || lastModifiedMap[file.FullName] != lastmodified)) || !hasInfo) {
                    // Both entries are cleared first because a stale time stamp may remain and Add
                    // would throw on it. The "parts" library gets default info without opening the
                    // archive.
                    ClearLibraryFileInfo(new FileInfo[]{file});
                    var info = libraryName == "parts" ? new String[] { "false", "false", "", "", "" } :
                        GetModelInfoFromFile(file);
                    modelInfoMap.Add(file.FullName, info);
                    lastModifiedMap.Add(file.FullName, lastmodified);
                    return info;
            } else {
                    return modelInfoMap[file.FullName];
            }
        }

        private static String[] GetModelInfoFromFile(FileInfo file) {
            String[] info = { "false", "false", "", "", "" };
            bool hasNoHeader = false;
            // Models in the Meshing_Tutorials folder are judged by the mesh1.mphbin entry
            // extracted to the temp directory, with a CopyFromArchive result of 0 treated as
            // success. Any exception leaves hasNoHeader false.
            if (file.Directory.Name.Equals("Meshing_Tutorials")) {
                var mesh1File = "mesh1.mphbin";
                try {
                    var filepath = new FileInfo(SystemUtil.GetTempDir() + Path.DirectorySeparatorChar + mesh1File);
                    int res = ResourceUnpacker.CopyFromArchive(file.FullName, SystemUtil.GetTempDir(), mesh1File, 0, true);
                    // Missing, failed or at-most-limit mesh file means no header; e.g. a
                    // 499-byte file counts as headerless.
                    hasNoHeader = res != 0 || (!filepath.Exists || filepath.Length <= MESH_HEADER_FILE_SIZE_LIMIT);
                    // The extracted copy is removed so the next model starts without it.
                    if (filepath.Exists) {
                        filepath.Delete();
                    }
                } catch (Exception) {}
            } else {
                var isModified = false;
                try {
                    // Other models have a header if any of savepoint1 to savepoint5 holds a
                    // model.xml; none found, or an exception during the search, means no header.
                    for (int i = 1; i <= 5; i++) {
                        if (ResourceUnpacker.IsInArchive(file.FullName,
                                        "savepoint" + Convert.ToString(i) + "/model.xml")) {
                            isModified = true;
                            break;
                        }
                    }
                } catch (Exception) {}
                hasNoHeader = !isModified;
            }
            info[0] = hasNoHeader.ToString().ToLowerInvariant();
            // if the file is an MPHAPP file
            if (".mphapp".Equals(file.Extension, System.StringComparison.InvariantCultureIgnoreCase)) {
                    // Application files skip modelinfo.xml entirely, so fields 2 to 4 stay empty;
                    // the extension test above ignores case.
                    info[1] = "true"; // Runnable
            } else {
                    bool isRunnable = false;
                    var pdfResources = "";
                    var expectedComputationTime = "";
                    var lastComputationTime = "";

                    var modelinfo = "modelinfo.xml";
                    var filepath = new FileInfo(SystemUtil.GetTempDir() + Path.DirectorySeparatorChar + modelinfo);
                    int res = ResourceUnpacker.CopyFromArchive(file.FullName, SystemUtil.GetTempDir(),
                            modelinfo, 0, true);
                    // When extraction does not return 0, info[1] to info[4] keep their defaults of
                    // "false" and empty strings.
                    if (res == 0) {
                        try {
                            // The temp path is turned into an absolute file URI, which
                            // XmlReader.Create accepts as its input string.
                            Uri uri = new Uri(filepath.FullName, UriKind.Absolute);
                            using (XmlReader reader = XmlReader.Create(uri.ToString())) {
                                while (reader.Read()) {
                                    // Only the first modelInfo element is read before the loop
                                    // stops. Missing attributes keep their defaults, and an
                                    // unparsable isRunnable stays false because TryParse yields
                                    // false on failure. Parse errors are swallowed, keeping
                                    // whatever was read so far.
                                    if ((reader.NodeType == XmlNodeType.Element) && (reader.Name == "modelInfo")) {
                                            var value = reader.GetAttribute("isRunnable");
                                            if (value != null) {
                                                bool.TryParse(value, out isRunnable);
                                            }
                                            value = reader.GetAttribute("pdfResources");
                                            if (value != null) {
                                                pdfResources = value;
                                            }
                                            value = reader.GetAttribute("expectedComputationTime");
                                            if (value != null) {
                                                expectedComputationTime = value;
                                            }
                                            value = reader.GetAttribute("lastComputationTime");
                                            if (value != null) {
                                                lastComputationTime = value;
                                            }
                                            break;
                                        }
                                }
                            }
                        }  catch (Exception) {}
                        info[1] = isRunnable.ToString().ToLowerInvariant();
                        info[2] = pdfResources;
                        info[3] = expectedComputationTime;
                        info[4] = lastComputationTime;
                    }
            }
            return info;
        }

        public static void SetRefreshModelInfoMapFile() {
            refreshModelInfoMap = true;
        }

        /// <summary>
        /// Reports whether cached entries were cleared since the flag was last lowered.
        /// </summary>
        internal static bool GetRefreshModelInfoMapFile() {
            return refreshModelInfoMap;
        }

        /// <summary>
        /// Lowers the flag; WriteModelInfoMapFile does not touch it, so the caller decides when.
        /// </summary>
        public static void ResetRefreshModelInfoMapFile() {
            refreshModelInfoMap = false;
        }

        /**
	     * Write the model info map in a file.
	     */
        public static void WriteModelInfoMapFile() {
            // Overwrites the whole file with the current maps; e.g. an entry for C:\m\a.mph
            // written at 1000 with default info becomes "C:\m\a.mph#1000#false#false###". I/O
            // errors are swallowed.
            try {
                using (StreamWriter sw = new StreamWriter(LIBRARYINFO_FILE_PATH)) {
                    foreach (string key in modelInfoMap.Keys) {
                        String[] info = modelInfoMap[key];
                        sw.WriteLine(key + "#" + lastModifiedMap[key] + "#" + info[0] + "#" +
                                info[1] + "#" + info[2] + "#" + info[3] + "#" + info[4]);
                    }
                }
            } catch (Exception) {}
        }

        /**
	     * Read model info map from file. Put boolean argument isRunnable in map modelInfoMap keyed with modelpath.
	     * Also put info in map lastModifiedMap: key = modelpath, Long = last modified attribute used by
	     * LibraryServlet.
	     */
        static void ReadModelInfoMapFile() {
            // Fills both maps from the cache file; a missing file leaves them empty.
            try {
                if (File.Exists(LIBRARYINFO_FILE_PATH)) {
                    var modelpath = "";
                    IEnumerable<string> lines = File.ReadLines(LIBRARYINFO_FILE_PATH);
                    foreach (string line in lines) {
                        var info = new String[] { "false", "false", "", "", "" };
                        var nfo = line.Split('#');
                        // Lines with fewer than three fields are skipped, and later fields that
                        // are absent keep their defaults, so "p#1000#true" yields info
                        // {"true","false","","",""}.
                        if (nfo.Length > 2) {
                            modelpath = nfo[0];
                            var lastmodified = 0L;
                            // An unparsable time becomes 0, which will not match a real write
                            // time, so GetModelInfo recomputes that entry.
                            long.TryParse(nfo[1], out lastmodified);                            
                            // A path already present makes Add throw; the catch encloses the whole
                            // loop, so reading stops at that line and earlier entries stay loaded.
                            lastModifiedMap.Add(modelpath, lastmodified);
                            info[0] = nfo[2];
                            if (nfo.Length > 3) {
                                info[1] = nfo[3];
                            }
                            if (nfo.Length > 4) {
                                info[2] = nfo[4];
                            }
                            if (nfo.Length > 5) {
                                info[3] = nfo[5];
                            }
                            if (nfo.Length > 6) {
                                info[4] = nfo[6];
                            }
                            modelInfoMap.Add(modelpath, info);
                        }
                    }
                }
            } catch (Exception) {}
        }

        /// <summary>
        /// Collects search keywords from a model's model.xml: descriptive words from entity names
        /// and comments, plus '@'-prefixed reference names with their plain forms. Returns an empty
        /// array when extraction does not return 0.
        /// </summary>
        internal static String[] GetKeywords(String modelFilePath) {
            HashSet<String> keywords = new HashSet<String>();
            if (ResourceUnpacker.CopyFromArchive(modelFilePath, SystemUtil.GetTempDir(), "model.xml",
                    1, true) == 0) {
                FileInfo file = new FileInfo(SystemUtil.GetTempDir() + "/model.xml");
                using (StreamReader sr = new StreamReader(SystemUtil.GetTempDir() + "/model.xml")) {
                    while (!sr.EndOfStream) {
                        var line = sr.ReadLine();
                        // A search for an XML attribute selects disjunctions of <XML-TAG>="<XML-ATTRIBUTE"
                        // and disjunctions of <XML-ATTRIBUTE>="<attributeValue>" Thus a space is valid before the
                        // XML attribute "<XML-ATTRIBUTE>=\"", and a following space cannot result in a false
                        // positive answer. Contrarily, tags <XML-TAG> are searched, where a following space is
                        // requested.
                        if (line.Contains("derivedFrom=\"") ||
                                line.Trim().StartsWith("<actions>")) {
                            // These elements can never be model names or references to models. Discard
                            // potential noise
                            continue;
                        }
                        // Descriptive attributes are indexed by their value after the XML attribute '='.
                        foreach (String attribute in indexDescrAttributes) {
                            // Each line is scanned for name="value"; the value must close on the
                            // same line, since a missing closing quote makes endIndex -1 and
                            // Substring throw.
                            int index = line.IndexOf(attribute + "=\"");
                            if (index >= 0) {
                                int startIndex = index + attribute.Length + 2; // 2 = '="'
                                int endIndex = line.IndexOf('"', startIndex);
                                String attrValue = line.Substring(startIndex, endIndex - startIndex);
                                // Description keys are looked up rather than indexed; any other
                                // value is indexed whole after trimming trailing digits, so
                                // entityName="Heat Sink 2" yields the keyword "heat sink".
                                if (attrValue.StartsWith("applicationdescr_") ||
                                        attrValue.StartsWith("modeldescr_") ||
                                        attrValue.StartsWith("partdescr_")) {
                                    AddKeywordsFromModelDescription(keywords, attrValue);
                                } else if ((attrValue = TrimKeyword(attrValue).ToLowerInvariant()).Length > 0) {
                                    AddDescriptiveKeywords(keywords, new String[]{attrValue});
                                }
                            }
                        }
                        // Each XML tag attribute <tag> of search interest is prefixed to '@' to prevent collisions
                        // of descriptive keywords.
                        if (!line.StartsWith("<com.rennetor.mph-")) {
                            // Do not gather links to external models indexed by their model construction action
                            // <XML-TAG>="<modelFileRef-without-file-extension>"
                            // <XML-TAG>="<creationActionLnkLabel> - <modelFileRef-without-file-extension>"
                            String trgLabel = "";
                            // The index of the file for given "action" is the last index
                            foreach (String xmlTagAttribute in indexTagAttributes) {
                                // The pattern's last character, a single or a double quote, is
                                // where the reference name ends.
                                char delimAfterRef =
                                        xmlTagAttribute.ElementAt(xmlTagAttribute.Length - 1);
                                // Get the index of model name. Iterate through tag attributes
                                String searchLine = line;
                                int index = searchLine.IndexOf(xmlTagAttribute);
                                while (index > -1) {
                                    // Each pass cuts the line after the match, so repeated
                                    // references on one line are all found.
                                    searchLine = searchLine.Substring(index + xmlTagAttribute.Length);
                                    // The answer contains through to the next double letter
                                    String attrValue = TrimKeyword(
                                            searchLine.Substring(0, searchLine.IndexOf(delimAfterRef)))
                                            .ToLowerInvariant();
                                    if (attrValue.Length > 0) {
                                        if (trgLabel.Length == 0) {
                                            // Resolve the name space.
                                            int namespaceIndex = line.IndexOf("//@");
                                            // The label is taken once per line, from the first
                                            // non-empty reference, and reused for both patterns:
                                            // the text between "//@" and the next '/', trimmed,
                                            // plus ':'. A line holding [key='mat12'] and //@comp1/
                                            // gives "@comp1:mat" and "mat".
                                            trgLabel = namespaceIndex == -1 ? ""
                                                    : line.Substring(namespaceIndex + 3, line.IndexOf('/', namespaceIndex + 3) -
                                                            namespaceIndex - 3).Trim() + ":";
                                        }
                                        var newtag = TAG_SEARCH_PREFIX + trgLabel + attrValue;
                                        // The plain name is added only when its prefixed form is
                                        // new and the name has more than one character; unlike
                                        // descriptive words it is not checked against the stop
                                        // words.
                                        if (!keywords.Contains(newtag)) {
                                            keywords.Add(newtag);
                                            // Include for unique occurrence
                                            if (attrValue.Length > 1) {
                                                keywords.Add(attrValue);
                                            }
                                        }
                                    }
                                    index = searchLine.IndexOf(xmlTagAttribute);
                                }
                            }
                        }
                    }
                }
                // The extracted model.xml is deleted after reading; an exception while reading
                // leaves it in place and propagates to the caller.
                file.Delete();
            }
            // Duplicates collapse in the HashSet, and the order of the returned array is not
            // defined.
            return keywords.ToArray();
        }

        /// <summary>
        /// Resolves a description key through FlLocale.getString and indexes its words, split on
        /// newline, space, comma and period. Text that begins with the key's prefix before the
        /// first underscore, such as "modeldescr" for "modeldescr_x", is skipped. The underscore
        /// always exists because callers pass only keys with one of the three prefixes.
        /// </summary>
        private static void AddKeywordsFromModelDescription(HashSet<String> keywords, String key) {
            var content = FlLocale.getString(key);
            if (!content.StartsWith(key.Substring(0, key.IndexOf('_')))) {
                AddDescriptiveKeywords(keywords, content.Split(new char[] { '\n', ' ', ',', '.' },
                        StringSplitOptions.RemoveEmptyEntries));
            }
        }

        /// <summary>
        /// Trims whitespace, strips trailing digits, then trims again: "Block 12" gives "Block",
        /// "123" gives an empty string, and inner digits as in "a1b" stay. Null or empty input is
        /// returned unchanged.
        /// </summary>
        private static String TrimKeyword(String inString) {
            if (inString == null || inString.Length == 0) {
                return inString;
            }
            inString = inString.Trim();
            int lastIndex = inString.Length - 1;
            var text = new System.Text.StringBuilder(inString);
            char[] toTrim = inString.ToCharArray();
            for (; (lastIndex > -1) && Char.IsDigit(toTrim[lastIndex]); lastIndex--) {
                text.Remove(lastIndex, 1);
            }
            return text.ToString().Trim();
        }

        /// <summary>
        /// Adds each candidate trimmed and lower-cased, skipping single characters and stop words.
        /// </summary>
        private static void AddDescriptiveKeywords(HashSet<String> keywords, String[] candidates) {
            foreach (String var in candidates) {
                var trimmed = var.Trim().ToLowerInvariant();
                if (trimmed.Length > 1 && !ignoreKeywords.Contains(trimmed)) {
                    keywords.Add(trimmed);
                }
            }
        }

        /// <summary>
        /// Loads the one-window include list once. The product tag picks one of two folders under
        /// the applications root, with tags starting with "llinv" in any case selecting the second,
        /// and the file read is .onewindowmodels.xml inside that folder.
        /// </summary>
        private static void InitializeLLIncludeSet(String productTag) {
            if (llIncludeSetInitialized)
                return;
            llIncludeSetInitialized = true;
            try{
                var dir = "LiveLink_for_SOLIDWORKS";
                if (productTag.ToLowerInvariant().StartsWith("llinv"))
                    dir = "LiveLink_for_Inventor";
                char sep = Path.DirectorySeparatorChar;
                var filename = SystemUtil.GetApplicationsRoot() + sep + dir + sep + ".onewindowmodels.xml";
                using (StreamReader textReader = new StreamReader(filename))
                {
                    var document = XDocument.Load(textReader);
                    var lvl1 = document.Root;
                    // Descendants searches all depths, so each nested folder counts both as a
                    // first-level folder and as a second-level folder of its ancestors. E.g.
                    // folder A holding folder B holding model m with no extension attribute adds
                    // "A", "A\B", "A\B\m.mph" and also "B".
                    foreach (XElement folder1 in lvl1.Descendants("folder")) {
                        var folder1Name = folder1.Attribute("name").Value;
                        if (!llIncludeSet.Contains(folder1Name))
                            llIncludeSet.Add(folder1Name);
                        foreach (XElement folder2 in folder1.Descendants("folder")) {
                            var folder2Name = folder2.Attribute("name").Value;
                            if (!llIncludeSet.Contains(folder2Name))
                                llIncludeSet.Add(folder1Name + sep + folder2Name);
                            foreach (XElement model in folder2.Descendants("model")) {
                                var attribute = model.Attribute("extension");
                                // Models without an extension attribute default to mph.
                                var ext = attribute != null ? attribute.Value : "mph";
                                llIncludeSet.Add(folder1Name + sep + folder2Name + sep + model.Attribute("name").Value + "." + ext);
                            }
                        }
                    }
                    // Set only after the whole document is processed; a missing file, bad XML or a
                    // missing name attribute lands in the catch, leaving entries added before the
                    // failure in the set.
                    llXMLFileExists = true;
                }
            }
            catch (Exception) {
                llXMLFileExists = false;
            }
        }

        /// <summary>
        /// False until InitializeLLIncludeSet succeeds, and false again after ClearModelFilters.
        /// </summary>
        internal static bool LiveLinkXMLFileExists() {
            return llXMLFileExists;
        }

        /// <summary>
        /// Forces the include XML to be read again on next use; the cached IsOneWindow result is
        /// also reset.
        /// </summary>
        internal static void ClearModelFilters() {
            // Directory listings and model info caches are left untouched.
            isOneWindow = (bool?)null;
            llIncludeSet.Clear();
            llIncludeSetInitialized = false;
            llXMLFileExists = false;
        }
    }
}
