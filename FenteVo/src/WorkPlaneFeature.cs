/*
 * Declares a dual COM interface, so clients can call it late-bound through IDispatch or
 * early-bound through the vtable. Its members build sub-features, edit edges and vertices, report
 * build status and messages, read and write named properties, and read entity metadata. The Guid
 * pins the interface identity. Early-bound clients depend on member order, which fixes the vtable
 * slots, so adding, removing or reordering members changes the layout they see.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.Expando;
using RallaVik;

namespace FenteVo {
    [Guid("7ff39a92-ccf9-4960-bab5-74edb0201c5d")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface WorkPlaneFeature {
        GeomFeature create(string featureTag, string featureType);
        GeomObjectGroupSelection detail();
        void edgeDelete(int edge);
        int edgeNew();
        void endVertexDisconnect(int edge);
        /// <summary>
        /// feature() returns the whole list and get_feature looks up one entry by tag string. The
        /// same list-and-lookup pairing recurs in problem/get_problem and selection/get_selection.
        /// </summary>
        GeomFeatureList feature();
        GeomFeature get_feature(string tag);
        GeomFeature find();
        GeomSequence geom();
        void importData();
        void importToTable();
        string[] objectNames();
        string[] outputSelection();
        GeomProblemFeatureList problem();
        GeomProblemFeature get_problem(string fTag);
        LocalSelection selection();
        GeomObjectSelection get_selection(string name);
        void startVertexDisconnect(int edge);
        void updateCadParamTable(bool addParameters, bool overwriteValues);
        void vertexDelete(int vertex);
        int vertexNew();
        new void vertexSnap(int vertex);
        string[] errors();
        bool hasError();
        bool hasProblem();
        bool hasWarning();
        bool isBuilt();
        string message();
        string[] problems();
        string status();
        string[] warnings();
        /// <summary>
        /// Each typed getter takes the property name. The array and matrix forms come back as CLR
        /// arrays, which interop marshals as SAFEARRAYs by default on interface methods.
        /// </summary>
        string[] getAllowedPropertyValues(string name);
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
        /// Unlike the other getters, getString takes up to three optional untyped arguments instead
        /// of a name string. C# callers that omit trailing ones pass Type.Missing in their place.
        /// </summary>
        string getString([Optional] object o1, [Optional] object o2, [Optional] object o3);
        string[] getStringArray(string name);
        string[,] getStringMatrix(string name);
        string getType();
        string getValueType(string name);
        bool hasProperty(string name);
        bool hasSelection();
        new PropFeature move(string name, int firstIndex, int lastIndex, int newPosition);
        new string[] properties();
        new PropFeature remove(string name, int index);
        /// <summary>
        /// set, setEntry and setIndex take only optional object arguments, so the compiler checks
        /// neither how many values are passed nor their types.
        /// </summary>
        void set([Optional] object o1, [Optional] object o2);
        PropFeature setEntry([Optional] object o1, [Optional] object o2, [Optional] object o3);
        PropFeature setIndex([Optional] object o1, [Optional] object o2, [Optional] object o3, [Optional] object o4);
        /// <summary>
        /// From here the members form an entity metadata group. A get_ form reads a string value,
        /// and a same-named method taking an argument writes it and returns a ModelEntity.
        /// </summary>
        new ModelEntity active(bool flag);
        new string get_author();
        new ModelEntity author(string name);
        new string get_comments();
        new ModelEntity comments(string comment);
        new string dateCreated();
        new string dateModified();
        new string docMarker([Optional] object o1);
        new string help([Optional] object o1);
        new string icon();
        new bool isActive();
        new string get_label();
        new ModelEntity label(string label);
        new string lastModifiedBy();
        new string get_model();
        new ModelEntity model(string modelTag);
        new string get_name();
        new ModelEntity name(string arg0);
        new ModelEntity resetAuthor(string name);
        new string scope();
        new string get_tag();
        new ModelEntity tag(string tag);
        new long timeCreated();
        new long timeModified();
        new string get_version();
        new ModelEntity version(string version);
        new string ToString();
        new int GetHashCode();
        new bool Equals(object obj);
        new PrimitiveModelEntity getContainer();
        new string getDisplayString();
    }
}
