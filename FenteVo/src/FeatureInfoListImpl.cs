/*
 * Presents a VelteLix.PhysicsPkg.FeatureInfoList to COM clients as a FeatureInfoList, forwarding
 * every operation to the one list it holds. Operations that create, copy, duplicate or fetch an
 * entry return the VelteLix FeatureInfo wrapped in a new FeatureInfoImpl, and the inherited entity
 * setters return ModelEntityImpl wrappers. copy, docMarker and help take [Optional] object
 * parameters and choose a VelteLix overload from the argument types, where
 * System.Reflection.Missing marks an omitted argument and unmatched types raise ArgumentException.
 * Other results, such as counts, indices, tag arrays and strings, are returned as r gives them.
 */
using VelteLix;
using System;
using System.Reflection;
using System.Runtime.InteropServices;
using Util;

namespace FenteVo
{
  [System.Runtime.InteropServices.ComVisible(true)]
  [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
  public class FeatureInfoListImpl : FeatureInfoList
  {
    /// <summary>
    /// The list this wrapper stands for; assigned only in the constructor, and the basis of
    /// equality and hashing.
    /// </summary>
    private VelteLix.PhysicsPkg.FeatureInfoList  r;
    /// <summary>
    /// Only code in this assembly can wrap a list; r is stored as given, without a null check.
    /// </summary>
    internal FeatureInfoListImpl(VelteLix.PhysicsPkg.FeatureInfoList r)
    {
      this.r = r;
    }
    /// <summary>
    /// create takes only a tag here, while ExtraDimList.create also takes a type; the new entry
    /// comes back wrapped as a FeatureInfoImpl.
    /// </summary>
    public FeatureInfo create(string tag)
    {
      VelteLix.PhysicsPkg.FeatureInfo res = r.create(tag);
      FeatureInfo conv = new FeatureInfoImpl(res);
      return conv;
    }
    public void clear()
    {
      r.clear();
    }
    public FeatureInfo copy([Optional] object o1, [Optional] object o2, [Optional] object o3)
    {
      // Two strings with o3 omitted reach the two-argument copy, and three strings reach the
      // three-argument copy; a null or non-string argument, or an omitted o2, falls through to the
      // ArgumentException.
      if(o1 is string && o2 is string && o3 is System.Reflection.Missing)
      {
               
        VelteLix.PhysicsPkg.FeatureInfo res = r.copy((string) o1, (string) o2);
        FeatureInfo conv = new FeatureInfoImpl(res);
        return conv;
      }
      else if(o1 is string && o2 is string && o3 is string)
      {
               
        VelteLix.PhysicsPkg.FeatureInfo res = r.copy((string) o1, (string) o2, (string) o3);
        FeatureInfo conv = new FeatureInfoImpl(res);
        return conv;
      }
      else
        throw new System.ArgumentException("Invalid argument type for function: FeatureInfoList.copy");
      
    }
    public FeatureInfo copyTo(string newTag, string tag, string insertAfter)
    {
      VelteLix.PhysicsPkg.FeatureInfo res = r.copyTo(newTag, tag, insertAfter);
      FeatureInfo conv = new FeatureInfoImpl(res);
      return conv;
    }
    public FeatureInfo duplicate(string newTag, string tag)
    {
      VelteLix.PhysicsPkg.FeatureInfo res = r.duplicate(newTag, tag);
      FeatureInfo conv = new FeatureInfoImpl(res);
      return conv;
    }
    public FeatureInfo duplicateTo(string newTag, string tag, string insertAfter)
    {
      VelteLix.PhysicsPkg.FeatureInfo res = r.duplicateTo(newTag, tag, insertAfter);
      FeatureInfo conv = new FeatureInfoImpl(res);
      return conv;
    }
    /// <summary>
    /// Whatever r.get returns is wrapped in a new FeatureInfoImpl, so successive gets of one tag
    /// give separate wrappers that FeatureInfoImpl.Equals still treats as equal when r's objects
    /// are equal.
    /// </summary>
    public FeatureInfo get(string tag)
    {
      VelteLix.PhysicsPkg.FeatureInfo res = r.get(tag);
      FeatureInfo conv = new FeatureInfoImpl(res);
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
    /// <summary>
    /// uniquetag and the other tag queries forward the string unchanged, so any rule for picking a
    /// unique tag is the VelteLix list's own.
    /// </summary>
    public string uniquetag(string tag)
    {
      return r.uniquetag(tag);
    }
    /// <summary>
    /// Entity setters such as active return r's result as a ModelEntityImpl, so the caller gets the
    /// base entity interface, not FeatureInfoList.
    /// </summary>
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
      // An omitted o1 selects the no-argument docMarker, and a string selects the one-argument
      // form; null throws, since it is neither Missing nor string.
      if(o1 is System.Reflection.Missing)
        return r.docMarker();
      else if(o1 is string)
        return r.docMarker((string) o1);
      else
        throw new System.ArgumentException("Invalid argument type for function: FeatureInfoList.docMarker");
      
    }
    public string help([Optional] object o1)
    {
      if(o1 is System.Reflection.Missing)
        return r.help();
      else if(o1 is string)
        return r.help((string) o1);
      else
        throw new System.ArgumentException("Invalid argument type for function: FeatureInfoList.help");
      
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
    /// Uses as, so a null or differently typed obj returns false instead of throwing; otherwise
    /// equality is that of the wrapped lists, matching GetHashCode.
    /// </summary>
    public override bool Equals(Object obj) { 
      FenteVo.FeatureInfoListImpl impl = (obj as FenteVo.FeatureInfoListImpl); 
      if(impl == null) return false; 
       
      return r.Equals(impl.r); 
    }
    /// <summary>
    /// r's container is wrapped in a new PrimitiveModelEntityImpl before it is returned.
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
