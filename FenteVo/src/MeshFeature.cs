/*
 * Declares a dual COM interface for one feature node. It covers navigation to child features,
 * problems and selections, build state and diagnostic text, named property reads and writes in
 * several typed shapes, and the shared entity metadata. Only signatures live here; an implementing
 * class supplies the behavior, and COM clients either call through the vtable or late-bind by name
 * through IDispatch.
 */
namespace FenteVo
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// The Guid is the interface ID that clients request. For a dual interface the member order
    /// fixes the vtable slots, so changing the Guid, or reordering, inserting or removing members,
    /// breaks clients built against the current layout.
    /// </summary>
    [Guid("967f4dde-f25b-4540-aa85-93b36d7dc15b"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface MeshFeature
    {
        MeshFeature create(string tag, string oper);
        void expand();
        /// <summary>
        /// Children come in pairs: the call without arguments returns the whole list, and the get_
        /// form picks one entry by tag or name.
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
        /// Getters are split by shape because a scalar, a one-dimensional array and a
        /// two-dimensional array each marshal to a distinct COM type, the last two as SAFEARRAYs.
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
        /// Optional object parameters let one COM member take varying argument counts and types, so
        /// an implementation must check which arguments were supplied and what runtime type each
        /// one carries.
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
        /// From here to the end the members repeat ModelEntity one for one. The interface does not
        /// derive from it, and a COM-visible .NET interface exposes only the members it declares
        /// itself, so any edit to ModelEntity must be copied here.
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
        /// <summary>
        /// These are redeclared so that they appear as COM methods; a class's ordinary object
        /// overrides satisfy them.
        /// </summary>
        string ToString();
        int GetHashCode();
        bool Equals(object obj);
        PrimitiveModelEntity getContainer();
        string getDisplayString();
    }
}
