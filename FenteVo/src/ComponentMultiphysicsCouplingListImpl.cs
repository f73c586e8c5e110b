/*
 * Adapts a VelteLix multiphysics coupling list from the PhysicsPkg namespace to a COM-visible
 * interface by forwarding every member to the wrapped list. Results that are VelteLix objects are
 * wrapped before return: couplings in MultiphysicsCouplingImpl, entity setters in ModelEntityImpl,
 * and the container in PrimitiveModelEntityImpl. Optional object parameters are resolved at run
 * time. System.Reflection.Missing marks an omitted argument, and the types of the supplied
 * arguments choose the VelteLix overload. Equality and hashing follow the wrapped list, which is
 * the only state held.
 */
namespace FenteVo {
  using System;
  using System.Runtime.InteropServices;
  using System.Reflection;
  [ComVisible(true), ClassInterface(ClassInterfaceType.None)]
  public class ComponentMultiphysicsCouplingListImpl : ComponentMultiphysicsCouplingList {
    /// <summary>
    /// The wrapped coupling list. It is set by the constructor and used by every member, including
    /// Equals and GetHashCode.
    /// </summary>
    private VelteLix.PhysicsPkg.ComponentMultiphysicsCouplingList r;
    internal ComponentMultiphysicsCouplingListImpl(VelteLix.PhysicsPkg.ComponentMultiphysicsCouplingList r) {
      this.r = r;
    }

    // from ComponentMultiphysicsCouplingList
    
    public MultiphysicsCoupling create([Optional]object o1, [Optional]object o2, [Optional]object o3, [Optional]object o4) {
      // Four overloads are tried in order, and all need two leading strings; the third and fourth
      // slots tell them apart. create("c1", "t") takes this branch, create("c1", "t", 2) the
      // integer branch, create("c1", "t", "x") the string branch, and create("c1", "t", "x", 2)
      // the last.
      if (o1 is string && o2 is string && o3 is System.Reflection.Missing && o4 is System.Reflection.Missing) {
        VelteLix.PhysicsPkg.MultiphysicsCoupling o_c = (r).create((string)o1, (string)o2);
        MultiphysicsCoupling o_n = new MultiphysicsCouplingImpl(o_c);
        return o_n;
      } else if (o1 is string && o2 is string && (o3 is Int32 || o3 is Int16) && o4 is System.Reflection.Missing) {
        // An Int16 or Int32 third argument is accepted and widened by Convert.ToInt32, so a 16-bit
        // value such as 2 arrives as the int 2. Int64, Double and other numeric types fail every
        // test and throw.
        VelteLix.PhysicsPkg.MultiphysicsCoupling o_c = (r).create((string)o1, (string)o2, Convert.ToInt32(o3));
        MultiphysicsCoupling o_n = new MultiphysicsCouplingImpl(o_c);
        return o_n;
      } else if (o1 is string && o2 is string && o3 is string && o4 is System.Reflection.Missing) {
        VelteLix.PhysicsPkg.MultiphysicsCoupling o_c = (r).create((string)o1, (string)o2, (string)o3);
        MultiphysicsCoupling o_n = new MultiphysicsCouplingImpl(o_c);
        return o_n;
      } else if (o1 is string && o2 is string && o3 is string && (o4 is Int32 || o4 is Int16)) {
        // The fourth argument is only read when the third is a string. A string followed by
        // Missing was already taken by the previous branch, and an integer third argument with a
        // fourth argument present matches no branch.
        VelteLix.PhysicsPkg.MultiphysicsCoupling o_c = (r).create((string)o1, (string)o2, (string)o3, Convert.ToInt32(o4));
        MultiphysicsCoupling o_n = new MultiphysicsCouplingImpl(o_c);
        return o_n;
      } else {
        // This is also reached when fewer than two strings are given, when null appears where a
        // string is expected, or when an argument follows a Missing.
        throw new System.ArgumentException("Invalid argument type for function: ComponentMultiphysicsCouplingList.create");
      }
    }

    // from ModelEntityList
    
    public new void clear() {
      (r).clear();
    }
    
    /// <summary>
    /// Takes two or three strings, without the integer forms that create accepts; anything else
    /// throws ArgumentException.
    /// </summary>
    public MultiphysicsCoupling copy([Optional]object o1, [Optional]object o2, [Optional]object o3) {
      if (o1 is string && o2 is string && o3 is System.Reflection.Missing) {
        VelteLix.PhysicsPkg.MultiphysicsCoupling o_c = (r).copy((string)o1, (string)o2);
        MultiphysicsCoupling o_n = new MultiphysicsCouplingImpl(o_c);
        return o_n;
      } else if (o1 is string && o2 is string && o3 is string) {
        VelteLix.PhysicsPkg.MultiphysicsCoupling o_c = (r).copy((string)o1, (string)o2, (string)o3);
        MultiphysicsCoupling o_n = new MultiphysicsCouplingImpl(o_c);
        return o_n;
      } else {
        throw new System.ArgumentException("Invalid argument type for function: ComponentMultiphysicsCouplingList.copy");
      }
    }
    
    /// <summary>
    /// Fixed-parameter form: all three strings are passed as given, with no type dispatch.
    /// </summary>
    public MultiphysicsCoupling copyTo(string newTag, string tag, string insertAfter) {
      VelteLix.PhysicsPkg.MultiphysicsCoupling o_c = (r).copyTo(newTag, tag, insertAfter);
      MultiphysicsCoupling o_n = new MultiphysicsCouplingImpl(o_c);
      return o_n;
    }
    
    public MultiphysicsCoupling duplicate(string newTag, string tag) {
      VelteLix.PhysicsPkg.MultiphysicsCoupling o_c = (r).duplicate(newTag, tag);
      MultiphysicsCoupling o_n = new MultiphysicsCouplingImpl(o_c);
      return o_n;
    }
    
    public MultiphysicsCoupling duplicateTo(string newTag, string tag, string insertAfter) {
      VelteLix.PhysicsPkg.MultiphysicsCoupling o_c = (r).duplicateTo(newTag, tag, insertAfter);
      MultiphysicsCoupling o_n = new MultiphysicsCouplingImpl(o_c);
      return o_n;
    }
    
    /// <summary>
    /// A new MultiphysicsCouplingImpl is allocated on every call, so repeated gets of one tag
    /// return distinct wrappers.
    /// </summary>
    public MultiphysicsCoupling get(string tag) {
      VelteLix.PhysicsPkg.MultiphysicsCoupling o_c = (r).get(tag);
      MultiphysicsCoupling o_n = new MultiphysicsCouplingImpl(o_c);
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
      // Wraps the result as ModelEntityImpl, so chained calls on it reach only ModelEntity
      // members, not coupling-list ones.
      VelteLix.ModelEntity o_c = (r).active(flag);
      ModelEntity o_n = new ModelEntityImpl(o_c);
      return o_n;
    }
    
    public string get_author() {
      return (r).author();
    }
    
    /// <summary>
    /// The setter counterpart of get_author. It passes the name to the wrapped list's one-argument
    /// author overload and wraps what it returns.
    /// </summary>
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
    /// Missing selects the no-argument docMarker and a string selects the one-argument form. Null
    /// and other types throw.
    /// </summary>
    public string docMarker([Optional]object o1) {
      if (o1 is System.Reflection.Missing) {
        return (r).docMarker();
      } else if (o1 is string) {
        return (r).docMarker((string)o1);
      } else {
        throw new System.ArgumentException("Invalid argument type for function: ComponentMultiphysicsCouplingList.docMarker");
      }
    }
    
    /// <summary>
    /// Same rule as docMarker: an omitted argument calls help(), a string calls help(string), and
    /// other values throw ArgumentException.
    /// </summary>
    public string help([Optional]object o1) {
      if (o1 is System.Reflection.Missing) {
        return (r).help();
      } else if (o1 is string) {
        return (r).help((string)o1);
      } else {
        throw new System.ArgumentException("Invalid argument type for function: ComponentMultiphysicsCouplingList.help");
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
    /// Taken from the wrapped list, so wrappers that Equals reports as equal also hash equally.
    /// </summary>
    public override int GetHashCode() {
      return (r).GetHashCode();
    }
    
    /// <summary>
    /// Compares the wrapped lists, so two separate wrappers around equal lists are equal. Null, or
    /// a wrapper of another class, returns false.
    /// </summary>
    public override bool Equals(Object obj) {
      ComponentMultiphysicsCouplingListImpl o_r = obj as ComponentMultiphysicsCouplingListImpl;
      if (o_r == null) {
        return false;
      }
      return (r).Equals(o_r.r);
    }

    // from PrimitiveModelEntity
    
    public PrimitiveModelEntity getContainer() {
      // Whatever VelteLix type the container has, it is returned wrapped as a
      // PrimitiveModelEntityImpl.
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
