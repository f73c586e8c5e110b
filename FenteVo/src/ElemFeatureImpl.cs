/*
 * Exposes one VelteLix element feature to COM clients by forwarding each call to the API object
 * held in r. Results that are API objects, such as feature lists, sub-features, selections, model
 * entities and the container, are wrapped in a fresh Impl object on every call. Strings, booleans
 * and longs pass straight through. Methods that take loosely typed [Optional] object arguments
 * test the runtime types to pick the matching API overload, and throw ArgumentException when no
 * pattern fits. Equality and hashing delegate to the wrapped object, so separate wrappers around
 * one feature compare equal.
 */
namespace FenteVo
{
  using System;
  using System.Reflection;
  using System.Runtime.InteropServices;
  using VelteLix;
  using Util;
  
  /// <summary>
  /// COM-visible wrapper around one VelteLix.ElemFeature. Feature lists and sub-features it
  /// returns are wrapped again, so a client can walk nested features without touching API types.
  /// </summary>
  [ClassInterface(ClassInterfaceType.None)]
  [ComVisible(true)]
  public class ElemFeatureImpl
  : ElemFeature
  {
    
    /// <summary>
    /// The wrapped API feature. It is assigned only in the constructor, and every member of this
    /// class reads through it.
    /// </summary>
    private VelteLix.ElemFeature r;
    
    /// <summary>
    /// Internal, so only code in this assembly can build wrappers. The passed object is stored as
    /// given.
    /// </summary>
    internal ElemFeatureImpl(VelteLix.ElemFeature r)
    {
      this.r = r;
    }
    
    public ElemFeatureList field()
    {
      // Each call builds a new list wrapper around whatever the API returns, so two calls give two
      // distinct wrapper objects.
      VelteLix.ElemFeatureList _i = r.field();
      ElemFeatureList _j = new ElemFeatureListImpl(_i);
      return _j;
    }

    public ElemFeature get_field(string name)
    {
        // The named lookup result is wrapped in a new ElemFeatureImpl, so a client can keep
        // descending through nested features without ever holding an API type.
        VelteLix.ElemFeature _i = r.field(name);
        ElemFeature _j = new ElemFeatureImpl(_i);
        return _j;
    }

    public ElemFeatureList pos()
    {
      VelteLix.ElemFeatureList _i = r.pos();
      ElemFeatureList _j = new ElemFeatureListImpl(_i);
      return _j;
    }

    public ElemFeature get_pos(int index)
    {
        // The index goes to the API unchanged; any range rule is the API's, not this wrapper's.
        VelteLix.ElemFeature _i = r.pos(index);
        ElemFeature _j = new ElemFeatureImpl(_i);
        return _j;
    }
    
    /// <summary>
    /// o1 must be a string, and the runtime type of o2 picks the overload: string, string[] or
    /// string[,]. For example, set("k", new string[2,3]) skips the first two tests and takes the
    /// third branch. A null or omitted o2 matches none of them and raises ArgumentException.
    /// </summary>
    public void set([Optional] object o1,
                                  [Optional] object o2)
    {
      if ((o1 is string) && (o2 is string))
      { 
        r.set((string) o1,(string) o2);
        return;
      }
      if ((o1 is string) && (o2 is string[]))
      { 
        r.set((string) o1,(string[]) o2);
        return;
      }
      if ((o1 is string) && (o2 is string[,]))
      { 
        // The two-dimensional array is not forwarded as is. It goes through ConvertUtils.a2ja, and
        // that result is what reaches the API.
        r.set((string) o1,ConvertUtils.a2ja((string[,]) o2));
        return;
      }
      throw new ArgumentException("Invalid argument type for function: ElemFeature.set");
    }

    public string get_value()
    {
        return r.value();
    }

    /// <summary>
    /// This is the setter form paired with get_value. It returns the API's returned feature in a
    /// new wrapper rather than a string.
    /// </summary>
    public ElemFeature value(string value)
    {
        VelteLix.ElemFeature _i = r.value(value);
        ElemFeature _j = new ElemFeatureImpl(_i);
        return _j;
    }

    public LocalSelection selection()
    {
        VelteLix.LocalSelection _i = r.selection();
        LocalSelection _j = new LocalSelectionImpl(_i);
        return _j;
    }

    public ModelEntity active(bool flag)
    {
        VelteLix.ModelEntity _i = r.active(flag);
        ModelEntity _j = new ModelEntityImpl(_i);
        return _j;
    }

    public string get_author()
    {
        return r.author();
    }

    public ModelEntity author(string name)
    {
        VelteLix.ModelEntity _i = r.author(name);
        ModelEntity _j = new ModelEntityImpl(_i);
        return _j;
    }

    public string get_comments()
    {
        return r.comments();
    }

    public ModelEntity comments(string comment)
    {
        VelteLix.ModelEntity _i = r.comments(comment);
        ModelEntity _j = new ModelEntityImpl(_i);
        return _j;
    }

    public string dateCreated()
    {
        return r.dateCreated();
    }

    public string dateModified()
    {
        return r.dateModified();
    }

    /// <summary>
    /// An omitted argument arrives as Missing and selects the parameterless overload, while a
    /// string selects the one-argument overload. Null is neither of these, so docMarker(null)
    /// throws ArgumentException before the API is reached.
    /// </summary>
    public string docMarker([Optional] object o1)
    {
      if ( o1 is Missing )
      {
        return r.docMarker();
      }
      if ( o1 is string )
      {
        return r.docMarker((string) o1);
      }
      throw new ArgumentException("Invalid argument type for function: ElemFeature.docMarker");
    }

    /// <summary>
    /// This uses the same Missing-or-string dispatch as docMarker, with the same ArgumentException
    /// for null or any other type.
    /// </summary>
    public string help([Optional] object o1)
    {
      if ( o1 is Missing )
      {
        return r.help();
      }
      if ( o1 is string )
      {
        return r.help((string) o1);
      }
      throw new ArgumentException("Invalid argument type for function: ElemFeature.help");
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
        VelteLix.ModelEntity _i = r.label(label);
        ModelEntity _j = new ModelEntityImpl(_i);
        return _j;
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
        VelteLix.ModelEntity _i = r.model(modelTag);
        ModelEntity _j = new ModelEntityImpl(_i);
        return _j;
    }

    public string get_name()
    {
        return r.name();
    }

    public ModelEntity name(string arg0)
    {
        VelteLix.ModelEntity _i = r.name(arg0);
        ModelEntity _j = new ModelEntityImpl(_i);
        return _j;
    }

    public ModelEntity resetAuthor(string name)
    {
        VelteLix.ModelEntity _i = r.resetAuthor(name);
        ModelEntity _j = new ModelEntityImpl(_i);
        return _j;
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
        VelteLix.ModelEntity _i = r.tag(tag);
        ModelEntity _j = new ModelEntityImpl(_i);
        return _j;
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
        VelteLix.ModelEntity _i = r.version(version);
        ModelEntity _j = new ModelEntityImpl(_i);
        return _j;
    }
    
    public override string ToString()
    {
      return r.ToString();
    }

    /// <summary>
    /// The hash comes from the wrapped object, which keeps it consistent with Equals across
    /// distinct wrappers of the same feature.
    /// </summary>
    public override int GetHashCode()
    {
      return r.GetHashCode();
    }

    /// <summary>
    /// Equality compares the wrapped API objects, not the wrappers. A non-ElemFeatureImpl argument,
    /// including null, fails the as-cast and yields false.
    /// </summary>
    public override bool Equals(object obj)
    {
      ElemFeatureImpl _obj = obj as ElemFeatureImpl;
      if (_obj == null)
        return false;
      return r.Equals(_obj.r);
    }

    public PrimitiveModelEntity getContainer()
    {
        // The container is wrapped as a PrimitiveModelEntityImpl, matching the interface's return
        // type.
        VelteLix.PrimitiveModelEntity _i = r.getContainer();
        PrimitiveModelEntity _j = new PrimitiveModelEntityImpl(_i);
        return _j;
    }

    public string getDisplayString()
    {
        return r.getDisplayString();
    }
  }
}
