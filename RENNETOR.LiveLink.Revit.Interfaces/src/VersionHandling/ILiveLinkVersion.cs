/*
 * Describes one version by install path, name and Version, reports whether its assembly exists,
 * exposes a manifest file name, and can write itself to an XML file.
 */
using System;
using System.IO;

namespace RENNETOR.LiveLink.Revit.Interfaces.VersionHandling
{
    public interface ILiveLinkVersion
    {
        string InstallPath { get; set; }
        string Name { get; set; }
        Version Version { get; set; }

        bool LiveLinkAssemblyExists { get; }

        string ManifestFileName { get; }

        void WriteToXml(FileInfo fileToWriteIn);

        /// <summary>
        /// Equals(object) is redeclared so the contract lists it beside the typed overload.
        /// </summary>
        bool Equals(object obj);
        bool Equals(ILiveLinkVersion other);
    }

}
