/*
 * Presents a VelteLix.FrameList to COM clients, forwarding every call to the single list held in
 * r. create goes to the list's own type, the generic list operations go through a cast to
 * ModelEntityList<Frame>, and metadata and container calls go through casts to ModelEntity and
 * PrimitiveModelEntity. Any frame the list returns is wrapped in a new FrameImpl, and entity
 * setters return a ModelEntityImpl, so COM callers never hold a VelteLix object. copy merges two
 * VelteLix overloads into one method whose optional object arguments are sorted by runtime type.
 */
using Microsoft.CSharp;

namespace FenteVo
{
  using System;
  using System.Reflection;
  using System.Runtime.InteropServices;

  //
  // Interface: FrameList
  //
  [ClassInterface(ClassInterfaceType.None)]
  [ComVisible(true)]
  public class FrameListImpl : FrameList {
    /// <summary>
    /// Not callable by COM clients; the list is stored as passed, with no null check.
    /// </summary>
    internal FrameListImpl(VelteLix.FrameList r) {
      this.r = r;
    }
    /// <summary>
    /// The wrapped list is assigned once in the constructor and read by every member.
    /// </summary>
    private VelteLix.FrameList r;

    //
    // Member functions
    //

    // Function: create
    public Frame create(string tag, string geom) {
      // tag and geom go to r.create unchanged, and the new frame comes back in its own FrameImpl
      // for further Frame calls.
      VelteLix.Frame ret = r.create(tag, geom);
      Frame tf = (Frame) new FrameImpl(ret);
      return(tf);
    }

    // Function: clear
    public void clear() {
      ((VelteLix.ModelEntityList<VelteLix.Frame>)r).clear();
    }

    // Function: copy
    public Frame copy(
        [Optional]object o1, [Optional]object o2, [Optional]object o3) {
      // o3 decides the overload: if omitted (Missing.Value), the two-string copy runs, and if a
      // third string is given, the three-string copy runs. For example, copy("a", "b") calls
      // r.copy("a", "b").
      if (o1 is string && o2 is string && o3 is Missing) {
        VelteLix.Frame ret =
          ((VelteLix.ModelEntityList<VelteLix.Frame>)r)
          .copy((string) o1, (string) o2);
        Frame tf = (Frame) new FrameImpl(ret);
        return(tf);
      }
      else if (o1 is string && o2 is string && o3 is string) {
        VelteLix.Frame ret =
          ((VelteLix.ModelEntityList<VelteLix.Frame>)r)
          .copy((string) o1, (string) o2, (string) o3);
        Frame tf = (Frame) new FrameImpl(ret);
        return(tf);
      }
      // Any null or non-string argument ends here, as does a call with o1 alone, because o2 is
      // then Missing.
      throw new ArgumentException(
          "Invalid argument type for function: FrameList.copy");
    }

    // Function: copyTo
    public Frame copyTo(
        string newTag, string tag, string insertAfter) {
      // copyTo, duplicate and duplicateTo take fixed string parameters, so they need no type tests
      // and pass straight through the ModelEntityList<Frame> cast.
      VelteLix.Frame ret =
        ((VelteLix.ModelEntityList<VelteLix.Frame>)r).copyTo(newTag, tag, insertAfter);
      Frame tf = (Frame) new FrameImpl(ret);
      return(tf);
    }

    // Function: duplicate
    public Frame duplicate(string newTag, string tag) {
      VelteLix.Frame ret =
        ((VelteLix.ModelEntityList<VelteLix.Frame>)r).duplicate(newTag, tag);
      Frame tf = (Frame) new FrameImpl(ret);
      return(tf);
    }

    // Function: duplicateTo
    public Frame duplicateTo(
        string newTag, string tag, string insertAfter) {
      VelteLix.Frame ret =
        ((VelteLix.ModelEntityList<VelteLix.Frame>)r).duplicateTo(
            newTag, tag, insertAfter);
      Frame tf = (Frame) new FrameImpl(ret);
      return(tf);
    }

    // Function: get
    public Frame get(string tag) {
      // Repeated get calls for one tag yield separate wrapper objects, which FrameImpl.Equals
      // compares by their wrapped frames.
      VelteLix.Frame ret =
        ((VelteLix.ModelEntityList<VelteLix.Frame>)r).get(tag);
      Frame tf = (Frame) new FrameImpl(ret);
      return(tf);
    }

    // Function: index
    public int index(string tag) {
      // index, size, tags and uniquetag return the VelteLix values unchanged.
      return((VelteLix.ModelEntityList<VelteLix.Frame>)r).index(tag);
    }

    // Function: remove
    public void remove(string tag) {
      ((VelteLix.ModelEntityList<VelteLix.Frame>)r).remove(tag);
    }

    // Function: size
    public int size() {
      return((VelteLix.ModelEntityList<VelteLix.Frame>)r).size();
    }

    // Function: tags
    public string[] tags() {
      return((VelteLix.ModelEntityList<VelteLix.Frame>)r).tags();
    }

    // Function: uniquetag
    public string uniquetag(string tag) {
      return((VelteLix.ModelEntityList<VelteLix.Frame>)r).uniquetag(tag);
    }

    //
    // Members from ModelEntity
    //

    // Function: active
    public
    ModelEntity active(bool flag) {
      // Metadata setters return a ModelEntityImpl wrapping r's result, not this FrameListImpl, so
      // list operations cannot be chained on it.
      VelteLix.ModelEntity ret = 
        ((VelteLix.ModelEntity)r).active(flag);
      ModelEntity tf = (ModelEntity) new ModelEntityImpl(ret);
      return(tf);
    }

    // Function: author
    public
    string get_author() {
      return ((VelteLix.ModelEntity)r).author();
    }

    public
    ModelEntity author(string name) {
      VelteLix.ModelEntity ret =
        ((VelteLix.ModelEntity)r).author(name);
      ModelEntity tf = (ModelEntity) new ModelEntityImpl(ret);
      return(tf);
    }

    // Function: comments
    public
    string get_comments() {
      return ((VelteLix.ModelEntity)r).comments();
    }

    public
    ModelEntity comments(string comment) {
      VelteLix.ModelEntity ret =
        ((VelteLix.ModelEntity)r).comments(comment);
      ModelEntity tf = (ModelEntity) new ModelEntityImpl(ret);
      return(tf);
    }

    // Function: dateCreated
    public
    string dateCreated() {
      return ((VelteLix.ModelEntity)r).dateCreated();
    }

    // Function: dateModified
    public
    string dateModified() {
      return ((VelteLix.ModelEntity)r).dateModified();
    }

    // Function: docMarker
    public
    string docMarker([Optional] object o1) {
      // Missing.Value picks docMarker() and a string picks docMarker(string); anything else throws
      // an ArgumentException naming FrameList.docMarker.
      if (o1 is Missing) {
        return ((VelteLix.ModelEntity)r).docMarker();
      }
      else if (o1 is string) {
        return ((VelteLix.ModelEntity)r).docMarker((string) o1);
      }
      throw new ArgumentException(
          "Invalid argument type for function: FrameList.docMarker");
    }

    // Function: help
    public
    string help([Optional] object o1) {
      if (o1 is Missing) {
        return ((VelteLix.ModelEntity)r).help();
      }
      else if (o1 is string) {
        return ((VelteLix.ModelEntity)r).help((string) o1);
      }
      throw new ArgumentException(
          "Invalid argument type for function: FrameList.help");
    }

    // Function: icon
    public
    string icon() {
      return ((VelteLix.ModelEntity)r).icon();
    }

      // Function: isActive
      public
      bool isActive() {
        return ((VelteLix.ModelEntity)r).isActive();
      }

      // Function: label
      public
      string get_label() {
        return ((VelteLix.ModelEntity)r).label();
      }

      public
      ModelEntity label(string label) {
        VelteLix.ModelEntity ret =
          ((VelteLix.ModelEntity)r).label(label);
        ModelEntity tf = (ModelEntity) new ModelEntityImpl(ret);
        return(tf);
      }

      // Function: lastModifiedBy
      public
      string lastModifiedBy() {
        return ((VelteLix.ModelEntity)r).lastModifiedBy();
      }

      // Function: model
      public
      string get_model() {
        return ((VelteLix.ModelEntity)r).model();
      }

      public
      ModelEntity model(string modelTag) {
        VelteLix.ModelEntity ret =
          ((VelteLix.ModelEntity)r).model(modelTag);
        ModelEntity tf = (ModelEntity) new ModelEntityImpl(ret);
        return(tf);
      }

      // Function: name
      public
      string get_name() {
        return ((VelteLix.ModelEntity)r).name();
      }

      public
      ModelEntity name(string arg0) {
        VelteLix.ModelEntity ret =
          ((VelteLix.ModelEntity)r).name(arg0);
        ModelEntity tf = (ModelEntity) new ModelEntityImpl(ret);
        return(tf);
      }

      // Function: resetAuthor
      public
      ModelEntity resetAuthor(string name) {
        VelteLix.ModelEntity ret = 
          ((VelteLix.ModelEntity)r).resetAuthor(name);
        ModelEntity tf = (ModelEntity) new ModelEntityImpl(ret);
        return(tf);
      }

      // Function: scope
      public
      string scope() {
        return ((VelteLix.ModelEntity)r).scope();
      }

      // Function: tag
      public
      string get_tag() {
        return ((VelteLix.ModelEntity)r).tag();
      }

      public
      ModelEntity tag(string tag) {
        VelteLix.ModelEntity ret =
          ((VelteLix.ModelEntity)r).tag(tag);
        ModelEntity tf = (ModelEntity) new ModelEntityImpl(ret);
        return(tf);
      }

      // Function: timeCreated
      public
      long timeCreated() {
        return ((VelteLix.ModelEntity)r).timeCreated();
      }

      // Function: timeModified
      public
      long timeModified() {
        return ((VelteLix.ModelEntity)r).timeModified();
      }

      // Function: version
      public
      string get_version() {
        return ((VelteLix.ModelEntity)r).version();
      }

      public
      ModelEntity version(string version) {
        VelteLix.ModelEntity ret =
          ((VelteLix.ModelEntity)r).version(version);
        ModelEntity tf = (ModelEntity) new ModelEntityImpl(ret);
        return(tf);
      }

    // Custom extended functionality for this class
    public override string ToString() {
      return r.ToString();
    }
    /// <summary>
    /// Hash code and equality both defer to r, so two wrappers of one list hash and compare alike.
    /// </summary>
    public override int GetHashCode() {
      return r.GetHashCode();
    }
    public override bool Equals(object obj) {
      // Only another FrameListImpl can be equal; the as-cast returns null for other types and for
      // null, giving false.
      FrameListImpl t = obj as FrameListImpl;
      if (t == null) {
        return false;
      }
      return r.Equals(t.r);
    }
    public PrimitiveModelEntity getContainer() {
      // Requires r to also be a PrimitiveModelEntity; the container is returned in a new
      // PrimitiveModelEntityImpl.
      VelteLix.PrimitiveModelEntity ret = ((VelteLix.PrimitiveModelEntity)r).getContainer();
      PrimitiveModelEntity tf = (PrimitiveModelEntity) new PrimitiveModelEntityImpl(ret);
      return tf;
    }
    public string getDisplayString() {
      // Display text comes straight from the wrapped list through the same PrimitiveModelEntity
      // cast.
      return ((VelteLix.PrimitiveModelEntity)r).getDisplayString();
    }

  }
}
