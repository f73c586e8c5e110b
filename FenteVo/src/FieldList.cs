/*
 * Declares a dual COM interface for an ordered list of Field entities addressed by tag, with
 * members to create, copy, duplicate, remove and enumerate them, plus the shared entity metadata.
 */
using System;
using System.Runtime.InteropServices;

namespace FenteVo
{

/// <summary>
/// The Guid is the identifier that clients bind to, so changing it breaks existing bindings.
/// </summary>
[Guid("e4b5f6b2-2e86-4afd-aba8-dbeb5211a4a3"),
 InterfaceType(ComInterfaceType.InterfaceIsDual)]
public interface FieldList
{
  Field create(string tag, string fieldname);
  void clear();
  Field copy([Optional] object o1, [Optional] object o2, [Optional] object o3);
  Field copyTo(string newTag, string tag, string insertAfter);
  Field duplicate(string newTag, string tag);
  Field duplicateTo(string newTag, string tag, string insertAfter);
  Field get(string tag);
  int index(string tag);
  void remove(string tag);
  int size();
  string[] tags();
  string uniquetag(string tag);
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
  /// <summary>
  /// ToString, GetHashCode and Equals are declared on the interface so that each gets its own
  /// dual-interface slot, and a class's public overrides of the Object members satisfy them.
  /// </summary>
  int GetHashCode();
  bool Equals(object obj);
  PrimitiveModelEntity getContainer();
  string getDisplayString();
}

}
