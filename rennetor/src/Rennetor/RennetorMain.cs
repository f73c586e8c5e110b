/*
 * Prepares the process and then starts CsAssembly.exe inside a separate AppDomain. The steps run
 * in a fixed order: initialize NVAPI, read the compiler choice, export thread, NUMA and Intel
 * OpenMP variables, write the browser-emulation registry value, then build the domain and execute
 * the assembly. The static compiler field is the only state the steps share. SetCompiler writes
 * it, and GetSystemUtilLib reads it to find cssystemutil.dll, which the native helper functions
 * load for each query. Environment variables are set on this process, so the hosted assembly sees
 * them when it runs in the same process.
 */
using System;
using System.Security;
using System.Security.Policy;
using System.Security.Permissions;
using System.IO;
using System.Diagnostics;
using System.Reflection;
using System.Runtime.InteropServices;
using Microsoft.Win32;

namespace Rennetor
{
    /// <summary>
    /// Static launcher whose methods configure the environment and run the hosted assembly; it
    /// keeps no per-instance state.
    /// </summary>
    public class RennetorMain    {
        /// <summary>
        /// Compiler name parsed from the arguments. While it is null, GetSystemUtilLib keeps the
        /// default lib\win64 folder.
        /// </summary>
        private static string compiler = null;
        
        /// <summary>
        /// Win32 loader entry points used to bind cssystemutil.dll exports at run time, because the
        /// library path depends on the chosen compiler.
        /// </summary>
        [DllImport("kernel32")]
        public static extern IntPtr LoadLibrary(string dllName);
        
        [DllImport("kernel32")]
        public static extern IntPtr GetProcAddress(IntPtr hModule, string functionName);
        
        /// <summary>
        /// Cdecl signatures of the cssystemutil.dll exports. Each returns an int and is bound
        /// through Marshal.GetDelegateForFunctionPointer.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate int getNumberOfGroups();
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate int getNumberOfNUMANodes();
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate int isHyperThread();

        /// <summary>
        /// Each native helper frees its library handle right after its single call, so every query
        /// loads the library again.
        /// </summary>
        [DllImport("kernel32")]
        public static extern bool FreeLibrary(IntPtr hModule);

        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        [SecurityPermissionAttribute(SecurityAction.Demand, ControlAppDomain=true)]
		private static void Main(string[] args)
        {
            // Forwards the arguments unchanged; they also reach the hosted assembly.
            launchRennetor(args);
        }

        /// <summary>
        /// Environment variables must all be set before ExecuteAssembly, because the hosted code
        /// reads them from this same process.
        /// </summary>
        public static void launchRennetor(string[] args)
        {
            // First thing to do is run this so that Optimus can be detected properly by the Nvidia
            // driver.
            OptimusEnabler.Initialize();

            // SetCompiler runs before SetEnvironment, so the native helpers it calls load the
            // library of the compiler given on the command line.
            SetCompiler(args);

			SetEnvironment(args);

            SetBrowserEmulationFeatureControlKey();

            // Folder of the running executable; CsAssembly.exe.config is looked up there, not
            // under the base directory.
            string s = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);

            //We use our specific CsAssembly.exe.config for this initialization point, thus we don't load Rennetor.exe.config
            AppDomainSetup fadSetup = new AppDomainSetup();
            fadSetup.ConfigurationFile = s + "\\CsAssembly.exe.config";
            string basedir = AppDomain.CurrentDomain.BaseDirectory;
            DirectoryInfo basedirinfo = new DirectoryInfo(basedir);
            // The application base is one level above the current base directory; for example,
            // C:\r\bin\ gives C:\r.
            fadSetup.ApplicationBase = basedirinfo.Parent.FullName;

            //Create the AppDomain specifying the loader
            AppDomain runDomain = AppDomain.CreateDomain("AD RENNETOR", null, fadSetup);

            // Cleanup on exit depends on the hosted code storing a "tempdir" string in its domain
            // data.
            AppDomain.CurrentDomain.ProcessExit += (sender, e) =>
            {
                // The "as" cast yields null if the key is unset or not a string, and cleanup is
                // then skipped.
                string tmpdir = runDomain.GetData("tempdir") as string;
                if (tmpdir != null)
                {
                    DirectoryInfo tmpDirInfo = new DirectoryInfo(tmpdir)
                    {
                        Attributes = FileAttributes.Normal
                    };
                    // Attributes are reset on the folder and every nested entry, so that read-only
                    // items do not block the recursive delete.
                    foreach (FileSystemInfo fsi in
                        tmpDirInfo.GetFileSystemInfos("*", SearchOption.AllDirectories))
                    {
                        fsi.Attributes = FileAttributes.Normal;
                    }
                    tmpDirInfo.Delete(true);
                }
            };

            // Set just before execution so the hosted assembly can tell it was started through
            // this launcher.
            System.Environment.SetEnvironmentVariable("RENNETOR_APPCLIENT_MODE", "on");
            // Runs the hosted entry point with the same arguments and returns only after it
            // finishes; the ProcessExit handler fires later.
            runDomain.ExecuteAssembly(basedir + "\\CsAssembly.exe", args);
        }

        /// <summary>
        /// Sets the Internet Explorer Document and Browser Mode to
        /// IE11 Edge Mode for the whold application instead of
        /// for a specific webpage only.
        /// </summary>
        static private void SetBrowserEmulationFeatureControlKey()
        {
            // The per-executable DWORD values under this key are read from the current user's
            // hive.
            string exePath = "Software\\Microsoft\\Internet Explorer\\Main\\FeatureControl\\FEATURE_BROWSER_EMULATION";

            // Get the current key from HKEY_CURRENT_USER in the registry root,
            // set write permissions
            RegistryKey bcRoot = Registry.CurrentUser.CreateSubKey(exePath, RegistryKeyPermissionCheck.ReadWriteSubTree);

            // For the default domain this is the executable's file name, which is the value name
            // the key expects.
            string exeName = AppDomain.CurrentDomain.FriendlyName;

            // Only SetValue is guarded; a failure here is ignored and start-up continues.
            try
            {
                // Set the name of EXE file running this as a subkey of FEATURE_BROWSER_EMULATION with DWORD value of 11000
                bcRoot.SetValue(exeName, (uint)11000, RegistryValueKind.DWord);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Accepts "-compiler NAME" or "-Dcs.compiler=NAME", and the first match wins. For example,
        /// {"-compiler","icc"} gives "icc". If "-compiler" is the last argument, compiler stays
        /// null.
        /// </summary>
        private static void SetCompiler(string[] args)
        {
            bool found = false;
            foreach (string arg in args)
            {
                // This test comes first, so the token after "-compiler" is taken verbatim even if
                // it starts with a dash.
                if (found)
                {
                    compiler = arg;
                    break;
                }
                if (arg.Equals("-compiler"))
                {
                    found = true;
                    continue;
                }
                if (arg.StartsWith("-Dcs.compiler="))
                {
                    compiler = arg.Replace("-Dcs.compiler=", "");
                    break;
                }
            }
        }

        /// <summary>
        /// Maps every \bin\ in the base directory to \lib\ and appends cssystemutil.dll. For
        /// example, C:\r\bin\win64\ with compiler "icc" gives C:\r\lib\win64_icc\cssystemutil.dll.
        /// </summary>
        private static string GetSystemUtilLib()
        {
            string basedir = AppDomain.CurrentDomain.BaseDirectory;
            DirectoryInfo basedirinfo = new DirectoryInfo(basedir);

            string cssysutilPath = 
                Path.Combine(basedirinfo.FullName.Replace("\\bin\\", "\\lib\\"), "cssystemutil.dll");
            
            if (compiler != null)
            {
                cssysutilPath = cssysutilPath.Replace("lib\\win64\\", "lib\\win64_"+ compiler + "\\");
            
            }
            return cssysutilPath;
        }

        /// <summary>
        /// Returns 1 on OS major version 5 or lower, or when the library or export cannot be found.
        /// Otherwise it returns the export's value, raised to at least 1.
        /// </summary>
        private static int GetNumberOfGroups()
        {
            if (Environment.OSVersion.Version.Major <= 5)
            {
                return 1;
            }

            string cssysutilPath = GetSystemUtilLib();

            IntPtr cssysutilPtr = LoadLibrary(cssysutilPath);
            if (cssysutilPtr == IntPtr.Zero)
            {
                System.Diagnostics.Debug.Print("Could not load cssystemutil library.");
                return 1;
            }

            IntPtr getNumberOfGroupsPtr = GetProcAddress(cssysutilPtr, "getNumberOfGroups");
            if (getNumberOfGroupsPtr == IntPtr.Zero)
            {
                System.Diagnostics.Debug.Print("Could not get getNumberOfGroups proc addr.");
                // The handle is released on the failure path as well, before the fallback value is
                // returned.
                FreeLibrary(cssysutilPtr);
                return 1;
            }
            getNumberOfGroups getNumberOfGroups =
                (getNumberOfGroups)Marshal.GetDelegateForFunctionPointer(getNumberOfGroupsPtr, typeof(getNumberOfGroups));

            int ng = getNumberOfGroups();

            FreeLibrary(cssysutilPtr);

            // A zero or negative native result becomes 1, so callers can divide by it.
            return Math.Max(ng, 1);
        }

        /// <summary>
        /// Uses the same load, call and free pattern as GetNumberOfGroups. Any nonzero native
        /// result means true; any failure, or an old OS, gives false.
        /// </summary>
        private static bool IsHyperThread()
        {
            if (Environment.OSVersion.Version.Major <= 5)
            {
                return false;
            }

            string cssysutilPath = GetSystemUtilLib();

            IntPtr cssysutilPtr = LoadLibrary(cssysutilPath);
            if (cssysutilPtr == IntPtr.Zero)
            {
                System.Diagnostics.Debug.Print("Could not load cssystemutil library.");
                return false;
            }

            IntPtr isHyperthreadPtr = GetProcAddress(cssysutilPtr, "isHyperThread");
            if (isHyperthreadPtr == IntPtr.Zero)
            {
                System.Diagnostics.Debug.Print("Could not get isHyperThread proc addr.");
                FreeLibrary(cssysutilPtr);
                return false;
            }
            isHyperThread isHyperThread =
                (isHyperThread)Marshal.GetDelegateForFunctionPointer(isHyperthreadPtr, typeof(isHyperThread));

            int is_hyp = isHyperThread();

            FreeLibrary(cssysutilPtr);

            return (is_hyp != 0);
        }

        /// <summary>
        /// Uses the same pattern again. It falls back to 1 node and clamps the native result to at
        /// least 1.
        /// </summary>
        private static int GetNumberOfNUMANodes()
        {
            if (Environment.OSVersion.Version.Major <= 5)
            {
                return 1;
            }

            string cssysutilPath = GetSystemUtilLib();

            IntPtr cssysutilPtr = LoadLibrary(cssysutilPath);
            if (cssysutilPtr == IntPtr.Zero)
            {
                System.Diagnostics.Debug.Print("Could not load cssystemutil library.");
                return 1;
            }

            IntPtr getNumberOfNUMANodesPtr = GetProcAddress(cssysutilPtr, "getNumberOfNUMANodes");
            if (getNumberOfNUMANodesPtr == IntPtr.Zero)
            {
                System.Diagnostics.Debug.Print("Could not get getNumberOfNUMANodes proc addr.");
                FreeLibrary(cssysutilPtr);
                return 1;
            }
            getNumberOfNUMANodes getNumberOfNUMANodes =
                (getNumberOfNUMANodes)Marshal.GetDelegateForFunctionPointer(getNumberOfNUMANodesPtr, typeof(getNumberOfNUMANodes));

            int nn = getNumberOfNUMANodes();

            FreeLibrary(cssysutilPtr);
            int nna = nn;
            return Math.Max(nna, 1);
        }

        /// <summary>
        /// Reads prefsDir\rennetor.prefs line by line. It returns the text after the first '=' of
        /// the last line containing prefName, but only if the last line containing prefName +
        /// "active" has a value starting with "on". For example, "…numberofprocessorsactive=on" and
        /// "…numberofprocessors=8" give "8".
        /// </summary>
        private static string GetNpFromPreferences(string prefsDir, string prefName)
        {
            bool prefActive = false;
            string np = null;
            try
            {
                FileInfo prefsFile = new FileInfo(prefsDir + "\\rennetor.prefs");
                if (prefsFile.Exists)
                {
                    StreamReader prefsReader = new StreamReader(prefsFile.FullName);

                    string line;
                    while ((line = prefsReader.ReadLine()) != null)
                    {
                        //if we have cluster calculations active, we will use this number
                        if (line.Contains(prefName + "active"))
                        {
                            // The "active" test must come first, because that line also contains
                            // prefName and would otherwise overwrite np. The match is
                            // case-sensitive.
                            prefActive = line.Split('=')[1].StartsWith("on");
                        }
                        else if (line.Contains(prefName))
                        {
                            np = line.Split('=')[1];
                        }
                    }
                }
            }
            catch (Exception)
            {
            }

            // if this is not active we don't use it
            if (!prefActive)
                np = null;

            // Any read or parse exception stops reading early. Values gathered before it still
            // count if the active flag was already on.
            return np;
        }

        /// <summary>
        /// Priority for the thread count: command line, then RENNETOR_NUM_THREADS, then
        /// OMP_NUM_THREADS, then preferences, then computed from the CPU count.
        /// </summary>
        public static void SetEnvironment(string[] args)
		{
			// The default preferences folder is %USERPROFILE%\.rennetor\v52a; -prefsdir or
			// -Dcs.prefsdir replaces it.
			String prefsdir = Path.Combine(Path.Combine(Environment.GetFolderPath(
                Environment.SpecialFolder.UserProfile), ".rennetor"), "v52a");
            String np = Environment.GetEnvironmentVariable("RENNETOR_NUM_THREADS");
			if (np == null)
			{
				np = Environment.GetEnvironmentVariable("OMP_NUM_THREADS");
			}
			
            String numasets = null;
			String nnhost = null;
			String mpmode = null;
			// mpdebug and numafirst start from environment variables, and the argument loop can
			// override them.
			String mpdebug = Environment.GetEnvironmentVariable("RENNETOR_MP_DEBUG");
			String mkldynamic = null;
			String numafirst = Environment.GetEnvironmentVariable("RENNETOR_NUM_NUMAFIRST");
			String fakecad = null;
			String fakecadlogfile = null;
			
            // Each option has a two-token form and a -Dcs.name=value form. A later occurrence
            // overwrites an earlier one. The i < Length-1 guard keeps the two-token forms from
            // reading past the end.
            for (int i = 0; i < args.Length; i++)
            {
                if(i < args.Length-1 && "-np".Equals(args[i]))
                {
                    np = args[i + 1];
                }
                if(args[i].StartsWith("-Dcs.np="))
                {
					np = args[i].Replace("-Dcs.np=", "");
                }
                if(i < args.Length-1 && "-nnhost".Equals(args[i]))
                {
                    nnhost = args[i + 1];
                }
                if(args[i].StartsWith("-Dcs.nnhost="))
                {
					nnhost = args[i].Replace("-Dcs.nnhost=", "");
                }
                if(i < args.Length-1 && "-mpmode".Equals(args[i]))
                {
                    mpmode = args[i + 1];
                }
				if(args[i].StartsWith("-Dcs.mpmode="))
                {
					mpmode = args[i].Replace("-Dcs.mpmode=", "");
                }
	            if(i < args.Length-1 && "-numasets".Equals(args[i]))
                {
                    numasets = args[i + 1];
                }
            	if(args[i].StartsWith("-Dcs.numasets="))
                {
                    numasets = args[i].Replace("-Dcs.numasets=", "");
                }
                if (i < args.Length - 1 && "-mpdebug".Equals(args[i]))
                {
                    mpdebug = args[i + 1];
                }
                if (args[i].StartsWith("-Dcs.mpdebug="))
                {
                    mpdebug = args[i].Replace("-Dcs.mpdebug=", "");
                }
                if (i < args.Length - 1 && "-mkldynamic".Equals(args[i]))
                {
                    mkldynamic = args[i + 1];
                }
                if (args[i].StartsWith("-Dcs.mkldynamic="))
                {
                    mkldynamic = args[i].Replace("-Dcs.mkldynamic=", "");
                }
                if (i < args.Length - 1 && "-numafirst".Equals(args[i]))
                {
                    numafirst = args[i + 1];
                }
                if (args[i].StartsWith("-Dcs.numafirst="))
                {
                    numafirst = args[i].Replace("-Dcs.numafirst=", "");
                }
				if (i < args.Length - 1 && "-prefsdir".Equals(args[i]))
                {
					prefsdir = args[i + 1];
                }
				if (args[i].StartsWith("-Dcs.prefsdir="))
                {
					prefsdir = args[i].Replace("-Dcs.prefsdir=", "");
                }
				if (args[i].StartsWith("-Dcs.fakecaddir="))
                {
					fakecad = args[i].Replace("-Dcs.fakecaddir=", "");
                }
				if (args[i].StartsWith("-Dcs.fakecadlogfile="))
                {
					fakecadlogfile= args[i].Replace("-Dcs.fakecadlogfile=", "");
                }
           }
			
			// Preferences are consulted only when neither the environment nor the arguments gave a
			// thread count.
			if (np == null){
				np = GetNpFromPreferences(prefsdir, "cluster.processor.numberofprocessors");
			}
        	
			// An empty string counts as unset and falls through to the fallbacks below.
			if (np != null && np.Length > 0){
			    Environment.SetEnvironmentVariable("OMP_NUM_THREADS", np);
			}
			else{
				np = Environment.GetEnvironmentVariable("RENNETOR_NUM_THREADS");
				if (np != null && np.Length != 0){
					Environment.SetEnvironmentVariable("OMP_NUM_THREADS",np);
				}
				np = Environment.GetEnvironmentVariable("OMP_NUM_THREADS");
				if (np == null || np.Length == 0){
					// CCP_NODES is read as space-separated name and count pairs. The count after
					// this machine's name is used; for example, "A 2 B 4" on machine B gives 4.
					// int.Parse throws if that token is not an integer.
					String cclNodes = Environment.GetEnvironmentVariable("CCP_NODES");
					int nl = 1;
					if (cclNodes != null){
						String[] nodelist = cclNodes.Split(' ');
						for (int nodeIndex = 0; nodeIndex<nodelist.Length-1; nodeIndex++){
							if (nodelist[nodeIndex].Equals(Environment.MachineName)){
								nl = int.Parse(nodelist[nodeIndex+1]);
								nl = Math.Max(1, nl);
							}
						}
					}
					else if (nnhost != null){
						nl = int.Parse(nnhost);
						nl = Math.Max(1, nl);
					}
					// Example: 16 CPUs on 2 nodes gives 8; with hyper-threading this halves to 4,
					// and the result is floored at 1.
					int tpn = Environment.ProcessorCount / nl;
					tpn = IsHyperThread() ? tpn / 2 : tpn;
					tpn = tpn > 1 ? tpn : 1;
					np = Convert.ToString(tpn);
					Environment.SetEnvironmentVariable("OMP_NUM_THREADS", np);
				}
			}
			// Set default values for NUMA and Intel OpenMP.
			int numberOfNumaSets = 1;
			// A value of -1 marks that no first NUMA set was requested.
			int numafirstNum = -1;
			int ngru = GetNumberOfGroups();
			// With several groups, sets = ceil(np / threads per group). For example, 128 logical
			// CPUs in 2 groups with hyper-threading gives tpg 32, and np 40 gives 1 + 39/32 = 2.
			if (ngru > 1) {
				int tpg = Math.Max(1, Environment.ProcessorCount 
					/ ((IsHyperThread() ? 2 : 1) * ngru));
				// np is non-empty on every path that reaches this line, but int.Parse still throws
				// on non-numeric text.
				int npn = Math.Max(1, int.Parse(np));
				if (npn > tpg)
				    numberOfNumaSets = Math.Max(1, 1 + ((npn-1)/ tpg));
			}
			if (numafirst != null) {
				numafirstNum = int.Parse(numafirst);
			}
			
			if(mpmode == null){
				mpmode = Environment.GetEnvironmentVariable("RENNETOR_MP_MODE");
			}
			if(mpmode != null){
				// Comparisons are exact and case-sensitive. Each mode sets KMP_LIBRARY and
				// KMP_BLOCKTIME only when they are unset, so user values win, and an unknown mode
				// sets neither.
				if(String.Compare(mpmode, "throughput") == 0){
					if (Environment.GetEnvironmentVariable("KMP_LIBRARY") == null)
						Environment.SetEnvironmentVariable("KMP_LIBRARY", "throughput");
					if (Environment.GetEnvironmentVariable("KMP_BLOCKTIME") == null)
						Environment.SetEnvironmentVariable("KMP_BLOCKTIME", "200");
				} else if (String.Compare(mpmode, "turnaround") == 0) {
					if (Environment.GetEnvironmentVariable("KMP_LIBRARY") == null)
						Environment.SetEnvironmentVariable("KMP_LIBRARY", "turnaround");
					if (Environment.GetEnvironmentVariable("KMP_BLOCKTIME") == null)
						Environment.SetEnvironmentVariable("KMP_BLOCKTIME", "200");
				} else if (String.Compare(mpmode,"owner") == 0) {
					if (Environment.GetEnvironmentVariable("KMP_LIBRARY") == null)
						Environment.SetEnvironmentVariable("KMP_LIBRARY", "turnaround");					
					if (Environment.GetEnvironmentVariable("KMP_BLOCKTIME") == null)
						Environment.SetEnvironmentVariable("KMP_BLOCKTIME", "200");
					// Owner mode uses one set per NUMA node. The explicit or preference socket
					// count below can still replace it.
					numberOfNumaSets = GetNumberOfNUMANodes();
				}
			} else {
				// No mpmode keep turnaround as default
				if (Environment.GetEnvironmentVariable("KMP_LIBRARY") == null)
					Environment.SetEnvironmentVariable("KMP_LIBRARY", "turnaround");
				if (Environment.GetEnvironmentVariable("KMP_BLOCKTIME") == null)
					Environment.SetEnvironmentVariable("KMP_BLOCKTIME", "200");
			}
			
			// An explicit, preference or RENNETOR_NUM_NUMA socket count replaces every estimate
			// above.
			if (numasets == null) {
				// Uses the same active-flag rule as the thread count, with its own key.
				numasets = GetNpFromPreferences(prefsdir, "cluster.processor.numberofsockets");
			}
				
			if (numasets != null)
			{
				numberOfNumaSets = int.Parse(numasets); 
			} else {
				numasets = Environment.GetEnvironmentVariable("RENNETOR_NUM_NUMA");
				if (numasets != null) {
					numberOfNumaSets = int.Parse(numasets);
				} else {
					int ngr = GetNumberOfNUMANodes();
					numasets = Convert.ToString(ngr);
					if (ngr > 1) {
						int tpg = Math.Max(1, Environment.ProcessorCount / ngr);
						// Example: 32 CPUs, 2 nodes gives tpg=16; np=12 with hyper-threading gives
						// 1+23/16=2 = ngr, so both nodes are used and RENNETOR_NUM_NUMA is
						// exported.
						int nrn = Math.Min(1 + ((int.Parse(np) * (IsHyperThread() ? 2 : 1) - 1) / tpg), ngr);
						// The node count is adopted only when the threads span every node.
						// Otherwise the estimate from processor groups or owner mode stays.
						if (nrn > 1 && nrn == ngr)
						{
							numberOfNumaSets = nrn;
							numasets = Convert.ToString(nrn);
							// Exported so the hosted code sees the node count chosen here.
							Environment.SetEnvironmentVariable("RENNETOR_NUM_NUMA", numasets);
						}
					}
				}
			}
			
			String affinity = Environment.GetEnvironmentVariable("KMP_AFFINITY");
			// Pinning is generated only when KMP_AFFINITY is unset or exactly "verbose", and
			// "verbose" is kept as a prefix.
			if (affinity == null || String.Compare(affinity, "verbose") == 0) {
				affinity = affinity == null ? "" : affinity + ",";
				// A list is built when several sets exist or a first set was given; the first set
				// defaults to 0.
				if (numberOfNumaSets > 1 || numafirstNum >= 0) {
					numafirstNum = numafirstNum >= 0 ? numafirstNum : 0;
					int tpn = int.Parse(np);
					// tpsn = ceil(threads / sets), and tptn is the number of logical CPUs per set,
					// doubled under hyper-threading. For example, np 8, 2 sets and hyper-threading
					// give tpsn 4 and tptn 8.
					int tpsn = 1 + ((tpn-1) / numberOfNumaSets);
					int tptn = tpsn;
					if(IsHyperThread()){
						tptn = 2 * tpsn;
					}
					// With one thread per set, no list is written, and affinity stays "" or
					// "verbose,".
					if (tpsn > 1) {
						int cp = numafirstNum * tpsn;
						int ct = numafirstNum * tptn;
						int cpi = cp + tpn;
						int cti = ct + (IsHyperThread() ? 2 : 1) * tpn;
						affinity += "granularity=fine,proclist=[";
						// Each thread in a set gets the set's whole CPU range. Continuing the
						// example, with first set 0 the result is four copies of {0,…,7}, then
						// four copies of {8,…,15}. A first set of 1 shifts the start to CPU 8.
						for(int ii = numafirstNum; ii < numberOfNumaSets + numafirstNum; ii++){
							string aff = "";
							for(int ai = ct; ai < Math.Min(ct + tptn, cti); ++ai)
							{
								aff += Convert.ToString(ai);
								if (ai < Math.Min(ct + tptn, cti) - 1) aff += ",";
							}
							string paff = "{" + aff + "}";
							aff = "";
							for(int ai = cp; ai < Math.Min(cp + tpsn, cpi); ++ai)
							{
								aff += paff;
								if (ai < Math.Min(cp + tpsn, cpi) - 1) aff += ",";
							}
							affinity += aff;
							cp += tpsn;
							ct += tptn;
						}
						affinity += "],explicit";
						Environment.SetEnvironmentVariable("KMP_AFFINITY", affinity);
					}
				}
			}

			// A null mpdebug also takes this branch, because it never compares equal to "kmp".
			if (String.Compare(mpdebug, "kmp") != 0)
			{
				if(affinity.Length==0)
				{
					Environment.SetEnvironmentVariable("KMP_AFFINITY", "nowarnings");
				}else if (!affinity.ToLowerInvariant().Contains("nowarnings")) {
					Environment.SetEnvironmentVariable("KMP_AFFINITY", "nowarnings," + affinity);
				}
				String warnings = Environment.GetEnvironmentVariable("KMP_WARNINGS");
				if (warnings == null)
				{
					Environment.SetEnvironmentVariable("KMP_WARNINGS", "0");
				}
			}else{
				if(affinity.Length==0)
				{
					Environment.SetEnvironmentVariable("KMP_AFFINITY", "warnings");
				}else if (!affinity.ToLowerInvariant().Contains("warnings")) {
					Environment.SetEnvironmentVariable("KMP_AFFINITY", "warnings," + affinity);
				}
				String warnings = Environment.GetEnvironmentVariable("KMP_WARNINGS");
				if (warnings == null) {
					Environment.SetEnvironmentVariable("KMP_WARNINGS", "1");
				}
			}
			if (mkldynamic != null)
			{
				// The value is upper-cased, so "false" becomes "FALSE".
				Environment.SetEnvironmentVariable("MKL_DYNAMIC", mkldynamic.ToUpperInvariant());
			}
			if (fakecad != null)
			{
				// These two variables can be set only through the -Dcs.fakecaddir= and
				// -Dcs.fakecadlogfile= forms.
				Environment.SetEnvironmentVariable("CSFAKECADDIR", fakecad);
			}
			if (fakecadlogfile != null)
			{
				Environment.SetEnvironmentVariable("CSFAKECADLOGFILE", fakecadlogfile);
			}
        }
    }
}
