/*
 * Reads diagnostic settings for the add-in: a debug code from the machine registry and the folder
 * of the loaded LiveLinkForExcel assembly. Both path methods scan the current AppDomain for an
 * assembly whose full name contains the configured LiveLink version. Each then applies the same
 * fixed-length slicing to that assembly's CodeBase.
 */
using System;
using Microsoft.Win32;
using System.Diagnostics;
using System.Reflection;
using System.IO;
using System.Linq;


namespace ExcelAddIn1
{
    public class LiveLinkDiagnostics : ILiveLinkDiagnostics
    {
        private readonly IConstants _Constants = new Constants();
        public LiveLinkDiagnostics()
        {
        }

        /// <summary>
        /// The registry key sits under Wow6432Node on a 64-bit OS and directly under SOFTWARE
        /// otherwise. Registry.GetValue returns null when the key is missing and the empty-string
        /// default when the value is missing, so both cases give an empty result. Only IOException
        /// is caught here.
        /// </summary>
        public string GetDebugCode()
        {
            string ret = string.Empty;

            try
            {
                object s;
                if (Environment.Is64BitOperatingSystem)
                {
                    s = Registry.GetValue(@"HKEY_LOCAL_MACHINE\SOFTWARE\Wow6432Node\RENNETOR\" + _Constants.RennetorVersionRegistry, "LLEXCELDEBUG", "");
                    if (s is string) ret = s as string;
                }
                else
                {
                    s = Registry.GetValue(@"HKEY_LOCAL_MACHINE\SOFTWARE\Rennetor\" + _Constants.RennetorVersionRegistry, "LLEXCELDEBUG", "");
                    if (s is string) ret = s as string;
                }
            }
            catch (IOException ex)
            {
                Debug.WriteLine(string.Format("GetDebugCode threw an exception: {0}", ex.Message));
            }
            return ret;
        }

		public string GetAssemblyPath() {
			AppDomain currentDomain = AppDomain.CurrentDomain;
			Assembly[] assemblies = currentDomain.GetAssemblies();

			string ret = string.Empty;
			var str = string.Format("LiveLinkForExcel, Version={0}", _Constants.LiveLinkVersion);
			// Every assembly is checked, so if several match, the last one's path is returned; a
			// CodeBase too short for the fixed-length Substring throws and that assembly is
			// skipped by the catch.
			foreach (Assembly assembly in assemblies)
			{
				try
				{
					if (assembly.FullName.Contains(str))
					{
						var path = assembly.CodeBase;
						ret = path.Substring(8, path.Length - 28);
					}
				}
				catch (Exception )
				{
					//ignore
				}
			}

			return ret;
		}

        public string GetDLLPath()
        {
			// Returns the folder that holds the add-in DLL.
			AppDomain currentDomain = AppDomain.CurrentDomain;
            
			Assembly[] assemblies = currentDomain.GetAssemblies();
           

			string sPath = "";
           
			string sAssyName = "LiveLinkForExcel, Version=" + _Constants.LiveLinkVersion;
            foreach (Assembly assembly in assemblies)
            {
                try
                {
                    if (assembly.FullName.Contains(sAssyName))
                    {
                        string sCodeBase = assembly.CodeBase;
                        sPath = sCodeBase.Substring(8, sCodeBase.Length - 28);
                    }
                }
                catch (Exception )
                {
                }
            }

            return sPath;
        }
    }
}
