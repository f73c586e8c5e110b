/*
 * Coordinates versions: gives the current one, compares a release Version against it, lists
 * installed versions, checks Revit and family-product support, and reads, sets or clears a
 * selected version.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace RENNETOR.LiveLink.Revit.Interfaces.VersionHandling
{
    public interface IVersionHandler
    {
        ILiveLinkVersion GetCurrentVersion();
        int CompareRennetorReleaseVersionAgainstCurrentVersion(Version compareVersion);

        ILogger Logger { get; }
        DirectoryInfo VersionSelectionFolder { get; }
        DirectoryInfo ManifestInstallDirectory { get; }

        /// <summary>
        /// A string form, separate from GetCurrentVersion, which returns the full ILiveLinkVersion
        /// object instead.
        /// </summary>
        string CurrentVersion { get; }

        bool IsRevitVersionSupported();
        bool IsRevitFamilyProductSupported();
        bool IsHighestInstalledVersion();

        IEnumerable<ILiveLinkVersion> GetInstalledVersions();

        bool HasSelectedVersion();

        ILiveLinkVersion GetSelectedVersion();
        void SetSelectedVersion(ILiveLinkVersion livelinkVersion);
        void ClearSelectedLiveLinkVersion();

    }
}
