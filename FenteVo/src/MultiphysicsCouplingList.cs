/*
 * Declares a COM dual interface for a tag-keyed list of couplings. Every accessor, including
 * create, copy, duplicate and get, returns MultiphysicsCoupling directly, so no cast is needed.
 * create accepts up to four optional arguments. move is declared last, after the shared entity
 * members.
 */
namespace FenteVo
{
using System.Runtime.InteropServices;

[GuidAttribute("c94c8039-aafa-4060-9c6e-1cd8ee72051e")]
[InterfaceTypeAttribute(ComInterfaceType.InterfaceIsDual)]
public interface MultiphysicsCouplingList
{
  /// <summary>
  /// All four arguments of create are optional objects, so a COM caller can supply as many as it
  /// needs. Missing values must be handled by the implementation.
  /// </summary>
  MultiphysicsCoupling create([Optional]object o1, [Optional]object o2, [Optional]object o3, [Optional]object o4);
  void clear();
  MultiphysicsCoupling copy([Optional]object o1, [Optional]object o2, [Optional]object o3);
  /// <summary>
  /// copyTo and duplicateTo take insertAfter in addition to the source and new tags, so the copy's
  /// position in the list is chosen by an existing tag.
  /// </summary>
  MultiphysicsCoupling copyTo(string newTag, string tag, string insertAfter);
  MultiphysicsCoupling duplicate(string newTag, string tag);
  MultiphysicsCoupling duplicateTo(string newTag, string tag, string insertAfter);
  MultiphysicsCoupling get(string tag);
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
  /// move is declared last; inserting members before it would shift its vtable slot for compiled
  /// clients.
  /// </summary>
  void move(string tag, int newPosition);
}

}
