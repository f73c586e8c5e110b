/*
 * Declares a COM dual interface for a feature with typed named properties, read as booleans,
 * integers, doubles or strings, singly or as arrays and matrices. Properties can be edited by
 * whole value, by index, by keyed entry, or by moving and removing entries. move, remove, setEntry
 * and setIndex return PropFeature, so a caller can chain edits, while set returns void. Selection
 * is exposed twice: selection returns a LocalSelection, and get_selection, keyed by name, returns
 * an AbstractSelection.
 */
using System;
using System.Runtime.InteropServices;

namespace FenteVo
{
    [InterfaceType(ComInterfaceType.InterfaceIsDual), Guid("77a67468-ceb6-4b02-a306-18f223775646")]
    public interface PropFeature
    {
        string[] getAllowedPropertyValues(string name);

        bool getBoolean(string name);

        bool[] getBooleanArray(string name);

        /// <summary>
        /// bool[,] and int[,] marshal as two-dimensional SAFEARRAYs, so COM clients index them with
        /// two subscripts.
        /// </summary>
        bool[,] getBooleanMatrix(string name);

        double getDouble(string name);

        double[] getDoubleArray(string name);

        double[,] getDoubleMatrix(string name);

        /// <summary>
        /// getEntryKeyIndex takes both the property name and a key and returns an int position.
        /// </summary>
        int getEntryKeyIndex(string name, string key);

        string[] getEntryKeys(string name);

        int getInt(string name);

        int[] getIntArray(string name);

        int[,] getIntMatrix(string name);

        /// <summary>
        /// getString takes up to three optional objects rather than a string name, so COM clients
        /// may pass fewer arguments and the implementation must handle the missing ones.
        /// </summary>
        string getString([Optional] object o1, [Optional] object o2, [Optional] object o3);

        string[] getStringArray(string name);

        string[,] getStringMatrix(string name);

        string getType();

        string getValueType(string name);

        bool hasProperty(string name);

        bool hasSelection();

        /// <summary>
        /// move shifts the span from firstIndex to lastIndex to newPosition in one call, and remove
        /// below takes a single index.
        /// </summary>
        PropFeature move(string name, int firstIndex, int lastIndex, int newPosition);

        string[] properties();
        
        PropFeature remove(string name, int index);

        LocalSelection selection();

        AbstractSelection get_selection(string name);

        void set([Optional] object o1, [Optional] object o2);

        /// <summary>
        /// setEntry takes three optional objects and returns PropFeature, so it can be chained with
        /// setIndex or move.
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

        string ToString();

        int GetHashCode();

        bool Equals(object obj);

        PrimitiveModelEntity getContainer();

        string getDisplayString();
    }
}
