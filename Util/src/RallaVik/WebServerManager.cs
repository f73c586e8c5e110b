/*
 * Runs an application server executable as a hidden child process on a free port searched from
 * 2046, then opens its web page in a browser. The started process and the application file it
 * serves sit in static fields. Each start first cleans up the previous run, and
 * CleanupApplicationServer kills the process and deletes the file. InitAvailableBrowsers
 * separately records in cs.<name>.exe properties which of three browsers appear under the registry
 * App Paths keys.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net.Sockets;
using Rennetor.Logging;
using System.Threading;
using Microsoft.Win32;

namespace RallaVik
{
    public class WebServerManager
    {
        static readonly int defaultPort = 2046;
		static string applicationFile;
        static Process appServerProcess = null;

        public static void StartApplicationServer(string webBrowser, string applicationFile) {
            ProcessStartInfo startInfo = new ProcessStartInfo();
			String csRoot = SystemUtil.GetCsRoot();
			string arch = SystemUtil.GetArch();
			String csBinDir = csRoot + "\\bin\\" + arch;
			int port = ServerLaunchUtil.GetNextAvailablePortNumber(defaultPort);

			// Clean up some old stuff.
			CleanupApplicationServer();
			// Stored after cleanup so the cleanup deletes the previous run's file, not this one.
			WebServerManager.applicationFile = applicationFile;
			string settingsDir = SystemUtil.getSettingsDirName();

  	        startInfo.FileName = "\"" + csBinDir + "\\comsolmphserver.exe\"";
            startInfo.Arguments = "-Dcs.appserver";
            startInfo.Arguments += " -Dcs.webserver";
            startInfo.Arguments += " -Dcs.testwebbrowser";
            startInfo.Arguments += " -prefsdir";
            startInfo.Arguments += " " + "\"" + settingsDir + "\"";
            startInfo.Arguments += " -Dcs.prefermph";
            startInfo.Arguments += " -Dcs.port=" + port;
            startInfo.Arguments += " -Dcs.applicationserver=" + "\"" + applicationFile + "\"";
			// Any value of cs.devplugins, even empty, passes the flag on.
			if(SystemUtil.GetProperty("cs.devplugins") != null)
			{
				startInfo.Arguments += " -Dcs.devplugins";
			}
            startInfo.WindowStyle = ProcessWindowStyle.Hidden;
            appServerProcess = new Process();
            appServerProcess.StartInfo = startInfo;
            try
            {
                appServerProcess.Start();
            }
            catch (Exception e)
            {
                // Start failures surface as a CsException; the static fields keep the unstarted
                // process and the new file name until the next cleanup.
                throw new CsException("Could_not_start_application_server", e);
            }

			// Blocks in ServerLaunchUtil.WaitForPort on the chosen port before the fixed pause
			// below.
			ServerLaunchUtil.WaitForPort(port);

            // Allow the server 2 seconds to initialize
            Thread.Sleep(2000); 
            
            // Open the applications webpage
            if (webBrowser.Length == 0)
            {
                // An empty browser path hands the URL to the system's default handler; webBrowser
                // must not be null.
                Process.Start("http://localhost:" + port + "/webbridge/rennetor");
            }
            else
            {
                Process.Start(webBrowser, "http://localhost:" + port + "/webbridge/rennetor");
            }
		}

		public static void CleanupApplicationServer()
		{
            if (appServerProcess != null)
            {
                try
                {
                    appServerProcess.Kill();
                }
                catch (Exception ex)
                {
                    Logger.Log("An error occurred while stopping the application server.");
                    Logger.Log(ex.Message);
                }
                finally
                {
                    // Cleared even when Kill throws, so the next call starts with no process.
                    appServerProcess = null;
                }
            }

			if(applicationFile != null)
			{
				try
				{
					// Delete errors are ignored and the name is cleared either way.
					File.Delete(applicationFile);
				}
				catch(Exception) {}
				applicationFile = null;
			}
		}

		/// <summary>
		/// Each property starts as "false", so all three exist even if a registry read throws.
		/// Matches compare lowercased subkey names, and a browser found under any of the three keys
		/// stays "true" because nothing resets it.
		/// </summary>
		public static void InitAvailableBrowsers()
		{
			// Set properties to avoid a crash in case of an unlucky Registry lookup failure
			SystemUtil.SetProperty("cs.chrome.exe", "false");
			SystemUtil.SetProperty("cs.firefox.exe", "false");
			SystemUtil.SetProperty("cs.iexplore.exe", "false");

			// Property names are "cs." plus these file names, e.g. cs.chrome.exe.
			string[] browsers = {"chrome.exe", "firefox.exe", "iexplore.exe"};
			try
			{
				// 64-bit browsers	
				RegistryKey key = Registry.LocalMachine.OpenSubKey("SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\App Paths");
				if(key != null)
				{
					string[] names = key.GetSubKeyNames();
					foreach(string name in names)
					{
						foreach(string browser in browsers)
						{
							if(name.ToLower().Equals(browser))
							{
								SystemUtil.SetProperty("cs." + browser, "true");
							}
						}
					}
				}

				// 32-bit browsers
				key = Registry.LocalMachine.OpenSubKey("SOFTWARE\\WOW6432Node\\Microsoft\\Windows\\CurrentVersion\\App Paths");
				if(key != null)
				{
					string[] names = key.GetSubKeyNames();
					foreach(string name in names)
					{
						foreach(string browser in browsers)
						{
							if(name.ToLower().Equals(browser))
							{
								SystemUtil.SetProperty("cs." + browser, "true");
							}
						}
					}
				}

				// Custom user settings
				key = Registry.CurrentUser.OpenSubKey("SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\App Paths");
				if(key != null)
				{
					string[] names = key.GetSubKeyNames();
					foreach(string name in names)
					{
						foreach(string browser in browsers)
						{
							if(name.ToLower().Equals(browser))
							{
								SystemUtil.SetProperty("cs." + browser, "true");
							}
						}
					}
				}
			}
			catch(Exception) {}
		}
    }
}
