namespace FenteVo
{
using System.Runtime.InteropServices;

/// <summary>
/// Dual COM interface grouping an optimization sequence's lists; GUID and member order are fixed.
/// </summary>
[GuidAttribute("84f8425e-de16-4ad0-972d-24b0c934c53d")]
[InterfaceTypeAttribute(ComInterfaceType.InterfaceIsDual)]
public interface OptSequence
{
  /// <summary>
  /// Each list accessor has a get_ partner taking a tag, which returns one member instead of the
  /// whole list.
  /// </summary>
  VelteLix.OptFeatureList bound();
  VelteLix.OptFeature get_bound(string tag);
  /// <summary>
  /// constr uses the general ConstrList, while gconstr uses the OptFeature list.
  /// </summary>
  VelteLix.ConstrList constr();
  VelteLix.Constr get_constr(string tag);
  VelteLix.OptFeatureList gconstr();
  VelteLix.OptFeature get_gconstr(string tag);
  VelteLix.OptFeatureList objective();
  VelteLix.OptFeature get_objective(string tag);
  VelteLix.OptFeatureList scale();
  VelteLix.OptFeature get_scale(string tag);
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
