/*
 * Declares a dual COM interface through which clients read and change an event's condition,
 * period, start expression and reinit entries, along with the entity metadata shared by every
 * interface here. Each value is read through a get_ member, and a same-named member sets it and
 * returns an Event or ModelEntity, so calls can be chained.
 */
using System;
using System.Runtime.InteropServices;

namespace FenteVo
{

/// <summary>
/// The Guid is the interface identifier that clients bind to, so changing it breaks existing
/// bindings.
/// </summary>
[Guid("2591f21e-d224-4ad9-8dc3-5eb3434e524d"),
 InterfaceType(ComInterfaceType.InterfaceIsDual)]
public interface Event
{

  string get_condition();
  Event condition(string expr);
  string get_period();
  Event period(string expr);
  InitList reinit();
  Init get_reinit(string tag);
  string get_start();
  Event start(string expr);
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
