/*
 * Declares a COM dual interface that groups an optimization setup into named sublists. bound,
 * gconstr, objective and scale each return an OptFeatureList, while constr returns a ConstrList.
 * Each get_ method with a tag returns one entry from the matching sublist.
 */
namespace FenteVo
{
using System.Runtime.InteropServices;

[GuidAttribute("84f8425e-de16-4ad0-972d-24b0c934c53d")]
[InterfaceTypeAttribute(ComInterfaceType.InterfaceIsDual)]
public interface OptSequence
{
  /// <summary>
  /// The no-argument form returns the whole sublist, and the get_ form fetches one entry by tag.
  /// </summary>
  OptFeatureList bound();
  OptFeature get_bound(string tag);
  ConstrList constr();
  /// <summary>
  /// get_constr returns Constr, not OptFeature, so constraint entries have a different type from
  /// bounds and objectives.
  /// </summary>
  Constr get_constr(string tag);
  OptFeatureList gconstr();
  OptFeature get_gconstr(string tag);
  OptFeatureList objective();
  OptFeature get_objective(string tag);
  OptFeatureList scale();
  OptFeature get_scale(string tag);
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
