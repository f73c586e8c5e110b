/*
 * Declares a COM dual interface for a set of equations keyed by state name. descr and ode store a
 * description and an equation per state, while state, type, valueType and weak set the remaining
 * fields. Each setter returns Ode, so calls chain on the same object. Reading uses the matching
 * get_ method.
 */
namespace FenteVo
{
using System.Runtime.InteropServices;

[GuidAttribute("046f6210-1162-4c82-972a-26c04b0b803b")]
[InterfaceTypeAttribute(ComInterfaceType.InterfaceIsDual)]
public interface Ode
{
  string get_descr(string state);
  Ode descr(string state, string descr);
  string get_ode(string state);
  /// <summary>
  /// ode takes the state name first and the equation second, the same order that descr uses for a
  /// description.
  /// </summary>
  Ode ode(string state, string equation);
  /// <summary>
  /// get_state and get_weak return string arrays, while their setters take up to two optional
  /// objects, so reading and writing use different shapes.
  /// </summary>
  string[] get_state();
  Ode state([Optional]object o1, [Optional]object o2);
  string get_type();
  Ode type(string type);
  string get_valueType();
  Ode valueType(string valueType);
  string[] get_weak();
  Ode weak([Optional]object o1, [Optional]object o2);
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
