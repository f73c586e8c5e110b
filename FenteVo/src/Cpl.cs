/*
 * Declares a dual COM interface for a node that is both a container and a property holder. create
 * returns another Cpl, and feature returns a CplList, so Cpl nodes can nest through that list
 * type. The typed getters read a named property as a scalar, a one-dimensional array or a
 * rectangular two-dimensional array. set, setEntry and setIndex take optional VARIANT arguments,
 * and the other members cover entity metadata and selections.
 */
namespace FenteVo
{
    using System;
    using System.Runtime.InteropServices;

    [Guid("9cf5c5fc-bbf9-47b1-b63f-20115eb89d96"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface Cpl
    {
        /// <summary>
        /// create hands back the same interface type that declares it, so a tree of Cpl nodes is
        /// built one level at a time.
        /// </summary>
        Cpl create(string tag, string oper);
        CplList feature();
        Cpl get_feature(string tag);
        LocalSelection selection();
        /// <summary>
        /// get_selection takes a name, while selection() takes none; both return LocalSelection.
        /// </summary>
        LocalSelection get_selection(string name);
        string type();
        string[] getAllowedPropertyValues(string name);
        bool getBoolean(string name);
        bool[] getBooleanArray(string name);
        /// <summary>
        /// Matrix getters return rectangular arrays (bool[,]), not jagged arrays, so the marshaller
        /// copies one SAFEARRAY with two dimensions.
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
        /// getString has three optional object slots instead of a single name, so COM callers can
        /// pass a varying number of arguments through one member.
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
        /// <summary>
        /// setIndex accepts up to four optional VARIANTs, and any slot the caller leaves out
        /// arrives as Missing.
        /// </summary>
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
        /// ToString, GetHashCode and Equals are declared here so that they appear on the COM
        /// interface; methods inherited from object alone are not exposed to COM clients.
        /// </summary>
        string ToString();
        int GetHashCode();
        bool Equals(object obj);
        PrimitiveModelEntity getContainer();
        string getDisplayString();
    }
}
