/*
 * Declares a dual COM interface for an export feature that groups three kinds of members: running
 * and showing the export along with its child feature list, a generic property store read through
 * typed getters by property name, and the shared entity metadata. The typed getters come in
 * scalar, array and two-dimensional matrix forms for each element type. getValueType and
 * hasProperty take the same property name as the getters.
 */
using System;
using System.Runtime.InteropServices;

namespace FenteVo
{

[Guid("69434459-9b52-41e5-ba4b-21eb6d9b760b"),
 InterfaceType(ComInterfaceType.InterfaceIsDual)]
public interface ExportFeature
{

    /// <summary>
    /// create returns the same interface type, so its result can be driven with the same members.
    /// </summary>
    ExportFeature create(string tag, string oper);
    ExportFeatureList feature();
    ExportFeature get_feature(string tag);
    void run();
    void showFrame();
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
    /// Unlike the other getters, getString takes up to three untyped optional arguments instead of
    /// one typed name, so callers may pass fewer.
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
    LocalSelection selection();
    AbstractSelection get_selection(string name);
    /// <summary>
    /// set takes two untyped optional arguments, which lets one member accept any value that COM
    /// can marshal as an object.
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
