/*
 * Exposes a VelteLix.BatchList to COM clients by forwarding each call to one held instance. Every
 * returned VelteLix object is wrapped in a new FenteVo wrapper, so COM code never receives the
 * underlying type. Entries are addressed by tag strings. Overloaded entity members become single
 * COM methods that pick an overload from whether an optional argument is Missing.
 */
using System;
using System.Reflection;
using System.Runtime.InteropServices;

namespace FenteVo {
/// <summary>
/// With ClassInterfaceType.None no class interface is generated, so COM clients use only the
/// BatchList interface.
/// </summary>
[System.Runtime.InteropServices.ComVisible(true),
  System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
public class BatchListImpl : BatchList
{
  /// <summary>
  /// The wrapped list; set once by the internal constructor and used by every member.
  /// </summary>
  private VelteLix.BatchList r;

  internal BatchListImpl (VelteLix.BatchList r)
  {
    this.r = r;
  }

  public void clear ()
  {
    r.clear();
  }

  public BatchFeature create (string tag, string type)
  {
    VelteLix.BatchFeature res = r.create(tag, type);
    BatchFeature z = new BatchFeatureImpl(res);
    return z;
  }

  public BatchFeatureList feature ()
  {
    VelteLix.BatchFeatureList res = r.feature();
    BatchFeatureList z = new BatchFeatureListImpl(res);
    return z;
  }

  /// <summary>
  /// Builds a new BatchFeatureImpl around whatever the underlying get returns for the tag, so two
  /// lookups of one tag give distinct wrappers that still compare equal through Equals.
  /// </summary>
  public BatchFeature get (string tag)
  {
    VelteLix.BatchFeature res = r.get(tag);
    BatchFeature z = new BatchFeatureImpl(res);
    return z;
  }

  public void remove (string tag)
  {
    r.remove(tag);
  }

  public int size ()
  {
    return r.size();
  }

  public string[] tags ()
  {
    return r.tags();
  }

public ModelEntity active (bool flag)
{
  VelteLix.ModelEntity res = r.active(flag);
  ModelEntity z = new ModelEntityImpl(res);
  return z;
}

public string get_author ()
{
  return r.author();
}

public ModelEntity author (string name)
{
  VelteLix.ModelEntity res = r.author(name);
  ModelEntity z = new ModelEntityImpl(res);
  return z;
}

public string get_comments ()
{
  return r.comments();
}

public ModelEntity comments (string comment)
{
  VelteLix.ModelEntity res = r.comments(comment);
  ModelEntity z = new ModelEntityImpl(res);
  return z;
}

public string dateCreated ()
{
  return r.dateCreated();
}

public string dateModified ()
{
  return r.dateModified();
}

/// <summary>
/// An omitted argument arrives as Missing and selects the parameterless overload. A string selects
/// the other, and any other value throws ArgumentException.
/// </summary>
public string docMarker ([Optional] object o1)
{
  if (o1 is Missing) {
    return r.docMarker();
  }
  if (o1 is string) {
    return r.docMarker((string)o1);
  }
  throw new ArgumentException("Invalid argument type for function: BatchList.docMarker");
}

public string help ([Optional] object o1)
{
  if (o1 is Missing) {
    return r.help();
  }
  if (o1 is string) {
    return r.help((string)o1);
  }
  throw new ArgumentException("Invalid argument type for function: BatchList.help");
}

public string icon ()
{
  return r.icon();
}

public bool isActive ()
{
  return r.isActive();
}

public string get_label ()
{
  return r.label();
}

public ModelEntity label (string label)
{
  VelteLix.ModelEntity res = r.label(label);
  ModelEntity z = new ModelEntityImpl(res);
  return z;
}

public string lastModifiedBy ()
{
  return r.lastModifiedBy();
}

public string get_model ()
{
  return r.model();
}

public ModelEntity model (string modelTag)
{
  VelteLix.ModelEntity res = r.model(modelTag);
  ModelEntity z = new ModelEntityImpl(res);
  return z;
}

public string get_name ()
{
  return r.name();
}

/// <summary>
/// Like the other setters here, forwards the new value and wraps the returned entity in a new
/// ModelEntityImpl.
/// </summary>
public ModelEntity name (string arg0)
{
  VelteLix.ModelEntity res = r.name(arg0);
  ModelEntity z = new ModelEntityImpl(res);
  return z;
}

public ModelEntity resetAuthor (string name)
{
  VelteLix.ModelEntity res = r.resetAuthor(name);
  ModelEntity z = new ModelEntityImpl(res);
  return z;
}

public string scope ()
{
  return r.scope();
}

public string get_tag ()
{
  return r.tag();
}

public ModelEntity tag (string tag)
{
  VelteLix.ModelEntity res = r.tag(tag);
  ModelEntity z = new ModelEntityImpl(res);
  return z;
}

public long timeCreated ()
{
  return r.timeCreated();
}

public long timeModified ()
{
  return r.timeModified();
}

public string get_version ()
{
  return r.version();
}

public ModelEntity version (string version)
{
  VelteLix.ModelEntity res = r.version(version);
  ModelEntity z = new ModelEntityImpl(res);
  return z;
}




  public override string ToString ()
  {
    return r.ToString();
  }

  public override int GetHashCode ()
  {
    return r.GetHashCode();
  }

  /// <summary>
  /// Equality and hashing both defer to the wrapped list, so wrappers around equal lists are
  /// interchangeable; non-BatchListImpl arguments, null included, give false.
  /// </summary>
  public override bool Equals (Object obj)
  {
    BatchListImpl c = obj as BatchListImpl;
    if (c == null) return false;
    return r.Equals(c.r);
  }

public PrimitiveModelEntity getContainer ()
{
  VelteLix.PrimitiveModelEntity res = r.getContainer();
  PrimitiveModelEntity z = new PrimitiveModelEntityImpl(res);
  return z;
}

public string getDisplayString ()
{
  return r.getDisplayString();
}




}
}
