/*
 * Declares a dual COM interface for an entity with archive and resource names, each read by a get_
 * member and set by a same-named member, plus the shared entity metadata.
 */
using System;
using System.Runtime.InteropServices;

namespace FenteVo
{

[Guid("36070d85-1aa6-4f3a-b413-63c73dc3d8d4"),
 InterfaceType(ComInterfaceType.InterfaceIsDual)]
public interface FileResource
{

  string get_archive();
  /// <summary>
  /// Unlike the metadata setters, archive and resource return void, so they cannot start a chained
  /// call.
  /// </summary>
  void archive(string name);
  string get_resource();
  void resource(string name);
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
