/*
 * Exposes a library list of geometry objects to COM clients by forwarding each GeomObjectList call
 * to one wrapped VelteLix.GeomObjectList. List operations cast it to ModelEntityList of
 * GeomObject, create casts it to GenericModelEntityList of GeomObject, and metadata calls cast it
 * to ModelEntity or PrimitiveModelEntity. Each returned geometry object is wrapped in a new
 * GeomObjectImpl, and each returned entity in a new ModelEntityImpl or PrimitiveModelEntityImpl.
 * No state is kept beyond the wrapped list, so size, tags and index read the library list on each
 * call.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.CustomMarshalers;
using System.ComponentModel.Design;
using System.Diagnostics.CodeAnalysis;

namespace FenteVo {
  #region Impl
  /// <summary>
  /// COM-visible wrapper around VelteLix.GeomObjectList; list operations go through the generic
  /// ModelEntityList of GeomObject, and create goes through GenericModelEntityList.
  /// </summary>
  [ClassInterface(ClassInterfaceType.None)]
  [ComVisible(true)]
  public class GeomObjectListImpl : GeomObjectList {
    /// <summary>
    /// Set once by the constructor. Every member reads it through an as cast, so a missing role
    /// shows up as a NullReferenceException at the call, not as an InvalidCastException.
    /// </summary>
    private VelteLix.GeomObjectList r;
    internal GeomObjectListImpl(VelteLix.GeomObjectList r) {
      this.r = r;
    }
    /// <summary>
    /// The only member that casts to GenericModelEntityList. The new library object comes back
    /// inside a fresh GeomObjectImpl, so a later get with the same tag returns a different wrapper,
    /// and GeomObjectImpl.Equals compares the two by their wrapped objects.
    /// </summary>
    public GeomObject create(string tag) {
      VelteLix.GeomObject result = (r as VelteLix.GenericModelEntityList<VelteLix.GeomObject>).create(tag);
      GeomObject convResult = new GeomObjectImpl(result);
      return convResult;
    }
    public void clear() {
      (r as VelteLix.ModelEntityList<VelteLix.GeomObject>).clear();
    }
    /// <summary>
    /// The two library copy forms share this one method through optional object parameters. Two
    /// strings with o3 omitted (System.Reflection.Missing) call copy(o1, o2), and three strings
    /// call copy(o1, o2, o3). Any other mix throws ArgumentException naming GeomObjectList.copy.
    /// For example, copy("a") leaves o2 as Missing and fails the first test, and copy("a", "b",
    /// null) fails both tests because null is not a string.
    /// </summary>
    public GeomObject copy([Optional]object o1, [Optional]object o2, [Optional]object o3) {
      if (o1 is string && o2 is string && o3 is System.Reflection.Missing) {
        VelteLix.GeomObject result = (r as VelteLix.ModelEntityList<VelteLix.GeomObject>).copy((string)o1, (string)o2);
        GeomObject convResult = new GeomObjectImpl(result);
        return convResult;
      } else if (o1 is string && o2 is string && o3 is string) {
        VelteLix.GeomObject result = (r as VelteLix.ModelEntityList<VelteLix.GeomObject>).copy((string)o1, (string)o2, (string)o3);
        GeomObject convResult = new GeomObjectImpl(result);
        return convResult;
      } else {
      	throw new ArgumentException("Invalid argument type for function: " + "GeomObjectList" + ".copy");
      }
    }
    /// <summary>
    /// copyTo, duplicate and duplicateTo pass their tags straight to the library. Nothing here
    /// checks for an unknown tag or a newTag that is already taken.
    /// </summary>
    public GeomObject copyTo(string newTag, string tag, string insertAfter) {
      VelteLix.GeomObject result = (r as VelteLix.ModelEntityList<VelteLix.GeomObject>).copyTo(newTag, tag, insertAfter);
      GeomObject convResult = new GeomObjectImpl(result);
      return convResult;
    }
    public GeomObject duplicate(string newTag, string tag) {
      VelteLix.GeomObject result = (r as VelteLix.ModelEntityList<VelteLix.GeomObject>).duplicate(newTag, tag);
      GeomObject convResult = new GeomObjectImpl(result);
      return convResult;
    }
    public GeomObject duplicateTo(string newTag, string tag, string insertAfter) {
      VelteLix.GeomObject result = (r as VelteLix.ModelEntityList<VelteLix.GeomObject>).duplicateTo(newTag, tag, insertAfter);
      GeomObject convResult = new GeomObjectImpl(result);
      return convResult;
    }
    /// <summary>
    /// The library result is wrapped without a null test. If the library returns null, the client
    /// still receives a GeomObjectImpl, and its members then throw NullReferenceException on first
    /// use.
    /// </summary>
    public GeomObject get(string tag) {
      VelteLix.GeomObject result = (r as VelteLix.ModelEntityList<VelteLix.GeomObject>).get(tag);
      GeomObject convResult = new GeomObjectImpl(result);
      return convResult;
    }
    /// <summary>
    /// index, size, tags and uniquetag return the library values unchanged.
    /// </summary>
    public int index(string tag) {
      return (r as VelteLix.ModelEntityList<VelteLix.GeomObject>).index(tag);
    }
    public void remove(string tag) {
      (r as VelteLix.ModelEntityList<VelteLix.GeomObject>).remove(tag);
    }
    public int size() {
      return (r as VelteLix.ModelEntityList<VelteLix.GeomObject>).size();
    }
    public string[] tags() {
      return (r as VelteLix.ModelEntityList<VelteLix.GeomObject>).tags();
    }
    public string uniquetag(string tag) {
      return (r as VelteLix.ModelEntityList<VelteLix.GeomObject>).uniquetag(tag);
    }
    /// <summary>
    /// From here on, the members match GeomObjectImpl's ModelEntity members. Setters return a new
    /// ModelEntityImpl, not a GeomObjectListImpl, so a chained call continues on the ModelEntity
    /// interface.
    /// </summary>
    public ModelEntity active(bool flag) {
      VelteLix.ModelEntity result = (r as VelteLix.ModelEntity).active(flag);
      ModelEntity convResult = new ModelEntityImpl(result);
      return convResult;
    }
    public string get_author() {
      return (r as VelteLix.ModelEntity).author();
    }
    public ModelEntity author(string name) {
      VelteLix.ModelEntity result = (r as VelteLix.ModelEntity).author(name);
      ModelEntity convResult = new ModelEntityImpl(result);
      return convResult;
    }
    public string get_comments() {
      return (r as VelteLix.ModelEntity).comments();
    }
    public ModelEntity comments(string comment) {
      VelteLix.ModelEntity result = (r as VelteLix.ModelEntity).comments(comment);
      ModelEntity convResult = new ModelEntityImpl(result);
      return convResult;
    }
    public string dateCreated() {
      return (r as VelteLix.ModelEntity).dateCreated();
    }
    public string dateModified() {
      return (r as VelteLix.ModelEntity).dateModified();
    }
    /// <summary>
    /// An omitted argument arrives as System.Reflection.Missing and calls docMarker(), and a string
    /// calls docMarker(string). Anything else, null included, throws ArgumentException whose
    /// message names GeomObjectList.docMarker.
    /// </summary>
    public string docMarker([Optional]object o1) {
      if (o1 is System.Reflection.Missing) {
        return (r as VelteLix.ModelEntity).docMarker();
      } else if (o1 is string) {
        return (r as VelteLix.ModelEntity).docMarker((string)o1);
      } else {
      	throw new ArgumentException("Invalid argument type for function: " + "GeomObjectList" + ".docMarker");
      }
    }
    /// <summary>
    /// Same dispatch as docMarker: Missing calls help() and a string calls help(string). Any other
    /// value throws ArgumentException naming GeomObjectList.help.
    /// </summary>
    public string help([Optional]object o1) {
      if (o1 is System.Reflection.Missing) {
        return (r as VelteLix.ModelEntity).help();
      } else if (o1 is string) {
        return (r as VelteLix.ModelEntity).help((string)o1);
      } else {
      	throw new ArgumentException("Invalid argument type for function: " + "GeomObjectList" + ".help");
      }
    }
    public string icon() {
      return (r as VelteLix.ModelEntity).icon();
    }
    public bool isActive() {
      return (r as VelteLix.ModelEntity).isActive();
    }
    public string get_label() {
      return (r as VelteLix.ModelEntity).label();
    }
    public ModelEntity label(string label) {
      VelteLix.ModelEntity result = (r as VelteLix.ModelEntity).label(label);
      ModelEntity convResult = new ModelEntityImpl(result);
      return convResult;
    }
    public string lastModifiedBy() {
      return (r as VelteLix.ModelEntity).lastModifiedBy();
    }
    public string get_model() {
      return (r as VelteLix.ModelEntity).model();
    }
    public ModelEntity model(string modelTag) {
      VelteLix.ModelEntity result = (r as VelteLix.ModelEntity).model(modelTag);
      ModelEntity convResult = new ModelEntityImpl(result);
      return convResult;
    }
    public string get_name() {
      return (r as VelteLix.ModelEntity).name();
    }
    public ModelEntity name(string arg0) {
      VelteLix.ModelEntity result = (r as VelteLix.ModelEntity).name(arg0);
      ModelEntity convResult = new ModelEntityImpl(result);
      return convResult;
    }
    public ModelEntity resetAuthor(string name) {
      VelteLix.ModelEntity result = (r as VelteLix.ModelEntity).resetAuthor(name);
      ModelEntity convResult = new ModelEntityImpl(result);
      return convResult;
    }
    public string scope() {
      return (r as VelteLix.ModelEntity).scope();
    }
    public string get_tag() {
      return (r as VelteLix.ModelEntity).tag();
    }
    public ModelEntity tag(string tag) {
      VelteLix.ModelEntity result = (r as VelteLix.ModelEntity).tag(tag);
      ModelEntity convResult = new ModelEntityImpl(result);
      return convResult;
    }
    public long timeCreated() {
      return (r as VelteLix.ModelEntity).timeCreated();
    }
    public long timeModified() {
      return (r as VelteLix.ModelEntity).timeModified();
    }
    public string get_version() {
      return (r as VelteLix.ModelEntity).version();
    }
    public ModelEntity version(string version) {
      VelteLix.ModelEntity result = (r as VelteLix.ModelEntity).version(version);
      ModelEntity convResult = new ModelEntityImpl(result);
      return convResult;
    }
    /// <summary>
    /// ToString, GetHashCode and Equals defer to the wrapped library list, so two wrappers around
    /// the same list hash alike and compare by that list.
    /// </summary>
    public override String ToString() {
      return r.ToString();
    }
    public override int GetHashCode() {
      return r.GetHashCode();
    }
    /// <summary>
    /// Anything that is not a GeomObjectListImpl, null included, is unequal. A GeomObjectImpl is
    /// also unequal, even if it wraps the same library object.
    /// </summary>
    public override bool Equals(Object obj) {
      GeomObjectListImpl rhs = obj as GeomObjectListImpl;
      if (rhs == null) {
        return false;
      }
      return r.Equals(rhs.r);
    }
    /// <summary>
    /// Casts to PrimitiveModelEntity and wraps the container in a new PrimitiveModelEntityImpl, as
    /// GeomObjectImpl.getContainer does.
    /// </summary>
    public PrimitiveModelEntity getContainer() {
      var result = (r as VelteLix.PrimitiveModelEntity).getContainer();
      PrimitiveModelEntity convResult = new PrimitiveModelEntityImpl(result);
      return convResult;
    }
    public string getDisplayString() {
      return (r as VelteLix.PrimitiveModelEntity).getDisplayString();
    }
  }
  #endregion
}
