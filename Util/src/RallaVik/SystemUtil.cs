/*
 * Static, process-wide helpers that keep one string property table and build most answers from it.
 * The table is filled mainly from command-line arguments and property files. From it and the
 * environment, the code derives the settings folder, install and library roots, version data, temp
 * folders and files, the log file path and external-file lookup. Several getters cache their first
 * answer (settings folder, log path, temp folder, tag map, library roots), so properties set after
 * that first call don't change those answers. Windows-only calls are used to read memory status
 * and the registry.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Reflection;
using Microsoft.Win32;
using RallaVik;
using Rennetor.Logging;
using System.Security;
using System.Net;
using System.Net.Sockets;

namespace RallaVik {
	public class SystemUtil {
		// dictionary of properties (used as command line arguments)
		private static Dictionary<string,string> properties = new Dictionary<string,string>();

		/// <summary>
		/// Cached result of getSettingsDirName; once it is set, later changes to the prefsdir
		/// properties are ignored.
		/// </summary>
		private static string settingsDirName = null;

		/// <summary>
		/// Per-process temp folder handed out by GetTempDir; it is replaced only when the folder no
		/// longer exists on disk.
		/// </summary>
		private static string tmpDir = null;

		/// <summary>
		/// Cached result of GetLogFilePath, so the log file is chosen once per process.
		/// </summary>
		private static string logFilePath = null;

		/// <summary>
		/// Buffer that GetMemoryStatus fills in place and GetPhysicalMemory reads; it holds the
		/// most recent snapshot.
		/// </summary>
		private static MEMORYSTATUSEX memStatus = new MEMORYSTATUSEX();

		/// <summary>
		/// These OS flags are computed once at type initialization from the major and minor OS
		/// version, e.g. 6.1 makes IsWindows7 and isWindowsVistaOrLater true and the others false.
		/// </summary>
		public static bool IsWindowsXP = System.Environment.OSVersion.Version.Major == 5;

		public static bool isWindowsVistaOrLater = System.Environment.OSVersion.Version.Major == 6;

		public static bool IsWindowsVista = System.Environment.OSVersion.Version.Major == 6 &&
											System.Environment.OSVersion.Version.Minor == 0;

		public static bool IsWindows7 = System.Environment.OSVersion.Version.Major == 6 &&
										System.Environment.OSVersion.Version.Minor == 1;

		public static bool IsWindows8 = System.Environment.OSVersion.Version.Major == 6 &&
										System.Environment.OSVersion.Version.Minor == 2;

		public static bool IsWindows8_1 = System.Environment.OSVersion.Version.Major == 6 &&
										  System.Environment.OSVersion.Version.Minor == 3;

		public static bool isWindows = true;

		/// <summary>
		/// Tag-to-folder map built lazily by InitializeLibraryMap; null means it has not been built
		/// yet.
		/// </summary>
		private static Dictionary<string, string> libraryMap = null;

		/// <summary>
		/// Name of the per-host prefs file that ParseCommandLineArguments reads under
		/// cs.sysproproot when cs.testprefsfile is not given.
		/// </summary>
		public static string TEST_PREFS_FILENAME = "testprefs.ini";

		/// <summary>
		/// Managed mirror of the native MEMORYSTATUSEX layout; field order and types must match it
		/// for GlobalMemoryStatusEx to fill the fields correctly.
		/// </summary>
		private struct MEMORYSTATUSEX {
			public uint dwLength;
			public uint dwMemoryLoad;
			public ulong ullTotalPhys;
			public ulong ullAvailPhys;
			public ulong ullTotalPageFile;
			public ulong ullAvailPageFile;
			public ulong ullTotalVirtual;
			public ulong ullAvailVirtual;
			public ulong ullAvailExtendedVirtual;
		}

		/// <summary>
		/// P/Invoke into kernel32; the caller must set dwLength to the struct size before the call,
		/// as GetMemoryStatus does.
		/// </summary>
		[DllImport("kernel32.dll", SetLastError = true)]
		[return: MarshalAs(UnmanagedType.Bool)]
		static extern bool GlobalMemoryStatusEx(ref MEMORYSTATUSEX lpBuffer);

		public static bool IsCadDesktop { get; set; }

		/// <summary>
		/// Strips one pair of surrounding double quotes, e.g. "C:\a b" in quotes becomes C:\a b.
		/// The length check keeps a lone quote character from counting as both ends, and null or
		/// unquoted text is returned unchanged.
		/// </summary>
		public static string UnQuote(string path) {
			if (path != null && path.Length >= 2 && path.StartsWith("\"") && path.EndsWith("\"")) {
				path = path.Substring(1, path.Length-2);
			}
			return path;
		}

		/// <summary>
		/// Per-user base folder, the profile directory plus ".rennetor", under which each version
		/// gets its own settings folder.
		/// </summary>
		private static string getSettingsDirRoot() {
			return Path.Combine(Environment.GetFolderPath(System.Environment.SpecialFolder.UserProfile), ".rennetor");
		}

		/// <summary>
		/// Resolves the settings folder once and caches it. cs.prefsdir wins over fl.prefsdir, and
		/// either one is used as given after unquoting, without being created. Otherwise a fixed
		/// version folder under the profile root is created and used, with a client suffix in
		/// application-client mode.
		/// </summary>
		public static string getSettingsDirName() {
			if (settingsDirName != null) {
				return settingsDirName;
			}
			string prefsDir = null;
			if (properties.ContainsKey("cs.prefsdir")) {
				prefsDir = properties["cs.prefsdir"]; //newVersion
			} else if (properties.ContainsKey("fl.prefsdir")) {
				prefsDir = properties["fl.prefsdir"]; //backward compatibility
			}
			if (prefsDir != null) {
				
				settingsDirName = UnQuote(prefsDir);
			} else {
				string versionDirName = "v52a";
				if (IsApplicationClient()) {
					versionDirName += "client";
				}
				string fullPath = Path.Combine(getSettingsDirRoot(), versionDirName);
				if (!File.Exists(fullPath)) {
					Directory.CreateDirectory(fullPath);
				}
				// Stored as a full path so that the Path.Combine calls in the icons, resources,
				// prefs and log getters yield absolute paths.
				settingsDirName = Path.GetFullPath(fullPath);
			}

			return settingsDirName;
		}

		/// <summary>
		/// True only when the variable equals "on" exactly and case-sensitively; an unset variable
		/// or any other value gives false.
		/// </summary>
		public static bool IsApplicationClient() {
			if (Environment.GetEnvironmentVariable("RENNETOR_APPCLIENT_MODE") != null &&
				Environment.GetEnvironmentVariable("RENNETOR_APPCLIENT_MODE").Equals("on")) {
				return true;
			}
			return false;
		}

		// this is used to set a client or application version to run in RENNETOR Server instead of in RENNETOR Desktop
		public static bool IsMphClient() {
			// Same rule as IsApplicationClient: only an exact "on" counts.
			if (Environment.GetEnvironmentVariable("RENNETOR_MPHCLIENT_MODE") != null &&
				Environment.GetEnvironmentVariable("RENNETOR_MPHCLIENT_MODE").Equals("on")) {
				return true;
			}
			return false;
		}

		public static string GetPreferencesFilename() {
			return Path.Combine(getSettingsDirName(), "rennetor.prefs");
		}

		public static string GetInstallDefaultPrefsFileName() {
			return "rennetor.prefs";
		}

		public static string GetInstallSecurityPrefsFileName() {
			return "security.prefs";
		}

		/// <summary>
		/// Locates the security prefs file in the install folder. The root value is read under the
		/// fixed version key from the Wow6432Node view first, then from the native view. If both
		/// are missing or empty, it falls back to the folder GetCsRoot derives from this assembly's
		/// location.
		/// </summary>
		public static string GetInstallSecurityPrefsFile() {
			string versionKey = "RENNETOR52a";
			string csRoot = GetCsRoot();
			object rennetorRootAsObj = Registry.GetValue("HKEY_LOCAL_MACHINE\\SOFTWARE\\Wow6432Node\\Rennetor\\" + versionKey, "COMSOLROOT", null);
			// try 32-bits if not found in 64-bit
			if (!(rennetorRootAsObj is string) || ((string)rennetorRootAsObj).Length == 0) { // rennetorRootAsObj  is null or an empty string
				rennetorRootAsObj = Registry.GetValue("HKEY_LOCAL_MACHINE\\SOFTWARE\\Rennetor\\" + versionKey, "COMSOLROOT", null);
			}
			if (rennetorRootAsObj is string && ((string)rennetorRootAsObj).Length > 0) {
				csRoot = (string)rennetorRootAsObj;
			}
			return Path.Combine(csRoot, GetInstallSecurityPrefsFileName());
		}

		public static string GetIconsRoot() {
			return Path.Combine(getSettingsDirName(), "icons");
		}

		public static string GetResourcesRoot() {
			return Path.Combine(getSettingsDirName(), "resources");
		}

		public static string GetLocaleRoot() {
			return Path.Combine(GetResourcesRoot(), "locale");
		}

		/// <summary>
		/// Walks the arguments once, storing switches in the property table and returning the rest
		/// as file names. For example, {"/quiet", "-Dk=v", "f.txt"} stores cs.quiet=on, because the
		/// next argument starts with -, then k=v, and returns {"f.txt"}. A switch followed by a
		/// non-switch value takes that value, so "-x y" stores cs.x=y.
		/// </summary>
		public static string[] ParseCommandLineArguments(string [] args) {
			List<string> included = new List<string>();
			int i = 0;
			string prop;
			while (i < args.Length) {
				// Arguments starting with -- are dropped without consuming a value.
				if (!args[i].StartsWith("--")) { // ignore Mac-specific arguments
					if (args[i].StartsWith("-") || args[i].StartsWith("/")) {
						// argument
						if (args.Length > i + 1 && !args[i + 1].StartsWith("-") && !args[i + 1].StartsWith("/") && !args[i].StartsWith("-D")) {
							// parameter
							prop = args[i].Substring(1);
							// Unprefixed names get cs., so "-prefsdir x" is stored as cs.prefsdir
							// and read by getSettingsDirName.
							if (!prop.StartsWith("cs.") && !prop.StartsWith("fl.")) {
								prop = "cs." + prop;
							}
							string val = args[i + 1];
							// A name ending in arg is pluralized and its value escaped, so
							// repeated values accumulate in one list. E.g. "-myarg a;b" then
							// "-myarg c" gives cs.myargs = a\;b;c. A name already ending in args
							// also accumulates, but without escaping.
							if (prop.EndsWith("arg")) {
								prop = prop + "s";
								val = EscapeSemicolons(val);
							}
							if (prop.EndsWith("args")) {
								string currVal = GetProperty(prop);
								val = (currVal == null ? "" : currVal + ";") + val;
							}
							AddProperty(prop, val);
							// Skips the consumed value here; the loop's own increment then moves
							// past the switch.
							i++;
						} else if (args[i].StartsWith("-D")) {
							// Splits at the first = only, so values may contain =; "-Dname"
							// without = stores an empty string under name, with no cs. prefix.
							string[] propAndVal = args[i].Split(new char[] {'='},2);
							prop = propAndVal[0];
							prop = prop.Substring(2);
							string val = propAndVal.Length == 2 ? propAndVal[1]: "";
							AddProperty(prop, val);
						} else {
							// option
							prop = args[i].Substring(1);
							prop = "cs." + prop;
							AddProperty(prop, "on");
						}
					} else {
						// filename
						included.Add(args[i]);
					}
				}
				i++;
			}


			// set system properties -- if present

			if (GetProperty("cs.syspropfile") != null) {
				// Read failures are swallowed. The marker property is removed either way, and file
				// entries override same-named command-line properties because they are added
				// later.
				try {
					SetSystemPropertiesFromFile(GetProperty("cs.syspropfile"));
				} catch (Exception) {
				}
				ClearProperty("cs.syspropfile");
			} else
			// read properties from file
			if (GetProperty("cs.sysproproot") != null) {
				// Builds root\host\arch\file with the host lowercased and cut at its first dot.
				// E.g. root R, host Box1.lab and a 64-bit process give R\box1\win64\testprefs.ini.
				string testPrefsFilename = GetProperty("cs.testprefsfile") != null ?  GetProperty("cs.testprefsfile") : TEST_PREFS_FILENAME;
				string sep = Char.ToString(Path.DirectorySeparatorChar);
				string host = GetHostName().ToLowerInvariant();
				if (host.IndexOf(".") > 0) {
					host = host.Substring(0, host.IndexOf("."));
				}
				string path = GetProperty("cs.sysproproot") + sep + host + sep + GetArch().ToLowerInvariant() + sep + testPrefsFilename;
				try {
					SetSystemPropertiesFromFile(path);
				} catch (Exception) {
				}
				ClearProperty("cs.sysproproot");
			}

			// Applied after any property file, so the environment variable set to "on" overrides a
			// cs.cluster value read from a file.
			if (Environment.GetEnvironmentVariable("RENNETOR_CLUSTER") == "on")
			{
				AddProperty("cs.cluster", "on");
			}

			return included.ToArray();
		}

		/// <summary>
		/// Backslashes are doubled before semicolons are escaped, e.g. a;b\c becomes a\;b\\c.
		/// Reversing the order would double the backslashes that were just added for the
		/// semicolons.
		/// </summary>
		private static string EscapeSemicolons(string value) {
			return value.Replace("\\", "\\\\").Replace(";", "\\;");
		}

		/// <summary>
		/// Takes a flat list of alternating names and values. An odd count throws before anything
		/// is stored, and a repeated name keeps its last value.
		/// </summary>
		public static void SetProperties(List<string> NameValuePairs)
		{
			if (NameValuePairs.Count % 2 == 1)
			{
				throw new Exception("Property name/value list of odd length.");
			}
			string[] keyValuePairs = NameValuePairs.ToArray();
			for (int i = 0; i < keyValuePairs.Length; i = i + 2)
			{
				AddProperty(keyValuePairs[i], keyValuePairs[i + 1]);
			}
		}

		// WARNING: must not remove a prefix resulting from ParseCommandLineArguments()
		private static void AddProperty(string property, string value) {
			if (properties.ContainsKey(property)) {
				properties.Remove(property);
			}
			properties.Add(property, value);
		}

		/// <summary>
		/// Reads name=value lines and trims both sides; a leading -D is removed from names. Lines
		/// with no = or with more than one = are skipped, and errors opening or reading the file
		/// reach the caller.
		/// </summary>
		private static void SetSystemPropertiesFromFile(string path) {
			using (var streamReader = File.OpenRead(path))
			using (StreamReader reader = new StreamReader(streamReader)) {
				string line;
				while ((line = reader.ReadLine()) != null) {
					var keyValue = line.Split('=');
					if (keyValue.Length == 2) {
						string key = keyValue[0].Trim();
						if (key.StartsWith("-D")) {
							key = key.Substring(2);
						}
						AddProperty(key, keyValue[1].Trim());
					}
				}
			}
		}

		/// <summary>
		/// The install root is taken as two levels above the folder holding this assembly, e.g. an
		/// assembly in R\bin\win64 gives R.
		/// </summary>
		public static string GetCsRoot() {
			Assembly myAssembly = Assembly.GetAssembly(new SystemUtil().GetType());
			string utilDir = Path.GetDirectoryName(myAssembly.Location);
			string binDir = Directory.GetParent(utilDir).FullName;
			return Directory.GetParent(binDir).FullName;
		}

		public static string GetApplicationsRoot() {
			return GetLibraryRoot( "applications" );
		}

		public static string GetDocRoot() {
			return GetLibraryRoot("doc");
		}

		public static string GetPartsRoot() {
			return GetLibraryRoot("parts");
		}

		/// <summary>
		/// Returns cs.client.&lt;type&gt;root. When it is unset, InitLibraryRoots gets one chance
		/// to fill it from user preferences, and otherwise the &lt;type&gt; folder under the
		/// install root is used.
		/// </summary>
		public static string GetLibraryRoot( string type ) {
			string key = "cs.client."+type+"root";
			if (!properties.ContainsKey(key)) {
				InitLibraryRoots();
			}
			return GetProperty( key, Path.Combine( GetCsRoot(), type ) );
		}

		private static bool libraryRootsInitialized = false;

		/// <summary>
		/// Runs at most once per process. For each type, two parallel preference arrays are read,
		/// .keys holding install roots and .values holding folders, and the folder at the current
		/// root's position is taken if it exists. E.g. keys [A, B], values [X, Y] and install root
		/// B give Y. Types already set by properties are left as they are.
		/// </summary>
		private static void InitLibraryRoots() {
			if (libraryRootsInitialized) {
				return;
			}
			libraryRootsInitialized = true;
			LightweightPreferences prefs = new LightweightPreferences();
			var fileKeys = new Dictionary<string,string>();
			fileKeys["applications"] = "general.custom.applicationsroot";
			fileKeys["doc"] = "help.source.docroot";
			fileKeys["parts"] = "geometry.library.partsroot";

			string csRoot = GetCsRoot();
			foreach (KeyValuePair<string,string> kvp in fileKeys) {
				string key = "cs.client." + kvp.Key + "root";
				if (!properties.ContainsKey(key)) {
					var csDirs = prefs.GetStringArray(kvp.Value + ".keys");
					var dirs = prefs.GetStringArray(kvp.Value + ".values");
					if (csDirs != null && dirs != null) {
						int indexOfCsRoot = csDirs.ToList().IndexOf(csRoot);
						if (indexOfCsRoot >= 0 && dirs.Length > indexOfCsRoot && Directory.Exists(dirs[indexOfCsRoot])) {
							SetProperty(key, dirs[indexOfCsRoot] );
						}
					}
				}
			}
		}

		public static string GetTestDataRoot() {
			return GetProperty("cs.testdata.root", GetCsRoot());
		}

		/// <summary>
		/// The default is &lt;test data root&gt;\test\tapplications, where the test data root
		/// itself defaults to the install root.
		/// </summary>
		public static string GetTApplicationsRoot() {
			char sep = Path.DirectorySeparatorChar;
			return GetProperty("cs.tapplicationsroot",
							   GetTestDataRoot() + sep + "test" + sep + "tapplications");
		}

		public static string GetDocHost() {
			return GetProperty("cs.dochost", "localhost");
		}

		public static string GetDocPort() {
			return GetProperty("cs.docport", "8090");
		}

		/// <summary>
		/// Builds a sibling path with the suffix placed before the extension and returns it only if
		/// that file exists. E.g. C:\m\a.txt with suffix _pre gives C:\m\a_pre.txt or null.
		/// </summary>
		public static string GetHook(string filePath, string suffix) {
			string dir = Path.GetDirectoryName(filePath);
			string filename = Path.GetFileNameWithoutExtension(filePath);
			string ext = Path.GetExtension(filePath);

			string path = dir + "\\" + filename + suffix + ext;
			if (!File.Exists(path)) {
				return null;
			}
			return path;
		}

		public static bool IsProductTag(string tag) {
			// Both tag lookups build the map on first use, so a tag property set afterwards is not
			// seen.
			InitializeLibraryMap();
			return libraryMap.ContainsKey(tag);
		}

		public static string GetModelLibraryDirectory(string productTag) {
			InitializeLibraryMap();
			if (libraryMap.ContainsKey(productTag)) {
				return libraryMap[productTag];
			}
			// An unknown tag gives an empty string, not null.
			return "";
		}

		/// <summary>
		/// Reads the property as alternating tag;folder tokens, e.g. t1;D1;t2;D2 maps t1 to D1 and
		/// t2 to D2. With the property absent, the map stays empty but is still cached.
		/// </summary>
		private static void InitializeLibraryMap() {
			if (libraryMap != null) {
				return;
			}
			libraryMap = new Dictionary<string, string>();
			string key = "cs.client.prodtagmodlibpairs";
			if (properties.ContainsKey(key)) {
				string[] tokens = properties[key].Split(';');
				for (int i = 0; i < tokens.Length; i += 2) {
					libraryMap.Add(tokens[i], tokens[i + 1]);
				}
			}
		}

		/// <summary>
		/// Each version getter prefers its cs.client.version.* property over the compiled-in
		/// Version value.
		/// </summary>
		public static string GetVersionName() {
			string key = "cs.client.version.name";
			if (properties.ContainsKey(key)) {
				return properties[key];
			}
			return Version.name;
		}

		public static string GetVersionExt() {
			string key = "cs.client.version.ext";
			if (properties.ContainsKey(key)) {
				return properties[key];
			}
			return Version.ext;
		}

		public static int GetVersionMajor() {
			string key = "cs.client.version.major";
			if (properties.ContainsKey(key)) {
				// Convert.ToInt32 throws on a non-numeric property value instead of falling back
				// to Version.major.
				return Convert.ToInt32(properties[key]);
			}
			return Version.major;
		}

		public static int GetVersionBuild() {
			string key = "cs.client.version.build";
			if (properties.ContainsKey(key)) {
				return Convert.ToInt32(properties[key]);
			}
			return Version.build;
		}

		public static string GetFullVersionNumberString() {
			// Removes the fixed product word from the name and appends major and build. E.g. a
			// name remainder 5.2, major 1 and build 33 give 5.2.1.33.
			return GetVersionName().Replace("RENNETOR", "").Trim() + "." + GetVersionMajor() + "." + GetVersionBuild();
		}

		public static string GetBranch() {
			string key = "cs.client.version.branch";
			if (properties.ContainsKey(key)) {
				return GetProperty(key, "main");

			}
			return "main";
		}

		public static string GetBlasLibrary() {
			string key = "cs.client.blaslibrary";
			if (properties.ContainsKey(key)) {
				return GetProperty(key);

			}
			return "";
		}

		public static string GetNumberOfUsedCores() {
			string key = "cs.client.coresused";
			if (properties.ContainsKey(key)) {
				return GetProperty(key);

			}
			return "";
		}

		public static string GetTestGeomRep() {
			string key = "cs.client.testgeomrep";
			if (properties.ContainsKey(key)) {
				return GetProperty(key);

			}
			return "rennetor";
		}

		public static bool IsTestDBModel() {
			string key = "cs.client.testdbmodel";
			// Exact, case-sensitive match: the test flags need "true", while IsDBModel needs "on",
			// the value a command-line option receives.
			return (properties.ContainsKey(key) && GetProperty(key).Equals("true"));
		}
		public static bool IsDBModel() {
			string key = "cs.dbmodel";
			return (properties.ContainsKey(key) && GetProperty(key).Equals("on"));
		}

		public static bool IsCadSupported() {
			string key = "cs.client.iscadsupported";
			return (properties.ContainsKey(key) && GetProperty(key).Equals("true"));
		}

		public static string Get3DRend() {
			string key = "cs.client.3drend";
			if (properties.ContainsKey(key)) {
				return GetProperty(key);

			}
			return "";
		}

		public static string CompressedName() {
			// Spaces and dots are removed, and an "a" or "b" extension adds its first letter. For
			// example, "RENNETOR 5.2" with ext "a" gives "RENNETOR52a".
			string name = GetVersionName().Replace(" ", "").Replace(".", "");
			string ext = GetVersionExt();
			if (ext.StartsWith("a") || ext.StartsWith("b")) {
				name += ext.Substring(0, 1);
			}
			return name;
		}

		/// <summary>
		/// Creates a fresh random folder under the system temp folder on first use, and again
		/// whenever the cached folder has been deleted.
		/// </summary>
		public static string GetTempDir() {
			if (tmpDir == null || !new DirectoryInfo(tmpDir).Exists) {
				tmpDir = GetMainRndTmpDirPath();
			}
			return tmpDir;
		}

		/// <summary>
		/// Creates a further random subfolder inside the process temp folder and throws if it is
		/// not there after Create.
		/// </summary>
		public static string GetRndTmpDirPath() {
			DirectoryInfo rndTemp = new DirectoryInfo(Path.Combine(GetTempDir(), GetRndTmpDir()));
			rndTemp.Create();
			if (!rndTemp.Exists) {
				throw new Exception("Failed to create temp directory: " + rndTemp);
			}
			return rndTemp.FullName;
		}

		private static string GetMainRndTmpDirPath() {
			string tempDir = GetSystemTempDir();
			DirectoryInfo rndTemp = new DirectoryInfo(Path.Combine(tempDir, GetRndTmpDir()));
			rndTemp.Create();
			if (!rndTemp.Exists) {
				throw new Exception("Failed to create temp directory: " + rndTemp);
			}
			// Publishes the folder in the AppDomain data slot "tempdir" so other code in the
			// process can read the same location.
			AppDomain.CurrentDomain.SetData("tempdir", rndTemp.FullName);
			return rndTemp.FullName;
		}

		/// <summary>
		/// Best effort: an IOException is logged with its stack trace and swallowed, while other
		/// exceptions still reach the caller.
		/// </summary>
		private static void DeleteDir(string path) {
			try {
				Directory.Delete(path, true);
			} catch (IOException e) {
				Rennetor.Logging.Logger.Log("Failed to delete directory " + path);
				Rennetor.Logging.Logger.Log(e.StackTrace);
			}
		}

		/// <summary>
		/// Relative paths and missing folders are ignored silently. Files go first, then
		/// subfolders, then the folder itself, because a non-recursive Delete needs an empty
		/// folder. A file that cannot be deleted throws and stops the walk.
		/// </summary>
		public static void DeleteDirectoryRecursively(string dirPath) {
			if (!Path.IsPathRooted(dirPath)) {
				return;
			}

			if (!Directory.Exists(dirPath)) {
				return;
			}

			DirectoryInfo dirInfo = new DirectoryInfo(dirPath);
			// Deletes all files in the directory
			FileInfo[] files = dirInfo.GetFiles();
			foreach (FileInfo file in files) {
				file.Delete();
			}

			// Recursively deletes the files in all subdirectories
			DirectoryInfo[] childSubDirs = dirInfo.GetDirectories();
			foreach (DirectoryInfo childSubDir in childSubDirs) {
				DeleteDirectoryRecursively(childSubDir.FullName);
			}
			// Then the directory itself, now empty.
			dirInfo.Delete();
		}

		/// <summary>
		/// The order is the cs.tmpdir property, then the tempfiles.tempfiles.tmpdir preference,
		/// then the OS temp path. A configured folder is created if needed, and an empty value or a
		/// failure to create it falls back to the OS temp path. A cs.tmpdir set to empty skips the
		/// preference.
		/// </summary>
		public static string GetSystemTempDir() {
			string tempDir = null;

			if (properties.ContainsKey("cs.tmpdir")) {
				tempDir = properties["cs.tmpdir"];
			}

			if (tempDir == null) {
				LightweightPreferences prefs = new LightweightPreferences();
				if (prefs.NameToValue.ContainsKey("tempfiles.tempfiles.tmpdir")) {
					tempDir = prefs.NameToValue["tempfiles.tempfiles.tmpdir"];
				}
			}

			if (tempDir != null && tempDir.Length > 0)
			{
				try {
					DirectoryInfo dir = new DirectoryInfo(tempDir);
					if (!dir.Exists) {
						dir.Create();
					}
					return tempDir;
				} catch (Exception) {}
			}

			return Path.GetTempPath();
		}

		/// <summary>
		/// Picks "cs" plus a random number below 100000, e.g. cs4711, redrawing while that name
		/// exists in the system temp folder. It gives up with an exception after 100000 redraws.
		/// </summary>
		private static string GetRndTmpDir() {
			int total = 100000;
			string name = "cs" + new Random().Next(0, total);
			string tempDir = GetSystemTempDir();
			DirectoryInfo rndTemp = new DirectoryInfo(Path.Combine(tempDir, name));
			int counter = 0;
			while (rndTemp.Exists) {
				name = "cs" + new Random().Next(0, total);
				rndTemp = new DirectoryInfo(Path.Combine(tempDir, name));
				counter++;
				if (counter > total) {
					throw new Exception("No free dir in tmp dir " + tempDir);
				}
			}
			return name;
		}
    
		public static string GetTempFilePath(string extension) {
			return CreateTempFile(extension).FullName;
		}
		
		public static string GetTempFilePath(string prefix, string extension) {
			return CreateTempFile(prefix, extension).FullName;
		}
    
		/// <summary>
		/// Creates an empty file with exactly this name in the process temp folder, using a new
		/// random subfolder when the name is already taken. FileMode.CreateNew throws if the file
		/// appears in between.
		/// </summary>
		public static FileInfo CreateNamedTempFile(string name) {
			string dirName = new DirectoryInfo(GetTempDir()).FullName;
			string path = Path.Combine(dirName, name);
			FileInfo f = new FileInfo(path);
			if (f.Exists) {
				// add a random dir if we already have a file with that name in the temp tree
				path = Path.Combine(GetRndTmpDirPath(), name);
			}
			using (new FileStream(path, FileMode.CreateNew)) { }
			return new FileInfo(path);
		}

		public static FileInfo CreateTempFile(string ext) {
			return CreateTempFile("tmp", ext, 1);
		}

		public static FileInfo CreateTempFile(string pre, string ext) {
			return CreateTempFile(pre, ext, 1);
		}

		/// <summary>
		/// The name is the prefix plus a random file name with its extension replaced, e.g. tmp,
		/// abc12.xyz and dat give tmpabc12.dat. An IOException such as a name clash retries with a
		/// new name, and the sixth failure, at depth 6, is rethrown.
		/// </summary>
		private static FileInfo CreateTempFile(string pre, string ext, int depth) {
			string tmpDir = new DirectoryInfo(GetTempDir()).FullName;
			string path = Path.Combine(tmpDir, pre + Path.ChangeExtension(Path.GetRandomFileName(), ext));
			try {
				using (new FileStream(path, FileMode.CreateNew)) { }
			} catch (IOException) {
				if (depth > 5) {
					throw;
				} else {
					return CreateTempFile(pre, ext, depth + 1);
				}
			}
			return new FileInfo(path);
		}

		public static bool IsTempFile(string path) {
			// A plain, case-sensitive prefix test against the current system temp folder, so a
			// path spelled with different case is not recognised.
			return (path != null) && path.StartsWith(GetSystemTempDir());
		}

		public static string GetFileName(string f, bool removeExtension) {
			if (removeExtension) {
				return Path.GetFileNameWithoutExtension(f);
			}
			return Path.GetFileName(f);
		}

		/// <summary>
		/// Returns an already loaded assembly whose simple name matches, before loading
		/// path\name.dll, so the same name is not loaded a second time through this method.
		/// </summary>
		public static Assembly LoadFrom(string path, string name) {
			var assemblies = AppDomain.CurrentDomain.GetAssemblies();
			foreach (var assembly in assemblies) {
				if (assembly.GetName().Name.Equals(name)) {
					return assembly;
				}
			}

			Assembly test = System.Reflection.Assembly.LoadFrom(path+"\\" + name + ".dll");
			return test;
		}

		public static string GetExePath() {
			// Folder of the executing assembly, found by cutting the location at its last
			// backslash.
			string executePath = System.Reflection.Assembly.GetExecutingAssembly().Location;
			int index = executePath.LastIndexOf("\\");
			string path = executePath.Substring(0, index);
			return path;
		}


		/// <summary>
		/// Sibling of the executable's folder named after the architecture, e.g. exe folder
		/// R\bin\win32 gives R\bin\win64 in a 64-bit process.
		/// </summary>
		public static string GetTestPath() {
			DirectoryInfo dir = new DirectoryInfo(GetExePath());
			string path = dir.Parent.FullName + "\\" + SystemUtil.GetArch();
			return path;
		}

		public static bool IsDevelop() {
			// Developer mode needs both cs.develop=on and the marker file under the install root's
			// plugins folder.
			if (properties.ContainsKey("cs.develop") && properties["cs.develop"].Equals("on")) {
				string lockPath = Path.Combine(GetCsRoot(), "plugins", "com.rennetor.testutil_1.0.0.jar");;
				return new FileInfo(lockPath).Exists;
			}
			return false;
		}

		public static bool IsMeasureReady() {
			return properties.ContainsKey("cs.isguiready") && properties["cs.isguiready"].Equals("on");
		}

		public static string GetOneWindowType() {
			if (properties.ContainsKey("cs.client.onewindow")) {
				return properties["cs.client.onewindow"];
			}
			return null;
		}

		public static string GetArch() {
			if (!Environment.Is64BitProcess) {
				return "win32";
			} else {
				return "win64";
			}
		}

		public static string GetDataModel() {
			if (!Environment.Is64BitProcess) {
				return "32";
			} else {
				return "64";
			}
		}

		public static string GetHostName() {
			return Environment.MachineName;
		}

		// public for changing client mode for testing
		public static void SetProperty(string property, string value)
		{
			AddProperty(property, value);
		}

		public static void ClearProperty(string property)
		{
			if (properties.ContainsKey(property))
			{
				properties.Remove(property);
			}
		}

		public static string GetProperty(string property)
		{
			string propertyValue;
			if (properties.TryGetValue(property, out propertyValue))
			{
				return propertyValue;
			}
			return null;
		}

		public static string GetProperty(string property, string defaultVal) {
			string val = GetProperty(property);
			if (val == null) {
				val = defaultVal;
			}
			return val;
		}

		/// <summary>
		/// Live view of the table's keys: it reflects later changes, and enumerating it while
		/// properties change throws.
		/// </summary>
		public static Dictionary<string, string>.KeyCollection GetPropertiesKeys() {
			return properties.Keys;
		}

		public static bool IsSaveFigsDisabled() {
			// True when cs.tsavefigs is missing or equals false in any case; any other value, such
			// as true or off, gives false. The screenshot check below follows the same rule.
			return "false".Equals(GetProperty("cs.tsavefigs", "false"), StringComparison.InvariantCultureIgnoreCase);
		}

		public static bool IsSaveScreenshotsDisabled() {
			return "false".Equals(GetProperty("cs.tsavescreenshots", "false"), StringComparison.InvariantCultureIgnoreCase);
		}

		public static string GetUserHome() {
			return Environment.GetFolderPath(System.Environment.SpecialFolder.UserProfile);
		}
    
		public static string GetUserName() {
			return Environment.UserName;
		}

		/// <summary>
		/// Checks cs.open, then cs.edit, then cs.run, and returns the first value found with the
		/// property name it came from, or null if none is set.
		/// </summary>
		public static string[] GetCommandLineFilename() {
			string key = "cs.open"; // when user opens a file from the GUI
			string fileName = GetProperty(key);
			if (fileName == null) {
				fileName = GetProperty("cs.edit"); // when user opens a file from explorer/finder
				key = "cs.edit";
			}
			if (fileName == null) {
				fileName = GetProperty("cs.run"); // when user runs a file from explorer/finder
				key = "cs.run";
			}
			if (fileName == null) {
				return null; // may be blank startup
			}
			return new string[] {fileName, key};
		}

		/// <summary>
		/// Chooses the log path once per process: cs.logfile if set, else the first of prefix1.log
		/// to prefix10.log not yet present in the logs folder. With all ten present, they are
		/// ordered by FileDateComparer, and the first one is deleted and its name reused.
		/// </summary>
		public static string GetLogFilePath() {
			if (logFilePath != null) {
				return logFilePath;
			}
			logFilePath = GetProperty("cs.logfile");
			if (logFilePath != null) {
				return logFilePath;
			}
			
			string settingsDir = Path.Combine(getSettingsDirName(), "logs");
			if (!Directory.Exists(settingsDir)) {
				Directory.CreateDirectory(settingsDir);
			}
			string prefix = GetProperty("cs.logfileprefix", "comsolnet");
			const int total = 10;
			for (int i = 1; i <= total; i++) {
				string fileName = prefix + i + ".log";
				if (!File.Exists(settingsDir + "\\" + fileName)) {
					logFilePath = settingsDir + "\\" + fileName;
					return logFilePath;
				}
			}
			FileInfo[] files = new FileInfo[total];
			for (int i = 1; i <= total; i++) {
				string fileName = prefix + i + ".log";
				files[i-1] = new FileInfo(settingsDir + "\\" + fileName);
			}
			Array.Sort(files, new FileDateComparer());
			logFilePath = files[0].FullName;
			files[0].Delete();
			
			return logFilePath;
		}

		/// <summary>
		/// Tries the path as given first. Then it tries the bare file name in the model folder, in
		/// each existing searchPath entry, in each cs.path entry and in the current directory.
		/// After that, a relative path that has folders is tried whole in the same folders. E.g. a
		/// missing data\x.csv is looked for as x.csv everywhere, then as data\x.csv.
		/// </summary>
		public static FileInfo ResolveExternalFile(string filePath, string modelDir, string searchPath) {
			if (filePath == null || filePath.Length == 0) {
				return null;
			}
			FileInfo file = new FileInfo(filePath);
			if (file.Exists) {
				return file;
			}
			List<DirectoryInfo> searchPaths = new List<DirectoryInfo>();
			if (modelDir != null && Directory.Exists(modelDir)) {
				searchPaths.Add(new DirectoryInfo(modelDir));
			}
			if (searchPath != null) {
				string[] paths = searchPath.Split(Path.PathSeparator);
				foreach (string path in paths) {
					if (Directory.Exists(path)) {
						searchPaths.Add(new DirectoryInfo(path));
					}
				}
			}
			searchPaths.AddRange(GetExternalFilePath());
			// Current directory is typically the cs-root\bin\win32 or cs-root\bin\win64
			// depending on the invoked executable. Add this to the search path to support 
			// tests that use $rootdir in ExternalData tags.
			try {
				searchPaths.Add(new DirectoryInfo(Directory.GetCurrentDirectory()));
			} catch (Exception) {
				// Ignore if Directory for some reason cannot be determined.
			}
			string simpleName = file.Name;
			// The first hit is logged and returned; if nothing is found, every searched folder is
			// logged and null is returned.
			foreach (DirectoryInfo dir in searchPaths) {
				FileInfo simpleResolved = new FileInfo(Path.Combine(dir.FullName, simpleName));
				if (simpleResolved.Exists) {
					Logger.Log("Resolved external file '" + filePath + "' to '" + simpleResolved.FullName + "'.");
					return simpleResolved;
				}
			}
			if (!Path.IsPathRooted(filePath) && !filePath.Equals(simpleName)) {
				foreach (DirectoryInfo dir in searchPaths) {
					FileInfo justResolved = new FileInfo(Path.Combine(dir.FullName, filePath));
					if (justResolved.Exists) {
						Logger.Log("Resolved external file '" + filePath + "' to '" + justResolved.FullName + "'.");
						return justResolved;
					}
				}
			}
			Logger.Log("Could not resolve external file '" + filePath + "' in the following directories:");
			foreach (DirectoryInfo dir in searchPaths) {
				Logger.Log("   " + dir.FullName);
			}

			return null;
		}

		/// <summary>
		/// Splits cs.path on the platform path separator and keeps, in order, only the entries that
		/// exist as folders.
		/// </summary>
		public static List<DirectoryInfo> GetExternalFilePath() {
			List<DirectoryInfo> searchPaths = new List<DirectoryInfo>();
			string path = GetProperty("cs.path");
			if (path != null && path.Length > 0) {
				string[] paths = path.Split(Path.PathSeparator);
				foreach (string p in paths) {
					if (Directory.Exists(p)) {
						searchPaths.Add(new DirectoryInfo(p));
					}
				}
			}
			return searchPaths;
		}

		// returns phisical memory in MB
		public static ulong GetPhysicalMemory() {
			GetMemoryStatus();
			return memStatus.ullTotalPhys / 1048576; // 1024 * 1024
		}

		public static void GetMemoryStatus() {
			// MEMORYSTATUSEX to struct memStatus
			memStatus.dwLength = (uint)(Marshal.SizeOf(typeof(MEMORYSTATUSEX)));
			GlobalMemoryStatusEx(ref memStatus);
		}


		/// <summary>
		/// The difference in ticks is divided by ticks per millisecond, e.g. 00:00:01 UTC on the
		/// epoch day gives 1000. A Local or Unspecified value is treated as local time and
		/// converted to UTC first.
		/// </summary>
		public static long MillisecondsSinceEpoch(DateTime dt) {
			DateTime jan1_1970 = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
			return (dt.ToUniversalTime().Ticks - jan1_1970.Ticks) / TimeSpan.TicksPerMillisecond;
		}

		/// <summary>
		/// The order is cs.toutputroot.&lt;type&gt;, then cs.toutputroot with &lt;type&gt;
		/// appended, then a fixed output folder under the home folder with &lt;type&gt; appended.
		/// </summary>
		public static string GetOutputRootDir(string outputType) {
			String prefix = "cs.toutputroot";
			char sep = Path.DirectorySeparatorChar;
			String outputRootDir = GetProperty(prefix + "." + outputType);
			if (outputRootDir == null) {
				outputRootDir = GetProperty(prefix);
				if (outputRootDir != null) {
					outputRootDir += sep + outputType;
				}
			}
			if (outputRootDir == null) {
				outputRootDir = GetUserHome() + sep+"comsoloutput" + sep + outputType;
			}
			return outputRootDir;
		}

		/// <summary>
		/// No per-type property is consulted here; the result is &lt;root&gt;\debug\&lt;type&gt;.
		/// </summary>
		public static string GetDebugOutputRootDir(string outputType) {
			char sep = Path.DirectorySeparatorChar;
			String outputRootDir = GetProperty("cs.toutputroot");
			if (outputRootDir == null) {
				outputRootDir = GetUserHome() + sep + "comsoloutput";
			}
			return outputRootDir + sep + "debug" + sep + outputType;
		}

		public static string GetEnvironmentVariable(string name) {
			return Environment.GetEnvironmentVariable(name);
		}

		public static void SetEnvironmentVariable(string name, string value) {
			Environment.SetEnvironmentVariable(name, value);
		}

		/// <summary>
		/// Returns the first IPv4 address in this host's DNS entry, or an empty string when there
		/// is none; DNS errors reach the caller.
		/// </summary>
		public static string GetLocalIpAddress() {
			IPHostEntry host;
			string localIP = "";
			host = Dns.GetHostEntry(Dns.GetHostName());
			foreach (IPAddress ip in host.AddressList) {
				if (ip.AddressFamily == AddressFamily.InterNetwork) {
					localIP = ip.ToString();
					break;
				}
			}
			return localIP;
		}


		public static bool isCadSupported()
		{
			return true;
		}

		public static bool IsCluster() {
			// cs.cluster may come from the command line, a property file or the cluster
			// environment variable applied in ParseCommandLineArguments.
			string useCluster = SystemUtil.GetProperty("cs.cluster");
			if (useCluster != null && useCluster.Equals("on")) {
				return true;
			}
			return false;
		}

		public static long currentTimeMillis() {
			// Whole milliseconds since the Unix epoch in UTC, with the fraction cut off by the
			// cast.
			return (long)(DateTime.UtcNow - Jan1970).TotalMilliseconds;
		}

		public static string getClientLineSeparator() {
			// Unless we know the matlab or other client is not going to actively convert, we must return windows format
			return "\r\n";
		}
		/// <summary>
		/// Epoch reference that currentTimeMillis reads on each call.
		/// </summary>
		public static DateTime Jan1970 = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);

		#region Products and modules map
		/// <summary>
		/// Short tags mapped to display names; lookups use the default case-sensitive comparer.
		/// </summary>
		public static readonly Dictionary<string, string> ProductsMap = new Dictionary<string, string>(){
		{"mph", "RENNETOR Multiphysics"},
		{"acdc", "AC/DC Module"},
		{"aco", "Acoustics Module"},
		{"bfc", "Batteries & Fuel Cells Module"},
		{"cfd", "CFD Module"},
		{"cefs", "Chemical Engineering Flowsheet Module"},
		{"chem", "Chemical Reaction Engineering Module"},
		{"corr", "Corrosion Module"},
		{"design", "Design Module"},
		{"ecad", "ECAD Import Module"},
		{"circuit", "Electrical Circuits Module"},
		{"echem", "Electrochemistry Module"},
		{"edecm", "Electrodeposition Module"},
		{"fatigue", "Fatigue Module"},
		{"geomech", "Geomechanics Module"},
		{"heat", "Heat Transfer Module"},
		{"mems", "MEMS Module"},
		{"mfl", "Microfluidics Module"},
		{"mixer", "Mixer Module"},
		{"molec", "Molecular Flow Module"},
		{"mbd", "Multibody Dynamics Module"},
		{"nsm", "Nonlinear Structural Materials Module"},
		{"opt", "Optimization Module"},
		{"particle", "Particle Tracing Module"},
		{"plasma", "Plasma Module"},
		{"pipe", "Pipe Flow Module"},
		{"rf", "RF Module"},
		{"roptics", "Ray Optics Module"},
		{"semicond", "Semiconductor Module"},
		{"sme", "Structural Mechanics Module"},
		{"ssf", "Subsurface Flow Module"},
		{"woptics", "Wave Optics Module"},
		{"cad", "CAD Import Module"},
		{"matlib", "Material Library"},
		{"llmatlab", "LiveLink™ for MATLAB®"},
		{"llexcel", "LiveLink™ for Excel®"},
		{"llac", "LiveLink™ for AutoCAD®"},
		{"llinventor", "LiveLink™ for Inventor®"},
		{"llcreop", "LiveLink™ for PTC® Creo® Parametric™"},
		{"llproe", "LiveLink™ for PTC® Pro/ENGINEER®"},
		{"llrevit", "LiveLink™ for Revit®"},
		{"llse", "LiveLink™ for Solid Edge®"},
		{"llsw", "LiveLink™ for SOLIDWORKS®"}
		};
		#endregion
	}
}
