/*
 * Declares a dual COM interface for an ordered list of FeatureInfo entities addressed by tag, with
 * members to create, copy, duplicate, remove and enumerate them, plus the shared entity metadata.
 * Unlike several other lists here, it declares no move member.
 */
using System;
using System.Runtime.InteropServices;

namespace FenteVo
{

[Guid("1dac730f-064d-43ff-a6f8-34b69994ad0e"),
 InterfaceType(ComInterfaceType.InterfaceIsDual)]
public interface FeatureInfoList
{
  /// <summary>
  /// create takes only a tag, so no type string is supplied when adding an entry.
  /// </summary>
  FeatureInfo create(string tag);
  void clear();
  /// <summary>
  /// copy takes up to three untyped optional arguments, while copyTo, duplicate and duplicateTo
  /// take typed strings.
  /// </summary>
  FeatureInfo copy([Optional] object o1, [Optional] object o2, [Optional] object o3);
  FeatureInfo copyTo(string newTag, string tag, string insertAfter);
  FeatureInfo duplicate(string newTag, string tag);
  FeatureInfo duplicateTo(string newTag, string tag, string insertAfter);
  FeatureInfo get(string tag);
  int index(string tag);
  void remove(string tag);
  int size();
  string[] tags();
  string uniquetag(string tag);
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
