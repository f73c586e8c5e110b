/*
 * Declares the same members as MeshFeature, in the same order and with the same types, but under a
 * separate Guid. The two are therefore distinct COM interfaces, and a change to one does not reach
 * the other. Through the feature, problem and selection members, a problem node can reach further
 * features and nested problems, and beyond that it reports diagnostics and offers typed named
 * properties.
 */
namespace FenteVo
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// This is a separate interface ID from MeshFeature's even though the members match, so a
    /// client must ask for this Guid to bind to it.
    /// </summary>
    [Guid("8cf1777f-fafe-4c3d-a85f-bdb5de7930ca"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface MeshProblemFeature
    {
        MeshFeature create(string tag, string oper);
        void expand();
        /// <summary>
        /// The navigation members return the feature and problem list types that MeshFeature also
        /// uses, which lets the two node kinds nest inside each other.
        /// </summary>
        MeshFeatureList feature();
        MeshFeature get_feature(string tag);
        void importData();
        MeshProblemFeatureList problem();
        MeshProblemFeature get_problem(string tag);
        LocalSelection selection();
        LocalSelection get_selection(string name);
        string[] errors();
        bool hasError();
        bool hasProblem();
        bool hasWarning();
        bool isBuilt();
        string message();
        string[] problems();
        string status();
        string[] warnings();
        string[] getAllowedPropertyValues(string name);
        /// <summary>
        /// Scalar, array and matrix getters marshal to separate COM types, so the shape a caller
        /// asks for has to match the property's stored shape.
        /// </summary>
        bool getBoolean(string name);
        bool[] getBooleanArray(string name);
        bool[,] getBooleanMatrix(string name);
        double getDouble(string name);
        double[] getDoubleArray(string name);
        double[,] getDoubleMatrix(string name);
        int getEntryKeyIndex(string name, string key);
        string[] getEntryKeys(string name);
        int getInt(string name);
        int[] getIntArray(string name);
        int[,] getIntMatrix(string name);
        /// <summary>
        /// Optional object parameters give one member several calling shapes, which the
        /// implementation tells apart by how many arguments were supplied and by their runtime
        /// types.
        /// </summary>
        string getString([Optional] object o1, [Optional] object o2, [Optional] object o3);
        string[] getStringArray(string name);
        string[,] getStringMatrix(string name);
        string getType();
        string getValueType(string name);
        bool hasProperty(string name);
        bool hasSelection();
        PropFeature move(string name, int firstIndex, int lastIndex, int newPosition);
        string[] properties();
        PropFeature remove(string name, int index);
        void set([Optional] object o1, [Optional] object o2);
        PropFeature setEntry([Optional] object o1, [Optional] object o2, [Optional] object o3);
        PropFeature setIndex([Optional] object o1, [Optional] object o2, [Optional] object o3, [Optional] object o4);
        /// <summary>
        /// The members from here on repeat ModelEntity exactly; they must be kept in step with it
        /// by hand.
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
