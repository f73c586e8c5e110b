/*
 * Declares a COM-visible dual interface for a list of ModelNode entries looked up by string tag.
 * It also carries the entity members that every model object here exposes: author, comments,
 * label, name, tag, version and the creation and modification times. create, copy, duplicate and
 * get return ModelNode, and size, index and tags report on the list. Setters such as label or
 * author return ModelEntity instead of void.
 */
namespace FenteVo
{
using System.Runtime.InteropServices;

/// <summary>
/// COM clients bind to this GUID, and a dual interface takes its vtable slots from declaration
/// order, so keep the GUID as it is and add new members only at the end.
/// </summary>
[GuidAttribute("328db877-160a-4509-8e48-9c1413065f54")]
[InterfaceTypeAttribute(ComInterfaceType.InterfaceIsDual)]
public interface ModelNodeList
{
  ModelNode create([Optional]object o1, [Optional]object o2);
  ModelNode createExtraDim(string arg0);
  void clear();
  ModelNode copy([Optional]object o1, [Optional]object o2, [Optional]object o3);
  ModelNode copyTo(string newTag, string tag, string insertAfter);
  ModelNode duplicate(string newTag, string tag);
  ModelNode duplicateTo(string newTag, string tag, string insertAfter);
  ModelNode get(string tag);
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
