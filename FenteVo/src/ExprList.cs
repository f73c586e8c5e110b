/*
 * Declares a dual COM interface for an ordered collection of Expr entities addressed by tag, with
 * members to create, copy, duplicate, reorder, remove and enumerate them, plus the shared entity
 * metadata.
 */
using System;
using System.Runtime.InteropServices;

namespace FenteVo
{

[Guid("2f524521-e78e-48fe-9cc9-cedd08bb92a8"),
 InterfaceType(ComInterfaceType.InterfaceIsDual)]
public interface ExprList
{
  /// <summary>
  /// create takes two untyped optional arguments, unlike most list create members here, which take
  /// typed strings, so callers may leave both out.
  /// </summary>
  Expr create([Optional] object o1, [Optional] object o2);
  void clear();
  Expr copy([Optional] object o1, [Optional] object o2, [Optional] object o3);
  Expr copyTo(string newTag, string tag, string insertAfter);
  Expr duplicate(string newTag, string tag);
  Expr duplicateTo(string newTag, string tag, string insertAfter);
  Expr get(string tag);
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
  int GetHashCode();
  bool Equals(object obj);
  PrimitiveModelEntity getContainer();
  string getDisplayString();
  /// <summary>
  /// move, clear and remove return nothing, so unlike the metadata setters they cannot be chained.
  /// </summary>
  void move(string tag, int newPosition);
}

}
