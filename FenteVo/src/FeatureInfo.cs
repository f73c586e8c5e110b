/*
 * Declares a dual COM interface for an entity holding named information, with members to read it
 * as a table or a string array, to check, remove and clear locks by name, and to set values, plus
 * the shared entity metadata.
 */
using System;
using System.Runtime.InteropServices;

namespace FenteVo
{
[Guid("ee89847c-32ef-47db-9838-d5bded3d49fb"),
 InterfaceType(ComInterfaceType.InterfaceIsDual)]
public interface FeatureInfo
{
  /// <summary>
  /// clearLocks returns FeatureInfo, so further calls on the same interface can be chained after
  /// it.
  /// </summary>
  FeatureInfo clearLocks();

  /// <summary>
  /// getInfoTable returns a two-dimensional string array, and both of its arguments are untyped and
  /// optional.
  /// </summary>
  string[,] getInfoTable([Optional] object o1, [Optional] object o2);

  string[] getStringArray([Optional] object o1, [Optional] object o2);

  bool isLocked(string name);

  string removeLock(string name);

  void set([Optional] object o1, [Optional] object o2, [Optional] object o3);

  ModelEntity active(bool flag);

  string get_author();

  ModelEntity author(string name);

  string get_comments();

  ModelEntity comments(string comment);

  string dateCreated();

  string dateModified();

  string docMarker([Optional] object o1);

  string help([Optional] object o1);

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
