/*
 * Declares a dual COM interface for mesh statistics. It offers element and vertex counts, volume
 * bounds, growth rates, quality extremes, a quality distribution and type listings, all in terms
 * of a quality measure that can be read or set. setQualityMeasure returns the statistics object,
 * so calls can be chained with the getters that follow.
 */
namespace FenteVo
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// The Guid and the member order fix the COM identity and vtable layout.
    /// </summary>
    [Guid("07c57587-b8e9-4bf4-9cbb-121694872730"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface MeshStatistics
    {
        int getMaxDimension(string type);
        double getMaxGrowthRate();
        /// <summary>
        /// Optional object arguments let each figure be asked for with or without a qualifier; the
        /// implementation must check whether one was passed.
        /// </summary>
        double getMaxVolume([Optional] object o1);
        double getMeanGrowthRate();
        double getMeanQuality([Optional] object o1);
        double getMinQuality([Optional] object o1);
        double getMinVolume([Optional] object o1);
        int getNumElem([Optional] object o1);
        int getNumVertex();
        /// <summary>
        /// The distribution takes up to two optional arguments and returns an int array.
        /// </summary>
        int[] getQualityDistr([Optional] object o1, [Optional] object o2);
        /// <summary>
        /// getQualityMeasure and setQualityMeasure read and write the same setting.
        /// </summary>
        string getQualityMeasure();
        string[] getTypeDescriptions();
        string[] getTypes();
        double getVolume([Optional] object o1);
        bool isComplete();
        bool isEmpty();
        MeshStatistics setQualityMeasure(string measure);
        LocalSelection selection();
        /// <summary>
        /// From here the ModelEntity members are repeated because inherited members are not exposed
        /// through COM.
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
