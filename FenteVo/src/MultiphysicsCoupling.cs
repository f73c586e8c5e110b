/*
 * Declares a COM dual interface for a coupling feature. Its named properties are read through a
 * smaller set of typed getters than the other features here: there is no int getter, and
 * getDblStringArray is added. featureInfo exposes a FeatureInfoList, and param and hasParam list
 * and test parameter names. set and setIndex write values, and the usual entity members follow.
 */
namespace FenteVo
{
using System.Runtime.InteropServices;

[GuidAttribute("d9d13c4b-e051-4526-a145-94f4c57db13e")]
[InterfaceTypeAttribute(ComInterfaceType.InterfaceIsDual)]
public interface MultiphysicsCoupling
{
  FeatureInfoList featureInfo();
  FeatureInfo get_featureInfo(string tag);
  string[] getAllowedPropertyValues(string name);
  bool getBoolean(string name);
  /// <summary>
  /// getDblStringArray returns a rectangular string matrix, just as getStringMatrix does, so both
  /// give one row length for all rows.
  /// </summary>
  string[,] getDblStringArray(string name);
  double[] getDoubleArray(string name);
  double[,] getDoubleMatrix(string name);
  string getString(string name);
  string[] getStringArray(string name);
  string[,] getStringMatrix(string name);
  string getValueType(string name);
  bool hasProperty(string name);
  string[] properties();
  /// <summary>
  /// selection here takes one optional argument, unlike the parameterless selection on
  /// MultigridLevel, so a caller may pass a value or leave it out.
  /// </summary>
  LocalSelection selection([Optional]object o1);
  void set([Optional]object o1, [Optional]object o2, [Optional]object o3, [Optional]object o4);
  /// <summary>
  /// setIndex returns ParameterEntity, not MultiphysicsCoupling, so chaining after it continues on
  /// that type.
  /// </summary>
  ParameterEntity setIndex([Optional]object o1, [Optional]object o2, [Optional]object o3, [Optional]object o4);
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
  bool hasParam(string pname);
  string[] param();
}

}
