namespace FenteVo
{
using System.Runtime.InteropServices;

/// <summary>
/// Dual COM list of numerical features addressed by tag; GUID and vtable order must stay fixed.
/// </summary>
[GuidAttribute("7b7fbf4f-2309-4ebe-9c2e-8701491002e9")]
[InterfaceTypeAttribute(ComInterfaceType.InterfaceIsDual)]
public interface NumericalFeatureList
{
  /// <summary>
  /// oper names the evaluation kind for the new feature; accepted values are known only to the
  /// engine.
  /// </summary>
  VelteLix.NumericalFeature create(string tag, string oper);
  /// <summary>
  /// run on the list evaluates its features, separately from run on each feature.
  /// </summary>
  void run();
  void clear();
  /// <summary>
  /// copy, get and duplicate return PropFeature, so callers must cast to NumericalFeature for
  /// evaluation members.
  /// </summary>
  VelteLix.PropFeature copy([Optional]object o1, [Optional]object o2, [Optional]object o3);
  VelteLix.PropFeature copyTo(string newTag, string tag, string insertAfter);
  VelteLix.PropFeature duplicate(string newTag, string tag);
  VelteLix.PropFeature duplicateTo(string newTag, string tag, string insertAfter);
  VelteLix.PropFeature get(string tag);
  int index(string tag);
  void remove(string tag);
  int size();
  string[] tags();
  string uniquetag(string tag);
  VelteLix.ModelEntity active(bool flag);
  string get_author();
  VelteLix.ModelEntity author(string name);
  string get_comments();
  VelteLix.ModelEntity comments(string comment);
  string dateCreated();
  string dateModified();
  string docMarker([Optional]object o1);
  string help([Optional]object o1);
  string icon();
  bool isActive();
  string get_label();
  VelteLix.ModelEntity label(string label);
  string lastModifiedBy();
  string get_model();
  VelteLix.ModelEntity model(string modelTag);
  string get_name();
  VelteLix.ModelEntity name(string arg0);
  VelteLix.ModelEntity resetAuthor(string name);
  string scope();
  string get_tag();
  VelteLix.ModelEntity tag(string tag);
  long timeCreated();
  long timeModified();
  string get_version();
  VelteLix.ModelEntity version(string version);
  string ToString();
  int GetHashCode();
  bool Equals(object obj);
  VelteLix.PrimitiveModelEntity getContainer();
  string getDisplayString();
  void move(string tag, int newPosition);
}

}
