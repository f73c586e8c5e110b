/*
 * Declares the dual COM interface for a property feature that belongs to a selection. It covers
 * typed getters and setters for named properties, indexed and keyed edits, selection access, and
 * the model-entity metadata shared with other entities. Several members take [Optional] object
 * parameters, so a COM caller can pass different value types or leave out trailing arguments; the
 * implementing class checks their runtime types to pick an overload. Mutators return PropFeature
 * or ModelEntity so calls can be chained. Pairs such as get_tag and tag split reading one piece of
 * metadata from writing it.
 */
using System;
using System.Runtime.InteropServices;

namespace FenteVo {
  /// <summary>
  /// The fixed GUID and dual interface type let COM clients bind either through the vtable or late
  /// through IDispatch. Changing the GUID gives the interface a new identity for any client
  /// registered against the old one.
  /// </summary>
  [Guid("9176d68a-0e47-4f8e-bb8d-afc21be9483a")]
  [InterfaceType(ComInterfaceType.InterfaceIsDual)]
  public interface SelectionPropFeature {
    /* set */
    void set([Optional] object o1, [Optional] object o2);

    /* setEntry */
    PropFeature setEntry([Optional] object o1, [Optional] object o2, [Optional] object o3);

    /* setIndex */
    PropFeature setIndex([Optional] object o1, [Optional] object o2, [Optional] object o3, [Optional] object o4);

    /* getEntryKeyIndex */
    int getEntryKeyIndex(string name, string key);

    /* getEntryKeys */
    string[] getEntryKeys(string name);

    /* getIntArray */
    int[] getIntArray(string name);

    /// <summary>
    /// Returns a rectangular two-dimensional array; the implementation gets it by passing the
    /// wrapped object's result through ConvertUtils.ja2a.
    /// </summary>
    int[,] getIntMatrix(string name);

    /* getBoolean */
    bool getBoolean(string name);

    /* getBooleanArray */
    bool[] getBooleanArray(string name);

    /// <summary>
    /// Same path as getIntMatrix: the implementation runs the wrapped result through
    /// ConvertUtils.ja2a to produce a rectangular bool[,].
    /// </summary>
    bool[,] getBooleanMatrix(string name);

    /* getDouble */
    double getDouble(string name);

    /* getString */
    string getString([Optional] object o1, [Optional] object o2, [Optional] object o3);

    /* getDoubleArray */
    double[] getDoubleArray(string name);

    /* getDoubleMatrix */
    double[,] getDoubleMatrix(string name);

    /* getStringArray */
    string[] getStringArray(string name);

    /* getStringMatrix */
    string[,] getStringMatrix(string name);

    /* getInt */
    int getInt(string name);

    /* getValueType */
    string getValueType(string name);

    /* getType */
    string getType();

    /* properties */
    string[] properties();

    /* selection */
    LocalSelection selection();

    /* get_selection */
    AbstractSelection get_selection(string name);

    /* hasSelection */
    bool hasSelection();

    /* hasProperty */
    bool hasProperty(string name);

    /* remove */
    PropFeature remove(string name, int index);

    /* move */
    PropFeature move(string name, int firstIndex, int lastIndex, int newPosition);

    /* getAllowedPropertyValues */
    string[] getAllowedPropertyValues(string name);

    /* active */
    ModelEntity active(bool flag);

    /* isActive */
    bool isActive();

    /* get_tag */
    string get_tag();

    /* tag */
    ModelEntity tag(string tag);

    /* get_label */
    string get_label();

    /* label */
    ModelEntity label(string label);

    /* get_comments */
    string get_comments();

    /* comments */
    ModelEntity comments(string comment);

    /* get_author */
    string get_author();

    /* author */
    ModelEntity author(string name);

    /* dateCreated */
    string dateCreated();

    /* get_version */
    string get_version();

    /* version */
    ModelEntity version(string version);

    /* get_model */
    string get_model();

    /* model */
    ModelEntity model(string modelTag);

    /* scope */
    string scope();

    /* dateModified */
    string dateModified();

    /* lastModifiedBy */
    string lastModifiedBy();

    /* help */
    string help([Optional] object o1);

    /* resetAuthor */
    ModelEntity resetAuthor(string name);

    /* get_name */
    string get_name();

    /* name */
    ModelEntity name(string name);

    /// <summary>
    /// Declaring the object members here puts them on the COM interface, so COM callers can reach
    /// them; the implementation forwards each one to the wrapped object.
    /// </summary>
    string ToString();

    /// <summary>
    /// The implementation forwards this to the wrapped object, so it matches the wrapped object's
    /// hash.
    /// </summary>
    int GetHashCode();

    /// <summary>
    /// The implementation compares wrapped objects and is true only for another
    /// SelectionPropFeatureImpl.
    /// </summary>
    bool Equals(object obj);

    /* PrimitiveModelEntity getDisplayString */
    string getDisplayString();

    /* PrimitiveModelEntity getContainer */
    PrimitiveModelEntity getContainer();
  } // interface SelectionPropFeature
} // namespace FenteVo
