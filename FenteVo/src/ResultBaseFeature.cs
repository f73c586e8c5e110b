/*
 * Declares a dual COM interface that carries only the typed property accessors, selection access
 * and the shared entity block. Unlike ResultFeature it has no create, run or render-data members.
 * Scalars, arrays and two-dimensional matrices are read by property name. Writes go through set,
 * setEntry and setIndex with optional object arguments.
 */
using System;
using System.Runtime.InteropServices;

namespace FenteVo {
    /// <summary>
    /// Clients bind by this GUID and by the member order below, so neither can change without
    /// affecting compiled callers.
    /// </summary>
    [Guid("d07e5c3e-ab5a-4a07-bcb8-8b191d9c765b")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]    public interface ResultBaseFeature {
            string[] getAllowedPropertyValues(string name);
            bool getBoolean(string name);
            bool[] getBooleanArray(string name);
            /// <summary>
            /// Two-dimensional rectangular result, marshalled as a two-dimensional SAFEARRAY.
            /// </summary>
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
            /// Up to three optional arguments of any type, unlike the single-name getters around
            /// it.
            /// </summary>
            string getString([Optional]object o1, [Optional]object o2, [Optional]object o3);
            string[] getStringArray(string name);
            string[,] getStringMatrix(string name);
            string getType();
            string getValueType(string name);
            bool hasProperty(string name);
            bool hasSelection();
            /// <summary>
            /// Takes a property name, an index range from firstIndex to lastIndex, and a target
            /// position, and returns PropFeature rather than this interface.
            /// </summary>
            PropFeature move(string name, int firstIndex, int lastIndex, int newPosition);
            string[] properties();
            PropFeature remove(string name, int index);
            LocalSelection selection();
            /// <summary>
            /// Returns AbstractSelection for a name, while selection returns LocalSelection.
            /// </summary>
            AbstractSelection get_selection(string name);
            /// <summary>
            /// set accepts one or two optional arguments of any type, so one member serves every
            /// value type that the typed getters read back.
            /// </summary>
            void set([Optional]object o1, [Optional]object o2);
            PropFeature setEntry([Optional]object o1, [Optional]object o2, [Optional]object o3);
            PropFeature setIndex([Optional]object o1, [Optional]object o2, [Optional]object o3, [Optional]object o4);
            ModelEntity active(bool flag);
            string get_author();
            ModelEntity author(string name);
            string get_comments();
            ModelEntity comments(string comment);
            string dateCreated();
            string dateModified();
            string docMarker([Optional]object o1);
            string help([Optional]object o1);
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
