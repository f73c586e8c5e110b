/*
 * Declares a dual COM interface for an ordered list of FileResource entities addressed by tag,
 * with members to create, copy, duplicate, remove and enumerate them, plus the shared entity
 * metadata. It has no move member.
 */
using System;
using System.Runtime.InteropServices;

namespace FenteVo
{

[Guid("9ae47696-3710-4213-9bbf-ff62dd0a0c61"),
 InterfaceType(ComInterfaceType.InterfaceIsDual)]
public interface FileResourceList
{

  /// <summary>
  /// create takes only a tag and returns FileResource, the same type that get, copy and duplicate
  /// return, so no cast is needed afterwards.
  /// </summary>
  FileResource create(string tag);
  void clear();
  FileResource copy([Optional] object o1, [Optional] object o2, [Optional] object o3);
  FileResource copyTo(string newTag, string tag, string insertAfter);
  FileResource duplicate(string newTag, string tag);
  FileResource duplicateTo(string newTag, string tag, string insertAfter);
  FileResource get(string tag);
  int index(string tag);
  void remove(string tag);
  int size();
  string[] tags();
  string uniquetag(string tag);
  /// <summary>
  /// active returns ModelEntity, not FileResourceList, so a chain that continues after it is
  /// limited to ModelEntity members.
  /// </summary>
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
