/*
 * Exposes a VelteLix ComponentPropFeatureList to COM clients by holding it in r and forwarding
 * every call to it. When the wrapped list returns a VelteLix PropFeature, ModelEntity or
 * PrimitiveModelEntity, the result is handed back inside a freshly allocated FenteVo Impl wrapper.
 * Strings, numbers, booleans and string arrays are passed through unchanged. Methods with
 * [Optional] object parameters choose the underlying overload from the runtime types of the
 * arguments, and System.Reflection.Missing marks an argument the caller left out. The wrapper
 * keeps no state besides r, which must be supplied at construction.
 */
using System.Runtime.InteropServices;
using VelteLix;

namespace FenteVo
{
  /// <summary>
  /// With ClassInterfaceType.None no class interface is generated, so COM clients reach these
  /// members through the implemented ComponentPropFeatureList interface.
  /// </summary>
  [ClassInterface(ClassInterfaceType.None)]
  [ComVisible(true)]
  public class ComponentPropFeatureListImpl : ComponentPropFeatureList
  {
  
    /// <summary>
    /// Set once by the constructor and read by every member, so a wrapper built around null throws
    /// NullReferenceException on its first forwarded call, ToString included.
    /// </summary>
    private VelteLix.ComponentPropFeatureList r;

    /// <summary>
    /// Internal, so only code in this assembly can create a wrapper.
    /// </summary>
    internal ComponentPropFeatureListImpl(VelteLix.ComponentPropFeatureList r)
    {
      this.r = r;
    }
    
    /// <summary>
    /// Because new never yields null, the caller always gets a PropFeatureImpl object, even when
    /// the underlying create returns null.
    /// </summary>
    public PropFeature create(string tag, string oper)
    {
      VelteLix.PropFeature o_res = this.r.create(tag, oper);
      PropFeature o_res_com = new PropFeatureImpl(o_res);
      return o_res_com;
    }

    public void clear()
    {
      this.r.clear();
    }

    /// <summary>
    /// A COM caller that leaves out trailing arguments passes System.Reflection.Missing for them,
    /// and the branches test for this to pick between the two- and three-string overloads. For
    /// example, copy("a", "b") leaves o3 as Missing and reaches the two-argument form.
    /// </summary>
    public PropFeature copy([Optional] object o1, [Optional] object o2, [Optional] object o3)
    {
      if (o1 is string && o2 is string && o3 is System.Reflection.Missing)
      {
        VelteLix.PropFeature o_res = this.r.copy((string) o1, (string) o2);
        PropFeature o_res_com = new PropFeatureImpl(o_res);
        return o_res_com;
      }
      else if (o1 is string && o2 is string && o3 is string)
      {
        VelteLix.PropFeature o_res = this.r.copy((string) o1, (string) o2, (string) o3);
        PropFeature o_res_com = new PropFeatureImpl(o_res);
        return o_res_com;
      }
      // Reached when o1 or o2 is null, missing or not a string, or when o3 is present but not a
      // string.
      throw new System.ArgumentException("Invalid argument type for function: ComponentPropFeatureList.copy");
    }

    /// <summary>
    /// All three strings are required here, so no Missing dispatch is needed.
    /// </summary>
    public PropFeature copyTo(string newTag, string tag, string insertAfter)
    {
      VelteLix.PropFeature o_res = this.r.copyTo(newTag, tag, insertAfter);
      PropFeature o_res_com = new PropFeatureImpl(o_res);
      return o_res_com;
    }

    public PropFeature duplicate(string newTag, string tag)
    {
      VelteLix.PropFeature o_res = this.r.duplicate(newTag, tag);
      PropFeature o_res_com = new PropFeatureImpl(o_res);
      return o_res_com;
    }

    public PropFeature duplicateTo(string newTag, string tag, string insertAfter)
    {
      VelteLix.PropFeature o_res = this.r.duplicateTo(newTag, tag, insertAfter);
      PropFeature o_res_com = new PropFeatureImpl(o_res);
      return o_res_com;
    }

    /// <summary>
    /// A new PropFeatureImpl is allocated on every call, so two gets with the same tag return
    /// distinct wrapper objects.
    /// </summary>
    public PropFeature get(string tag)
    {
      VelteLix.PropFeature o_res = this.r.get(tag);
      PropFeature o_res_com = new PropFeatureImpl(o_res);
      return o_res_com;
    }

    public int index(string tag)
    {
      return this.r.index(tag);
    }

    public void remove(string tag)
    {
      this.r.remove(tag);
    }

    public int size()
    {
      return this.r.size();
    }

    public string[] tags()
    {
      return this.r.tags();
    }

    public string uniquetag(string tag)
    {
      return this.r.uniquetag(tag);
    }

    /// <summary>
    /// Returns the ModelEntity result of the wrapped call inside a new ModelEntityImpl, not this
    /// list wrapper.
    /// </summary>
    public ModelEntity active(bool flag)
    {
      VelteLix.ModelEntity o_res = this.r.active(flag);
      ModelEntity o_res_com = new ModelEntityImpl(o_res);
      return o_res_com;
    }

    /// <summary>
    /// The read form is exposed as get_author so that it does not share a name with author(name)
    /// below. The comments, label, model, name, tag and version members are paired the same way.
    /// </summary>
    public string get_author()
    {
      return this.r.author();
    }

    public ModelEntity author(string name)
    {
      VelteLix.ModelEntity o_res = this.r.author(name);
      ModelEntity o_res_com = new ModelEntityImpl(o_res);
      return o_res_com;
    }

    public string get_comments()
    {
      return this.r.comments();
    }

    public ModelEntity comments(string comment)
    {
      VelteLix.ModelEntity o_res = this.r.comments(comment);
      ModelEntity o_res_com = new ModelEntityImpl(o_res);
      return o_res_com;
    }

    public string dateCreated()
    {
      return this.r.dateCreated();
    }

    public string dateModified()
    {
      return this.r.dateModified();
    }

    /// <summary>
    /// An omitted argument arrives as Missing and calls the parameterless overload, and a string
    /// calls the one-argument overload. Null or any other type throws.
    /// </summary>
    public string docMarker([Optional] object o1)
    {
      if (o1 is System.Reflection.Missing)
      {
        return this.r.docMarker();
      }
      else if (o1 is string)
      {
        return this.r.docMarker((string) o1);
      }
      throw new System.ArgumentException("Invalid argument type for function: ComponentPropFeatureList.docMarker");
    }

    public string help([Optional] object o1)
    {
      if (o1 is System.Reflection.Missing)
      {
        return this.r.help();
      }
      else if (o1 is string)
      {
        return this.r.help((string) o1);
      }
      throw new System.ArgumentException("Invalid argument type for function: ComponentPropFeatureList.help");
    }

    public string icon()
    {
      return this.r.icon();
    }

    public bool isActive()
    {
      return this.r.isActive();
    }

    public string get_label()
    {
      return this.r.label();
    }

    public ModelEntity label(string label)
    {
      VelteLix.ModelEntity o_res = this.r.label(label);
      ModelEntity o_res_com = new ModelEntityImpl(o_res);
      return o_res_com;
    }

    public string lastModifiedBy()
    {
      return this.r.lastModifiedBy();
    }

    public string get_model()
    {
      return this.r.model();
    }

    public ModelEntity model(string modelTag)
    {
      VelteLix.ModelEntity o_res = this.r.model(modelTag);
      ModelEntity o_res_com = new ModelEntityImpl(o_res);
      return o_res_com;
    }

    public string get_name()
    {
      return this.r.name();
    }

    public ModelEntity name(string arg0)
    {
      VelteLix.ModelEntity o_res = this.r.name(arg0);
      ModelEntity o_res_com = new ModelEntityImpl(o_res);
      return o_res_com;
    }

    public ModelEntity resetAuthor(string name)
    {
      VelteLix.ModelEntity o_res = this.r.resetAuthor(name);
      ModelEntity o_res_com = new ModelEntityImpl(o_res);
      return o_res_com;
    }

    public string scope()
    {
      return this.r.scope();
    }

    public string get_tag()
    {
      return this.r.tag();
    }

    public ModelEntity tag(string tag)
    {
      VelteLix.ModelEntity o_res = this.r.tag(tag);
      ModelEntity o_res_com = new ModelEntityImpl(o_res);
      return o_res_com;
    }

    public long timeCreated()
    {
      return this.r.timeCreated();
    }

    public long timeModified()
    {
      return this.r.timeModified();
    }

    public string get_version()
    {
      return this.r.version();
    }

    public ModelEntity version(string version)
    {
      VelteLix.ModelEntity o_res = this.r.version(version);
      ModelEntity o_res_com = new ModelEntityImpl(o_res);
      return o_res_com;
    }

    /// <summary>
    /// ToString, GetHashCode and Equals all defer to r, so wrappers around equal VelteLix lists
    /// compare equal and hash alike.
    /// </summary>
    public override string ToString()
    {
      return this.r.ToString();
    }

    public override int GetHashCode()
    {
      return this.r.GetHashCode();
    }

    /// <summary>
    /// Returns false for null or for anything that is not a ComponentPropFeatureListImpl, including
    /// a bare VelteLix list, before it compares the wrapped instances.
    /// </summary>
    public override bool Equals(object obj)
    {
      ComponentPropFeatureListImpl obj_com = obj as ComponentPropFeatureListImpl;
      if (obj_com == null)
      {
        return false;
      }
      return this.r.Equals(obj_com.r);
    }

    /// <summary>
    /// Each call wraps the container in a new PrimitiveModelEntityImpl.
    /// </summary>
    public PrimitiveModelEntity getContainer()
    {
      VelteLix.PrimitiveModelEntity o_res = this.r.getContainer();
      PrimitiveModelEntity o_res_com = new PrimitiveModelEntityImpl(o_res);
      return o_res_com;
    }

    public string getDisplayString()
    {
      return this.r.getDisplayString();
    }
  }
}
