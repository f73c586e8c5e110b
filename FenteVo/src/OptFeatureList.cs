/*
 * Declares a COM dual interface for a tag-keyed list of optimization entries. create returns
 * OptFeature, while copy, duplicate and get return the broader PropFeature. There is no move
 * method.
 */
namespace FenteVo
{
using System.Runtime.InteropServices;

[GuidAttribute("ebf50159-b718-40bf-8b1b-044dd5774c60")]
[InterfaceTypeAttribute(ComInterfaceType.InterfaceIsDual)]
public interface OptFeatureList
{
  /// <summary>
  /// create takes only a tag, so any field must be set afterwards through the returned OptFeature.
  /// </summary>
  OptFeature create(string tag);
  void clear();
  PropFeature copy([Optional]object o1, [Optional]object o2, [Optional]object o3);
  PropFeature copyTo(string newTag, string tag, string insertAfter);
  PropFeature duplicate(string newTag, string tag);
  PropFeature duplicateTo(string newTag, string tag, string insertAfter);
  /// <summary>
  /// get returns PropFeature, so comp, lbound and the other field calls need a query for OptFeature
  /// or the reference from create.
  /// </summary>
  PropFeature get(string tag);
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
