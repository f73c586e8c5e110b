/*
 * Declares a COM dual interface for one level's settings. discretization is keyed by physics and
 * mesh is keyed by geometry. A generic property layer lets callers discover names with properties,
 * hasProperty and getValueType. They then read values with typed getters for bool, double, int and
 * string as a scalar, array or matrix, and write them with set, setEntry or setIndex.
 */
namespace FenteVo
{
using System.Runtime.InteropServices;

[GuidAttribute("28fa5bc6-a888-47d4-9146-1a8cccbcdec3")]
[InterfaceTypeAttribute(ComInterfaceType.InterfaceIsDual)]
public interface MultigridLevel
{
  string get_discretization(string physics);
  /// <summary>
  /// discretization and mesh take a key plus the new value and return MultigridLevel, so several
  /// settings on one level can be chained in one expression.
  /// </summary>
  MultigridLevel discretization(string physics, string disc);
  string get_mesh(string geom);
  MultigridLevel mesh(string geom, string mesh);
  string[] getAllowedPropertyValues(string name);
  bool getBoolean(string name);
  bool[] getBooleanArray(string name);
  /// <summary>
  /// Matrix getters return rectangular arrays, so every row has the same length; use GetLength(0)
  /// for rows and GetLength(1) for columns.
  /// </summary>
  bool[,] getBooleanMatrix(string name);
  double getDouble(string name);
  double[] getDoubleArray(string name);
  double[,] getDoubleMatrix(string name);
  int getEntryKeyIndex(string name, string key);
  string[] getEntryKeys(string name);
  int getInt(string name);
  int[] getIntArray(string name);
  int[,] getIntMatrix(string name);
  string getString([Optional]object o1, [Optional]object o2, [Optional]object o3);
  string[] getStringArray(string name);
  string[,] getStringMatrix(string name);
  string getType();
  string getValueType(string name);
  bool hasProperty(string name);
  bool hasSelection();
  /// <summary>
  /// move takes a property name, a first and last index and a target position. Like remove,
  /// setEntry and setIndex, it returns PropFeature rather than MultigridLevel, which ends a chain
  /// of MultigridLevel calls.
  /// </summary>
  PropFeature move(string name, int firstIndex, int lastIndex, int newPosition);
  string[] properties();
  PropFeature remove(string name, int index);
  /// <summary>
  /// selection() takes no argument and returns LocalSelection, while get_selection(name) returns
  /// the wider AbstractSelection type.
  /// </summary>
  LocalSelection selection();
  AbstractSelection get_selection(string name);
  void set([Optional]object o1, [Optional]object o2);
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
