/*
 * Declares a COM dual interface for a tag-keyed list of Pair objects. create takes up to four
 * optional arguments, and copy, duplicate and get all return Pair directly. move is declared last,
 * after the shared entity members.
 */
namespace FenteVo
{
using System.Runtime.InteropServices;

[GuidAttribute("85c927af-3421-487b-b255-b47e3b1c0002")]
[InterfaceTypeAttribute(ComInterfaceType.InterfaceIsDual)]
public interface PairList
{
  /// <summary>
  /// Any of the four create arguments may be omitted by a COM caller, so the implementation must
  /// accept missing values.
  /// </summary>
  Pair create([Optional]object o1, [Optional]object o2, [Optional]object o3, [Optional]object o4);
  void clear();
  Pair copy([Optional]object o1, [Optional]object o2, [Optional]object o3);
  /// <summary>
  /// insertAfter names the existing tag after which the copy is placed.
  /// </summary>
  Pair copyTo(string newTag, string tag, string insertAfter);
  Pair duplicate(string newTag, string tag);
  Pair duplicateTo(string newTag, string tag, string insertAfter);
  Pair get(string tag);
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
  /// move is declared last, so placing new members before it would change its vtable slot for
  /// compiled clients.
  /// </summary>
  void move(string tag, int newPosition);
}

}
