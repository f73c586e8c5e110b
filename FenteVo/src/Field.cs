/*
 * Declares a dual COM interface for an entity whose field name, shape list and type are read
 * through get_ members and set through same-named members that return Field, plus the shared
 * entity metadata.
 */
using System;
using System.Runtime.InteropServices;

namespace FenteVo
{

[Guid("65823c80-0d04-4dc3-9115-9ad60304b265"),
 InterfaceType(ComInterfaceType.InterfaceIsDual)]
public interface Field
{
  string get_field();
  Field field(string fname);
  string geom();
  string[] get_shape();
  /// <summary>
  /// shlist is passed by ref, so the implementation may replace the caller's array variable, and
  /// callers must pass an assignable variable.
  /// </summary>
  Field shape(ref string[] shlist);
  string get_type();
  Field type(string shlist);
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
