/*
 * Finds the installed releases of the add-in and decides whether the running one should load.
 * GetInstalledVersions reads each matching manifest in the add-ins folder, takes the assembly path
 * it names and reads that file's version. A user's selection is saved as XML in a folder per host
 * version and read back through LiveLinkVersion.FromXml. IsActiveVersion first checks that the
 * host version and product are supported, then honours a selection whose assembly still exists,
 * and otherwise requires this release to be at least as high as every installed one.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using RENNETOR.LiveLink.Revit.Interfaces;
using RENNETOR.LiveLink.Revit.Interfaces.VersionHandling;

namespace RENNETOR.LiveLink.Revit.VersionHandling
{
    /// <summary>
    /// One installed release of the add-in, as its manifest in the host's add-ins folder names it.
    /// </summary>
    public class LiveLinkVersion : ILiveLinkVersion
    {
        public LiveLinkVersion(string name, Version version, string installPath, string manifestFileName)
        {
            Name = name;
            Version = version;
            InstallPath = installPath;
            ManifestFileName = manifestFileName;
        }

        public string InstallPath { get; set; }
        public string Name { get; set; }
        public Version Version { get; set; }
        public string ManifestFileName { get; private set; }

        public bool LiveLinkAssemblyExists
        {
            // For installed releases, InstallPath is the assembly the manifest names; for the
            // running release, it is this assembly's location.
            get { return File.Exists(InstallPath); }
        }

        public void WriteToXml(FileInfo fileToWriteIn)
        {
            // Creating the folder first lets Save write where no folder existed yet; an existing
            // file is replaced.
            fileToWriteIn.Directory.Create();
            new XElement("LiveLinkVersion",
                new XElement("Name", Name),
                new XElement("Version", Version),
                new XElement("InstallPath", InstallPath),
                new XElement("ManifestFileName", ManifestFileName)).Save(fileToWriteIn.FullName);
        }

        public static LiveLinkVersion FromXml(XElement element)
        {
            // Reads back the elements WriteToXml writes; a missing element throws
            // NullReferenceException, and an unparsable version makes the Version constructor
            // throw.
            return new LiveLinkVersion(element.Element("Name").Value, new Version(element.Element("Version").Value),
                element.Element("InstallPath").Value, element.Element("ManifestFileName").Value);
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as ILiveLinkVersion);
        }

        public bool Equals(ILiveLinkVersion other)
        {
            // Only version and name count, so the record GetCurrentVersion returns, with a null
            // manifest name, equals the installed record of the same release.
            return other != null && Version == other.Version && Name == other.Name;
        }

        public override int GetHashCode()
        {
            // Hashing the version alone stays consistent with Equals, since equal objects share
            // their version.
            return Version == null ? 0 : Version.GetHashCode();
        }
    }

    /// <summary>
    /// Decides whether this release of the add-in is the one that loads: the release the user
    /// selected in the preferences, else the highest one installed. Installed releases are the
    /// add-in manifests (RENNETOR.LiveLink.Revit*.addin) in the host's add-ins folder, each naming
    /// its assembly; the selection is a file in the user's application data.
    /// </summary>
    public class VersionHandler : IVersionHandler
    {
        public const string ManifestPattern = "RENNETOR.LiveLink.Revit*.addin";
        /// <summary>
        /// Matched as exact strings against the host version: 2020 is supported and 2022 is not.
        /// </summary>
        private static readonly string[] SupportedRevitVersions = { "2019", "2020", "2021" };
        private readonly IRevitApiProvider revitApiProvider;
        private readonly Version currentVersion;

        public VersionHandler(string fileVersion, string allUsersAddinsLocation, IRevitApiProvider revitApiProvider, ILogger logger)
        {
            this.revitApiProvider = revitApiProvider;
            Logger = logger;
            currentVersion = new Version(fileVersion);
            ManifestInstallDirectory = new DirectoryInfo(allUsersAddinsLocation);
            // One selection is kept per host version, under
            // ApplicationData\RENNETOR\LiveLinkForRevit\2020 for host version 2020.
            VersionSelectionFolder = new DirectoryInfo(Path.Combine(
                Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "RENNETOR", "LiveLinkForRevit", revitApiProvider.GetRevitVersion()));
        }

        public ILogger Logger { get; private set; }
        public DirectoryInfo VersionSelectionFolder { get; private set; }
        public DirectoryInfo ManifestInstallDirectory { get; private set; }

        public string CurrentVersion
        {
            get { return currentVersion.ToString(); }
        }

        private FileInfo SelectionFile
        {
            get { return new FileInfo(Path.Combine(VersionSelectionFolder.FullName, "SelectedLiveLinkVersion.xml")); }
        }

        public ILiveLinkVersion GetCurrentVersion()
        {
            // No manifest name is known for the running assembly, so it is left null; Equals
            // ignores it.
            return new LiveLinkVersion(NameOf(currentVersion), currentVersion, typeof(VersionHandler).Assembly.Location, null);
        }

        /// <summary>
        /// Release versions are compared by major and minor number only.
        /// </summary>
        public int CompareRennetorReleaseVersionAgainstCurrentVersion(Version compareVersion)
        {
            // Build and revision are dropped: against a current 5.3.0, version 5.3.7 gives 0,
            // 5.4.0 gives 1 and 5.2.9 gives -1.
            return new Version(compareVersion.Major, compareVersion.Minor).CompareTo(new Version(currentVersion.Major, currentVersion.Minor));
        }

        public bool IsRevitVersionSupported()
        {
            return SupportedRevitVersions.Contains(revitApiProvider.GetRevitVersion());
        }

        public bool IsRevitFamilyProductSupported()
        {
            // Only the product reported as LT is rejected.
            return revitApiProvider.GetRevitProduct() != "LT";
        }

        public bool IsHighestInstalledVersion()
        {
            return GetInstalledVersions().All(v => v.Version <= currentVersion);
        }

        /// <summary>
        /// The releases whose manifest names an assembly that exists, read from its file version.
        /// </summary>
        public IEnumerable<ILiveLinkVersion> GetInstalledVersions()
        {
            var versions = new List<ILiveLinkVersion>();
            // Without the add-ins folder nothing counts as installed, so IsHighestInstalledVersion
            // returns true.
            if (!ManifestInstallDirectory.Exists)
            {
                return versions;
            }
            foreach (var manifest in ManifestInstallDirectory.GetFiles(ManifestPattern))
            {
                try
                {
                    // The first Assembly element anywhere in the manifest gives the path; First
                    // throws on a manifest without one, and that is logged below.
                    string assembly = XDocument.Load(manifest.FullName).Descendants("Assembly").First().Value;
                    if (File.Exists(assembly))
                    {
                        // A file without a version resource makes this throw, and the manifest is
                        // then logged and left out.
                        var version = new Version(FileVersionInfo.GetVersionInfo(assembly).FileVersion);
                        versions.Add(new LiveLinkVersion(NameOf(version), version, assembly, manifest.Name));
                    }
                }
                catch (Exception e)
                {
                    // A failing manifest is logged, and the loop goes on with the next one.
                    Logger.LogException(e);
                }
            }
            return versions;
        }

        public bool HasSelectedVersion()
        {
            return SelectionFile.Exists;
        }

        public ILiveLinkVersion GetSelectedVersion()
        {
            // Throws if the file is missing or malformed; IsActiveVersion checks
            // HasSelectedVersion first.
            return LiveLinkVersion.FromXml(XElement.Load(SelectionFile.FullName));
        }

        public void SetSelectedVersion(ILiveLinkVersion livelinkVersion)
        {
            // Overwrites any earlier selection in the same file.
            livelinkVersion.WriteToXml(SelectionFile);
        }

        public void ClearSelectedLiveLinkVersion()
        {
            // A new FileInfo is built on each access, so Exists reflects the file system at that
            // moment.
            if (SelectionFile.Exists)
            {
                SelectionFile.Delete();
            }
        }

        /// <summary>
        /// This release loads when the host is supported and it is the selected release whose
        /// assembly still exists, or, without such a selection, the highest one installed.
        /// </summary>
        public bool IsActiveVersion()
        {
            if (!IsRevitVersionSupported() || !IsRevitFamilyProductSupported())
            {
                // An unsupported host never loads this release, whatever is selected.
                Logger.Log(string.Format("Revit {0} {1} is not supported", revitApiProvider.GetRevitProduct(), revitApiProvider.GetRevitVersion()));
                return false;
            }
            if (HasSelectedVersion())
            {
                var selected = GetSelectedVersion();
                // A selection whose assembly is gone is passed over, and the highest-installed
                // rule decides instead.
                if (selected.LiveLinkAssemblyExists)
                {
                    // With a valid selection, only the selected release loads, even when a higher
                    // one is installed.
                    return selected.Equals(GetCurrentVersion());
                }
            }
            return IsHighestInstalledVersion();
        }

        private static string NameOf(Version version)
        {
            return string.Format("RENNETOR LiveLink {0}", version);
        }
    }
}
