/*
 * Adapts a VelteLix.Field for COM callers, forwarding each getter and setter to the wrapped field.
 * Field-specific members come in two forms: get_field, get_shape and get_type read values, while
 * field, shape and type set them and return the result as a new FieldImpl; the inherited entity
 * setters return ModelEntityImpl instead. docMarker and help pick their VelteLix overload by
 * whether the optional argument is System.Reflection.Missing or a string.
 */
using VelteLix;
using System;
using System.Reflection;
using System.Runtime.InteropServices;
using Util;

namespace FenteVo
{
  /// <summary>
  /// No class interface is generated, so COM clients bind through the Field interface.
  /// </summary>
  [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
  [System.Runtime.InteropServices.ComVisible(true)]
  public class FieldImpl : Field
  {
    /// <summary>
    /// Wrapped VelteLix field, fixed at construction and used for every call, Equals and
    /// GetHashCode.
    /// </summary>
    private VelteLix.Field  r;
    internal FieldImpl(VelteLix.Field r)
    {
      this.r = r;
    }
    public string get_field()
    {
      return r.field();
    }
    /// <summary>
    /// Setter form: the value goes to r.field, and r's returned field is wrapped afresh rather than
    /// returning this wrapper.
    /// </summary>
    public Field field(string fname)
    {
      VelteLix.Field res = r.field(fname);
      Field conv = new FieldImpl(res);
      return conv;
    }
    /// <summary>
    /// geom has no setter here, so it is read-only through this wrapper.
    /// </summary>
    public string geom()
    {
      return r.geom();
    }
    public string[] get_shape()
    {
      return r.shape();
    }
    /// <summary>
    /// shlist is declared ref for the COM signature but is never reassigned here; the array itself
    /// is passed to r.shape, and the result is wrapped as a FieldImpl.
    /// </summary>
    public Field shape(ref string[] shlist)
    {
      VelteLix.Field res = r.shape(shlist);
      Field conv = new FieldImpl(res);
      return conv;
    }
    public string get_type()
    {
      return r.type();
    }
    /// <summary>
    /// Takes a single string, unlike shape's array, forwards it to r.type and wraps the returned
    /// field in a new FieldImpl.
    /// </summary>
    public Field type(string shlist)
    {
      VelteLix.Field res = r.type(shlist);
      Field conv = new FieldImpl(res);
      return conv;
    }
    public ModelEntity active(bool flag)
    {
      VelteLix.ModelEntity res = r.active(flag);
      ModelEntity conv = new ModelEntityImpl(res);
      return conv;
    }
    public string get_author()
    {
      return r.author();
    }
    public ModelEntity author(string name)
    {
      VelteLix.ModelEntity res = r.author(name);
      ModelEntity conv = new ModelEntityImpl(res);
      return conv;
    }
    public string get_comments()
    {
      return r.comments();
    }
    public ModelEntity comments(string comment)
    {
      VelteLix.ModelEntity res = r.comments(comment);
      ModelEntity conv = new ModelEntityImpl(res);
      return conv;
    }
    public string dateCreated()
    {
      return r.dateCreated();
    }
    public string dateModified()
    {
      return r.dateModified();
    }
    public string docMarker([Optional] object o1)
    {
      if(o1 is System.Reflection.Missing)
        return r.docMarker();
      else if(o1 is string)
        return r.docMarker((string) o1);
      else
        throw new System.ArgumentException("Invalid argument type for function: Field.docMarker");
      
    }
    /// <summary>
    /// An omitted o1 (Missing) calls help with no argument, and a string calls help with it; null
    /// or any other type throws ArgumentException.
    /// </summary>
    public string help([Optional] object o1)
    {
      if(o1 is System.Reflection.Missing)
        return r.help();
      else if(o1 is string)
        return r.help((string) o1);
      else
        throw new System.ArgumentException("Invalid argument type for function: Field.help");
      
    }
    public string icon()
    {
      return r.icon();
    }
    public bool isActive()
    {
      return r.isActive();
    }
    public string get_label()
    {
      return r.label();
    }
    public ModelEntity label(string label)
    {
      VelteLix.ModelEntity res = r.label(label);
      ModelEntity conv = new ModelEntityImpl(res);
      return conv;
    }
    public string lastModifiedBy()
    {
      return r.lastModifiedBy();
    }
    public string get_model()
    {
      return r.model();
    }
    public ModelEntity model(string modelTag)
    {
      VelteLix.ModelEntity res = r.model(modelTag);
      ModelEntity conv = new ModelEntityImpl(res);
      return conv;
    }
    public string get_name()
    {
      return r.name();
    }
    public ModelEntity name(string arg0)
    {
      VelteLix.ModelEntity res = r.name(arg0);
      ModelEntity conv = new ModelEntityImpl(res);
      return conv;
    }
    public ModelEntity resetAuthor(string name)
    {
      VelteLix.ModelEntity res = r.resetAuthor(name);
      ModelEntity conv = new ModelEntityImpl(res);
      return conv;
    }
    public string scope()
    {
      return r.scope();
    }
    public string get_tag()
    {
      return r.tag();
    }
    public ModelEntity tag(string tag)
    {
      VelteLix.ModelEntity res = r.tag(tag);
      ModelEntity conv = new ModelEntityImpl(res);
      return conv;
    }
    public long timeCreated()
    {
      return r.timeCreated();
    }
    public long timeModified()
    {
      return r.timeModified();
    }
    public string get_version()
    {
      return r.version();
    }
    public ModelEntity version(string version)
    {
      VelteLix.ModelEntity res = r.version(version);
      ModelEntity conv = new ModelEntityImpl(res);
      return conv;
    }
    public override string ToString() { return r.ToString();}
    public override int GetHashCode() {return r.GetHashCode();}
    /// <summary>
    /// Wrappers are equal when their wrapped fields are, so the new FieldImpl objects returned by
    /// field, shape and type can still be compared with this one.
    /// </summary>
    public override bool Equals(Object obj) { 
      FenteVo.FieldImpl impl = (obj as FenteVo.FieldImpl); 
      if(impl == null) return false; 
       
      return r.Equals(impl.r); 
    }
    /// <summary>
    /// Returns r's container wrapped as a PrimitiveModelEntityImpl.
    /// </summary>
    public PrimitiveModelEntity getContainer()
    {
      VelteLix.PrimitiveModelEntity res = r.getContainer();
      PrimitiveModelEntity conv = new PrimitiveModelEntityImpl(res);
      return conv;
    }
    public string getDisplayString()
    {
      return r.getDisplayString();
    }
  }
}
