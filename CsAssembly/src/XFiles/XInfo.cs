using System;
using RallaVik;
using System.Text;
using System.IO;
using System.Linq;
using Rennetor.CommunicationUtil;

namespace IxteTia.XFiles
{
    /// <summary>
    /// A class representing the basic context and identification of an X-file instance including:
    /// - test launch mode
    /// - application test type
    /// - test mode
    /// - model file
    /// - file system context
    /// - output control
    /// - expected output locations
    /// - debugging enablement 
    /// 
    /// </summary>
    public class XInfo
    {
        /// <summary>
        /// Separator used to build every output and library path in this class.
        /// </summary>
        private static char fs = Path.DirectorySeparatorChar;

        /// <summary>
        /// Launch modes defining the platform(s) for
        /// running an X-file application
        /// </summary>
        public enum XLaunchMode
        {
            OPEN, // Simple open up a desktop/model view, no interaction
            RUN,  // Run on the local desktop
            TESTRUN // Test run
        };

        /// <summary>
        /// Categories of XFiles
        /// </summary>
        public enum XTestCategory
        {
            GUI,
            APPLICATIONS, // Applications
            COMMONMODELS,
            MODELS,
            LIBRARYAPP
        };

        /// <summary>
        /// Types of application tests that can be run
        /// </summary>
        public enum AppTestType
        {
            NONE,            // No X-file test
            CUSTOM,          // Run the entire test as defined in the <XML_X> section
            NODESELECT,      // Run a node selection test, following the predefined steps
            SAVEAPPXMLX,     // Run a save XML test,       following the predefined steps
            SNAPSHOT         // Simply run a snapshot of the app and save an image, also not part of <XML_X> section
        };

        /// <summary>
        /// Application test modes when running an X-application test
        /// </summary>
        private enum AppTestMode
        {
            DISTR,
            TEST,
            DUAL
        };

        public string DirectoryPath { set; get; }

        /// <summary>
        ///  The filename excluding the .mph extension
        /// </summary>
        public string Name { get; private set; }

        /// <summary>
        /// The name space of the product, for example "grid"
        /// </summary>
        public string NameSpace { set; get; }

        /// <summary>
        /// For example "grid"
        /// </summary>
        public string ProductTag { set; get; }

        /// <summary>
        /// For example the MPH-file rennetor39/models/grid/foo.mph generates
        /// the ProductDirectory "Grid Module" assuming that 
        /// is the name of the library directory representing the module grid 
        /// </summary>
        public string ProductDirectory { set; get; }

        /// <summary>
        /// For example the MPH-file rennetor39/models/grid/foo.mph generates
        /// the CategoryDirectory "Tutorial Models" which is the category of MPH-file foo.mph in 
        /// the model library.
        /// </summary>
        public string CategoryDirectory { set; get; }

        /// <summary>
        /// Setting save output on. Should be done in X-file scripts.
        /// </summary>
        public bool SaveOutput { set; get; }

        /// <summary>
        /// Specifies optional namespace based output subdirectories
        /// </summary>
        public string OutputSubdirectory { set; get; }

        /// <summary>
        /// Specifies whether the model thumbnail image has been saved
        /// </summary>
        public bool IsModelThumbnailSaved { set; get; }

        /// <summary>
        /// The test class to be used when running the test.
        /// </summary>
        public string TestClass { set; get; }

        /// <summary>
        /// Absolute path of the start file to be used with the test
        /// </summary>
        public string StartFilePath { get; set; } // MPH file to start with

        /// <summary>
        /// Specify open, run, or testrun mode
        /// </summary>
        private XLaunchMode launchMode;

        public XLaunchMode LaunchMode
        {
            set { launchMode = value; }
            get { return launchMode; }
        }

        /// <summary>
        /// Specify whether to reset the system or not
        /// </summary>
        public bool Reset { set; get; }

        private XTestCategory testCategory;

        public XTestCategory TestCategory
        {
            set { testCategory = value; }
            get { return testCategory; }
        }

        private AppTestType testType;

        public AppTestType TestType
        {
            set { testType = value; }
            get { return testType; }
        }

        /// <summary>
        /// Specify that a test involves an application (app) that belongs to the category of the application, e.g.
        /// test.t.rennetor39.apps.grid.mylittlegridapp
        /// whereas 
        /// test.t.rennetor39.models.grid.enormousgridmodel
        /// does not
        /// </summary>
        public bool IsApp { set; get; }

        /// <summary>
        /// The test consists of a sequence of GUI operations
        /// </summary>
        public bool IsGuiTest { set; get; }

        /// <summary>
        /// Specify a model based X-file
        /// </summary>
        public bool IsModelTest { set; get; }

        /// <summary>
        /// Solution time information summary string
        /// </summary>
        public string SolutionInfo { set; get; }

        /// <summary>
        /// Type of cpu
        /// </summary>
        public string Cpu { set; get; }

        private int dualModeCounter;
        private int errorCount = -1;
        private string extFilePath;
        private global::Util.ITestErrorCounter testErrorCounter;

        /// <summary>
        /// Derives the name, product tag, namespace and library folders from a script path. For
        /// "root/grid.models/foo.mph" this gives Name "foo", ProductTag and NameSpace "grid", and
        /// OutputSubdirectory "models.grid".
        /// </summary>
        public XInfo(string name)
        {

            // Only a rooted path sets DirectoryPath; a relative name leaves it null.
            if (Path.IsPathRooted(name))
            {
                DirectoryPath = Path.GetDirectoryName(name);
            }

            Name = Path.GetFileNameWithoutExtension(name);

            string[] nameElements = name.Split(Path.DirectorySeparatorChar);

            int lastInd = nameElements.Length - 1; // the MP-file itself

            ProductTag = "";
            NameSpace = "";


            // A name without separators has nothing before it to search, so the tag, namespace and
            // library folders keep their defaults.
            if (lastInd > 0)
            {
                int j = lastInd;
                // Walks from the file's parent folder up toward the root and stops at the first
                // folder that names a product.
                while (j > 0 && ProductTag.Length == 0)
                {
                    // j-1 will point to the end of the package name of 
                    // the MPH file for instance "grid.models.cad" or "grid.models"
                    j--;
                    // The following assumes the ProductTag is what comes before ".models"
                    String productTag = nameElements[j].ToLowerInvariant().Replace(".models", "");
                    if (SystemUtil.IsProductTag(productTag))
                    {
                        ProductTag = productTag;
                        NameSpace = ProductTag;
                    }
                    else if (SystemUtil.IsProductTag(productTag.Replace("coded", "")))
                    {
                        ProductTag = productTag.Replace("coded", "");
                        NameSpace = productTag; // Keeping the Coded part
                    }
                }
                OutputSubdirectory = "".Equals(NameSpace) ? "" : ("models." + NameSpace);

                ProductDirectory = SystemUtil.GetModelLibraryDirectory(ProductTag);
                CategoryDirectory = GetCategory(Name, ProductTag);
            }

            Reset = true;
            IsApp = false;
            IsModelThumbnailSaved = false;
            SaveOutput = false;
            IsGuiTest = false;
        }

        /// <summary>
        /// Returns the folder that holds the library file with this name, or "" if the library root
        /// or product folder is absent or no file matches.
        /// </summary>
        public static string GetCategory(string name, string productTag)
        {
            String appsRoot = getApplicationsRoot();
            if (appsRoot.Equals(""))
            {
                return "";
            }
            String productDirectory = SystemUtil.GetModelLibraryDirectory(productTag);
            if (productDirectory.Equals(""))
            {
                return "";
            }


            bool runnableAppFound = false;
            if (!Directory.Exists(appsRoot + fs + productDirectory))
            {
                return "";
            }

            // Every .mph file under the product folder is scanned, including all subfolders.
            foreach (String name2 in Directory.EnumerateFiles(appsRoot + fs + productDirectory, "*.mph", SearchOption.AllDirectories))
            {
                if (Path.GetFileNameWithoutExtension(name2) == name)
                {
                    // Only matches the run applications is no match was found elsewhere
                    if (name2.Contains(LibraryManager.RUNNABLE_APPLICATIONS_CATALOG))
                    {
                        runnableAppFound = true;
                    }
                    else
                    {
                        // The first match outside the runnable applications catalog wins, so such
                        // folders take priority over it.
                        return new FileInfo(name2).Directory.Name;
                    }
                }
            }
            if (runnableAppFound)
            {
                // A runnable application is reported only when no other folder matched; the first
                // character of the catalog constant is dropped.
                return LibraryManager.RUNNABLE_APPLICATIONS_CATALOG.Substring(1);
            }
            return "";
        }




        /// <summary>
        /// The library directory of application models assuming the library structure follows:
        /// 
        /// $RENNETOR_APPLICATIONS_ROOT/ProductDirectory/CategoryDirectory
        /// 
        /// </summary>
        public String getApplicationLibraryDirectory()
        {
            // With an empty product or category this still returns a path, with empty segments
            // between separators.
            return getApplicationsRoot() + fs + ProductDirectory + fs + CategoryDirectory;
        }

        internal String getMphOutputFilePath(String outputType)
        {
            return SystemUtil.GetOutputRootDir(outputType) + fs + NameSpace + fs + Name;
        }

        internal String getModelJavaOutputFilePath()
        {
            return SystemUtil.GetOutputRootDir("modeljava") + fs + NameSpace + fs + Name;
        }

        private String docXMLOutputDirectory;

        /// <summary>
        /// Computed on the first call and cached, so later changes to properties, locale or
        /// OutputSubdirectory have no effect.
        /// </summary>
        internal String getDocXMLOutputDirectory()
        {
            if (docXMLOutputDirectory == null)
            {
                StringBuilder dir = new StringBuilder();
                // Any value other than "false" (case-insensitive) keeps doc XML under the output
                // root; "false" sends it to a temp folder instead.
                bool saveDocXml = !SystemUtil.GetProperty("cs.tsavedocxml", "true").ToLowerInvariant().Equals("false");
                if (saveDocXml)
                {
                    dir.Append(SystemUtil.GetOutputRootDir("docxml"));
                }
                else
                {
                    dir.Append(SystemUtil.GetTempDir() + fs + "docxml");
                }

                String languageCode = FlLocale.getLocale();
                // en_US gets no language folder. Other locales get one unless the root already
                // contains it, which avoids "…/de/de".
                if (languageCode != "en_US" && !dir.ToString().Contains(fs + languageCode))
                {
                    dir.Append(fs + languageCode);
                }

                if (!string.IsNullOrEmpty(OutputSubdirectory))
                {
                    dir.Append(fs + OutputSubdirectory);
                }
                docXMLOutputDirectory = dir.ToString();
            }

            return docXMLOutputDirectory;
        }

        /// <summary>
        /// Looks first in the product/category library copy, then in the test models folder.
        /// Returns "" when neither exists or the compare root is missing.
        /// </summary>
        public String getReferenceFilePath()
        {
            // Runnable applications skip the library lookup and go straight to the test models
            // folder.
            bool runnableApp = CategoryDirectory != null && LibraryManager.RUNNABLE_APPLICATIONS_CATALOG.EndsWith(CategoryDirectory);
            
            //reference model directory
            String cmpDir = SystemUtil.GetProperty("cs.tmodelscompareroot", SystemUtil.GetTApplicationsRoot());
            if (cmpDir == null || !Directory.Exists(cmpDir)) return "";

            //First look for models (usually in test.t)
            if (!runnableApp)
            {
                String candidate = cmpDir + fs + ProductDirectory + fs + CategoryDirectory + fs + Name + ".mph";
                if (File.Exists(candidate))
                {
                    return candidate;
                }
            }


            //test.t/models/modules/Name.mph
            String candidate3 = GetTestModelsDir(cmpDir) + fs + Name + ".mph";
            if (File.Exists(candidate3))
            {
                return candidate3;
            }


            return "";
        }


        public String GetExtFilePath()
        {
            if (extFilePath == null)
            {
                SetExtFilePath();
            }
            return extFilePath;
        }

        /// <summary>
        /// Builds a search path, with entries joined by Path.PathSeparator; the earlier entries are
        /// searched first.
        /// </summary>
        private void SetExtFilePath()
        {
            String tappRoot = GetTestModelsDir(SystemUtil.GetTApplicationsRoot());
            string applicationLibraryDirectory = getApplicationLibraryDirectory();

            bool runnableApp = applicationLibraryDirectory.EndsWith(LibraryManager.RUNNABLE_APPLICATIONS_CATALOG);

            // Determine the path depending on the context of the test
            if (TestCategory == XTestCategory.LIBRARYAPP)
            {
                switch (GetTestMode())
                {
                    case AppTestMode.DISTR:
                        extFilePath = GetDistrApplicationsRoot(); // Models in apps directory
                        break;
                    case AppTestMode.TEST:
                        extFilePath = applicationLibraryDirectory; // Model files left in test tree
                        break;
                    // Dual mode runs twice. The first pass uses the distribution tree and arms
                    // dualModeCounter; Repeat then rebuilds the path for the test tree.
                    case AppTestMode.DUAL:
                        if (dualModeCounter == 0)
                        {
                            extFilePath = GetDistrApplicationsRoot(); // Models in apps directory
                            dualModeCounter = 1;
                        }
                        else
                        {
                            extFilePath = applicationLibraryDirectory; // Model files left in test tree
                        }
                        break;
                    default:
                        break;
                }
            }
            else if (IsApp)
            {
                // Applications prefer the test models folder; normal models below prefer the
                // library folder.
                extFilePath = runnableApp ? tappRoot : (tappRoot + Path.PathSeparator + applicationLibraryDirectory);
            }
            else // a test based on a normal mph-file
            {
                // Without a product folder, the library path would be malformed, so only the test
                // models folder is used.
                if (ProductDirectory == "")
                {
                    extFilePath = tappRoot;
                }
                else
                {
                    extFilePath = runnableApp ? tappRoot : (applicationLibraryDirectory + Path.PathSeparator + tappRoot);
                }
            }
        }

        /// <summary>
        /// NONE always runs from the test tree and SAVEAPPXMLX always from the distribution. Other
        /// types follow "cs.tapptestmode", which defaults to distr; values are case-insensitive.
        /// </summary>
        private AppTestMode GetTestMode()
        {
            if (TestType == AppTestType.NONE)
            {
                return AppTestMode.TEST;
            }
            if (TestType == AppTestType.SAVEAPPXMLX)
            {
                return AppTestMode.DISTR;
            }
            String testMode = SystemUtil.GetProperty("cs.tapptestmode", "distr").ToLowerInvariant();
            if (testMode == "test")
            {
                return AppTestMode.TEST;
            }
            if (testMode == "dual")
            {
                return AppTestMode.DUAL;
            }
            return AppTestMode.DISTR;
        }

        /// <summary>
        /// Returns root/test/models/&lt;ProductTag&gt;, or "" when no root is found.
        /// </summary>
        private String GetTestModelsDir(String libraryRoot)
        {
            StringBuilder dir = new StringBuilder();
            string testDataRoot = SystemUtil.GetTestDataRoot();
            bool insideTestTree = libraryRoot.StartsWith(testDataRoot);
            if (insideTestTree)
            {
                dir.Append(testDataRoot);
            }
            else
            {
                // Outside the test data tree, the root is the nearest ancestor (not the folder
                // itself) that contains a "plugins" subfolder.
                DirectoryInfo parentDir = new DirectoryInfo(libraryRoot);
                do
                {
                    parentDir = parentDir.Parent;
                } while (parentDir != null && parentDir.GetDirectories("plugins").Length == 0);
                if (parentDir != null)
                {
                    dir.Append(parentDir.FullName);
                }
            }
            if (dir.Length > 0)
            {
                dir.Append(fs).Append("test").Append(fs).Append("models").Append(fs).Append(ProductTag);
            }

            return dir.ToString();
        }

        /// <summary>
        /// A rooted existing file is used as is. Otherwise only its base name with ".mph" is
        /// searched on the external path, and the script's own Name is the fallback. StartFilePath
        /// is left unchanged when nothing resolves.
        /// </summary>
        public void ResolveStartFilePath(String startFilename)
        {

            FileInfo start = null;
            if (startFilename != null)
            {
                if (Path.IsPathRooted(startFilename) && File.Exists(startFilename))
                {
                    start = new FileInfo(startFilename);
                }
                else
                {
                    start = SystemUtil.ResolveExternalFile(Path.GetFileNameWithoutExtension(startFilename) + ".mph", null, GetExtFilePath());
                }
            }
            if (start == null) // possible potential improperly written X-file
            {
                start = SystemUtil.ResolveExternalFile(Name + ".mph", null, GetExtFilePath());
            }
            if (start != null)
            {
                StartFilePath = start.FullName;
            }
        }

        /// <summary>
        /// Prepends the library folder to "cs.path" only when it is not already listed, so repeated
        /// calls add no duplicates. Nothing happens when "cs.path" is unset.
        /// </summary>
        private void UpdateExternalFilePath()
        {
            String extFilePath = SystemUtil.GetProperty("cs.path");
            String libraryDirectory = getApplicationLibraryDirectory();
            if (extFilePath != null)
            {
                if (!extFilePath.Split(Path.PathSeparator).Contains(libraryDirectory))
                {
                    SystemUtil.SetProperties(new[]{"cs.path", libraryDirectory + Path.PathSeparator + extFilePath}.ToList()); 
                }
            }
        }

        /// <summary>
        /// Creates the folder on demand, so callers can write into it directly.
        /// </summary>
        private String GetOutputDirectory(String rootDir)
        {
            DirectoryInfo dir = new DirectoryInfo(rootDir + fs + OutputSubdirectory);
            if (!dir.Exists)
                dir.Create();
            return dir.FullName;
        }

        internal string getDocFigFilePath(string filename)
        {
            String outputType = (testCategory == XTestCategory.LIBRARYAPP) ? "screenshots" : "figs";
            return DoGetOutputImageFilePath(ref filename, outputType);
        }

        private String DoGetOutputImageFilePath(ref string filePath, string outputType)
        {
            // Any folder part of the given name is dropped, so images always land in the output
            // folder.
            filePath = Path.GetFileName(filePath);

            String dir = GetOutputDirectory(SystemUtil.GetOutputRootDir(outputType));
            if (dir != null)
            {
                filePath = dir + fs + filePath;
            }
            return filePath;
        }

        /// <summary>
        /// For TestClass "a.b.FooTest" and Name "bar" this gives
        /// "FooTest.bar-netgui-&lt;host&gt;.png". A TestClass with no dot is used whole.
        /// </summary>
        internal string getErrorFigFilePath()
        {
            string suffix = "";
            int dotIndex = TestClass.LastIndexOf('.');
            string className = TestClass.Substring(dotIndex + 1);
            string errorFigName = className + "." + Name + "-netgui-" + SystemUtil.GetHostName() + suffix + ".png";
            return ResolveErrorFigFilePath(errorFigName);
        }

        private String ResolveErrorFigFilePath(String filename)
        {
            return DoGetOutputImageFilePath(ref filename, "errorfigs");
        }

        /// <summary>
        /// The test applications root takes precedence over the distribution root; "" is returned
        /// when neither exists.
        /// </summary>
        public static String getApplicationsRoot()
        {
            string applicationsRoot = SystemUtil.GetTApplicationsRoot();
            if (Directory.Exists(applicationsRoot))
            {
                return applicationsRoot; // Odd case running applications in RENNETOR_TEST_DATA_ROOT
            }
    
            applicationsRoot = SystemUtil.GetApplicationsRoot();
            if (Directory.Exists(applicationsRoot))
            {
                return applicationsRoot;
            }
            return "";
        }

        private string GetDistrApplicationsRoot()
        {
            // Find the build tree root via the test applications root...
            DirectoryInfo testBuildDir = null;
            
            string applicationLibraryDir = null;

            DirectoryInfo tappInfo = new DirectoryInfo(SystemUtil.GetTApplicationsRoot());
            // Goes two levels up from the test applications root and looks for a sibling
            // "applications" folder; otherwise the distribution root is used.
            if (tappInfo.Exists && tappInfo.Parent != null && tappInfo.Parent.Exists) // .../test/t/library/applications
            {
                DirectoryInfo testInfo = tappInfo.Parent.Parent;
                if (testInfo.Exists)
                {
                    if ((testBuildDir = new DirectoryInfo(testInfo.FullName + fs + "applications")).Exists) // .../applications
                    {
                        applicationLibraryDir = testBuildDir.FullName;
                    }
                }
            }
            if (applicationLibraryDir == null)
            {
                applicationLibraryDir = SystemUtil.GetApplicationsRoot();
            }

            return applicationLibraryDir + fs + ProductDirectory + fs + CategoryDirectory;
        }

        public void AppendSolutionTime(String solutionTime)
        {
            // Entries are '#'-terminated; the first append onto a null string yields just "time#".
            SolutionInfo += solutionTime + "#";
        }

        public String getFilesDirectory()
        {
            // Uses a per-script subfolder named after the script when one exists; otherwise the
            // script's own folder.
            String filesDirectory = DirectoryPath + '\\' + Name;
            return Directory.Exists(filesDirectory) ? filesDirectory : DirectoryPath;
        }

        public void SetTestErrorCounter(global::Util.ITestErrorCounter testErrorCounter)
        {
            this.testErrorCounter = testErrorCounter;
        }

        /// <summary>
        /// Reads the counter once and caches the result, releasing the counter. Without a counter
        /// the count is 0.
        /// </summary>
        public int GetErrourCount()
        {
            if (errorCount == -1)
            {
                errorCount = testErrorCounter != null ? testErrorCounter.GetErrorCount() : 0;
                testErrorCounter = null;
            }
            return errorCount;
        }

        /// <summary>
        /// True only while a dual-mode pass is pending. It re-resolves the start file from its file
        /// name against the new search path before decrementing.
        /// </summary>
        public bool Repeat()
        {
            bool repeatFlag = dualModeCounter > 0;
            if (repeatFlag)
            {
                SetExtFilePath();
                ResolveStartFilePath(Path.GetFileName(StartFilePath));
                dualModeCounter--;
            }
            return repeatFlag;
        }

        /// <summary>
        /// Lower-case enum name, e.g. LIBRARYAPP gives "libraryapp".
        /// </summary>
        public static String GetTestCategoryString(XTestCategory TestCategory)
        {
            return Enum.GetName(typeof(XTestCategory), TestCategory).ToLowerInvariant();
        }

        public static String GetTestTypeString(AppTestType TestType)
        {
            return Enum.GetName(typeof(AppTestType), TestType).ToLowerInvariant();
        }
    }
}
