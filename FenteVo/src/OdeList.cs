/*
 * Declares a COM dual interface for a tag-keyed list of Ode objects. create takes one tag, and
 * every copy, duplicate and get call returns Ode, so results need no cast. Unlike several other
 * lists here, it declares no move method.
 */
namespace FenteVo
{
using System.Runtime.InteropServices;

[GuidAttribute("82dc28a0-29fe-473e-9d09-e3e89e380125")]
[InterfaceTypeAttribute(ComInterfaceType.InterfaceIsDual)]
public interface OdeList
{
  Ode create(string tag);
  void clear();
  Ode copy([Optional]object o1, [Optional]object o2, [Optional]object o3);
  /// <summary>
  /// copyTo and duplicateTo take the new tag, the source tag and insertAfter, the tag after which
  /// the new entry is placed.
  /// </summary>
  Ode copyTo(string newTag, string tag, string insertAfter);
  Ode duplicate(string newTag, string tag);
  Ode duplicateTo(string newTag, string tag, string insertAfter);
  Ode get(string tag);
  int index(string tag);
  void remove(string tag);
  int size();
  string[] tags();
  /// <summary>
  /// uniquetag takes a proposed tag and returns a string, so a caller can ask for a tag before
  /// calling create.
  /// </summary>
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
