/*
 * Declares a dual COM interface for an ordered list of export features addressed by tag, with
 * members to create, run, copy, reorder and remove entries, plus the shared entity metadata.
 */
using System;
using System.Runtime.InteropServices;

namespace FenteVo
{

[Guid("42c061b8-cfeb-4875-b2a2-183f3da36daf"),
 InterfaceType(ComInterfaceType.InterfaceIsDual)]
public interface ExportFeatureList
{

  /// <summary>
  /// create accepts up to four untyped optional arguments and returns the ExportFeature interface,
  /// whereas get, copy and duplicate return the more general PropFeature.
  /// </summary>
  ExportFeature create([Optional] object o1, [Optional] object o2, [Optional] object o3, [Optional] object o4);
  void run();
  void clear();
  PropFeature copy([Optional] object o1, [Optional] object o2, [Optional] object o3);
  PropFeature copyTo(string newTag, string tag, string insertAfter);
  PropFeature duplicate(string newTag, string tag);
  PropFeature duplicateTo(string newTag, string tag, string insertAfter);
  PropFeature get(string tag);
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
  /// move is declared last, so it occupies the final slot of the dual interface, and any member
  /// added before it would shift that slot for early-bound clients.
  /// </summary>
  void move(string tag, int newPosition);
}

}
