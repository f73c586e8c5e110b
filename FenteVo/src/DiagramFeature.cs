/*
 * Declares a dual COM interface for a child feature that holds typed properties and selections.
 * Unlike Diagram, it declares no create, feature or view members, so it has no children of its own
 * in this interface. The getters read named properties as scalars, arrays or rectangular matrices,
 * the setters take optional VARIANT arguments, and the remaining members cover entity metadata.
 */
namespace FenteVo
{
    using System;
    using System.Runtime.InteropServices;

    [Guid("471d2623-acae-4957-8a7e-4b610aae09fe"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface DiagramFeature
    {
        /// <summary>
        /// getAllowedPropertyValues returns a string array for a property name.
        /// </summary>
        string[] getAllowedPropertyValues(string name);
        bool getBoolean(string name);
        bool[] getBooleanArray(string name);
        bool[,] getBooleanMatrix(string name);
        double getDouble(string name);
        double[] getDoubleArray(string name);
        double[,] getDoubleMatrix(string name);
        /// <summary>
        /// getEntryKeyIndex takes a property name and a key and returns an int index; getEntryKeys
        /// returns the keys for that name as strings.
        /// </summary>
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
        /// <summary>
        /// hasSelection takes no arguments, which lets a caller test for a selection before calling
        /// selection() or get_selection.
        /// </summary>
        bool hasSelection();
        PropFeature move(string name, int firstIndex, int lastIndex, int newPosition);
        string[] properties();
        PropFeature remove(string name, int index);
        LocalSelection selection();
        AbstractSelection get_selection(string name);
        void set([Optional] object o1, [Optional] object o2);
        /// <summary>
        /// setEntry and setIndex return PropFeature, so a caller receives an object back from each
        /// property write.
        /// </summary>
        PropFeature setEntry([Optional] object o1, [Optional] object o2, [Optional] object o3);
        PropFeature setIndex([Optional] object o1, [Optional] object o2, [Optional] object o3, [Optional] object o4);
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
        /// ToString, GetHashCode and Equals are declared explicitly so that COM clients see them;
        /// inheriting them from object would not expose them.
        /// </summary>
        string ToString();
        int GetHashCode();
        bool Equals(object obj);
        PrimitiveModelEntity getContainer();
        string getDisplayString();
    }
}
