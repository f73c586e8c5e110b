using System;

namespace Rennetor.LiveLink.AutoCAD.Interfaces
{
    /// <summary>
    /// A class to have one unified source of RENNETOR information throughout
    /// the project. Changes to the RENNETOR installation must be reflected here,
    /// if Live Link is to find the information correctly.
    /// </summary>
    public interface IRennetorInformation
    {
        /// <summary>
        /// File and product versions are kept apart because an executable can carry different
        /// values for each.
        /// </summary>
        Version RennetorFileVersion { get; set; }
        Version RennetorProductVersion { get; set; }
        string DocumentationRoot { get; set; }
        System.Diagnostics.FileVersionInfo FileVersion { get; set; }
        string HtmlDocumentationPath { get; set; }
        string InstallRoot { get; set; }
        /// <summary>
        /// Two flags are kept: one for an exact version match and one for a looser match.
        /// </summary>
        bool IsCurrentLiveLinkVersion { get; set; }
        bool IsCurrentLiveLinkVersionExact { get; set; }
        string PdfDocumentationPath { get; set; }
        string PreferencesLocation { get; set; }
        string VersionFolder { get; set; }       
    }
}
