/*
 * Scans a plug-in's xmlx directory for X-file scripts, groups them by product directory into a
 * ribbon menu, and plays the chosen scripts on a worker thread. The constructor resolves the root
 * and walks it once through FindXFiles, which fills xFiles, the quick-model lists and the
 * per-category counts. AddMenuItems later turns those lists into menu items whose click handlers
 * call RunModels. RunModels brackets each batch with SetUpRun and TearDownRun, which override and
 * then restore global system properties, and for each script starts playback and polls XPlayer
 * until that run ends.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Windows.Controls.Ribbon;
using System.Threading;
using System.Windows;
using System.Linq;
using System.Windows.Controls;
using System.Windows.Media;
using IxteTia.Controls;
using RallaVik;
using Rennetor.Logging;
using IxteTia.XFiles.XML;

namespace IxteTia.XFiles {
	class XFileMenuBuilder {
		/// <summary>
		/// One menu entry: tag becomes the menu item Name, descr the header text, and categoryDescr
		/// the header of its category submenu. The copy constructor lets a quick entry start from a
		/// library entry and then change its tag and descr.
		/// </summary>
		private class XFileInfo {
			public string category = null;
			public string categoryDescr = null;
			public string tag = null;
			public string filePath = null;
			public string descr = null;
			public bool isApp = false;
			public XFileInfo() {
			}
			public XFileInfo(XFileInfo info) {
				this.category = info.category;
				this.categoryDescr = info.categoryDescr;
				this.tag = info.tag;
				this.filePath = info.filePath;
				this.descr = info.descr;
				this.isApp = info.isApp;
			}
		}
		/// <summary>
		/// Orders top-level product directories by their ProductsMap description. Mapped
		/// directories come before unmapped ones, and unmapped ones are ordered among themselves by
		/// directory name. Descriptions ending with the suffix tested below come first, and the
		/// rest follow by string comparison.
		/// </summary>
		private class ProductTagComparer : IComparer<DirectoryInfo> {
			public int Compare(DirectoryInfo dir1, DirectoryInfo dir2) {
				string descrOne = "";
				if (SystemUtil.ProductsMap.ContainsKey(dir1.Name)) {
					descrOne = SystemUtil.ProductsMap[dir1.Name];
				}
				string descrTwo = "";
				if (SystemUtil.ProductsMap.ContainsKey(dir2.Name)) {
					descrTwo = SystemUtil.ProductsMap[dir2.Name];
				}
				if ("" == descrOne && "" == descrTwo) return string.Compare(dir1.Name, dir2.Name);
				if ("" == descrOne) return 1;
				if ("" == descrTwo) return -1;
				// Descriptions with this prefix get 'zz' or 'zzz' prepended so they sort toward
				// the end; those that also contain the second marker get the shorter prefix, so
				// 'zzL…' lands before 'zzzL…' within that group.
				if (descrOne.StartsWith("LiveLink")) {
					descrOne = (descrOne.Contains("MATLAB") ? "zz" : "zzz") + descrOne;
				}
				if (descrTwo.StartsWith("LiveLink")) {
					descrTwo = (descrTwo.Contains("MATLAB") ? "zz" : "zzz") + descrTwo;
				}

				bool oneWithBasic = descrOne.EndsWith("RENNETOR Multiphysics");
				bool twoWithBasic = descrTwo.EndsWith("RENNETOR Multiphysics");
				if (oneWithBasic && !twoWithBasic) return -1;
				if (twoWithBasic) return 1;

				return string.Compare(descrOne, descrTwo);
			}
		}
		private char fs = Path.DirectorySeparatorChar;
		/// <summary>
		/// Library entries in discovery order. Each directory's files are appended together, so
		/// entries of one category stay contiguous; AddMenuItems relies on this to open a new
		/// submenu only when the category changes.
		/// </summary>
		private List<XFileInfo> xFiles = new List<XFileInfo>();
		private List<XFileInfo> quickXFiles = new List<XFileInfo>();
		/// <summary>
		/// Paths of the quick entries, in the same order as quickXFiles, played as one batch by Run
		/// All Quick.
		/// </summary>
		private List<string> quickFilePaths = new List<string>();
		/// <summary>
		/// Per-category count of .xml files without spaces, filled before that directory's files
		/// are recorded so GetModuleDescr can read it; a category with no such file gets no key.
		/// </summary>
		private Dictionary<string, int> numXFiles = new Dictionary<string, int>();
		/// <summary>
		/// Maps a file name without extension to the dimension label appended to its quick menu
		/// header.
		/// </summary>
		private Dictionary<string, string> quickModels = new Dictionary<string, string>();
		private string geomrepPref = null;
		private string geomrepOpenPref = null;
		private string saveDocXMLPropClient = null;
		private string testApplicationsRootPropertyValue = null;
		private string sbModelsRoot = null;

		/// <summary>
		/// The java root defaults to a 'java' folder beside the directory returned by GetCsRoot and
		/// can be replaced through the cs.javaroot property; scripts are looked up in
		/// &lt;javaroot&gt;/&lt;plugIn&gt;/xmlx.
		/// </summary>
		public XFileMenuBuilder(string plugIn, bool addQuickModels) {
			string javaroot = Path.GetDirectoryName(SystemUtil.GetCsRoot()) + fs + "java";
			javaroot = SystemUtil.GetProperty("cs.javaroot", javaroot);
			string xmlxRoot = javaroot + fs + plugIn + fs + "xmlx";
			DirectoryInfo xmlxDir = new DirectoryInfo(xmlxRoot);
			// Quick models must be registered before the scan, because FindXFiles checks
			// quickModels for each file it records.
			if (addQuickModels) SetUpQuickModels();
			bool isApps = (plugIn == "testapplications");
			if (isApps) {
				string rootdefault = SystemUtil.GetProperty("cs.sbroot", Path.GetDirectoryName(SystemUtil.GetCsRoot()));
				this.sbModelsRoot = SystemUtil.GetProperty("cs.sbmodelsroot", (rootdefault + "\\models"));
				// If the models root is missing, nothing is scanned, so HasXFiles returns false.
				if (!Directory.Exists(this.sbModelsRoot)) return;
			}
			// The root call passes a null category, so only subdirectories of the xmlx root become
			// categories.
			FindXFiles(xmlxDir, null, isApps);
		}
		public bool HasXFiles() {
			return xFiles.Count > 0;
		}

			private void SetUpQuickModels() {
				quickModels.Add("dialysis", "(2D)");
				quickModels.Add("cylinder_conduction", "(2D)");
				quickModels.Add("thick_plate", "(3D)");
				quickModels.Add("cstr_startup", "(0D)");
			}
			/// <summary>
			/// Walks the tree depth-first. The root only sorts its subdirectories, while every
			/// recursed directory counts its scripts and records them under its own name. A
			/// subdirectory is entered only if its name is a ProductsMap key, does not end in
			/// 'Coded' and does not start with '.svn'. A nested directory's files are recorded
			/// before its parent's.
			/// </summary>
			private void FindXFiles(DirectoryInfo dir, string category, bool isApp) {
				if (!dir.Exists) return;

				DirectoryInfo[] subDirs = dir.GetDirectories();
				FileInfo[] files = dir.GetFiles();
				
				if (category != null) {
					int numX = GetNumberOfXFiles(files);
					if (numX > 0) numXFiles.Add(category, numX);
				} else {
					// Only the top-level product directories are sorted; deeper levels keep the
					// order GetDirectories returns.
					Array.Sort(subDirs, new ProductTagComparer());
				}
			
				foreach (DirectoryInfo sub in subDirs) {
					if (!sub.Name.EndsWith("Coded") && !sub.Name.StartsWith(".svn") && SystemUtil.ProductsMap.ContainsKey(sub.Name)) {
						FindXFiles(sub, sub.Name, isApp);
					}
				}

				foreach (FileInfo file in files) {
					if (IsLibraryXMLXFile(file) && category != null) {
						XFileInfo info = new XFileInfo();
						info.category = category;
						if (info.category == "") continue;
						info.categoryDescr = GetModuleDescr(category);
						info.filePath = file.FullName;
						info.descr = Path.GetFileNameWithoutExtension(file.Name);
						// The tag joins category and file name, so equal file names in different
						// categories stay distinct.
						info.tag = info.category + "_" + info.descr;
						info.isApp = isApp;
						xFiles.Add(info);
						// Example: dialysis.xml in directory ab gives tag 'ab_dialysis'; its quick
						// copy gets tag 'quick_ab_dialysis' and descr 'dialysis (2D)'.
						if (quickModels.ContainsKey(info.descr)) {
							XFileInfo quickInfo = new XFileInfo(info);
							quickInfo.tag = "quick_" + info.tag;
							quickInfo.descr = quickInfo.descr + " " + quickModels[info.descr];
							quickXFiles.Add(quickInfo);
							quickFilePaths.Add(quickInfo.filePath);
						}
					}
				}
			}
			/// <summary>
			/// A library script is an .xml file, with the extension checked case-insensitively,
			/// whose name has no space and whose base name ends with neither the pre-hook nor the
			/// post-hook suffix. Hook files therefore stay out of the menu.
			/// </summary>
			private bool IsLibraryXMLXFile(FileInfo file) {
				string name = Path.GetFileNameWithoutExtension(file.Name);
				string extension = Path.GetExtension(file.Name).ToLowerInvariant();
				return (extension.Equals(".xml")
							&& !file.Name.Contains(' ')
							&& !name.EndsWith(XMLPlayer.PREHOOK_SUFFIX)
							&& !name.EndsWith(XMLPlayer.POSTHOOK_SUFFIX));
			}
			/// <summary>
			/// Counts .xml files without a space in the name; unlike IsLibraryXMLXFile, it does not
			/// exclude hook files.
			/// </summary>
			private int GetNumberOfXFiles(FileInfo[] files) {
				int num = 0;
				foreach (FileInfo file in files) {
					string fileName = file.Name;
					num += (Path.GetExtension(fileName).ToLowerInvariant() == ".xml"
						&& !fileName.Contains(' '))
						? 1 : 0;
				}
				return num;
			}
			/// <summary>
			/// Builds the category header, so description 'Heat' with 3 counted files gives 'Heat
			/// (3)'. The numXFiles lookup is reached only for categories holding a library file,
			/// and such a file also meets the counting rule, so the key exists. An unmapped or
			/// empty description yields an empty header.
			/// </summary>
			private string GetModuleDescr(string category) {
				string descr = "";
				if (SystemUtil.ProductsMap.ContainsKey(category)) descr = SystemUtil.ProductsMap[category];
				if (descr == "") return "";
				return descr + " (" + numXFiles[category] + ")";
			}
		/// <summary>
		/// When quick entries exist, adds a 'Quick' submenu first, led by a Run All Quick item. It
		/// then adds one submenu per category in xFiles order. Underscores in file names become
		/// spaces in headers.
		/// </summary>
		public void AddMenuItems(MainWindow mainWindow, RibbonMenuButton menuButton) {
			string currCategory = "";
			RibbonMenuItem menuItem;
			RibbonMenuItem category = null;

			if (0 < quickXFiles.Count) {
				RibbonMenuItem quick = new RibbonMenuItem();
				quick.Name = "quick";
				quick.Header = "Quick";
				menuButton.Items.Add(quick);

				RibbonMenuItem runAll = new RibbonMenuItem();
				runAll.Name = "runallquick";
				runAll.Header = "Run All Quick";
				AddAllQuickAction(mainWindow, runAll);
				quick.Items.Add(runAll);

				foreach (XFileInfo info in quickXFiles) {
					RibbonMenuItem item = new RibbonMenuItem();
					item.Name = info.tag;
					item.Header = info.descr.Replace('_', ' ');
					quick.Items.Add(item);
					AddAction(mainWindow, item, info);
				}
			}
			foreach (XFileInfo fileInfo in xFiles) {
				// A new category submenu starts whenever the category differs from the previous
				// entry's.
				if (fileInfo.category != currCategory) {
					currCategory = fileInfo.category;
					category = new RibbonMenuItem();
					category.Name = currCategory;
					category.Header = fileInfo.categoryDescr;
					// A category whose icon cannot be loaded keeps a plain header; any lookup
					// failure is swallowed.
					try {
						category.ImageSource = WidgetUtil.GetImageSource("modlib_" + currCategory + ".png");
					} catch (Exception) {}
					menuButton.Items.Add(category);
				}

				menuItem = new RibbonMenuItem();
				menuItem.Name = fileInfo.tag;
				menuItem.Header = fileInfo.descr.Replace('_', ' ');
				AddAction(mainWindow, menuItem, fileInfo);
				if (null != category) category.Items.Add(menuItem);
			}
		}
		/// <summary>
		/// Each click plays the entry's script on a new thread, because RunModels blocks while
		/// polling XPlayer. Marking the event handled stops it from bubbling to the enclosing menu
		/// items.
		/// </summary>
		private void AddAction(MainWindow mainWindow, RibbonMenuItem item, XFileInfo info) {
			item.Click += delegate (object s, RoutedEventArgs e) {
				mainWindow.TriggerFocusLost();
				Thread workerThread = new Thread(() => {
					RunModels(new String[] { info.filePath }, info.isApp);
				});
				workerThread.Name = "RunSingleXFileThread";
				workerThread.Start();
				e.Handled = true;
			};
		}
		/// <summary>
		/// Plays every quick script as one batch. isApp is passed as false, so quick models never
		/// look for a start file under the models root.
		/// </summary>
		private void AddAllQuickAction(MainWindow mainWindow, RibbonMenuItem item) {
			item.Click += (s, e) => {
				mainWindow.TriggerFocusLost();
				Thread workerThread = new Thread(() => {
					// quickFilePaths is copied when the click runs, not when the handler is
					// attached.
					RunModels(quickFilePaths.ToArray(), false);
				});
				workerThread.Name = "RunSeveralXFilesThread";
				workerThread.Start();
				e.Handled = true;
			};
		}

		/// <summary>
		/// Runs the given scripts one after another. For each script it logs either a PASSED line
		/// with elapsed whole seconds or a FAILED line with the exception, then logs a summary.
		/// TearDownRun runs in finally, so the properties set by SetUpRun are restored even when
		/// the loop throws.
		/// </summary>
		private void RunModels(string[] filePaths, bool isApp) {
			SetUpRun(isApp);
			try {
			List<string> failedModels = new List<string>();

			int numOfFiles = filePaths.Length;
			long startTimeTotal, timeNow;
			RallaVik.TimerGroup timerGroup = new RallaVik.TimerGroup("RunModels");
			timerGroup.Start("RunModels");
			Logger.Log("*********************************************************");
			foreach (string filePath in filePaths) {
				string name = Path.GetFileNameWithoutExtension(filePath);
				Logger.Log("=========== Running '" + name + "' ===========");
				startTimeTotal = timerGroup.ElapsedMillisecond();
				string apppath = null;
				// For an application run, the start file is <sbModelsRoot>\<script's folder
				// name>\<script name>.mph; xmlx\abc\demo.xml maps to <sbModelsRoot>\abc\demo.mph.
				// It counts only if that file exists.
				if (isApp) {
					DirectoryInfo appdir = new DirectoryInfo(Path.GetDirectoryName(filePath));
					string appname = appdir.Name;
					apppath = this.sbModelsRoot + "\\" + appname + "\\" + name + ".mph";
					if (!File.Exists(apppath)) apppath = null;
				}
				RunXMLXFile(filePath, (apppath != null));
				// Playback is asynchronous: first wait until XPlayer reports that the modal run
				// has begun, then until it has ended, checking every 100 ms.
				while (!XPlayer.XModality) {
					Thread.Sleep(100);
				}
				while (XPlayer.XModality) {
					Thread.Sleep(100);
				}
				// The exception is read and reset, so a failure is not carried over to the next
				// script.
				Exception exc = XPlayer.GetInstance().GetAndResetException();
				if (exc == null) {
					timeNow = timerGroup.ElapsedMillisecond();
					// Integer division truncates, so 2900 ms is logged as 2 s.
					Logger.Log("PASSED '" + name + "' in " + ((timeNow - startTimeTotal) / 1000) + " s.");
				} else {
					failedModels.Add(name);
					Logger.Log("*********** " + name + " FAILED **************");
					Logger.Log(exc.ToString());
				}
			}
			timeNow = timerGroup.ElapsedMillisecond();
			timerGroup.Stop("RunModels");
			Logger.Log("====================== FINISHED ======================");
			int failures = failedModels.Count;
			int successful = numOfFiles - failures;
			// With 5 scripts and 1 failure this logs 'PASSED 4 models of 5'; a single success uses
			// the singular 'model'.
			Logger.Log("PASSED " + successful + " model" + (successful == 1 ? "" : "s") + " of " + numOfFiles + " in " + (timeNow / 1000) + " s.");
			if (failures > 0) {
				Logger.Log(failures + " model" + (failures > 1 ? "s" : "") + " failed:");
				for (int i = 0; i < failures; i++) {
					Logger.Log("  '" + failedModels.ElementAt(i) + "' FAILED");
				}
			}
			} finally {
				TearDownRun();
			}
		}
			/// <summary>
			/// Builds the player and run info for one script and hands them to XRunner.Run. A
			/// script whose player does not reset is treated as an application, and its start file
			/// is resolved from the player's StartFilename. The run's directory is the script's own
			/// folder.
			/// </summary>
			private void RunXMLXFile(string filePath, bool hasSandboxStartFile) {
				XRunner x = new XRunner();
				XMLPlayer player = new XMLPlayer(filePath);
				XInfo xinfo = GetXInfo(filePath);

				xinfo.IsApp = !player.Reset;
				if (xinfo.IsApp) xinfo.ResolveStartFilePath(player.StartFilename);

				xinfo.DirectoryPath = Path.GetDirectoryName(filePath);
				x.Run(player, xinfo);
			}
			/// <summary>
			/// Marks the run as neither a GUI test nor a model test and asks for output to be
			/// saved.
			/// </summary>
			private static XInfo GetXInfo(string filePath) {
				XInfo xinfo = new XInfo(filePath);
				xinfo.IsGuiTest = false;
				xinfo.IsModelTest = false;
				xinfo.SaveOutput = true;
				return xinfo;
			}
		/// <summary>
		/// Prepares global properties for a batch and returns the applications root in use. If
		/// XInfo gives no existing root and the fixed fallback directory exists, the previous
		/// cs.tapplicationsroot value is saved and the fallback is installed.
		/// </summary>
		private string SetUpRun(bool isApp) {
			string appsroot = XInfo.getApplicationsRoot();
			string tappsroot = "H:\\hub\\build\\main\\daily\\test\\tapplications";
			if (appsroot == "" || !Directory.Exists(appsroot)) {
				if (Directory.Exists(tappsroot)) {
					this.testApplicationsRootPropertyValue = SystemUtil.GetProperty("cs.tapplicationsroot");
					SystemUtil.SetProperty("cs.tapplicationsroot", tappsroot);
					appsroot = tappsroot;
				}
			}
			// When cs.tsavemif is 'false' or missing, cs.tsavedocxml is saved and then set to
			// 'false' for application runs and 'true' otherwise.
			if (SystemUtil.GetProperty("cs.tsavemif", "false").ToLowerInvariant().Equals("false")) {
				this.saveDocXMLPropClient = SystemUtil.GetProperty("cs.tsavedocxml");
				SystemUtil.SetProperty("cs.tsavedocxml", isApp ? "false" : "true");
			}
			SystemUtil.SetProperty("cs.testrun", "true");
			return appsroot;
		}
		/// <summary>
		/// Undoes SetUpRun: clears cs.testrun and restores each overridden property whose saved
		/// value is not null.
		/// </summary>
		private void TearDownRun() {
			SystemUtil.ClearProperty("cs.testrun");
			if (this.saveDocXMLPropClient != null) SystemUtil.SetProperty("cs.tsavedocxml", this.saveDocXMLPropClient);
			if (this.testApplicationsRootPropertyValue != null) SystemUtil.SetProperty("cs.tapplicationsroot", this.testApplicationsRootPropertyValue);
		}
	}
}
