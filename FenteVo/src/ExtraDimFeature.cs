/*
 * Declares a dual COM interface for a feature whose settings sit in a generic property store
 * addressed by property name. Readers come in typed scalar, array and matrix forms, while the
 * writers set, setEntry and setIndex take untyped optional arguments, and move and remove take a
 * property name with integer indices. The interface also exposes a selection and the shared entity
 * metadata.
 */
using System;
using System.Runtime.InteropServices;

namespace FenteVo
{

[Guid("4daeef3d-c6a9-481e-9b33-f41cb1cc23c4"),
 InterfaceType(ComInterfaceType.InterfaceIsDual)]
public interface ExtraDimFeature
{
    LocalSelection selection();
    /// <summary>
    /// get_selection takes a name and returns LocalSelection, whereas the same member on
    /// ExportFeature returns AbstractSelection.
    /// </summary>
    LocalSelection get_selection(string name);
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
    /// As on ExportFeature, getString takes up to three untyped optional arguments instead of a
    /// typed name.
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
    /// setIndex takes up to four untyped optional arguments, one more than setEntry, and both
    /// return PropFeature, so calls can be chained.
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
    string ToString();
    int GetHashCode();
    bool Equals(object obj);
    PrimitiveModelEntity getContainer();
    string getDisplayString();
}

}
