/*
 * Declares the COM dual interface for a single view feature, the type returned by axis, camera and
 * get_light on View and ViewBase. It offers only generic access: typed getters that read a named
 * property as a scalar, an array or a matrix, the setters set, setEntry and setIndex, selection
 * access, and the shared entity metadata. The order of the members, not of the attributes, fixes
 * the vtable.
 */
namespace FenteVo
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Security;

    [ComImport, Guid("4ba42cd1-55b9-473b-8628-cc429b65f6d8"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface ViewFeature
    {
        /// <summary>
        /// The caller picks the returned shape by choosing a method, and getValueType(name) returns
        /// a string that can be read before choosing which getter to call.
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

        string getString([Optional] object o1, [Optional] object o2, [Optional] object o3);

        string[] getStringArray(string name);

        string[,] getStringMatrix(string name);

        string getType();

        string getValueType(string name);

        bool hasProperty(string name);

        bool hasSelection();

        FenteVo.PropFeature move(string name, int firstIndex, int lastIndex, int newPosition);

        string[] properties();

        FenteVo.PropFeature remove(string name, int index);

        /// <summary>
        /// selection() returns a LocalSelection, while get_selection(name) returns an
        /// AbstractSelection for a given name.
        /// </summary>
        FenteVo.LocalSelection selection();

        FenteVo.AbstractSelection get_selection(string name);

        void set([Optional] object o1, [Optional] object o2);

        FenteVo.PropFeature setEntry([Optional] object o1, [Optional] object o2, [Optional] object o3);

        FenteVo.PropFeature setIndex([Optional] object o1, [Optional] object o2, [Optional] object o3, [Optional] object o4);

        FenteVo.ModelEntity active(bool flag);

        string get_author();

        FenteVo.ModelEntity author(string name);

        string get_comments();

        FenteVo.ModelEntity comments(string comment);

        string dateCreated();

        string dateModified();

        string docMarker([Optional] object o1);

        string help([Optional] object o1);

        string icon();

        bool isActive();

        string get_label();

        FenteVo.ModelEntity label(string label);

        string lastModifiedBy();

        string get_model();

        FenteVo.ModelEntity model(string modelTag);

        string get_name();

        FenteVo.ModelEntity name(string arg0);

        FenteVo.ModelEntity resetAuthor(string name);

        string scope();

        string get_tag();

        FenteVo.ModelEntity tag(string tag);

        long timeCreated();

        long timeModified();

        string get_version();

        FenteVo.ModelEntity version(string version);

        string ToString();

        int GetHashCode();

        bool Equals(object obj);

        FenteVo.PrimitiveModelEntity getContainer();

        string getDisplayString();
    }
}
