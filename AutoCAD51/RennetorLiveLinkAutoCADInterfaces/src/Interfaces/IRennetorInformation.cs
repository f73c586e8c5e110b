using System;
using System.Diagnostics;

namespace Rennetor.LiveLink.AutoCAD.Interfaces
{
    /// <summary>
    /// Gets installation version and machine information
    /// </summary>
    public interface IRennetorInformation
    {
        /// <summary>
        /// Get the verion number of RENNETOR LiveLink for CAD installed 
        /// </summary>
        Version RennetorFileVersion { get; set; }

        /// <summary>
        /// Get the verion number of RENNETOR installed
        /// </summary>
        Version RennetorProductVersion { get; set; }

        /// <summary>
        /// Gets path to rennetor documentation 
        /// </summary>
        string DocumentationRoot { get; set; }

        /// <summary>
        /// Get information about the FX bridge assembly file
        /// </summary>
        FileVersionInfo FileVersion { get; set; }   
  
        /// <summary>
        /// Contains the path to the local html version of the RENNETOR Multiphysics Reference Manual
        /// </summary>
        string HtmlDocumentationPath { get; set; }

        /// <summary>
        /// Gets path to rennetor
        /// </summary>
        string InstallRoot { get; set; }
      
        /// <summary>
        /// Tells user if what they are using is current or out-of-date
        /// </summary>
        bool IsCurrentLiveLinkVersion { get; set; }

        /// <summary>
        /// Tells list at a finer level if what they are using is current or out-of-date
        /// </summary>
        bool IsCurrentLiveLinkVersionExact { get; set; }

        /// <summary>
        /// Contains path to PDF of RENNETOR Multiphysics Reference Manual.
        /// </summary>
        string PdfDocumentationPath { get; set; }

        /// <summary>
        /// Gets the path on the local machine where preference data could be or is stored.
        /// </summary>
        string PreferencesLocation { get; set; }

        /// <summary>
        /// Gets path to numbered directory of rennetor version installed
        /// </summary>
        string VersionFolder { get; set; }
    }
}
