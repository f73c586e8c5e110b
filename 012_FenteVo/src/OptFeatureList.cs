namespace FenteVo
{
using System.Runtime.InteropServices;

/// <summary>
/// Dual COM list of optimization features addressed by tag; GUID and member order fix its layout.
/// </summary>
[GuidAttribute("ebf50159-b718-40bf-8b1b-044dd5774c60")]
[InterfaceTypeAttribute(ComInterfaceType.InterfaceIsDual)]
public interface OptFeatureList
{
  /// <summary>
  /// create returns OptFeature, but copy, get and duplicate return PropFeature and must be cast.
  /// </summary>
  VelteLix.OptFeature create(string tag);
  void clear();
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
}

}
