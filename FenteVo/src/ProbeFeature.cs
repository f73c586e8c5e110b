/*
 * Declares a COM dual interface for a probe feature that can create nested probe features and
 * produce a result for a named solution. It reads and writes typed named properties: booleans,
 * integers, doubles, strings and keyed entries, singly or as arrays and matrices. Several editing
 * methods (move, remove, setEntry and setIndex) return PropFeature rather than ProbeFeature, so a
 * chain of calls continues on the PropFeature interface. Member order fixes the vtable layout that
 * early-bound COM clients use.
 */
using System;
using System.Runtime.InteropServices;

namespace FenteVo
{
    [InterfaceType(ComInterfaceType.InterfaceIsDual), Guid("3af878af-bccc-4bb1-b450-f004418d05a9")]
    public interface ProbeFeature
    {
        /// <summary>
        /// create takes two required strings, unlike the optional-object create of the physics
        /// interfaces, so both must be supplied.
        /// </summary>
        ProbeFeature create(string tag, string oper);

        ProbeFeatureList feature();

        ProbeFeature get_feature(string tag);

        FeatureInfoList featureInfo();

        FeatureInfo get_featureInfo(string tag);

        /// <summary>
        /// genResult returns void, so a failure reaches a COM client only as an exception turned
        /// into a failed HRESULT.
        /// </summary>
        void genResult(string solution);

        LocalSelection selection();

        LocalSelection get_selection(string name);

        string[] getAllowedPropertyValues(string name);

        bool getBoolean(string name);

        bool[] getBooleanArray(string name);

        bool[,] getBooleanMatrix(string name);

        double getDouble(string name);

        double[] getDoubleArray(string name);

        double[,] getDoubleMatrix(string name);

        /// <summary>
        /// getEntryKeys returns the keys of a named property as strings, and getEntryKeyIndex
        /// returns an int for a given name and key pair.
        /// </summary>
        int getEntryKeyIndex(string name, string key);

        string[] getEntryKeys(string name);

        int getInt(string name);

        int[] getIntArray(string name);

        int[,] getIntMatrix(string name);

        /// <summary>
        /// getString is the only getter here that takes optional objects instead of a string name.
        /// Its arguments arrive untyped and must be converted by the implementation.
        /// </summary>
        string getString([Optional] object o1, [Optional] object o2, [Optional] object o3);

        string[] getStringArray(string name);

        string[,] getStringMatrix(string name);

        string getType();

        string getValueType(string name);

        bool hasProperty(string name);

        bool hasSelection();

        /// <summary>
        /// move takes firstIndex, lastIndex and newPosition, so a span of entries can be moved in
        /// one call.
        /// </summary>
        PropFeature move(string name, int firstIndex, int lastIndex, int newPosition);

        string[] properties();

        PropFeature remove(string name, int index);
        
        /// <summary>
        /// set here takes only two optional objects, not four as in ParameterEntity, and returns
        /// void.
        /// </summary>
        void set([Optional] object o1, [Optional] object o2);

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
