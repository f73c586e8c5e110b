/*
 * Declares the COM dual interface for a mesh-data feature filled with raw mesh content. Vertices
 * go in through setVertex, and elements and their entity numbers, grouped by element type, through
 * setElem and setElemEntity; the matching getters plus getNumVertex, getNumElem and getTypes read
 * them back. The PropertyHolder block gives typed access to named properties, and the ModelEntity
 * block carries shared metadata.
 */
using System;
using System.Runtime.InteropServices;

namespace FenteVo
{
    [Guid("a856ca18-fd78-4ce4-960d-558c8a7b02ab")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface MeshData
    {
        void clearData();
        void createMesh();
        /// <summary>
        /// Elements are two-dimensional int matrices and vertices a double matrix. Which dimension
        /// holds what is left to the implementation, so callers size loops from GetLength instead
        /// of assuming an orientation.
        /// </summary>
        int[,] getElem([Optional] object o1, [Optional] object o2, [Optional] object o3);
        int[] getElemEntity([Optional] object o1, [Optional] object o2, [Optional] object o3);
        /// <summary>
        /// getNumElem takes an element type string and getTypes returns a string array, so counts
        /// are kept per type rather than as one total.
        /// </summary>
        int getNumElem(string type);
        int getNumVertex();
        string[] getTypes();
        double[,] getVertex([Optional] object o1, [Optional] object o2);
        MeshData setElem([Optional] object o1, [Optional] object o2, [Optional] object o3);
        MeshData setElemEntity([Optional] object o1, [Optional] object o2, [Optional] object o3);
        MeshData setVertex([Optional] object o1, [Optional] object o2);
        /// <summary>
        /// Unlike the setters, which return MeshData for chaining, transferMesh, createMesh and
        /// clearData return void, so they give the caller nothing to continue a chain from.
        /// </summary>
        void transferMesh([Optional] object o1);
        #region PropertyHolder
        string[] getAllowedPropertyValues(string name);
        bool getBoolean(string name);
        bool[] getBooleanArray(string name);
        bool[,] getBooleanMatrix(string name);
        /// <summary>
        /// Each typed getter reads one named property in a fixed shape: scalar, array or matrix.
        /// getValueType and hasProperty let a caller check a name before choosing which getter to
        /// call.
        /// </summary>
        double getDouble(string name);
        double[] getDoubleArray(string name);
        double[,] getDoubleMatrix(string name);
        int getEntryKeyIndex(string name, string key);
        string[] getEntryKeys(string name);
        int getInt(string name);
        int[] getIntArray(string name);
        int[,] getIntMatrix(string name);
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
        LocalSelection selection();
        AbstractSelection get_selection(string name);
        void set([Optional] object o1, [Optional] object o2);
        PropFeature setEntry([Optional] object o1, [Optional] object o2, [Optional] object o3);
        PropFeature setIndex([Optional] object o1, [Optional] object o2, [Optional] object o3, [Optional] object o4);
        #endregion

        #region ModelEntity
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
        #endregion

        #region Object
        /// <summary>
        /// Return the string representation of the object
        /// </summary>
        string ToString();
        /// <summary>
        /// Return the hash code of the object
        /// </summary>
        int GetHashCode();
        /// <summary>
        /// Determine equality of the object
        /// </summary>
        bool Equals(Object obj);
        #endregion

        #region Others
        PrimitiveModelEntity getContainer();
        string getDisplayString();
        #endregion
    }
}
