/*
 * Lets COM clients manage the list of material models held by one VelteLix.MaterialModelList,
 * forwarding each call to it. Entries come back as new MaterialModelImpl wrappers, and
 * entity-level calls return ModelEntityImpl or PrimitiveModelEntityImpl wrappers created per call.
 * Only copy, docMarker and help take optional object arguments; they are dispatched by runtime
 * type, with System.Reflection.Missing marking an omitted one. Equality and hashing defer to the
 * wrapped list.
 */
using System;
using System.Runtime.InteropServices;
using System.Reflection;

namespace FenteVo {
    /// <summary>
    /// COM-visible wrapper over a VelteLix.MaterialModelList with the same forwarding pattern as
    /// MaterialListImpl; no COM interface is generated beyond MaterialModelList.
    /// </summary>
    [ComVisible(true)]
[ClassInterface(ClassInterfaceType.None)]
public class MaterialModelListImpl : MaterialModelList
{

  /// <summary>
  /// Wrapped list, assigned once by the internal constructor. There is no null check, so a null
  /// surfaces at the first forwarded call.
  /// </summary>
  VelteLix.MaterialModelList r;

  internal MaterialModelListImpl(VelteLix.MaterialModelList r)
  {
    this.r = r;
  }
  
  
  /// <summary>
  /// Unlike MaterialListImpl.create, this takes exactly two strings and has no optional forms.
  /// </summary>
  public MaterialModel create(string tag, string descr)
  {
    return new MaterialModelImpl(r.create(tag, descr)); 

  }
  
  
  
  public void clear()
  {
    r.clear();

  }
  
  public MaterialModel copy([Optional] object o1
		, [Optional] object o2
		, [Optional] object o3
		)
  {
    // Two strings are the minimum. Missing in o3 selects the two-argument copy and a string o3
    // selects the three-argument copy. A missing or non-string o1 or o2 throws.
    if (o1 is string && o2 is string && o3 is System.Reflection.Missing) {
      return new MaterialModelImpl(r.copy((string)o1, (string)o2));
    } else if (o1 is string && o2 is string && o3 is string) {
      return new MaterialModelImpl(r.copy((string)o1, (string)o2, (string)o3));
    } else throw new System.ArgumentException("Invalid argument type for function: MaterialModelList.copy");


  }

  
  public MaterialModel copyTo(string newTag, string tag, string insertAfter)
  {
    return new MaterialModelImpl(r.copyTo(newTag, tag, insertAfter)); 

  }
  
  
  public MaterialModel duplicate(string newTag, string tag)
  {
    return new MaterialModelImpl(r.duplicate(newTag, tag)); 

  }
  
  public MaterialModel duplicateTo(string newTag, string tag, string insertAfter)
  {
    return new MaterialModelImpl(r.duplicateTo(newTag, tag, insertAfter)); 

  }
  
  
  /// <summary>
  /// Each call builds a new wrapper, so two get(tag) results are distinct objects even for the same
  /// tag; compare them with Equals, not by reference.
  /// </summary>
  public MaterialModel get(string tag)
  {
    return new MaterialModelImpl(r.get(tag)); 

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
  
  public System.String[] tags()
  {
    return r.tags();

  }
  
  
  public string uniquetag(string tag)
  {
    return r.uniquetag(tag);

  }
  
  
  public ModelEntity active(bool flag)
  {
    return new ModelEntityImpl(r.active(flag)); 

  }
  
  
  public string get_author()
  {
    return r.author();

  }
  
  public ModelEntity author(string name)
  {
    return new ModelEntityImpl(r.author(name)); 

  }
  
  
  public string get_comments()
  {
    return r.comments();

  }
  
  
  public ModelEntity comments(string comment)
  {
    return new ModelEntityImpl(r.comments(comment)); 

  }
  
  
  public string dateCreated()
  {
    return r.dateCreated();

  }
  

  public string dateModified()
  {
    return r.dateModified();

  }
  
  public string docMarker([Optional] object o1
		)
  {
    // Null is neither Missing nor a string, so it throws instead of reading the marker.
    if (o1 is System.Reflection.Missing) {
      return r.docMarker();
    } else if (o1 is string) {
      return r.docMarker((string)o1);
    } else throw new System.ArgumentException("Invalid argument type for function: MaterialModelList.docMarker");
   

  }

  
  
  
  public string help([Optional] object o1
		)
  {
    if (o1 is System.Reflection.Missing) {
      return r.help();
    } else if (o1 is string) {
      return r.help((string)o1);
    } else throw new System.ArgumentException("Invalid argument type for function: MaterialModelList.help");
   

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
    return new ModelEntityImpl(r.label(label)); 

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
    return new ModelEntityImpl(r.model(modelTag)); 

  }
  
  
  /// <summary>
  /// get_name reads the value, and name(arg0) passes one and returns a ModelEntityImpl. Author,
  /// comments, label, model, tag and version follow the same pattern.
  /// </summary>
  public string get_name()
  {
    return r.name();

  }
  
  
  public ModelEntity name(string arg0 )
  {
    return new ModelEntityImpl(r.name(arg0)); 

  }
  
  public ModelEntity resetAuthor(string name)
  {
    return new ModelEntityImpl(r.resetAuthor(name)); 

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
    return new ModelEntityImpl(r.tag(tag)); 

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
    return new ModelEntityImpl(r.version(version)); 

  }
  
  
  
  
  
  
  public override string ToString()
  {
    return r.ToString();

  }
  
  
  /// <summary>
  /// Kept in step with Equals, since both delegate to the wrapped list.
  /// </summary>
  public override int GetHashCode()
  {
    return r.GetHashCode();

  }
  
  
  public override bool Equals(object obj)
  {
    MaterialModelListImpl bobj = obj as MaterialModelListImpl;
    // Anything other than a MaterialModelListImpl compares unequal, including null.
    if (bobj == null) return false;
    return r.Equals(bobj.r);

  }
  
  
  
  public PrimitiveModelEntity getContainer()
  {
    return new PrimitiveModelEntityImpl(r.getContainer()); 

  }
  
  
  public string getDisplayString()
  {
    return r.getDisplayString();

  }
  
  
  
}
}
