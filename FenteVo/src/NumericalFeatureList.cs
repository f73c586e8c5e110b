/*
 * Declares a COM dual interface for a tag-keyed list of numerical features. create takes a tag and
 * an oper string and returns NumericalFeature, while copy, duplicate and get return PropFeature.
 * run sits on the list itself, and move is appended after the entity members.
 */
namespace FenteVo
{
using System.Runtime.InteropServices;

[GuidAttribute("7b7fbf4f-2309-4ebe-9c2e-8701491002e9")]
[InterfaceTypeAttribute(ComInterfaceType.InterfaceIsDual)]
public interface NumericalFeatureList
{
  /// <summary>
  /// create takes two required strings, so unlike the other lists here, a feature cannot be created
  /// from a tag alone.
  /// </summary>
  NumericalFeature create(string tag, string oper);
  /// <summary>
  /// run takes no tag, unlike get or remove, so it does not pick out one entry by name.
  /// </summary>
  void run();
  void clear();
  PropFeature copy([Optional]object o1, [Optional]object o2, [Optional]object o3);
  PropFeature copyTo(string newTag, string tag, string insertAfter);
  PropFeature duplicate(string newTag, string tag);
  PropFeature duplicateTo(string newTag, string tag, string insertAfter);
  /// <summary>
  /// get returns PropFeature, so to reach the result calls a caller must query for NumericalFeature
  /// or keep create's return value.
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
  void move(string tag, int newPosition);
}

}
