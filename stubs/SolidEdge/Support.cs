// Stands in for the rest of Solid Edge's type libraries that the add-in (026) uses:
// SolidEdgeFrameworkSupport (dimensions), SolidEdgeConstants (unit precision), SEInstallDataLib
// (the installation folder, which for the stand-in is the folder of this assembly) and
// RevisionManager (opens a file before Solid Edge does; a missing file gives no document).
using System;
using System.IO;

namespace SolidEdgeFrameworkSupport
{
    public enum DimTypeConstants { igDimTypeLinear = 1, igDimTypeAngular = 3 }

    [Serializable]
    public class Dimension
    {
        public string DisplayName { get; set; }
        public double Value { get; set; }
        public string Formula { get; set; } = "";
        public DimTypeConstants DimensionType { get; set; }
    }
}

namespace SolidEdgeConstants
{
    /// <summary>A precision is the number of decimals.</summary>
    public enum DistancePrecisionConstants { igUnitPrecisionDistanceDecimal = 6 }
}

namespace SEInstallDataLib
{
    public interface SEInstallData
    {
        string GetInstalledPath();
    }

    public class SEInstallDataClass : SEInstallData
    {
        public string GetInstalledPath()
        {
            return Path.GetDirectoryName(typeof(SEInstallDataClass).Assembly.Location);
        }
    }
}

namespace RevisionManager
{
    public interface Application
    {
        object Open(string Filename, object Reserved1, object Reserved2);
        void Quit();
    }

    public interface Document
    {
        string FullName { get; }
    }

    public class ApplicationClass : Application
    {
        public object Open(string Filename, object Reserved1, object Reserved2)
        {
            return File.Exists(Filename) ? new DocumentClass(Path.GetFullPath(Filename)) : null;
        }

        public void Quit() { }
    }

    internal class DocumentClass : Document
    {
        internal DocumentClass(string fullName) { FullName = fullName; }
        public string FullName { get; private set; }
    }
}
