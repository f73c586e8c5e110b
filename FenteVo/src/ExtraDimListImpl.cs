/*
 * Exposes a VelteLix extra-dimension list to COM clients by holding one VelteLix.ExtraDimList and
 * forwarding every call to it. Results that are VelteLix objects come back wrapped in new FenteVo
 * wrappers (ExtraDimFeatureImpl, PropFeatureImpl, ModelEntityImpl, PrimitiveModelEntityImpl),
 * while strings, numbers, booleans and string arrays pass through unchanged. Methods with several
 * VelteLix overloads take [Optional] object parameters and pick the overload from the runtime
 * types, with System.Reflection.Missing marking an omitted argument. No state is kept besides the
 * wrapped list, so call order matters only as far as the VelteLix list itself requires.
 */
using VelteLix;
using System;
using System.Reflection;
using System.Runtime.InteropServices;
using Util;

namespace FenteVo
{
  /// <summary>
  /// ClassInterfaceType.None means COM clients reach these members only through the implemented
  /// ExtraDimList interface, not through a generated class interface.
  /// </summary>
  [System.Runtime.InteropServices.ComVisible(true)]
  [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
  public class ExtraDimListImpl : ExtraDimList
  {
    /// <summary>
    /// The wrapped VelteLix list, set once in the constructor and the target of every forwarded
    /// call, Equals and GetHashCode.
    /// </summary>
    private VelteLix.ExtraDimList  r;
    /// <summary>
    /// Internal, so only this assembly creates wrappers; r is stored without a null check, and a
    /// null r makes each later member access throw NullReferenceException.
    /// </summary>
    internal ExtraDimListImpl(VelteLix.ExtraDimList r)
    {
      this.r = r;
    }
    public ExtraDimFeature create(string tag, string type)
    {
      VelteLix.ExtraDimFeature res = r.create(tag, type);
      // Each call builds a fresh wrapper around the returned feature, so repeated calls yield
      // distinct wrapper objects.
      ExtraDimFeature conv = new ExtraDimFeatureImpl(res);
      return conv;
    }
    public void clear()
    {
      r.clear();
    }
    public PropFeature copy([Optional] object o1, [Optional] object o2, [Optional] object o3)
    {
      // Chooses the overload by runtime types: two strings with o3 omitted (Missing) call the
      // two-argument copy, and three strings call the three-argument one; anything else, including
      // a null, a non-string or an omitted o2, throws ArgumentException.
      if(o1 is string && o2 is string && o3 is System.Reflection.Missing)
      {
               
        VelteLix.PropFeature res = r.copy((string) o1, (string) o2);
        PropFeature conv = new PropFeatureImpl(res);
        return conv;
      }
      else if(o1 is string && o2 is string && o3 is string)
      {
               
        VelteLix.PropFeature res = r.copy((string) o1, (string) o2, (string) o3);
        PropFeature conv = new PropFeatureImpl(res);
        return conv;
      }
      else
        throw new System.ArgumentException("Invalid argument type for function: ExtraDimList.copy");
      
    }
    public PropFeature copyTo(string newTag, string tag, string insertAfter)
    {
      VelteLix.PropFeature res = r.copyTo(newTag, tag, insertAfter);
      PropFeature conv = new PropFeatureImpl(res);
      return conv;
    }
    public PropFeature duplicate(string newTag, string tag)
    {
      VelteLix.PropFeature res = r.duplicate(newTag, tag);
      PropFeature conv = new PropFeatureImpl(res);
      return conv;
    }
    public PropFeature duplicateTo(string newTag, string tag, string insertAfter)
    {
      VelteLix.PropFeature res = r.duplicateTo(newTag, tag, insertAfter);
      PropFeature conv = new PropFeatureImpl(res);
      return conv;
    }
    public PropFeature get(string tag)
    {
      VelteLix.PropFeature res = r.get(tag);
      PropFeature conv = new PropFeatureImpl(res);
      return conv;
    }
    public int index(string tag)
    {
      return r.index(tag);
    }
    public void remove(string tag)
    {
      r.remove(tag);
    }
    public int size()
    {
      return r.size();
    }
    public string[] tags()
    {
      return r.tags();
    }
    public string uniquetag(string tag)
    {
      return r.uniquetag(tag);
    }
    public ModelEntity active(bool flag)
    {
      VelteLix.ModelEntity res = r.active(flag);
      ModelEntity conv = new ModelEntityImpl(res);
      return conv;
    }
    /// <summary>
    /// The get_ form reads the value; the overload taking a string sets it and returns r's result
    /// wrapped as a ModelEntityImpl, so the caller gets the base entity interface rather than
    /// ExtraDimList.
    /// </summary>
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
      // Missing means the COM caller left o1 out, so the no-argument docMarker is used; a null o1
      // is neither Missing nor string and throws.
      if(o1 is System.Reflection.Missing)
        return r.docMarker();
      else if(o1 is string)
        return r.docMarker((string) o1);
      else
        throw new System.ArgumentException("Invalid argument type for function: ExtraDimList.docMarker");
      
    }
    public string help([Optional] object o1)
    {
      if(o1 is System.Reflection.Missing)
        return r.help();
      else if(o1 is string)
        return r.help((string) o1);
      else
        throw new System.ArgumentException("Invalid argument type for function: ExtraDimList.help");
      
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
    /// Equal only to another ExtraDimListImpl whose wrapped list equals this one's, so separate
    /// wrappers of one VelteLix list compare equal; GetHashCode delegates to the same object to
    /// stay consistent with this.
    /// </summary>
    public override bool Equals(Object obj) { 
      FenteVo.ExtraDimListImpl impl = (obj as FenteVo.ExtraDimListImpl); 
      if(impl == null) return false; 
       
      return r.Equals(impl.r); 
    }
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
    /// <summary>
    /// Both the tag and the new position go to r unchanged, so the valid range of newPosition is
    /// whatever the VelteLix list accepts.
    /// </summary>
    public void move(string tag, int newPosition)
    {
      r.move(tag, newPosition);
    }
  }
}
