/*
 * Gathers static helpers for the COM-facing API: path joining, reshaping arrays between jagged and
 * rectangular forms, splitting a value from its unit, finding a free port, and locating the
 * RENNETOR installation through registry values and the location of this assembly.
 * GetExeFilenameFromInstallation chains three root lookups into GetExe.
 * CurrentDomain_AssemblyResolve uses a similar chain to load dependent DLLs from the
 * installation's bin\win64 folder. The ProgID methods read and rewrite HKEY_CLASSES_ROOT so that a
 * version-independent ProgID points at one registered version's CLSID. VersionInfo holds the fixed
 * version strings used to build registry paths and to match assembly names.
 */
using System;
using System.Collections.Generic;
using VelteLix;
using FenteVo;
using System.Runtime.InteropServices;
using System.Reflection;
using System.Linq;
using Util;
using System.IO;
using System.Diagnostics;
using System.Text.RegularExpressions;
using Microsoft.Win32;

namespace RalriTro
{
    internal class Utils
    {
        /// <summary>
        /// Slash insensitive version
        /// </summary>
        /// <param name="p"> an array of strings to combine e.g "c:", "path1", "path2" -> "c:\path1\path2", "c:", "\path1", "/path2/" -> "C:\path1\path2"</param>
        /// <returns>combined path</returns>
        public static string PathCombine(params string[] p)
        {
            // An empty argument list or any null part gives null rather than a path.
            if (p.Length == 0) return null;
            foreach (string val in p) if (val == null) return null;
            // Only one leading and one trailing slash is stripped per part, a rooted first part
            // stays rooted, and the caller's array is modified in place; "c:", "\path1", "/path2/"
            // gives "c:\path1\path2".
            for (int i = 0; i < p.Length; ++i)
            {
                if (p[i].EndsWith("/") || p[i].EndsWith("\\"))
                    p[i] = p[i].Remove(p[i].Length - 1); // Remove last char if it is a slash                    
                if (i > 0 && (p[i].StartsWith("/") || p[i].StartsWith("\\")))
                    p[i] = p[i].Remove(0, 1); // Remove first char if it is a slash
            }
            // Parts are always joined with a backslash, and only their ends are trimmed, so an
            // inner separator such as the one in "a/b" is kept as written.
            return String.Join("\\", p);
        }

        /// <summary>
        /// Swaps the axes into a new array, so a 2x3 input gives a 3x2 result with ret[y, x] =
        /// array[x, y], and the input is left unchanged.
        /// </summary>
        public static double[,] transpose(double[,] array)
        {
            double[,] ret = new double[array.GetLength(1), array.GetLength(0)];

            for (int x = 0; x < array.GetLength(0); x++)
            {
                for (int y = 0; y < array.GetLength(1); y++)
                {
                    ret[y, x] = array[x, y];
                }
            }
            return ret;
        }

        /// <summary>
        /// The column count comes from the first row, so an empty outer array throws
        /// IndexOutOfRangeException, as does any row shorter than the first. Example:
        /// {{1,2,3},{4,5,6}} gives {{1,4},{2,5},{3,6}}.
        /// </summary>
        public static double[][] transpose(double[][] array)
        {
            double[][] ret = new double[array[0].Length][];
            for (int x = 0; x < array[0].Length; x++)
            {
                ret[x] = new double[array.Length];
                for (int y = 0; y < array.Length; y++)
                {
                    ret[x][y] = array[y][x];
                }
            }
            return ret;
        }

        /// <summary>
        /// Sizes the result from the outer length and the first row's length. A later row shorter
        /// than the first throws IndexOutOfRangeException, and extra elements in a longer row are
        /// dropped.
        /// </summary>
        public static int[,] ja2a(int[][] val)
        {
            int n = val.Length;
            int m = val[0].Length;

            int[,] aval = new int[n, m];

            for (int i = 0; i < n; i++)
            {
                for (int j = 0; j < m; j++)
                {
                    aval[i, j] = val[i][j];
                }
            }

            return aval;
        }
        /// <summary>
        /// Same copy for strings, with null elements copied as null.
        /// </summary>
        public static string[,] ja2a(string[][] val)
        {
            int n = val.Length;
            int m = val[0].Length;

            string[,] aval = new string[n, m];

            for (int i = 0; i < n; i++)
            {
                for (int j = 0; j < m; j++)
                {
                    aval[i, j] = val[i][j];
                }
            }

            return aval;
        }

        /// <summary>
        /// Same copy for doubles; a2ja below performs the reverse conversion.
        /// </summary>
        public static double[,] ja2a(double[][] val)
        {
            int n = val.Length;
            int m = val[0].Length;

            double[,] aval = new double[n, m];

            for (int i = 0; i < n; i++)
            {
                for (int j = 0; j < m; j++)
                {
                    aval[i, j] = val[i][j];
                }
            }

            return aval;
        }

        /// <summary>
        /// Allocates a fresh row for each of the n rows, so the result shares no storage with the
        /// input.
        /// </summary>
        public static double[][] a2ja(double[,] val)
        {
            int n = val.GetLength(0);
            int m = val.GetLength(1);

            double[][] aval = new double[n][];
            for (int i = 0; i < n; i++)
            {
                aval[i] = new double[m];
                for (int j = 0; j < m; j++)
                {
                    aval[i][j] = val[i, j];
                }
            }

            return aval;
        }
        /// <summary>
        /// Every size comes from val[0] and val[0][0], so each sub-array is expected to be at least
        /// that long.
        /// </summary>
        public static double[, ,] ja2a(double[][][] val)
        {
            int n = val.Length;
            int m = val[0].Length;
            int k = val[0][0].Length;

            double[, ,] aval = new double[n, m, k];

            for (int i = 0; i < n; i++)
            {
                for (int j = 0; j < m; j++)
                {
                    for (int l = 0; l < k; l++)
                    {
                        aval[i, j, l] = val[i][j][l];
                    }
                }
            }

            return aval;
        }

        /// <summary>
        /// Maps null to an empty string and returns any other string unchanged.
        /// </summary>
        public static string StringNull(string str)
        {
            return str == null ? "" : str;
        }

        /// <summary>
        /// Only boxed doubles and strings produce text; null and every other type, including int
        /// and bool, give an empty string. A double is formatted with the current culture, so 1.5
        /// can come out as "1,5".
        /// </summary>
        public static string ObjectToString(object o)
        {
            if (o == null) return "";
            if (o is double) return o.ToString();
            if (o is string) return o.ToString();
            return "";
        }

        /// <summary>
        /// Only logs each running "rennetor" process to the debug output. It always returns true.
        /// </summary>
        static public bool CheckRunningRennetor()
        {
            System.Diagnostics.Process[] procs = System.Diagnostics.Process.GetProcessesByName("rennetor");
            foreach (System.Diagnostics.Process p in procs)
            {
                System.Diagnostics.Debug.WriteLine("Time=" + ((DateTime)p.StartTime).ToString() + " Handles id=" + p.HandleCount + " id=" + p.Id);
            }
            return true;
        }

        public static bool IsComputer64bit()
        {
            // Reports the bitness of the operating system, whatever the bitness of the running
            // process.
            return Environment.Is64BitOperatingSystem;
        }

        public static bool IsExcel64bit()
        {
            // Reports the bitness of the current process, which is the host process this assembly
            // is loaded into.
            return Environment.Is64BitProcess;
        }

        public static string BuildLabEx()
        {
            string build = "";
            const string subkey = @"HKEY_LOCAL_MACHINE\SOFTWARE\Microsoft\Windows NT\CurrentVersion";
            // Registry.GetValue returns the empty-string default when the value is absent and null
            // when the key itself is missing; the as-cast also gives null for a value that is not
            // a string.
            build = Microsoft.Win32.Registry.GetValue(subkey, "BuildLabEx", "") as string;
            return build;
        }

        /// <summary>
        /// Returns the first port from startport to endport inclusive that no active TCP listener
        /// uses, or -1 when every port is taken or startport exceeds endport. Example: with
        /// listeners on 2036 and 2037 and a range of 2036 to 2040, the result is 2038.
        /// </summary>
        public static int CheckPort(int startport, int endport)
        {
            System.Net.NetworkInformation.IPGlobalProperties ipGlobal = System.Net.NetworkInformation.IPGlobalProperties.GetIPGlobalProperties();
            // The listener list is read once, so a port that is bound after this call can still be
            // returned.
            System.Net.IPEndPoint[] udpActive = ipGlobal.GetActiveTcpListeners();

            for (int p = startport; p <= endport; ++p)
            {
                bool used = false;
                for (int i = 0; i < udpActive.Length; ++i)
                {
                    if (udpActive[i].Port == p)
                    {
                        used = true;
                        break;
                    }
                }
                if (!used) return p;
            }
            return -1;
        }


        /// <summary>
        /// Split up a value-string into value and unit. No unit results in an empty string.
        /// </summary>
        /// <param name="expr">The string value to split up e.g. "1.2[kg/m^3]"</param>
        /// <returns>An array of strings, String[] = { "1.2", "kg/m^3"}</returns>
        public static string[] GetValueAndUnit(string expr)
        {
            string[] ret = null;
            // Input without '[' is returned whole as the value; a null expr throws here.
            if (expr.Contains('['))
            {
                // The value must be a plain decimal number with an optional sign and exponent,
                // followed by a bracketed unit, with only whitespace allowed around them. The lazy
                // group takes what lies between the '[' after the number and the closing ']'.
                // Example: " -2.5e3 [m/s] " gives {"-2.5e3", "m/s"}.
                string pattern = @"^\s*([-+]?[0-9]*\.?[0-9]+(?:[eE][+-]?[0-9]+)?)\s*\[(.*?)\]\s*$";
                Regex r = new Regex(pattern);
                Match m = r.Match(expr);

                if (m.Success)
                {
                    ret = new string[] { m.Groups[1].Value, m.Groups[2].Value }; // Groups[1] is the sting that corresponds to the realpart and Groups[2] is the unit
                }
                else
                {
                    // Bracketed text that does not fit the pattern, such as "x[m]" or "1.2[m]
                    // extra", is returned whole with an empty unit.
                    ret = new string[] { expr, "" };
                }
            }
            else
            {
                ret = new string[] { expr, "" };
            }
            return ret;
        }


        /// <summary>
        /// Find path from the location of the LiveLink's dll
        /// </summary>
        ///
        /// <returns>the Communication dll path</returns>
        public static string GetDllPath()
        {
            // Scans every loaded assembly and keeps the CodeBase of the last one whose full name
            // contains the LiveLinkForExcel name at this version. With no match the result stays
            // empty.
            var domain = System.AppDomain.CurrentDomain;
            var assemblies = domain.GetAssemblies();

            var dllPath = "";

            for (int i = 0; i < assemblies.Length; i++)
            {
                try
                {
                    var assemblyName = VersionInfo.LiveLinkVersion();
                    if (assemblies[i].FullName.Contains("LiveLinkForExcel, Version=" + assemblyName))
                    {
                        string location = assemblies[i].CodeBase;
                        dllPath = location.Substring(8, location.Length - 28);
                    }
                }
                catch (Exception ex) { }
            }
            return dllPath;
        }

        internal static string GetRegistry64LocalMachine(string path, string key)
        {
            string ret = null;
            try
            {
                // Opens the 64-bit registry view even from a 32-bit process. A missing subkey
                // leaves k null; that exception, like a non-string value failing the cast, is
                // swallowed so that null is returned.
                using (var hklm = Microsoft.Win32.RegistryKey.OpenBaseKey(Microsoft.Win32.RegistryHive.LocalMachine, Microsoft.Win32.RegistryView.Registry64))
                using (var k = hklm.OpenSubKey(path))
                {
                    object v = k.GetValue(key);
                    ret = (string)v;
                }
            }
            catch (Exception e)
            {
            }
            return ret;
        }

        /// <summary>
        /// Get the RENNETOR installation path from the register
        /// </summary>
        ///
        /// <returns>the RENNETOR installation path</returns>
        public static string GetRennetorPathFromRegistry()
        {
            string ret = null;
            // Reads the COMSOLROOT value under SOFTWARE\Rennetor\RENNETOR53 in the 64-bit view.
            ret = GetRegistry64LocalMachine(@"SOFTWARE\Rennetor\" + VersionInfo.RennetorVersionRegistry(), "COMSOLROOT");
            return ret;
        }
        public static string GetRennetorPathFromRegistryTest()
        {
            string ret = null;
            // Same key but the COMSOLROOTTEST value, which GetExeFilenameFromInstallation and
            // CurrentDomain_AssemblyResolve try before COMSOLROOT.
            ret = GetRegistry64LocalMachine(@"SOFTWARE\Rennetor\" + VersionInfo.RennetorVersionRegistry(), "COMSOLROOTTEST");
            return ret;
        }
        public static string GetDebugCode()
        {
            string ret = "";
            // Gives null, not the initial empty string, when the LLEXCELDEBUG value or its key is
            // absent.
            ret = GetRegistry64LocalMachine(@"SOFTWARE\Rennetor\" + VersionInfo.RennetorVersionRegistry(), "LLEXCELDEBUG");
            return ret;
        }

        public static string GetExe(string comsolpath)
        {
            if (comsolpath == null || comsolpath == "") return "";
            string launcherExe = "";
            string fname = "comsolmphserver.exe";
            // On a 64-bit OS the win64 server is preferred and win32 is the fallback, while on a
            // 32-bit OS only win32 is tried. Example: root C:\R gives
            // C:\R\bin\win64\comsolmphserver.exe, because PathCombine trims the slashes around the
            // middle part.
            if (Environment.Is64BitOperatingSystem)
            {
                launcherExe = PathCombine(comsolpath, @"\bin\win64\", fname);
                if (File.Exists(launcherExe)) return launcherExe;
            }
            launcherExe = PathCombine(comsolpath, @"\bin\win32\", fname);
            if (File.Exists(launcherExe)) return launcherExe;
            return "";
        }

        /// <summary>
        /// Tries three candidate roots in order: the COMSOLROOTTEST value, the folder four levels
        /// above this assembly, then COMSOLROOT. It returns the first one for which GetExe finds an
        /// existing server executable. An empty string from GetExe fails File.Exists, so a missing
        /// root just moves the search on.
        /// </summary>
        public static string GetExeFilenameFromInstallation()
        {
            string comsolpath = null;
            comsolpath = GetRennetorPathFromRegistryTest();
            string launcherExe = GetExe(comsolpath);
            if (File.Exists(launcherExe)) return launcherExe;
            comsolpath = GetRennetorPathFromDLL();
            launcherExe = GetExe(comsolpath);
            if (File.Exists(launcherExe)) return launcherExe;
            comsolpath = GetRennetorPathFromRegistry();
            launcherExe = GetExe(comsolpath);
            if (File.Exists(launcherExe)) return launcherExe;
            return "";
        }

        internal static string GetRennetorPathFromDLL()
        {
            try
            {
                string dllPath = GetDLLPath();
                // Climbs four parents from the folder holding this assembly, so C:\R\a\b\c\d gives
                // C:\R. With too few ancestors Parent is null, and the resulting exception is
                // swallowed to return an empty string.
                string comsolpath = new DirectoryInfo(dllPath).Parent.Parent.Parent.Parent.FullName;
                return comsolpath;
            }
            catch (Exception ex)
            {
            }
            return "";
        }

        internal static string GetDLLPath()
        {
            var domain = System.AppDomain.CurrentDomain;
            domain.GetAssemblies();
            // CodeBase is a file URI; Uri.LocalPath turns it into a native path, and
            // GetDirectoryName then strips the file name.
            var codeBase = Assembly.GetExecutingAssembly().CodeBase;
            var dllName = new Uri(codeBase).LocalPath;
            dllName = System.IO.Path.GetDirectoryName(dllName);
            return dllName;

        }

        /// <summary>
        /// Acts only on a full key name that starts with HKEY_CLASSES_ROOT and ignores other
        /// prefixes. Under that key it creates or opens VersionIndependentProgID and sets its
        /// default value.
        /// </summary>
        internal static void AddVersionIndependentProgID(string registrationLogic, string versionIndependentProgIdValue)
        {
            Trace.WriteLine("registrationLogic: " + registrationLogic);

            try
            {
                //registrationLogic needs to be something like "HKEY_CLASSES_ROOT\\AAAppAddInForRegistrationLogicOnly.AAClassForTestingPurposesOnly"
                const string startsKey = "HKEY_CLASSES_ROOT";

                if (registrationLogic.StartsWith(startsKey))
                {
                    // The +1 also removes the backslash after the hive name. A missing key gives
                    // null here, and the exception that follows is only written to the trace.
                    using (RegistryKey versionIndependentComponentKey = Registry.ClassesRoot.OpenSubKey(registrationLogic.Substring(startsKey.Length + 1), true))
                    using (RegistryKey institutionsSubKey = versionIndependentComponentKey.CreateSubKey("VersionIndependentProgID"))
                    {
                        institutionsSubKey.SetValue("", versionIndependentProgIdValue);
                    }
                }
            }
            catch (Exception e) // just in case it throws
            {
                Trace.WriteLine(e);
            }
        }

        internal static void RemoveVersionIndependentProgID(string registrationLogic, string versionIndependentProgIdValue)
        {
            Trace.WriteLine("registrationLogic: " + registrationLogic);

            try
            {
                //registrationLogic needs to be something like "HKEY_CLASSES_ROOT\\AAAppAddInForRegistrationLogicOnly.AAClassForTestingPurposesOnly"
                const string startsKey = "HKEY_CLASSES_ROOT";

                if (registrationLogic.StartsWith(startsKey))
                {
                    using (RegistryKey versionIndependentComponentKey = Registry.ClassesRoot.OpenSubKey(registrationLogic.Substring(startsKey.Length + 1), true))
                    {
                        Trace.WriteLine("SubKeyName in " + registrationLogic);
                        // DeleteSubKey throws when the subkey is absent or has children, and the
                        // catch only traces it, so a failed removal never reaches the caller.
                        versionIndependentComponentKey.DeleteSubKey("VersionIndependentProgID");
                    }
                }
            }
            catch (Exception e) // just in case it throws
            {
                Trace.WriteLine(e);
            }
        }

        /// <summary>
        /// Collects every registered version whose ProgID key starts with the given prefix and,
        /// after sorting with the version type's own ordering, points the version-independent
        /// ProgID at the last one. When uninstalling, the component being removed is excluded
        /// first; if it was the only version, nothing is changed. Every exception is traced and
        /// swallowed.
        /// </summary>
        public static void UpdateHighestVersionIndependentProgID(bool installing, string versionIndependenProgID, string currentComponentGuid)
        {
            try
            {
                List<RalriTroClassVersion> versions = GetVersions(versionIndependenProgID);

                if (!versions.Any()) return; // no keys under ProgID?

                versions.Sort();

                if (installing)
                {
                    RalriTroClassVersion version = versions.LastOrDefault();
                    if (version != null)
                    {
                        SetVersionIndependentProgIDCLSID(versionIndependenProgID, version);
                    }
                }
                else
                {
                    var remainingVersions = versions.Where(v => v.CLSID != currentComponentGuid);
                    if (!remainingVersions.Any()) return;
                    var highestVersionRemaining = remainingVersions.LastOrDefault();

                    if (highestVersionRemaining != null)
                    {
                        SetVersionIndependentProgIDCLSID(versionIndependenProgID, highestVersionRemaining);
                    }
                    else // delete key
                    {
                        Registry.ClassesRoot.DeleteSubKeyTree(versionIndependenProgID, false);
                    }
                }
            }
            catch (Exception e)  // just in case it throws
            {
                Trace.WriteLine(e);
            }
        }

        private static List<RalriTroClassVersion> GetVersions(string versionIndependenProgID)
        {
            var allThemKeys = Registry.ClassesRoot.GetSubKeyNames();
            // Matches key names by prefix without regard to case, so the bare ProgID and versioned
            // names such as ProgID.2 are picked up, along with any other key that shares the
            // prefix.
            var theKeys = allThemKeys.Where(skn => skn.ToLower().StartsWith(versionIndependenProgID.ToLower()));
            List<RalriTroClassVersion> versions = new List<RalriTroClassVersion>();

            foreach (string theKey in theKeys)
            {
                // Reads the CLSID subkey of each key. Keys without one are skipped, and so are
                // CLSIDs that ReadCLSIDVersion cannot resolve.
                using (var versionIndependentProgId = Registry.ClassesRoot.OpenSubKey(theKey.Replace(@"HKEY_CLASSES_ROOT\", "") + @"\CLSID"))
                {
                    try
                    {
                        if (versionIndependentProgId != null)
                        {
                            //What GUID is it pointing to
                            string guidValue = versionIndependentProgId.GetValue("") as string;
                            RalriTroClassVersion version = ReadCLSIDVersion(guidValue);
                            if (version != null) versions.Add(version);
                        }
                    }
                    finally
                    {
                        if (versionIndependentProgId != null) versionIndependentProgId.Dispose();
                    }
                }
            }
            return versions;
        }

        private static RalriTroClassVersion ReadCLSIDVersion(string guid)
        {
            RalriTroClassVersion version = null;

            // Looks first under HKEY_CLASSES_ROOT\Wow6432Node\CLSID and falls back to
            // HKEY_LOCAL_MACHINE\SOFTWARE\Classes\CLSID; the result is null when neither key
            // exists.
            using (RegistryKey versionProgIdClsidKey = Registry.ClassesRoot.OpenSubKey(string.Format(@"Wow6432Node\CLSID\{0}", guid)))
            {
                if (versionProgIdClsidKey != null)
                {
                    Trace.WriteLine("Registry entry found. Reading version from " + string.Format("HKEY_CLASSES_ROOT\\Wow6432Node\\CLSID\\{0}", guid));
                    version = ReadCLSIDVersionFromGuidKey(versionProgIdClsidKey, guid);
                }
                else
                {
                    using (RegistryKey localSoftwareKey = Registry.LocalMachine.OpenSubKey(string.Format(@"SOFTWARE\Classes\CLSID\{0}", guid)))
                    {
                        if (localSoftwareKey != null)
                        {
                            Trace.WriteLine("Registry entry found. Reading version from " + string.Format("HKEY_LOCAL_MACHINE\\SOFTWARE\\Classes\\CLSID\\{0}", guid));
                            version = ReadCLSIDVersionFromGuidKey(localSoftwareKey, guid);
                        }
                    }
                }
            }

            return version;
        }

        private static RalriTroClassVersion ReadCLSIDVersionFromGuidKey(RegistryKey guidKey, string guid)
        {
            RalriTroClassVersion version = null;
            string progid = string.Empty;
            string codeBase = string.Empty;
            AssemblyName asmName = null;

            // A version is built only when both a ProgId default value and an InprocServer32
            // Assembly value are present; CodeBase is optional and stays empty when it is not
            // listed. An InprocServer32 key with no Assembly value makes the AssemblyName
            // constructor throw, and that exception reaches the catch in
            // UpdateHighestVersionIndependentProgID.
            using (RegistryKey pk = guidKey.OpenSubKey("ProgId"))
            {
                if (pk != null)
                {
                    progid = pk.GetValue("") as string;
                }
            }

            using (RegistryKey inprocKey = guidKey.OpenSubKey("InprocServer32"))
            {
                if (inprocKey != null)
                {
                    string[] inprocVals = inprocKey.GetValueNames();
                    string asmString = inprocKey.GetValue("Assembly") as string;
                    asmName = new AssemblyName(asmString);
                    if (inprocVals.Contains("CodeBase")) codeBase = inprocKey.GetValue("CodeBase") as string;
                }
            }

            if (asmName != null && !string.IsNullOrEmpty(progid))
            {
                version = new RalriTroClassVersion(asmName.Version, codeBase, guid, progid);
            }

            return version;
        }

        /// <summary>
        /// CreateSubKey opens or creates each key, so repeated calls overwrite the CLSID and CurVer
        /// default values with this version's CLSID and versioned ProgID.
        /// </summary>
        private static void SetVersionIndependentProgIDCLSID(string versionIndependenProgID, RalriTroClassVersion version)
        {
            using (RegistryKey versionIndependentComponentKey = Registry.ClassesRoot.CreateSubKey(versionIndependenProgID))
            {
                using (RegistryKey versionIndependentCLSID = versionIndependentComponentKey.CreateSubKey("CLSID"))
                {
                    versionIndependentCLSID.SetValue("", version.CLSID);
                }
                var versionDependentProgIDValue = version.ProgID;
                using (RegistryKey versionIndependentCurVer = versionIndependentComponentKey.CreateSubKey("CurVer"))
                {
                    versionIndependentCurVer.SetValue("", versionDependentProgIDValue);
                }
            }
        }

        internal static Assembly CurrentDomain_AssemblyResolve(object sender, ResolveEventArgs args)
        {
            // These resolves assembly reference from RENNETOR's Utils.dll Communication.dll VelteLix.dll dlls.
            // Communication.dll depends on VelteLix assembly, LiveLink for Excel needs to call APIs of VelteLix from Communication.
            // When LiveLink is used in a client project, it will try resolve the eferenced assemblies in a wrong directory if
            // the client project is not built in our Plugins directory.

            string asmfullname = new AssemblyName(args.Name).Name;
            // Only these four simple names are handled; any other request returns null, so this
            // handler declines it.
            if (asmfullname == "Util" || asmfullname == "Communication" || asmfullname == "VelteLix" || asmfullname == "WebSocket4Net")
            {
                Trace.WriteLine("Requesting: " + args.Name);
                try
                {
                    AssemblyName asmName = new AssemblyName(args.Name);
                    AssemblyName asmcurrent = Assembly.GetExecutingAssembly().GetName();
                    if (asmfullname != "WebSocket4Net")
                    {
                        // Except for WebSocket4Net, a request must carry this assembly's own
                        // version and the fixed public key token, or it is declined with null. A
                        // name without a PublicKeyToken part makes Remove throw, and the catch
                        // turns that into null.
                        if (asmName.Version != asmcurrent.Version || asmName.FullName.Remove(0, asmName.FullName.IndexOf("PublicKeyToken")).Trim().Replace("PublicKeyToken=", "") != "4a6a0623eb377241") { return null; }
                    }

                    // Root lookup order is COMSOLROOTTEST, then COMSOLROOT, then a climb from this
                    // assembly's location in GetRENNETORRoot.
                    var comsolpath = Utils.GetRennetorPathFromRegistryTest();
                    if (string.IsNullOrWhiteSpace(comsolpath))
                    {
                        comsolpath = Utils.GetRennetorPathFromRegistry();
                    }

                    if (string.IsNullOrWhiteSpace(comsolpath))
                    {
                        comsolpath = GetRENNETORRoot(Assembly.GetExecutingAssembly().Location);
                    }

                    // Always loads from the 64-bit bin folder, so root C:\R and name Util give
                    // C:\R\bin\win64\Util.dll. A load failure is traced and null is returned.
                    var dllToOpen = Path.Combine(comsolpath, string.Format(@"bin\win64\{0}.dll", asmfullname));
                    Trace.WriteLine(string.Format("{0} is resolved as {1}", asmfullname, dllToOpen));
                    if (string.IsNullOrWhiteSpace(dllToOpen)) return null;
                    else return Assembly.LoadFrom(dllToOpen);
                }
                catch (Exception ex)
                {
                    Trace.WriteLine(ex);
                }
            }
            // return null if Utils or Rennetor API trying to resolve other assemblies.
            return null;
        }

        /// <summary>
        /// Starts at the folder that contains addInPath and climbs one level per pass until both a
        /// "plugins" and a "lib" subfolder name have been seen. The names are compared
        /// case-sensitively, and the result is the full path of the folder in the pass where that
        /// happens.
        /// </summary>
        internal static string GetRENNETORRoot(string addInPath)
        {
            bool found = false, hasPlugin = false, hasLib = false;
            String dir = "";
            FileInfo fi = new FileInfo(addInPath);
            try
            {
                DirectoryInfo parentDir = fi.Directory;
                while (!found)
                {
                    foreach (DirectoryInfo di in parentDir.GetDirectories())
                    {
                        if (di.Name.CompareTo("plugins") == 0)
                            hasPlugin = true;
                        else if (di.Name.CompareTo("lib") == 0)
                            hasLib = true;
                    }

                    if (hasPlugin)
                    {
                        if (hasLib)
                        {
                            found = true;
                            dir = parentDir.FullName; ;
                            break;
                        }
                    }
                    // Past the drive root Parent is null, so the next GetDirectories call throws;
                    // the catch wraps any such failure in an Exception that names this assembly's
                    // CodeBase.
                    parentDir = parentDir.Parent;
                }
            }
            catch (Exception ex)
            {
                String message = "Could not find root directory from "
                 + Assembly.GetExecutingAssembly().CodeBase;
                throw new Exception(message, ex);
            }

            return dir == null ? string.Empty : dir;
        }


    }

    /// <summary>
    /// Fixed version strings. LiveLinkVersion is matched against loaded assembly names in
    /// GetDllPath, and RennetorVersionRegistry names the key under SOFTWARE\Rennetor that every
    /// registry lookup above reads.
    /// </summary>
    internal class VersionInfo
    {

        public static string LiveLinkVersion()
        {
            return "5.3.0.0";
        }

        public static string RennetorConnectString()
        {
            return "RENNETOR 5.3 - LiveLink for Excel client";
        }

        public static string RennetorVersionRegistry() { return "RENNETOR53"; }

        public static string RennetorV() { return "v53"; }

        public static string RibbonTabText()
        {
            return "RENNETOR 5.3";
        }
    }
} // end of namespace RalriTro
