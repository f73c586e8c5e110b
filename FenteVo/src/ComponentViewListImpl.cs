/*
 * Bridges a VelteLix ComponentViewList to COM. The instance kept in r receives every forwarded
 * call, and each VelteLix View, ModelEntity or PrimitiveModelEntity it returns is handed back
 * inside a newly created FenteVo Impl wrapper. Strings, numbers, booleans and string arrays are
 * returned directly. Methods whose arguments a COM caller may omit take [Optional] object
 * parameters and pick the VelteLix overload from the runtime types. System.Reflection.Missing
 * stands for an omitted argument, and an ArgumentException is thrown when nothing matches. Besides
 * the usual list members, views can be copied onto another geometry or work plane and moved within
 * the list.
 */
using System.Runtime.InteropServices;
using VelteLix;

namespace FenteVo
{
  /// <summary>
  /// With ClassInterfaceType.None, COM callers use the implemented ComponentViewList interface
  /// instead of a generated class interface.
  /// </summary>
  [ClassInterface(ClassInterfaceType.None)]
  [ComVisible(true)]
  public class ComponentViewListImpl : ComponentViewList
  {
    /// <summary>
    /// Assigned only in the constructor and used by every member, including the identity overrides.
    /// </summary>
    private VelteLix.ComponentViewList r;

    /// <summary>
    /// Internal, so only code in this assembly can create the wrapper.
    /// </summary>
    internal ComponentViewListImpl(VelteLix.ComponentViewList r)
    {
      this.r = r;
    }

    /// <summary>
    /// All three strings are required and passed through in order. The resulting View is wrapped in
    /// a new ViewImpl.
    /// </summary>
    public View copyToGeometry(string newTag, string tag, string geom)
    {
      VelteLix.View o_res = this.r.copyToGeometry(newTag, tag, geom);
      View o_res_com = new ViewImpl(o_res);
      return o_res_com;
    }

    /// <summary>
    /// Takes the same first three strings as copyToGeometry, plus the work plane as a fourth.
    /// </summary>
    public View copyToWorkPlane(string newTag, string tag, string geom, string workPlane)
    {
      VelteLix.View o_res = this.r.copyToWorkPlane(newTag, tag, geom, workPlane);
      View o_res_com = new ViewImpl(o_res);
      return o_res_com;
    }

    /// <summary>
    /// Three overloads can be reached: two strings, a string plus an integer, or three strings. For
    /// example, create("v", "g") takes the first branch because o3 arrives as Missing.
    /// </summary>
    public View create([Optional] object o1, [Optional] object o2, [Optional] object o3)
    {
      if (o1 is string && o2 is string && o3 is System.Reflection.Missing)
      {
        VelteLix.View o_res = this.r.create((string) o1, (string) o2);
        View o_res_com = new ViewImpl(o_res);
        return o_res_com;
      }
      else if (o1 is string && o2 is int || o2 is short && o3 is System.Reflection.Missing)
      {
        // System.Convert.ToInt32 converts the second argument whether it arrived as a boxed int or
        // a boxed short. A direct (int) cast would throw InvalidCastException on a boxed short.
        VelteLix.View o_res = this.r.create((string) o1, System.Convert.ToInt32(o2));
        View o_res_com = new ViewImpl(o_res);
        return o_res_com;
      }
      else if (o1 is string && o2 is string && o3 is string)
      {
        // Chosen only when all three slots hold strings. The earlier branches have already handled
        // a Missing o3.
        VelteLix.View o_res = this.r.create((string) o1, (string) o2, (string) o3);
        View o_res_com = new ViewImpl(o_res);
        return o_res_com;
      }
      // Reached when no branch matches, for example when o1 is null or o3 holds a non-string
      // value.
      throw new System.ArgumentException("Invalid argument type for function: ComponentViewList.create");
    }

    public void clear()
    {
      this.r.clear();
    }

    /// <summary>
    /// Two strings with o3 Missing call the two-argument copy, and three strings call the
    /// three-argument copy.
    /// </summary>
    public View copy([Optional] object o1, [Optional] object o2, [Optional] object o3)
    {
      if (o1 is string && o2 is string && o3 is System.Reflection.Missing)
      {
        VelteLix.View o_res = this.r.copy((string) o1, (string) o2);
        View o_res_com = new ViewImpl(o_res);
        return o_res_com;
      }
      else if (o1 is string && o2 is string && o3 is string)
      {
        VelteLix.View o_res = this.r.copy((string) o1, (string) o2, (string) o3);
        View o_res_com = new ViewImpl(o_res);
        return o_res_com;
      }
      throw new System.ArgumentException("Invalid argument type for function: ComponentViewList.copy");
    }

    /// <summary>
    /// Unlike copy, all three strings are required, so there is no Missing dispatch.
    /// </summary>
    public View copyTo(string newTag, string tag, string insertAfter)
    {
      VelteLix.View o_res = this.r.copyTo(newTag, tag, insertAfter);
      View o_res_com = new ViewImpl(o_res);
      return o_res_com;
    }

    public View duplicate(string newTag, string tag)
    {
      VelteLix.View o_res = this.r.duplicate(newTag, tag);
      View o_res_com = new ViewImpl(o_res);
      return o_res_com;
    }

    /// <summary>
    /// Like duplicate, but it also takes the insertAfter tag and forwards it as the third argument.
    /// </summary>
    public View duplicateTo(string newTag, string tag, string insertAfter)
    {
      VelteLix.View o_res = this.r.duplicateTo(newTag, tag, insertAfter);
      View o_res_com = new ViewImpl(o_res);
      return o_res_com;
    }

    /// <summary>
    /// A new ViewImpl is created on every call, so two gets with the same tag return distinct
    /// wrapper objects.
    /// </summary>
    public View get(string tag)
    {
      VelteLix.View o_res = this.r.get(tag);
      View o_res_com = new ViewImpl(o_res);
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
    /// Wraps the ModelEntity that the wrapped call returns in a new ModelEntityImpl, rather than
    /// returning this view list wrapper.
    /// </summary>
    public ModelEntity active(bool flag)
    {
      VelteLix.ModelEntity o_res = this.r.active(flag);
      ModelEntity o_res_com = new ModelEntityImpl(o_res);
      return o_res_com;
    }

    /// <summary>
    /// The read form is exposed as get_author so it stays distinct from the one-argument
    /// author(name). The comments, label, model, name, tag and version members are paired the same
    /// way.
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
    /// Missing calls the parameterless docMarker and a string calls docMarker(string). Null fails
    /// both tests and throws.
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
      throw new System.ArgumentException("Invalid argument type for function: ComponentViewList.docMarker");
    }

    /// <summary>
    /// Dispatches exactly like docMarker, with its own error message.
    /// </summary>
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
      throw new System.ArgumentException("Invalid argument type for function: ComponentViewList.help");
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

    /// <summary>
    /// Returns a freshly wrapped ModelEntity, like the other one-argument setters.
    /// </summary>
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
    /// Forwarded to r, so the text is produced by the wrapped list.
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
    /// Null and any object that is not a ComponentViewListImpl give false. Otherwise the result is
    /// the wrapped lists' Equals, which GetHashCode above matches by hashing r.
    /// </summary>
    public override bool Equals(object obj)
    {
      ComponentViewListImpl obj_com = obj as ComponentViewListImpl;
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
    
    /// <summary>
    /// Forwards tag and newPosition unchanged, without checking newPosition's range here.
    /// </summary>
    public void move(string tag, int newPosition)
    {
      this.r.move(tag, newPosition);
    }
  }
}
