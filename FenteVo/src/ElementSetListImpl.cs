/*
 * Exposes one VelteLix list of element sets to COM clients, forwarding each call to the API list
 * in r. Operations that yield an element set, such as create, copy, copyTo, duplicate, duplicateTo
 * and get, wrap the result in a new ElementSetImpl. Repeated lookups of one tag therefore give
 * distinct wrapper objects that still compare equal. Tag-based operations pass their strings
 * through unchanged, so tag rules and failures come from the API. copy takes [Optional] object
 * arguments and chooses an API overload from their runtime types, throwing ArgumentException when
 * none fits.
 */
namespace FenteVo
{
  using System;
  using System.Reflection;
  using System.Runtime.InteropServices;
  using VelteLix;
  using Util;
  
  /// <summary>
  /// COM-visible wrapper around one VelteLix.ElementSetList. Element sets it hands out come back
  /// as new ElementSetImpl wrappers, so repeated calls return distinct wrapper objects that are
  /// still equal under Equals.
  /// </summary>
  [ClassInterface(ClassInterfaceType.None)]
  [ComVisible(true)]
  public class ElementSetListImpl
  : ElementSetList
  {
    
    /// <summary>
    /// The wrapped API list. It is assigned only in the constructor and read by every member.
    /// </summary>
    private VelteLix.ElementSetList r;
    
    /// <summary>
    /// Internal, so only this assembly creates list wrappers. The given object is stored as is.
    /// </summary>
    internal ElementSetListImpl(VelteLix.ElementSetList r)
    {
      this.r = r;
    }
    
    public ElementSet create(string tag)
    {
      // The new set returned by the API is handed back wrapped, so the caller never holds the API
      // type.
      VelteLix.ElementSet _i = r.create(tag);
      ElementSet _j = new ElementSetImpl(_i);
      return _j;
    }
    
    public void clear()
    {
      // This forwards directly and returns nothing, unlike ElementSet.clear, which returns a
      // wrapped ExpressionBase.
      r.clear();
    }
    
    /// <summary>
    /// Two forms are accepted: two strings with o3 omitted, which arrives as Missing, or three
    /// strings. For example, copy("n", "t") takes the first branch and copy("n", "t", "p") takes
    /// the second. A null or non-string in any of the used slots, or a value in o3 after only one
    /// string, throws ArgumentException.
    /// </summary>
    public ElementSet copy([Optional] object o1,
                                  [Optional] object o2,
                                  [Optional] object o3)
    {
      if ((o1 is string) && (o2 is string) && (o3 is Missing))
      { 
        VelteLix.ElementSet _i = r.copy((string) o1,(string) o2);
        ElementSet _j = new ElementSetImpl(_i);
        return _j;
      }
      if ((o1 is string) && (o2 is string) && (o3 is string))
      { 
        VelteLix.ElementSet _i = r.copy((string) o1,(string) o2,(string) o3);
        ElementSet _j = new ElementSetImpl(_i);
        return _j;
      }
      throw new ArgumentException("Invalid argument type for function: ElementSetList.copy");
    }
    
    public ElementSet copyTo(string newTag,string tag,string insertAfter)
    {
      // All three tags are forwarded in the given order. The result is wrapped like every other
      // element set handed out here.
      VelteLix.ElementSet _i = r.copyTo(newTag,tag,insertAfter);
      ElementSet _j = new ElementSetImpl(_i);
      return _j;
    }
    
    public ElementSet duplicate(string newTag,string tag)
    {
      // This is the two-tag counterpart of duplicateTo below and is wrapped the same way.
      VelteLix.ElementSet _i = r.duplicate(newTag,tag);
      ElementSet _j = new ElementSetImpl(_i);
      return _j;
    }
    
    public ElementSet duplicateTo(string newTag,string tag,string insertAfter)
    {
      VelteLix.ElementSet _i = r.duplicateTo(newTag,tag,insertAfter);
      ElementSet _j = new ElementSetImpl(_i);
      return _j;
    }
    
    public ElementSet get(string tag)
    {
      // Each call wraps the API's result anew, so get("t") twice yields two objects that compare
      // equal through Equals but not by reference.
      VelteLix.ElementSet _i = r.get(tag);
      ElementSet _j = new ElementSetImpl(_i);
      return _j;
    }
    
    public int index(string tag)
    {
      // The position number comes straight from the API. Its base and the value for an unknown tag
      // are whatever the API returns.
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
      // The tag array is returned as the API gives it.
      return r.tags();
    }
    
    public string uniquetag(string tag)
    {
      // The string result is forwarded unchanged; this wrapper applies no tag logic of its own.
      return r.uniquetag(tag);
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
      throw new ArgumentException("Invalid argument type for function: ElementSetList.docMarker");
    }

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
      throw new ArgumentException("Invalid argument type for function: ElementSetList.help");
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
    /// The hash is taken from the wrapped list, consistent with Equals below.
    /// </summary>
    public override int GetHashCode()
    {
      return r.GetHashCode();
    }

    /// <summary>
    /// Only another ElementSetListImpl can be equal, and the wrapped lists decide. Null or any
    /// other type gives false.
    /// </summary>
    public override bool Equals(object obj)
    {
      ElementSetListImpl _obj = obj as ElementSetListImpl;
      if (_obj == null)
        return false;
      return r.Equals(_obj.r);
    }

    public PrimitiveModelEntity getContainer()
    {
        // The list's container is wrapped as a PrimitiveModelEntityImpl, as in the element set and
        // element feature wrappers.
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
