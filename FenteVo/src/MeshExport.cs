/*
 * Declares the COM dual interface for a mesh-export feature. Apart from getContainer and
 * getDisplayString, its members are only the property-access, model-entity and Object blocks. Its
 * PropertyHolder block matches the one on MeshData member for member, so property code written
 * against either can be moved to the other by changing the interface type.
 */
using System;
using System.Runtime.InteropServices;

namespace FenteVo
{
    [Guid("b71f161c-7b70-4c05-9a4c-1bc326a6144c")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface MeshExport
    {
        #region PropertyHolder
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
        /// Of the getters, only getString takes optional object arguments, so it can be called with
        /// varying argument counts. getEntryKeyIndex takes a name and a key, and every other getter
        /// takes exactly one name string.
        /// </summary>
        string getString([Optional] object o1, [Optional] object o2, [Optional] object o3);
        string[] getStringArray(string name);
        string[,] getStringMatrix(string name);
        string getType();
        string getValueType(string name);
        bool hasProperty(string name);
        bool hasSelection();
        /// <summary>
        /// move takes a first index, a last index and a new position within one named property,
        /// while remove takes a single index. Both return a PropFeature instead of this interface,
        /// so a chain continues on that type.
        /// </summary>
        PropFeature move(string name, int firstIndex, int lastIndex, int newPosition);
        string[] properties();
        PropFeature remove(string name, int index);
        /// <summary>
        /// selection takes no argument and returns a LocalSelection, while get_selection takes a
        /// name and returns an AbstractSelection. The two reach selections through different return
        /// types.
        /// </summary>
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
