/*
 * Declares a COM dual interface for a feature that is run and then queried for numeric results.
 * run and the result calls appendResult and setResult act on the feature. Geometry comes back as a
 * coordinate matrix from getCoordinates and as element connectivity from getElements and
 * getVertexElements. Values come back per expression index through getData and getImagData, or
 * through getReal and getImag, with isComplex and getNData describing them. The generic property
 * accessors and entity members follow.
 */
namespace FenteVo
{
using System.Runtime.InteropServices;

[GuidAttribute("55ad2683-c74e-4c98-b3f5-92b55720bd5f")]
[InterfaceTypeAttribute(ComInterfaceType.InterfaceIsDual)]
public interface NumericalFeature
{
  void appendResult();
  NumericalFeatureList feature();
  double[,] getCoordinates();
  /// <summary>
  /// getData and getImagData take an integer position rather than a name, so the same index selects
  /// matching real and imaginary matrices.
  /// </summary>
  double[,] getData(int expressionIndex);
  int[,] getElements();
  /// <summary>
  /// getImag accepts up to three optional arguments while getReal accepts two, so the two are not
  /// exact mirrors.
  /// </summary>
  double[,] getImag([Optional]object o1, [Optional]object o2, [Optional]object o3);
  double[,] getImagData(int expressionIndex);
  int getNData([Optional]object o1);
  double[,] getReal([Optional]object o1, [Optional]object o2);
  /// <summary>
  /// getVertexElements returns a flat int array, whereas getElements returns a rectangular int
  /// matrix.
  /// </summary>
  int[] getVertexElements();
  bool isComplex([Optional]object o1);
  void run();
  /// <summary>
  /// The matrix is passed by ref, so COM marshals it in and out and the caller's variable may hold
  /// a different array afterwards.
  /// </summary>
  void setInterpolationCoordinates(ref double[,] value);
  void setResult();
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
