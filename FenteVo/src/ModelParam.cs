/*
 * Declares a COM dual interface for a store of named variables. set writes variables, get and
 * get_descr read a variable's text and description back by name, and varnames lists the names.
 * evaluate, evaluateComplex and evaluateUnit compute results from the stored variables. Editing
 * calls such as descr, remove, rename and clear return ExpressionBase, while the shared entity
 * setters return ModelEntity.
 */
namespace FenteVo
{
using System.Runtime.InteropServices;

[GuidAttribute("f26a7a0c-e94a-41f7-bcdd-c9283b2a1346")]
[InterfaceTypeAttribute(ComInterfaceType.InterfaceIsDual)]
public interface ModelParam
{
  double evaluate([Optional]object o1, [Optional]object o2);
  /// <summary>
  /// evaluateComplex returns a double array where evaluate returns a single double, so a caller
  /// must read several numbers for one result.
  /// </summary>
  double[] evaluateComplex([Optional]object o1, [Optional]object o2);
  string evaluateUnit(string name);
  /// <summary>
  /// loadFile takes four optional arguments and saveFile takes six, so a COM caller can leave out
  /// trailing ones and one method covers several call shapes.
  /// </summary>
  void loadFile([Optional]object o1, [Optional]object o2, [Optional]object o3, [Optional]object o4);
  void saveFile([Optional]object o1, [Optional]object o2, [Optional]object o3, [Optional]object o4, [Optional]object o5, [Optional]object o6);
  ExpressionBase clear();
  string get_descr(string var);
  ExpressionBase descr(string var, string descr);
  string get(string var);
  ExpressionBase remove(string var);
  ExpressionBase rename(string oldName, string newName);
  /// <summary>
  /// set returns void, unlike descr, rename or remove, so it cannot start a chain of calls.
  /// </summary>
  void set([Optional]object o1, [Optional]object o2, [Optional]object o3);
  string[] varnames();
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
