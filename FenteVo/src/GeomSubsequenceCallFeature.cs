/*
 * Declares the dual COM interface for a feature object that reaches a sequence through geom and
 * its own features through feature, get_feature and create. It also exposes status checks, typed
 * property getters keyed by name, and index-based edits to edges and vertices. Property edits
 * through move, remove, setEntry and setIndex return PropFeature, so chains continue on that
 * interface.
 */
using System;
using System.Runtime.InteropServices;
namespace FenteVo
{
    /// <summary>
    /// FenteVo.GeomSubsequenceCallFeature
    /// </summary>
    [InterfaceType(ComInterfaceType.InterfaceIsDual), Guid("a21a0a39-2fc9-4bea-95a9-24e40eb7a75a")]
    public interface GeomSubsequenceCallFeature
    {
        GeomFeature create(string featureTag, string featureType);
        GeomObjectGroupSelection detail();
        /// <summary>
        /// edgeNew and vertexNew return an int index, and the delete, disconnect and snap members
        /// each take such an index.
        /// </summary>
        void edgeDelete(int edge);
        int edgeNew();
        void endVertexDisconnect(int edge);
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
        void vertexSnap(int vertex);
        /// <summary>
        /// errors, warnings and problems return string arrays, while hasError, hasWarning and
        /// hasProblem return only a bool. A caller can therefore test first and read an array only
        /// when needed.
        /// </summary>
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
        /// Each typed getter takes a property name, and getEntryKeyIndex adds a key. getString
        /// alone takes up to three [Optional] object arguments instead of a name.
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
        string getString([Optional] Object o1, [Optional] Object o2, [Optional] Object o3);
        string[] getStringArray(string name);
        string[,] getStringMatrix(string name);
        string getType();
        string getValueType(string name);
        bool hasProperty(string name);
        bool hasSelection();
        PropFeature move(string name, int firstIndex, int lastIndex, int newPosition);
        string[] properties();
        PropFeature remove(string name, int index);
        /// <summary>
        /// set takes two [Optional] object arguments and is void, unlike setEntry and setIndex,
        /// which return PropFeature for chaining.
        /// </summary>
        void set([Optional] Object o1, [Optional] Object o2);
        PropFeature setEntry([Optional] Object o1, [Optional] Object o2, [Optional] Object o3);
        PropFeature setIndex([Optional] Object o1, [Optional] Object o2, [Optional] Object o3, [Optional] Object o4);
        ModelEntity active(bool flag);
        string get_author();
        ModelEntity author(string name);
        string get_comments();
        ModelEntity comments(string comment);
        string dateCreated();
        string dateModified();
        string docMarker([Optional] Object o1);
        string help([Optional] Object o1);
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
        /// ToString, GetHashCode and Equals are redeclared so COM clients see them. Inherited
        /// object members satisfy them in a C# implementer.
        /// </summary>
        string ToString();
        int GetHashCode();
        bool Equals(Object obj);
        PrimitiveModelEntity getContainer();
        string getDisplayString();
    }
}
