/*
 * Wraps a VelteLix.PhysicsPkg.FeatureInfo for COM callers, forwarding each call to the held object
 * and converting results into FenteVo types. Calls that yield VelteLix entities return new
 * FeatureInfoImpl, ModelEntityImpl or PrimitiveModelEntityImpl wrappers, and getInfoTable reshapes
 * its result through ConvertUtils.ja2a into a two-dimensional string array. Overloaded operations
 * take [Optional] object parameters and select the VelteLix overload from the argument types, with
 * System.Reflection.Missing standing for an omitted argument. No state is kept apart from the
 * wrapped object.
 */
using VelteLix;
using System;
using System.Reflection;
using System.Runtime.InteropServices;
using Util;

namespace FenteVo
{
  /// <summary>
  /// COM-visible with no generated class interface; clients use the FeatureInfo interface this
  /// class implements.
  /// </summary>
  [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
  [System.Runtime.InteropServices.ComVisible(true)]
  public class FeatureInfoImpl : FeatureInfo
  {
    /// <summary>
    /// Wrapped feature info; every member, including Equals and GetHashCode, delegates to it.
    /// </summary>
    private VelteLix.PhysicsPkg.FeatureInfo  r;
    internal FeatureInfoImpl(VelteLix.PhysicsPkg.FeatureInfo r)
    {
      this.r = r;
    }
    /// <summary>
    /// The FeatureInfo returned by r.clearLocks is wrapped anew rather than returning this, so the
    /// result is a distinct wrapper object even if r hands back itself.
    /// </summary>
    public FeatureInfo clearLocks()
    {
      VelteLix.PhysicsPkg.FeatureInfo res = r.clearLocks();
      FeatureInfo conv = new FeatureInfoImpl(res);
      return conv;
    }
    public string[,] getInfoTable([Optional] object o1, [Optional] object o2)
    {
      // One string with o2 omitted calls the single-argument getInfoTable, and a string plus a
      // string[] calls the two-argument overload; ConvertUtils.ja2a turns the VelteLix result into
      // the string[,] this interface returns.
      if(o1 is string && o2 is System.Reflection.Missing) {
        return ConvertUtils.ja2a( r.getInfoTable((string) o1) );
      }
      else if(o1 is string && o2 is string[]) {
        return ConvertUtils.ja2a( r.getInfoTable((string) o1, (string[]) o2) );
      }
      else
        throw new System.ArgumentException("Invalid argument type for function: FeatureInfo.getInfoTable");
      
    }
    public string[] getStringArray([Optional] object o1, [Optional] object o2)
    {
      if(o1 is string && o2 is System.Reflection.Missing) {
        return (r.getStringArray((string) o1));
      }
      else if(o1 is string && o2 is int || o2 is short) {
        // Convert.ToInt32 accepts the boxed int or short a COM caller may pass and widens it to
        // the int that getStringArray expects.
        return (r.getStringArray((string) o1, Convert.ToInt32(o2)));
      }
      else
        throw new System.ArgumentException("Invalid argument type for function: FeatureInfo.getStringArray");
      
    }
    public bool isLocked(string name)
    {
      return r.isLocked(name);
    }
    public string removeLock(string name)
    {
      return r.removeLock(name);
    }
    public void set([Optional] object o1, [Optional] object o2, [Optional] object o3)
    {
      // A string, a string[] and an omitted o3 select the two-argument set; the three-argument
      // form takes a numeric middle argument, converted by Convert.ToInt32 from int or short,
      // followed by a string[].
      if(o1 is string && o2 is string[] && o3 is System.Reflection.Missing) {
        r.set((string) o1, (string[]) o2);
        return;
      }
      else if(o1 is string && o2 is int || o2 is short && o3 is string[]) {
        r.set((string) o1, Convert.ToInt32(o2), (string[]) o3);
        return;
      }
      else
        throw new System.ArgumentException("Invalid argument type for function: FeatureInfo.set");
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
      // A missing o1 selects the no-argument docMarker, and a string selects the one-argument
      // form; any other value, null included, throws ArgumentException.
      if(o1 is System.Reflection.Missing)
        return r.docMarker();
      else if(o1 is string)
        return r.docMarker((string) o1);
      else
        throw new System.ArgumentException("Invalid argument type for function: FeatureInfo.docMarker");
      
    }
    public string help([Optional] object o1)
    {
      if(o1 is System.Reflection.Missing)
        return r.help();
      else if(o1 is string)
        return r.help((string) o1);
      else
        throw new System.ArgumentException("Invalid argument type for function: FeatureInfo.help");
      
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
    /// Two wrappers are equal when they wrap equal VelteLix objects, which matters because every
    /// wrapping call creates a new FeatureInfoImpl.
    /// </summary>
    public override bool Equals(Object obj) { 
      FenteVo.FeatureInfoImpl impl = (obj as FenteVo.FeatureInfoImpl); 
      if(impl == null) return false; 
       
      return r.Equals(impl.r); 
    }
    /// <summary>
    /// The container comes back as a new PrimitiveModelEntityImpl around r's container.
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
