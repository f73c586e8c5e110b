using System;

namespace Rennetor.LiveLink.AutoCAD
{
    /// <summary>
    /// information about the current version of autocad
    /// </summary>
    public class AutocadVersionInformation
    {
        #region Properties (11) 

        /// <summary>
        /// Gets or sets the acad ver.
        /// </summary>
        /// <value>The acad ver.</value>
        public string AcadVer { get; set; }

        /// <summary>
        /// Gets or sets the build.
        /// </summary>
        /// <value>The build.</value>
        public Int32 Build { get; set; }

        /// <summary>
        /// Gets or sets the major.
        /// </summary>
        /// <value>The major.</value>
        public Int32 Major { get; set; }

        /// <summary>
        /// Gets or sets the major revision.
        /// </summary>
        /// <value>The major revision.</value>
        public Int32 MajorRevision { get; set; }

        /// <summary>
        /// Gets or sets the minor.
        /// </summary>
        /// <value>The minor.</value>
        public Int32 Minor { get; set; }
        /// <summary>
        /// Gets or sets the minor revision.
        /// </summary>
        /// <value>The minor revision.</value>
        public Int32 MinorRevision { get; set; }
        /// <summary>
        /// Gets or sets the revision.
        /// </summary>
        /// <value>The revision.</value>
        public Int32 Revision { get; set; }
        /// <summary>
        /// Gets or sets the name of the common.
        /// </summary>
        /// <value>The name of the common.</value>
        public string CommonName { get; set; }
        /// <summary>
        /// Gets or sets the culture.
        /// </summary>
        /// <value>The culture.</value>
        public string Culture { get; set; }
        /// <summary>
        /// Gets or sets the version number.
        /// </summary>
        /// <value>The version number.</value>
        public string VersionNumber { get; set; }

        /// <summary>
        /// Version string of the DWG format, separate from the AutoCAD version fields above.
        /// </summary>
        public string DwgVersion { get; set; }

        #endregion Properties 
    }
}
