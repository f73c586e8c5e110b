using System;
using Microsoft.Win32;

namespace RalriTro
{
	static class Utils
	{
        /// <summary>
        /// Candidate version suffixes, tried in array order. Each one is appended as
        /// "progId.suffix" to probe HKCR for a versioned registration.
        /// </summary>
        private static string[] XXversions = new string[] {"53", "52", "51", "50", "44a", "44", "43b", "43a", "43", "42a", "42"};
		/// <summary>
		/// Adds version-independent prog. id registry subkeys to HKCR\"progId"
		/// For each version there will also be a version dependent prog. id
		/// The version independent prog ids always follow the latest registered versioned one
        /// This is first done lazily as it is not always necessary to install an entire LiveLink product
        /// so it is done at time of regsvr32 and registration of ProgID 
		/// </summary>
		/// <param name="regKey">The path to the registry key of the CLSID subkey of the current assembly</param>
		/// <param name="progId">The 'vendor.component' style progid name of the current assembly</param>
		static public void AddVersionIndependentProgID(string regKey, string progId)
		{
			// The version number is appended as after the last period in the product version info for the assembly
			// This value must be in the format MajorNumber[.MinorNumber[.BuildNumber[.RevisionNumber]]]

			string newProgId;	// version dependent ProgId
			string verIndProgId;	// version independent ProgId
			
            RegistryKey findProg;
			// CreateSubKey opens the bare progId key, creating it if absent, so that key exists
			// after any registration.
			RegistryKey versionDepUpdateProg, versionedProg = Registry.ClassesRoot.CreateSubKey(progId); // versioned
			RegistryKey versionIndepUpdateProg;
            foreach (string version1 in XXversions)
            {
                newProgId = progId + "." + version1;
                // Only suffixes that already have a versioned key in HKCR are processed. A suffix
                // with no versioned key is skipped.
                if ((versionDepUpdateProg = Registry.ClassesRoot.OpenSubKey(newProgId, true)) != null)
                {
                    foreach (string version in XXversions)
                    {
                        verIndProgId = progId;
                        // A key that is missing is created here with a default value and a CLSID
                        // copied from the versioned registration. This throws if that registration
                        // has no CLSID subkey.
                        if ((versionIndepUpdateProg = Registry.ClassesRoot.OpenSubKey(verIndProgId, true)) == null)
                        {
                            // Create the initial version independent prog. id section in HKCR
                            versionIndepUpdateProg = Registry.ClassesRoot.CreateSubKey(verIndProgId);
                            versionIndepUpdateProg.SetValue(null, "CurVer");
                            versionIndepUpdateProg.CreateSubKey("CLSID").SetValue(null, versionDepUpdateProg.OpenSubKey("CLSID").GetValue(null));
                            versionIndepUpdateProg.Close();
                        }

                        // Start Registration of versioned prog. id
                        RegistryKey curVer;
                        string highestVersion = null;

                        // Register highest version in version independent prog. id, and only that version.
                        // For version independent prog. id to be visible in container such as VB6 the version must be a valid
                        // sequence of numbers, each separated by dots. 
                        if ((versionIndepUpdateProg = Registry.ClassesRoot.OpenSubKey(verIndProgId, true)) != null)
                        {
                            // open version independent prog id and overwrite any existing registration
                            curVer = versionIndepUpdateProg.CreateSubKey("CurVer");
                            // Versioned keys are looked up as siblings directly under HKCR.
                            if ((findProg = Registry.ClassesRoot.OpenSubKey(verIndProgId, true)) != null)
                            {
                                foreach (string ver in XXversions)
                                {
                                    // does prog. id version exist? (from registry point of view)
                                    RegistryKey verKey;
                                    if ((verKey = Registry.ClassesRoot.OpenSubKey(progId + "." + ver)) != null)
                                    {
                                        verKey.Close();
                                        // if version is greater that highest, update highest registered version indepent progId
                                        highestVersion = highestVersion == null || ver.CompareTo(highestVersion) > 0 ? ver : highestVersion;
                                    }
                                }
                            }

                            // update registry value
                            curVer.SetValue(null, highestVersion != null ? progId+"."+highestVersion : String.Empty);
                            curVer.Close();
                            // close version independent prog. id registry key
                            versionIndepUpdateProg.Close();
                        }
                    }
                }
            }
		}

		/// <summary>
		/// Removes the version independent prog. id (e.g. SomeVendor.ObjectName) and all versioned ones from the registry
		/// </summary>
		/// <param name="regKey">The path to the registry key of the CLSID subkey of the current assembly</param>
		/// <param name="progId">The 'vendor.component' style progid name of the current assembly</param>
		static public void RemoveVersionIndependentProgID(string regKey, string progId)
		{
			// The version number is appended as after the last period in the product version info for the assembly
			// This value must be in the format MajorNumber[.MinorNumber[.BuildNumber[.RevisionNumber]]]
			RegistryKey rennetorRegKey = Registry.ClassesRoot.OpenSubKey(progId);

			// When the bare progId key is absent, nothing happens here.
			if (rennetorRegKey != null)
			{
				// Delete version independent prog. id subtree in HKCR
				{
					// This deletes the whole subtree, including CurVer and any nested keys. The
					// handle opened above is closed only afterwards.
					Registry.ClassesRoot.DeleteSubKeyTree(progId);
				}
				rennetorRegKey.Close();
			}
		}

		/// <summary>
		/// Update the version independent prog. id registry subkeys in HKCR\<progid>
		/// The version independent prog. id is always the highest registered version
		/// </summary>
		/// <param name="bRegister">Is current task registration or unregistration true/false</param>
		/// <param name="progId">The 'vendor.component' style progid name of the current assembly</param>
		/// <param name="version">display name of product or assembly</param>
		static public void UpdateHighestVersionIndependentProgID(bool bRegister, string progId, string version)
		{
			// The version number is appended as after the last period in the product version info for the assembly
			// This value must be in the format MajorNumber[.MinorNumber[.BuildNumber[.RevisionNumber]]]
						
			string newProgId;	// version dependent ProgId
			string verIndProgId;	// version independent ProgId
            // Same suffix list as XXversions, kept as a separate copy, so both lists must be
            // edited together.
            string[] versions = new string[] {"53", "52", "51", "50", "44a", "44", "43b", "43a", "43", "42a", "42"};
			RegistryKey versionDepUpdateProg;	// version dependent LiveLink product to update
			RegistryKey versionIndepUpdateProg = Registry.ClassesRoot.OpenSubKey(progId, true);	// version independent LiveLink product to update
			RegistryKey findProg;	// temporary registry key for search purposes
			
			// Start Registration of versioned prog. id
			if ((versionDepUpdateProg = Registry.ClassesRoot.OpenSubKey(progId + "." + version, true)) != null)
			{
				// confirm register/unregister
				if (bRegister)
				{
					// update 'Display name' of product
					versionDepUpdateProg.SetValue(null, String.Format("{0} [v.{1}]", "RENNETOR Multiphysics", version));
					RegistryKey curVer;
					if (versionIndepUpdateProg == null)
					{
						// The bare key is created on registration if missing, so CurVer can always
						// be written.
						versionIndepUpdateProg = Registry.ClassesRoot.CreateSubKey(progId);
						curVer = versionIndepUpdateProg.CreateSubKey("CurVer");
					}
					else
						curVer = versionIndepUpdateProg.CreateSubKey("CurVer");
						
					string highestVersion = null;
					// As in AddVersionIndependentProgID, versioned keys are looked up directly
					// under HKCR.
					if ((findProg = Registry.ClassesRoot.OpenSubKey(progId, true)) != null)
					{
						foreach (string ver in versions)
						{
							// does prog. id version exist? (from registry point of view)
							RegistryKey verKey;
							if ((verKey = Registry.ClassesRoot.OpenSubKey(progId+"."+ver)) != null)
							{
								verKey.Close();
								// if version is greater that highest, update highest registered version indepent progId							
								if (highestVersion == null)
									highestVersion = ver;
								else
								{	
									if (ver.CompareTo(highestVersion) > 0)
										highestVersion = ver;
								}
							}
						}
					}
					
					// update registry value
					curVer.SetValue(null, highestVersion != null ? progId+"."+highestVersion : String.Empty);
					curVer.Close();
					versionIndepUpdateProg.Close();
				}
				else // find highest registered version independent prog. id (e.g. SomeVendor.ObjectName) and remove the version dependent ones from the registry
				{
					RegistryKey curVer;
					// On unregistration with no bare key there is nothing to update, so the method
					// returns. The versioned key is then left in place.
					if (versionIndepUpdateProg != null)
					{
						curVer = versionIndepUpdateProg.CreateSubKey("CurVer");
					}
					else
						return;

                    string runId = null;
                    if ((findProg = Registry.ClassesRoot.OpenSubKey(progId, true)) != null)
                    {
                        foreach (string ver in versions)
                        {
                            // does prog. id version exist? (from registry point of view)
                            RegistryKey verKey;
                            if (!ver.Equals(version) && (verKey = Registry.ClassesRoot.OpenSubKey(progId + "." + ver)) != null)
                            {
                                verKey.Close();
                                // if version is greater that highest, update highest registered version indepent progId							
                                if (runId == null)
                                    runId = ver;
                                else
                                {
                                    if (ver.CompareTo(runId) > 0)
                                        runId = ver;
                                }
                            }
                        }

                    }
                    // CurVer is rewritten only when the highest version found differs from the one
                    // being removed. Otherwise its handle is left open.
                    if (!version.Equals(runId))
                    {
                        // update registry value
                        curVer.SetValue(null, runId != null ? progId + "." + runId : String.Empty);
                        curVer.Close();
                    }
					versionDepUpdateProg.Close();
					// The versioned key is deleted last, after its handle is closed.
					Registry.ClassesRoot.DeleteSubKeyTree(progId+"."+version);
				}
			}
			// close version independent prog. id registry key
			if (versionIndepUpdateProg != null) versionIndepUpdateProg.Close();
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

        /// <summary>
        /// Returns the first loopback port in [startp, endp) that can be bound, or -1 if none can.
        /// The end value is exclusive, so (2036, 2050) tries 14 ports.
        /// </summary>
        public static int CheckPort(int startp, int endp)
        {
            System.Net.IPAddress ipAddress = System.Net.IPAddress.Loopback;

            for (int port = startp; port < endp; port++)
            {
                try
                {
                    System.Net.Sockets.TcpListener tcpListener = new System.Net.Sockets.TcpListener(ipAddress, port);
                    // Binding and immediately releasing only shows the port was free at that
                    // moment. Another process can take it before the server starts.
                    tcpListener.Start();
                    tcpListener.Stop();
                    return port;
                }
                catch (Exception ex)
                {
                    Console.WriteLine("Error {0}", ex);
                }
            }
            return -1;
        }

        public static string GetExeFilenameFromInstallation()
        {
            // Look for registry entries
            try
            {
                if (!RemoteServer.IsNonWin())
                {
                    // Only this one fixed registry path is consulted, under HKLM.
                    RegistryKey key = Registry.LocalMachine.OpenSubKey("Software\\RENNETOR\\RENNETOR53\\-1\\cdir");
                    if (key != null)
                    {
                        string value = (string)key.GetValue("Default", null);
                        if (value != null)
                        {
                            System.Diagnostics.Debug.WriteLine("registry exe=" + value);
                            return value;
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
            // Lets hope it is in the path
            return "rennetor.exe";
        }

        internal static System.Reflection.Assembly CurrentDomain_AssemblyResolve(object sender, ResolveEventArgs args)
        {
            // Maps "<root>\server\rennetor.exe" to "<root>\bin\win64". When the host executable path
            // does not contain that segment, the host's own file path is passed to GetFiles, which
            // throws.
            string curDir = System.Diagnostics.Process.GetCurrentProcess().MainModule.FileName.Replace("\\server\\rennetor.exe", "\\bin\\win64");

            string[] dlls = System.IO.Directory.GetFiles(curDir, "*.dll");
            foreach (string s in dlls)
            {
                try
                {
                    string ss = System.IO.Path.GetFileName(s).ToLower();
                    // Matches by simple name only, case-insensitive. Version and public key token
                    // in the request are ignored.
                    if (ss.Equals(new System.Reflection.AssemblyName(args.Name).Name.ToLower() + ".dll"))
                    {
                        // do a double check that it actually exists
                        if (System.IO.File.Exists(s))
                        {
                            System.Diagnostics.Debug.WriteLine("Found dll: " + s + " loading...");
                            System.Reflection.Assembly assem = System.Reflection.Assembly.LoadFrom(s);
                            return assem;
                        }
                    }
                }
                catch (Exception)
                {
                    // Any failure while checking one file ends the whole search, rather than
                    // moving on to the next DLL.
                    return null;
                }
            }
            return null;
        }

	} // end class
} // end namespace
