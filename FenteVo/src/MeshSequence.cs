/*
 * Declares a dual COM interface for one meshing sequence. It covers its size setting, automatic
 * mode, current-feature pointer and feature list, running and clearing, and reading element and
 * vertex data. It also gives quality, volume and growth-rate figures directly, and the stat, info
 * and data members return objects for deeper queries. The shared entity metadata follows.
 */
namespace FenteVo
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// The Guid and the member order together are the COM contract for this interface.
    /// </summary>
    [Guid("b1c0b9ab-f86a-40eb-9d5b-922b9f6b75d5"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface MeshSequence
    {
        /// <summary>
        /// get_autoMeshSize reads the value that autoMeshSize sets, and the setter returns the
        /// sequence itself.
        /// </summary>
        double get_autoMeshSize();
        MeshSequence autoMeshSize(double size);
        void automatic(bool automatic);
        void clearMesh();
        MeshFeature create(string tag, string oper);
        /// <summary>
        /// get_current returns a feature name as a string, and current(fname) sets it; run and
        /// runCurrent below differ in name along the same line.
        /// </summary>
        string get_current();
        MeshSequence current(string fname);
        MeshData data();
        MeshExport export();
        string get_export(string filename);
        MeshFeatureList feature();
        MeshFeature get_feature(string fname);
        string geom();
        /// <summary>
        /// Optional object parameters give one member several calling shapes, so the implementation
        /// must check which arguments arrived.
        /// </summary>
        int[,] getElem([Optional] object o1, [Optional] object o2, [Optional] object o3);
        int[] getElemEntity([Optional] object o1, [Optional] object o2, [Optional] object o3);
        int[] getGeomEntities(string type);
        /// <summary>
        /// These statistics repeat members of MeshStatistics, so a caller can read common figures
        /// without first calling stat().
        /// </summary>
        double getMaxGrowthRate();
        double getMaxVolume([Optional] object o1);
        double getMeanGrowthRate();
        double getMeanQuality([Optional] object o1);
        double getMinQuality([Optional] object o1);
        double getMinVolume([Optional] object o1);
        int getNumElem([Optional] object o1);
        int getNumVertex();
        int[] getQualityDistr([Optional] object o1, [Optional] object o2);
        int getSDim();
        string[] getTypes();
        double[,] getVertex([Optional] object o1, [Optional] object o2);
        double getVolume([Optional] object o1);
        bool hasProblems();
        bool hasSecondOrderElements();
        GeomInfo info();
        GeomInfo infoCurrent();
        bool isAutomatic();
        bool isComplete();
        bool isEmpty();
        string[] problems();
        /// <summary>
        /// run takes an optional argument, while runCurrent takes none.
        /// </summary>
        void run([Optional] object o1);
        void runCurrent();
        MeshStatistics stat();
        /// <summary>
        /// The ModelEntity members are repeated by hand, since COM does not expose a base
        /// interface's members through a derived one.
        /// </summary>
        ModelEntity active(bool flag);
        string get_author();
        ModelEntity author(string name);
        string get_comments();
        ModelEntity comments(string comment);
        string dateCreated();
        string dateModified();
        string docMarker([Optional] object o1);
        string help([Optional] object o1);
        string icon();
        bool isActive();
        string get_label();
        ModelEntity label(string label);
        string lastModifiedBy();
        string get_model();
        ModelEntity model(string modelTag);
        string get_name();
        ModelEntity name(string arg0);
        ModelEntity resetAuthor(string name);
        string scope();
        string get_tag();
        ModelEntity tag(string tag);
        long timeCreated();
        long timeModified();
        string get_version();
        ModelEntity version(string version);
        string ToString();
        int GetHashCode();
        bool Equals(object obj);
        PrimitiveModelEntity getContainer();
        string getDisplayString();
    }
}
