/*
 * Declares a dual COM interface for an ordered collection of Event objects addressed by string
 * tag, with members to create, fetch, copy, duplicate, remove and list entries, plus the same
 * metadata members a single entity has.
 */
using System;
using System.Runtime.InteropServices;

namespace FenteVo
{

/// <summary>
/// Because the interface is dual, early-bound clients call through slots in declaration order, so
/// inserting or reordering members shifts every later slot.
/// </summary>
[Guid("a0fa348a-3e46-4512-886c-f25320317853"),
 InterfaceType(ComInterfaceType.InterfaceIsDual)]
public interface EventList
{
  Event create(string tag, string type);
  void clear();
  /// <summary>
  /// The three untyped optional arguments let this one member take different argument counts and
  /// types, and callers may leave out trailing ones.
  /// </summary>
  Event copy([Optional] object o1, [Optional] object o2, [Optional] object o3);
  Event copyTo(string newTag, string tag, string insertAfter);
  Event duplicate(string newTag, string tag);
  Event duplicateTo(string newTag, string tag, string insertAfter);
  Event get(string tag);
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
}

}
