/*
 * Declares a COM dual interface for a tag-keyed list of multigrid levels. create builds a
 * MultigridLevel from a tag, while copy, copyTo, duplicate, duplicateTo and get return the broader
 * PropFeature. The shared entity members and a trailing move method complete the interface.
 */
namespace FenteVo
{
using System.Runtime.InteropServices;

[GuidAttribute("33bfb2de-6435-4faf-bbf8-67a1492565e0")]
[InterfaceTypeAttribute(ComInterfaceType.InterfaceIsDual)]
public interface MultigridLevelList
{
  MultigridLevel create(string tag);
  void clear();
  PropFeature copy([Optional]object o1, [Optional]object o2, [Optional]object o3);
  PropFeature copyTo(string newTag, string tag, string insertAfter);
  PropFeature duplicate(string newTag, string tag);
  PropFeature duplicateTo(string newTag, string tag, string insertAfter);
  /// <summary>
  /// get returns PropFeature, so a caller that needs discretization or mesh must query the result
  /// for MultigridLevel or keep the reference that create returned.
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
  /// <summary>
  /// move comes after getDisplayString, the last shared entity member. Because declaration order
  /// sets the vtable slots, moving it earlier would shift every later slot for compiled COM
  /// clients.
  /// </summary>
  void move(string tag, int newPosition);
}

}
