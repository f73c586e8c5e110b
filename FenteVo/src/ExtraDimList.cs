/*
 * Declares a dual COM interface for an ordered list of ExtraDimFeature entries addressed by tag,
 * with members to create, copy, reorder, remove and enumerate them, plus the shared entity
 * metadata.
 */
using System;
using System.Runtime.InteropServices;

namespace FenteVo
{

[Guid("cdf35743-a2ef-4893-bd11-78589fd78be1"),
 InterfaceType(ComInterfaceType.InterfaceIsDual)]
public interface ExtraDimList
{

  /// <summary>
  /// create takes a tag and a type string and returns ExtraDimFeature, while get, copy and
  /// duplicate return the broader PropFeature, so callers who need ExtraDimFeature members from
  /// those results must cast.
  /// </summary>
  ExtraDimFeature create(string tag, string type);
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
  /// move is declared last, after the metadata members, so its dual-interface slot follows theirs.
  /// </summary>
  void move(string tag, int newPosition);
}

}
