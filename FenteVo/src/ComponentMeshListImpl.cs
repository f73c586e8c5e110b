/*
 * Wraps a VelteLix mesh list for COM clients, forwarding each call to that list and wrapping any
 * VelteLix objects it returns. List entries become MeshSequenceImpl, entity setters return
 * ModelEntityImpl, and the container becomes PrimitiveModelEntityImpl. Methods with optional
 * object parameters pick the VelteLix overload by inspecting argument types at run time, with
 * System.Reflection.Missing marking an omitted argument. Besides the common list and entity
 * members, it forwards clearMeshes and run to the wrapped list. The only state is the wrapped
 * list, which also decides equality and hashing.
 */
namespace FenteVo {
  using System;
  using System.Runtime.InteropServices;
  using System.Reflection;
  [ComVisible(true), ClassInterface(ClassInterfaceType.None)]
  public class ComponentMeshListImpl : ComponentMeshList {
    /// <summary>
    /// The wrapped mesh list. It is assigned once in the constructor and read by every member.
    /// </summary>
    private VelteLix.ComponentMeshList r;
    internal ComponentMeshListImpl(VelteLix.ComponentMeshList r) {
      this.r = r;
    }

    // from ComponentMeshList
    
    public MeshSequence create([Optional]object o1, [Optional]object o2) {
      // One string selects create(string) and two select create(string, string). For example,
      // create("mesh1") leaves o2 as Missing and takes this branch. Null, a non-string, or an
      // omitted first argument reaches the exception.
      if (o1 is string && o2 is System.Reflection.Missing) {
        VelteLix.MeshSequence o_c = (r).create((string)o1);
        MeshSequence o_n = new MeshSequenceImpl(o_c);
        return o_n;
      } else if (o1 is string && o2 is string) {
        VelteLix.MeshSequence o_c = (r).create((string)o1, (string)o2);
        MeshSequence o_n = new MeshSequenceImpl(o_c);
        return o_n;
      } else {
        throw new System.ArgumentException("Invalid argument type for function: ComponentMeshList.create");
      }
    }

    // from MeshList
    
    public void clearMeshes() {
      (r).clearMeshes();
    }
    
    /// <summary>
    /// Forwards straight to the wrapped list with no result or check here, so any failure surfaces
    /// as whatever the VelteLix call throws.
    /// </summary>
    public void run() {
      (r).run();
    }

    // from ModelEntityList
    
    public new void clear() {
      (r).clear();
    }
    
    /// <summary>
    /// Needs two or three strings. A third argument that is neither Missing nor a string throws
    /// rather than being ignored.
    /// </summary>
    public MeshSequence copy([Optional]object o1, [Optional]object o2, [Optional]object o3) {
      if (o1 is string && o2 is string && o3 is System.Reflection.Missing) {
        VelteLix.MeshSequence o_c = (r).copy((string)o1, (string)o2);
        MeshSequence o_n = new MeshSequenceImpl(o_c);
        return o_n;
      } else if (o1 is string && o2 is string && o3 is string) {
        VelteLix.MeshSequence o_c = (r).copy((string)o1, (string)o2, (string)o3);
        MeshSequence o_n = new MeshSequenceImpl(o_c);
        return o_n;
      } else {
        throw new System.ArgumentException("Invalid argument type for function: ComponentMeshList.copy");
      }
    }
    
    public MeshSequence copyTo(string newTag, string tag, string insertAfter) {
      VelteLix.MeshSequence o_c = (r).copyTo(newTag, tag, insertAfter);
      MeshSequence o_n = new MeshSequenceImpl(o_c);
      return o_n;
    }
    
    public MeshSequence duplicate(string newTag, string tag) {
      VelteLix.MeshSequence o_c = (r).duplicate(newTag, tag);
      MeshSequence o_n = new MeshSequenceImpl(o_c);
      return o_n;
    }
    
    public MeshSequence duplicateTo(string newTag, string tag, string insertAfter) {
      VelteLix.MeshSequence o_c = (r).duplicateTo(newTag, tag, insertAfter);
      MeshSequence o_n = new MeshSequenceImpl(o_c);
      return o_n;
    }
    
    /// <summary>
    /// Every call builds a new MeshSequenceImpl around the returned sequence, so repeated lookups
    /// yield separate wrapper objects.
    /// </summary>
    public MeshSequence get(string tag) {
      VelteLix.MeshSequence o_c = (r).get(tag);
      MeshSequence o_n = new MeshSequenceImpl(o_c);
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
      // Returns a ModelEntityImpl rather than this wrapper, so mesh-list members are not reachable
      // on the returned object.
      VelteLix.ModelEntity o_c = (r).active(flag);
      ModelEntity o_n = new ModelEntityImpl(o_c);
      return o_n;
    }
    
    /// <summary>
    /// Reading calls the no-argument author() on the wrapped list. Setting goes through
    /// author(name) below, which returns an entity wrapper instead of the string.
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
    /// Missing calls docMarker() and a string calls docMarker(string). Null fails the string test
    /// and throws.
    /// </summary>
    public string docMarker([Optional]object o1) {
      if (o1 is System.Reflection.Missing) {
        return (r).docMarker();
      } else if (o1 is string) {
        return (r).docMarker((string)o1);
      } else {
        throw new System.ArgumentException("Invalid argument type for function: ComponentMeshList.docMarker");
      }
    }
    
    public string help([Optional]object o1) {
      if (o1 is System.Reflection.Missing) {
        return (r).help();
      } else if (o1 is string) {
        return (r).help((string)o1);
      } else {
        throw new System.ArgumentException("Invalid argument type for function: ComponentMeshList.help");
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
    
    /// <summary>
    /// Passes the new tag to the wrapped list's one-argument tag overload and wraps the returned
    /// entity; get_tag above reads the current value.
    /// </summary>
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
    /// Delegates to the wrapped list so that wrappers equal under Equals also share a hash code.
    /// </summary>
    public override int GetHashCode() {
      return (r).GetHashCode();
    }
    
    /// <summary>
    /// Two mesh-list wrappers are equal when their wrapped lists are equal. Null or any other type
    /// returns false before r is consulted.
    /// </summary>
    public override bool Equals(Object obj) {
      ComponentMeshListImpl o_r = obj as ComponentMeshListImpl;
      if (o_r == null) {
        return false;
      }
      return (r).Equals(o_r.r);
    }

    // from PrimitiveModelEntity
    
    public PrimitiveModelEntity getContainer() {
      // Wraps whatever container the list reports in a PrimitiveModelEntityImpl.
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
