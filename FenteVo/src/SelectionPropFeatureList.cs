/*
 * Declares the dual COM interface for a list of property features. It covers creating, duplicating
 * and copying entries, lookup by tag, index and size queries, removal and clearing, and the same
 * model-entity metadata members as the single-feature interface. Members that produce an item
 * return the PropFeature interface and metadata setters return ModelEntity, so chained calls
 * continue on those interfaces. copy takes [Optional] object parameters so a COM caller can give
 * it two or three strings.
 */
using System;
using System.Runtime.InteropServices;

namespace FenteVo {
  /// <summary>
  /// The GUID fixes the interface's COM identity, and the dual type allows both vtable and
  /// IDispatch binding.
  /// </summary>
  [Guid("a2068a71-f180-46ee-bd12-e9762fb27cec")]
  [InterfaceType(ComInterfaceType.InterfaceIsDual)]
  public interface SelectionPropFeatureList {
    /* create */
    PropFeature create(string tag, string oper);

    /* duplicate */
    PropFeature duplicate(string newTag, string tag);

    /* duplicateTo */
    PropFeature duplicateTo(string newTag, string tag, string insertAfter);

    /* tags */
    string[] tags();

    /* size */
    int size();

    /* remove */
    void remove(string tag);

    /* uniquetag */
    string uniquetag(string tag);

    /* index */
    int index(string tag);

    /* get */
    PropFeature get(string tag);

    /* clear */
    void clear();

    /* copy */
    PropFeature copy([Optional] object o1, [Optional] object o2, [Optional] object o3);

    /* copyTo */
    PropFeature copyTo(string newTag, string tag, string insertAfter);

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
    /// Declaring the object members here puts them on the COM interface; the implementation defers
    /// each one to the wrapped list.
    /// </summary>
    string ToString();

    int GetHashCode();

    bool Equals(object obj);

    /* PrimitiveModelEntity getDisplayString */
    string getDisplayString();

    /* PrimitiveModelEntity getContainer */
    PrimitiveModelEntity getContainer();
  } // interface SelectionPropFeatureList
} // namespace FenteVo
