/*
 * Exposes a VelteLix material list to COM callers by wrapping it and forwarding every call to it.
 * Each method calls the same-named member on the wrapped list. When the result is a VelteLix
 * object, it is wrapped in the matching FenteVo wrapper (MaterialImpl, ModelEntityImpl or
 * PrimitiveModelEntityImpl) before it is returned. Methods that take optional object arguments
 * pick the VelteLix overload from the runtime types of those arguments, treating
 * System.Reflection.Missing as an omitted argument. The wrapped list is the only state kept, so
 * the object reflects whatever that list holds at call time.
 */
namespace FenteVo {
  using System;
  using System.Runtime.InteropServices;
  using System.Reflection;
  [ComVisible(true), ClassInterface(ClassInterfaceType.None)]
  public class ComponentMaterialListImpl : ComponentMaterialList {
    /// <summary>
    /// The wrapped list. Every member delegates to it, and equality and hashing are defined by it.
    /// It is set once by the constructor.
    /// </summary>
    private VelteLix.ComponentMaterialList r;
    /// <summary>
    /// Internal, so only code in this assembly can build the wrapper around a VelteLix list.
    /// </summary>
    internal ComponentMaterialListImpl(VelteLix.ComponentMaterialList r) {
      this.r = r;
    }

    // from ComponentMaterialList
    
    public Material create([Optional]object o1, [Optional]object o2, [Optional]object o3) {
      // Omitted optional arguments arrive as System.Reflection.Missing, so the number of leading
      // strings picks the overload. create("mat1") takes this branch, create("mat1", "x") takes
      // the next, and three strings take the third. Arguments must be contiguous: a string after a
      // Missing, a null, or any non-string value falls through to the exception.
      if (o1 is string && o2 is System.Reflection.Missing && o3 is System.Reflection.Missing) {
        VelteLix.Material o_c = (r).create((string)o1);
        Material o_n = new MaterialImpl(o_c);
        return o_n;
      } else if (o1 is string && o2 is string && o3 is System.Reflection.Missing) {
        VelteLix.Material o_c = (r).create((string)o1, (string)o2);
        Material o_n = new MaterialImpl(o_c);
        return o_n;
      } else if (o1 is string && o2 is string && o3 is string) {
        VelteLix.Material o_c = (r).create((string)o1, (string)o2, (string)o3);
        Material o_n = new MaterialImpl(o_c);
        return o_n;
      } else {
        // This is also reached when the first argument is omitted, so create always needs at least
        // one string.
        throw new System.ArgumentException("Invalid argument type for function: ComponentMaterialList.create");
      }
    }

    // from ModelEntityList
    
    public new void clear() {
      (r).clear();
    }
    
    /// <summary>
    /// Unlike create, copy has no one-argument form. Two strings call the two-argument overload,
    /// three call the three-argument one, and fewer than two strings throw.
    /// </summary>
    public Material copy([Optional]object o1, [Optional]object o2, [Optional]object o3) {
      if (o1 is string && o2 is string && o3 is System.Reflection.Missing) {
        VelteLix.Material o_c = (r).copy((string)o1, (string)o2);
        Material o_n = new MaterialImpl(o_c);
        return o_n;
      } else if (o1 is string && o2 is string && o3 is string) {
        VelteLix.Material o_c = (r).copy((string)o1, (string)o2, (string)o3);
        Material o_n = new MaterialImpl(o_c);
        return o_n;
      } else {
        throw new System.ArgumentException("Invalid argument type for function: ComponentMaterialList.copy");
      }
    }
    
    public Material copyTo(string newTag, string tag, string insertAfter) {
      VelteLix.Material o_c = (r).copyTo(newTag, tag, insertAfter);
      Material o_n = new MaterialImpl(o_c);
      return o_n;
    }
    
    public Material duplicate(string newTag, string tag) {
      VelteLix.Material o_c = (r).duplicate(newTag, tag);
      Material o_n = new MaterialImpl(o_c);
      return o_n;
    }
    
    public Material duplicateTo(string newTag, string tag, string insertAfter) {
      VelteLix.Material o_c = (r).duplicateTo(newTag, tag, insertAfter);
      Material o_n = new MaterialImpl(o_c);
      return o_n;
    }
    
    /// <summary>
    /// Each call allocates a new MaterialImpl, so two lookups of the same tag return different
    /// wrapper objects.
    /// </summary>
    public Material get(string tag) {
      VelteLix.Material o_c = (r).get(tag);
      Material o_n = new MaterialImpl(o_c);
      return o_n;
    }
    
    public int index(string tag) {
      return (r).index(tag);
    }
    
    public void remove(string tag) {
      (r).remove(tag);
    }
    
    public int size() {
      return (r).size();
    }
    
    public string[] tags() {
      return (r).tags();
    }
    
    public string uniquetag(string tag) {
      return (r).uniquetag(tag);
    }

    // from ModelEntity
    
    public ModelEntity active(bool flag) {
      // The VelteLix result is wrapped as a plain ModelEntityImpl, not as a list wrapper, so a
      // caller chaining on it sees only ModelEntity members.
      VelteLix.ModelEntity o_c = (r).active(flag);
      ModelEntity o_n = new ModelEntityImpl(o_c);
      return o_n;
    }
    
    /// <summary>
    /// Reading and setting use different names here. get_author reads the value through the
    /// no-argument author(), while author(name) sets it and returns an entity wrapper instead of
    /// the string.
    /// </summary>
    public string get_author() {
      return (r).author();
    }
    
    public ModelEntity author(string name) {
      VelteLix.ModelEntity o_c = (r).author(name);
      ModelEntity o_n = new ModelEntityImpl(o_c);
      return o_n;
    }
    
    public string get_comments() {
      return (r).comments();
    }
    
    public ModelEntity comments(string comment) {
      VelteLix.ModelEntity o_c = (r).comments(comment);
      ModelEntity o_n = new ModelEntityImpl(o_c);
      return o_n;
    }
    
    public string dateCreated() {
      return (r).dateCreated();
    }
    
    public string dateModified() {
      return (r).dateModified();
    }
    
    /// <summary>
    /// An omitted argument calls the no-argument overload and a string calls the one-argument
    /// overload. Null or any other type throws ArgumentException.
    /// </summary>
    public string docMarker([Optional]object o1) {
      if (o1 is System.Reflection.Missing) {
        return (r).docMarker();
      } else if (o1 is string) {
        return (r).docMarker((string)o1);
      } else {
        throw new System.ArgumentException("Invalid argument type for function: ComponentMaterialList.docMarker");
      }
    }
    
    /// <summary>
    /// Same dispatch as docMarker: Missing selects help(), a string selects help(string), and
    /// anything else throws.
    /// </summary>
    public string help([Optional]object o1) {
      if (o1 is System.Reflection.Missing) {
        return (r).help();
      } else if (o1 is string) {
        return (r).help((string)o1);
      } else {
        throw new System.ArgumentException("Invalid argument type for function: ComponentMaterialList.help");
      }
    }
    
    public string icon() {
      return (r).icon();
    }
    
    public bool isActive() {
      return (r).isActive();
    }
    
    public string get_label() {
      return (r).label();
    }
    
    public ModelEntity label(string label) {
      VelteLix.ModelEntity o_c = (r).label(label);
      ModelEntity o_n = new ModelEntityImpl(o_c);
      return o_n;
    }
    
    public string lastModifiedBy() {
      return (r).lastModifiedBy();
    }
    
    public string get_model() {
      return (r).model();
    }
    
    public ModelEntity model(string modelTag) {
      VelteLix.ModelEntity o_c = (r).model(modelTag);
      ModelEntity o_n = new ModelEntityImpl(o_c);
      return o_n;
    }
    
    public string get_name() {
      return (r).name();
    }
    
    public new ModelEntity name(string arg0) {
      VelteLix.ModelEntity o_c = (r).name(arg0);
      ModelEntity o_n = new ModelEntityImpl(o_c);
      return o_n;
    }
    
    public ModelEntity resetAuthor(string name) {
      VelteLix.ModelEntity o_c = (r).resetAuthor(name);
      ModelEntity o_n = new ModelEntityImpl(o_c);
      return o_n;
    }
    
    public string scope() {
      return (r).scope();
    }
    
    public string get_tag() {
      return (r).tag();
    }
    
    public ModelEntity tag(string tag) {
      VelteLix.ModelEntity o_c = (r).tag(tag);
      ModelEntity o_n = new ModelEntityImpl(o_c);
      return o_n;
    }
    
    public long timeCreated() {
      return (r).timeCreated();
    }
    
    public long timeModified() {
      return (r).timeModified();
    }
    
    public string get_version() {
      return (r).version();
    }
    
    public ModelEntity version(string version) {
      VelteLix.ModelEntity o_c = (r).version(version);
      ModelEntity o_n = new ModelEntityImpl(o_c);
      return o_n;
    }

    // from Object
    
    public override String ToString() {
      return (r).ToString();
    }
    
    /// <summary>
    /// The hash comes from the wrapped list, matching Equals, so two wrappers around the same list
    /// hash alike.
    /// </summary>
    public override int GetHashCode() {
      return (r).GetHashCode();
    }
    
    /// <summary>
    /// Equality is by wrapped list, not by wrapper identity. Null, or an object of any other type
    /// (including a different wrapper class around the same list), gives false.
    /// </summary>
    public override bool Equals(Object obj) {
      ComponentMaterialListImpl o_r = obj as ComponentMaterialListImpl;
      if (o_r == null) {
        return false;
      }
      return (r).Equals(o_r.r);
    }

    // from PrimitiveModelEntity
    
    public PrimitiveModelEntity getContainer() {
      // The container is wrapped as a PrimitiveModelEntityImpl whatever its actual VelteLix type.
      VelteLix.PrimitiveModelEntity o_c = (r).getContainer();
      PrimitiveModelEntity o_n = new PrimitiveModelEntityImpl(o_c);
      return o_n;
    }
    
    public string getDisplayString() {
      return (r).getDisplayString();
    }

    // from IListMove
    
    public void move(string tag, int newPosition) {
      (r).move(tag, newPosition);
    }
  }
}
