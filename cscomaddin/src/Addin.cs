/*
 * Holds process-wide settings for the add-in. The constructor fills the static product name,
 * version name and development flag from DesktopLaunchUtils, reading the ini file first only when
 * either name is still unset, and then records itself as Instance. The path properties and the
 * client-installation check read CsPaths. The registry check reads a per-user flag and needs no
 * instance.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using Rennetor.ComAddIn.AddIn.DesktopHostHandling;
using Rennetor.ComUtil;
using Microsoft.Win32;

namespace Rennetor.ComAddIn.AddIn
{
    /// <summary>
    /// Class to hold the variables needed by the add-in
    /// </summary>
    public class Addin
    {
        public static string VersionName { get; set; }

        private static string _productName;
        public static bool DevelopMode { get; set; }

        /// <summary>
        /// Construct an Addin before reading ProductName, VersionName or Instance, because they
        /// stay null until then. Each construction overwrites the statics and Instance, so the last
        /// Addin built wins.
        /// </summary>
        public Addin(string iniFileFolder)
        {
            if (DesktopLaunchUtils.GuiName == null || DesktopLaunchUtils.VersionName == null)
                DesktopLaunchUtils.ReadIniFile(iniFileFolder, null);

            _productName = DesktopLaunchUtils.GuiName;

            VersionName = DesktopLaunchUtils.VersionName;

            DevelopMode = DesktopLaunchUtils.DevelopmentMode;


            _addInInstance = this;
        }

        private static Addin _addInInstance;
        public static Addin Instance
        {
            get { return _addInInstance; }
        }

        public static string ProductName
        {
            get { return _productName; }
        }

        public string CsRoot
        {
            get { return CsPaths.CsRoot; }
        }

        public string CsSettingsDir
        {
            get { return CsPaths.CsSettingsFolder; }
        }

        /// <summary>
        /// Returns true only when neither the 64-bit nor the 32-bit executable exists under CsRoot.
        /// Any exception, for example from Path.Combine when CsRoot is null, is traced and gives
        /// false.
        /// </summary>
        public bool IsClientInstallation()
        {
            try
            {
                string path = Path.Combine(CsPaths.CsRoot, "bin\\win64\\rennetor.exe");
                string path86 = Path.Combine(CsPaths.CsRoot, "bin\\win32\\rennetor.exe");

                if (!File.Exists(path) && !File.Exists(path86))
                    return true;
            }
            catch (Exception e)
            {
                Trace.WriteLine(e);
            }
            return false;
        }

        /// <summary>
        /// Returns true only when the per-user key exists and its COMADDINJAVADEBUG value is
        /// exactly the string "1". A missing key or value, or other text such as "0" or "true",
        /// gives false.
        /// </summary>
        public static bool GetDebugRegistrySetting()
        {
            // Registry key to read debug setting from
            string keyName = "SOFTWARE\\Rennetor\\RENNETOR40";
            RegistryKey key = Registry.CurrentUser.OpenSubKey(keyName);

            //Check registry for set flags
            if (key != null)
            {
                //Need to run as debug?
                // Java debug is set using registry variable COMADDINJAVADEBUG==1
                string debugValue;
                debugValue = (string) key.GetValue("COMADDINJAVADEBUG");
                if (debugValue != null)
                {
                    if (debugValue.Equals("1"))
                    {
                        return true;
                    }
                }
            }

            return false;
        }
    }
}
