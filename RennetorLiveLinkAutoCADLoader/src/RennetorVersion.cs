/*
 * Data record for one installed Rennetor version, filled by Bootstrapper from a FileVersionInfo
 * and used to pick assembly folders.
 */
using System.Diagnostics;
using Microsoft.Win32;

namespace Rennetor.LiveLink.AutoCAD.Loader 
{
    internal class RennetorVersion 
    {
        /// <summary>
        /// De-duplication key, e.g. product 5.2 build 1 gives "5.2a".
        /// </summary>
        public string ConfigListing 
        {
            get; 
            set;
        }

        public string ExePath 
        {
            get; 
            set;
        }

        public RegistryKey RennetorKey 
        {
            get; 
            set;
        }

        public string FileVersion 
        {
            get; 
            set;
        }

        public string ProductVersion 
        {
            get; 
            set;
        }

        public FileVersionInfo VersionInfo 
        {
            get; 
            set;
        }

        public System.Version Version 
        {
            get; 
            set;
        }
    }
}
