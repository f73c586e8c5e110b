using System.IO;

namespace Rennetor.ComAddIn.AddIn
{
    /// <summary>
    /// Where a CAD add-in's resources and working files go: a folder under the settings folder,
    /// made with its Cache folder when missing.
    /// </summary>
    public class ResourceUnpacker
    {
        public string ExtractFolder { get; private set; }

        public ResourceUnpacker(string productName, string settingsFolder, bool forceReplace, bool perUser, string prefix)
        {
            ExtractFolder = Path.Combine(settingsFolder, "comaddin", prefix);
            Directory.CreateDirectory(Path.Combine(ExtractFolder, "Cache"));
        }
    }

    /// <summary>
    /// The resources of a CAD add-in, read from the folder its ResourceUnpacker made.
    /// </summary>
    public class CsResources
    {
        public string ExtractFolder { get; private set; }

        public CsResources(ResourceUnpacker resourceUnpacker)
        {
            ExtractFolder = resourceUnpacker.ExtractFolder;
        }
    }
}
