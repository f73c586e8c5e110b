/*
 * Exposes a material list to COM clients by holding one VelteLix.MaterialList and forwarding each
 * call to it. Calls that return entities wrap the result in a new MaterialImpl, ModelEntityImpl or
 * PrimitiveModelEntityImpl, so repeated calls give distinct wrapper objects. COM interfaces cannot
 * carry overloads, so overloaded calls are folded into methods with [Optional] object arguments
 * and chosen by runtime type, with an omitted argument arriving as System.Reflection.Missing.
 * Equality and hashing both go to the wrapped list, which keeps them consistent across wrappers.
 */
using System;
using System.Runtime.InteropServices;
using System.Reflection;

namespace FenteVo {
/// <summary>
/// COM-visible wrapper over a VelteLix.MaterialList; every member forwards to the wrapped list and
/// wraps any returned entity in the matching Impl class. ClassInterfaceType.None exposes only the
/// MaterialList interface to COM clients.
/// </summary>
[ClassInterface(ClassInterfaceType.None)]
[System.Runtime.InteropServices.ComVisible(true)]
public class MaterialListImpl : MaterialList
{

  /// <summary>
  /// Wrapped list, assigned once in the constructor and never null-checked, so a null here shows up
  /// as a NullReferenceException on first use.
  /// </summary>
  VelteLix.MaterialList r;

  /// <summary>
  /// Internal, so code outside this assembly cannot construct a wrapper.
  /// </summary>
  internal MaterialListImpl(VelteLix.MaterialList r)
  {
    this.r = r;
  }
  
  public Material create([Optional] object o1
		, [Optional] object o2
		, [Optional] object o3
		)
  {
    // Branches run from fewest to most arguments, and checking o3 for Missing keeps
    // create("a","b") out of the three-string branch. A non-string argument, an omitted first
    // argument, or a gap such as a string o3 after a Missing o2 matches nothing and throws
    // ArgumentException.
    if (o1 is string && o2 is System.Reflection.Missing && o3 is System.Reflection.Missing) {
      return new MaterialImpl(r.create((string)o1));
    } else if (o1 is string && o2 is string && o3 is System.Reflection.Missing) {
      return new MaterialImpl(r.create((string)o1, (string)o2));
    } else if (o1 is string && o2 is string && o3 is string) {
      return new MaterialImpl(r.create((string)o1, (string)o2, (string)o3));
    } else throw new System.ArgumentException("Invalid argument type for function: MaterialList.create");


  }

  
  
  
  public void clear()
  {
    r.clear();

  }
  
  public Material copy([Optional] object o1
		, [Optional] object o2
		, [Optional] object o3
		)
  {
    // At least two strings are required. copy("a") leaves o2 Missing and throws, copy("a","b")
    // takes the two-argument form, and copy("a","b","c") takes the three-argument form.
    if (o1 is string && o2 is string && o3 is System.Reflection.Missing) {
      return new MaterialImpl(r.copy((string)o1, (string)o2));
    } else if (o1 is string && o2 is string && o3 is string) {
      return new MaterialImpl(r.copy((string)o1, (string)o2, (string)o3));
    } else throw new System.ArgumentException("Invalid argument type for function: MaterialList.copy");


  }

  
  public Material copyTo(string newTag, string tag, string insertAfter)
  {
    return new MaterialImpl(r.copyTo(newTag, tag, insertAfter)); 

  }
  
  
  public Material duplicate(string newTag, string tag)
  {
    return new MaterialImpl(r.duplicate(newTag, tag)); 

  }
  
  public Material duplicateTo(string newTag, string tag, string insertAfter)
  {
    return new MaterialImpl(r.duplicateTo(newTag, tag, insertAfter)); 

  }
  
  
  public Material get(string tag)
  {
    return new MaterialImpl(r.get(tag)); 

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
  
  
  /// <summary>
  /// The no-argument read carries a get_ prefix because the same base name with an argument,
  /// author(name), is the form that passes a value and returns a ModelEntity wrapper.
  /// </summary>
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
    // Missing selects the parameterless overload and a string selects the one-argument form. Null
    // is neither, so it throws.
    if (o1 is System.Reflection.Missing) {
      return r.docMarker();
    } else if (o1 is string) {
      return r.docMarker((string)o1);
    } else throw new System.ArgumentException("Invalid argument type for function: MaterialList.docMarker");
   

  }

  
  
  
  public string help([Optional] object o1
		)
  {
    // Same dispatch as docMarker: null or a non-string value throws ArgumentException instead of
    // falling back to r.help().
    if (o1 is System.Reflection.Missing) {
      return r.help();
    } else if (o1 is string) {
      return r.help((string)o1);
    } else throw new System.ArgumentException("Invalid argument type for function: MaterialList.help");
   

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
  /// This delegates to the wrapped list to match Equals below, so wrappers around equal lists hash
  /// alike and can serve as the same dictionary key.
  /// </summary>
  public override int GetHashCode()
  {
    return r.GetHashCode();

  }
  
  
  public override bool Equals(object obj)
  {
    // Only another MaterialListImpl can be equal; comparing with a raw VelteLix object or another
    // wrapper type returns false.
    MaterialListImpl bobj = obj as MaterialListImpl;
    // The as cast yields null for a null argument, so Equals(null) returns false without touching
    // r.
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
  
  
  

  /// <summary>
  /// No range check is made here; newPosition reaches the wrapped list as given.
  /// </summary>
  public void move(string tag, int newPosition)
  {
    r.move(tag, newPosition);

  }
  

}
}
