/*
 * Declares a COM dual interface for one optimization entry. It has five getter and setter pairs
 * for comp, constr, lbound, scale and ubound, each read and written as a string expression. The
 * same generic property layer as other features lets callers list, read and write named
 * properties. The entity members follow.
 */
namespace FenteVo
{
using System.Runtime.InteropServices;

[GuidAttribute("a0b3a173-6283-4f00-9c83-36f3c2b4525d")]
[InterfaceTypeAttribute(ComInterfaceType.InterfaceIsDual)]
public interface OptFeature
{
  string get_comp();
  /// <summary>
  /// The five field setters return void, unlike the chaining setters on Ode or Pair, so each must
  /// be a separate statement.
  /// </summary>
  void comp(string compName);
  string get_constr();
  void constr(string constrExpr);
  /// <summary>
  /// Bounds and scale travel as strings, so get_lbound and get_ubound never return a number and the
  /// caller must evaluate or parse them.
  /// </summary>
  string get_lbound();
  void lbound(string boundExpr);
  string get_scale();
  void scale(string scaleExpr);
  string get_ubound();
  void ubound(string boundExpr);
  string[] getAllowedPropertyValues(string name);
  bool getBoolean(string name);
  bool[] getBooleanArray(string name);
  bool[,] getBooleanMatrix(string name);
  double getDouble(string name);
  double[] getDoubleArray(string name);
  double[,] getDoubleMatrix(string name);
  int getEntryKeyIndex(string name, string key);
  string[] getEntryKeys(string name);
  int getInt(string name);
  int[] getIntArray(string name);
  int[,] getIntMatrix(string name);
  /// <summary>
  /// getString takes up to three optional objects while the other getters take a single name, so it
  /// covers more than one lookup form.
  /// </summary>
  string getString([Optional]object o1, [Optional]object o2, [Optional]object o3);
  string[] getStringArray(string name);
  string[,] getStringMatrix(string name);
  string getType();
  string getValueType(string name);
  bool hasProperty(string name);
  bool hasSelection();
  PropFeature move(string name, int firstIndex, int lastIndex, int newPosition);
  string[] properties();
  PropFeature remove(string name, int index);
  LocalSelection selection();
  AbstractSelection get_selection(string name);
  void set([Optional]object o1, [Optional]object o2);
  /// <summary>
  /// setEntry and setIndex return PropFeature, so a chain after them loses the OptFeature members.
  /// </summary>
  PropFeature setEntry([Optional]object o1, [Optional]object o2, [Optional]object o3);
  PropFeature setIndex([Optional]object o1, [Optional]object o2, [Optional]object o3, [Optional]object o4);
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
