using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using Rennetor.LiveLink.AutoCAD.Interfaces;

namespace Rennetor.LiveLink.AutoCAD.Loader
{
    /// <summary>
    /// Class to return the version number of the specified file
    /// </summary>
    public class RennetorVersionFinder
    {
        /// <summary>
        /// Entries go to the shared boot log that the bootstrapper writes out at startup.
        /// </summary>
        private ILog _BootLog = BootLog.Instance;

        /// <summary>
        /// Method to return the FileVersionInfo for the specified file if it exists
        /// </summary>
        /// <param name="path">string to a file</param>
        /// <returns></returns>
        public FileVersionInfo GetVersion(string path)
        {
            FileVersionInfo versionInfo = null;
            // A missing file gives null instead of throwing, so callers must skip nulls.
            if (File.Exists(path))
            {
                versionInfo = FileVersionInfo.GetVersionInfo(path);
                this._BootLog.AddToLog(string.Format(CultureInfo.InvariantCulture, "RennetorVersionFinder.GetVersion, version returned {0}", versionInfo.ToString()));
            }

            this._BootLog.AddToLog("RennetorVersionFinder.GetVersion returning");
            return versionInfo;
        }

        /// <summary>
        /// Returns an enumerable collection of FileVersionInfo 
        /// from an enumerable collection of file paths
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        public IEnumerable<FileVersionInfo> GetVersion(IEnumerable<string> path)
        {
            var result = new List<FileVersionInfo>();
            if (path != null)
            {
                if (path.Count() > 0)
                {
                    List<string> p = path.ToList();
                    // A null is added for each missing path, so the result stays aligned with the
                    // input paths.
                    p.ForEach(x=> result.Add(this.GetVersion(x)));
                }
            }
            return result;
        }

        /// <summary>
        /// Converts the Product Version information into the "Common name" of the installed product,
        /// that retained it's ProductVersion/FileVersion information
        /// </summary>
        /// <param name="version"></param>
        /// <returns></returns>
        public string ToCommonName(FileVersionInfo version)
        {
            return string.Format(CultureInfo.InvariantCulture, "RENNETOR {0}", this.ToCommonNumber(version));
        }

        /// <summary>
        /// converts the ProductVersion from the file info object to the external 
        /// common number used in Products User Guides, Marketing, Keys, etc.
        /// interpreting the ProductMajorPart and ProductMinorPart, ProductBuild
        /// and setting an string representing a new 5.x.n version.
        /// </summary>
        /// <param name="version"></param>
        /// <returns></returns>
        public string ToCommonNumber(FileVersionInfo version)
        {
            // A missing file yields an empty common number.
            if (version == null)
            {
                return string.Empty;
            }

            string commonNumber = null;
            commonNumber = string.Format(CultureInfo.InvariantCulture, "{0}.{1}", version.ProductMajorPart, version.ProductMinorPart);
            // The build part maps to a letter: 1 to "a", 2 to "b", 3 to "c"; e.g. product 5.2.1
            // gives "5.2a". Builds above 3 add no letter, so 5.2.4 reads as "5.2".
            if (version.ProductBuildPart > 0)
            {
                string identifier = string.Empty;
                switch (version.ProductBuildPart)
                {
                    case 1:
                        identifier = "a";
                        break;
                    case 2:
                        identifier = "b";
                        break;
                    case 3:
                        identifier = "c";
                        break;
                }
                commonNumber += identifier;
            }
            return commonNumber;
        }
    }
}
