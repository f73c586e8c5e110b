using System;
using System.Diagnostics;

namespace Rennetor.LiveLink.AutoCAD.Interfaces
{
    /// <summary>
    /// Item information from a documentation HXD, filtered to contain
    /// only one row for each unique RENNETOR Multiphysics version.
    /// </summary>
    public interface IRennetorDocumentationVersion
    {
        /// <summary>
        /// One instance per unique product version, per the interface summary; paths and URIs
        /// describe that installed version.
        /// </summary>
        string RennetorRoot { get; set; }
        string ExePath { get; set; }
        /// <summary>
        /// FileVersionInfo comes from System.Diagnostics and describes the file named by ExePath.
        /// </summary>
        FileVersionInfo FileVersionInfo { get; set; }
        Uri LocalDocumentationRoot { get; set; }
        Uri OnlineDocumentationRoot { get; set; }        
    }
}
