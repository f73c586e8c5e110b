/*
 * Exposes a frame feature list to COM clients by holding one VelteLix.FrameFeatureList in r and
 * forwarding every call to it. Any list element or entity that comes back is wrapped in a new
 * FrameFeatureImpl, ModelEntityImpl or PrimitiveModelEntityImpl, so COM callers never hold a
 * VelteLix object. List operations reach r through a cast to ModelEntityList<FrameFeature>,
 * metadata through a cast to ModelEntity, and container calls through a cast to
 * PrimitiveModelEntity. VelteLix overloads that one COM method cannot express are merged into
 * methods taking optional object arguments, which pick the overload by testing runtime types.
 */
using Microsoft.CSharp;

namespace FenteVo
{
  using System;
  using System.Reflection;
  using System.Runtime.InteropServices;

  //
  // Interface: FrameFeatureList
  //
  [ClassInterface(ClassInterfaceType.None)]
  [ComVisible(true)]
  public class FrameFeatureListImpl : FrameFeatureList {
    /// <summary>
    /// With no public constructor, COM clients cannot create this class themselves;
    /// FrameImpl.sshape() builds one around the list its frame returns. The list is stored as
    /// passed, with no null check.
    /// </summary>
    internal FrameFeatureListImpl(VelteLix.FrameFeatureList r) {
      this.r = r;
    }
    /// <summary>
    /// The one wrapped list, set only by the constructor and read by every member below, often
    /// through a cast to a base type it must also be.
    /// </summary>
    private VelteLix.FrameFeatureList r;

    //
    // Member functions
    //

    // Function: create
    public FrameFeature create(string tag, string type) {
      // create is called on r's own type, whereas the list operations below go through a cast to
      // ModelEntityList<FrameFeature>.
      VelteLix.FrameFeature ret = r.create(tag, type);
      // The returned feature is wrapped in a new FrameFeatureImpl on each call, so COM sees the
      // FrameFeature interface rather than the VelteLix object.
      FrameFeature tf = (FrameFeature) new FrameFeatureImpl(ret);
      return(tf);
    }

    // Function: clear
    public void clear() {
      ((VelteLix.ModelEntityList<VelteLix.FrameFeature>)r).clear();
    }

    // Function: copy
    public FrameFeature copy(
        [Optional]object o1, [Optional]object o2, [Optional]object o3) {
      // An omitted [Optional] object argument arrives as Missing.Value, so testing o3 against
      // Missing separates the two forms: copy("f2", "f1") reaches the two-argument overload, and
      // copy("f2", "f1", "f0") reaches the three-argument one.
      if (o1 is string && o2 is string && o3 is Missing) {
        VelteLix.FrameFeature ret =
          ((VelteLix.ModelEntityList<VelteLix.FrameFeature>)r)
          .copy((string) o1, (string) o2);
        FrameFeature tf = (FrameFeature) new FrameFeatureImpl(ret);
        return(tf);
      }
      else if (o1 is string && o2 is string && o3 is string) {
        VelteLix.FrameFeature ret =
          ((VelteLix.ModelEntityList<VelteLix.FrameFeature>)r)
          .copy((string) o1, (string) o2, (string) o3);
        FrameFeature tf = (FrameFeature) new FrameFeatureImpl(ret);
        return(tf);
      }
      // Reached when any argument is null or not a string, or when only o1 is given, since o2 is
      // then Missing and neither branch matches.
      throw new ArgumentException(
          "Invalid argument type for function: FrameFeatureList.copy");
    }

    // Function: copyTo
    public FrameFeature copyTo(
        string newTag, string tag, string insertAfter) {
      VelteLix.FrameFeature ret =
        ((VelteLix.ModelEntityList<VelteLix.FrameFeature>)r).copyTo(newTag, tag, insertAfter);
      FrameFeature tf = (FrameFeature) new FrameFeatureImpl(ret);
      return(tf);
    }

    // Function: duplicate
    public FrameFeature duplicate(string newTag, string tag) {
      VelteLix.FrameFeature ret =
        ((VelteLix.ModelEntityList<VelteLix.FrameFeature>)r).duplicate(newTag, tag);
      FrameFeature tf = (FrameFeature) new FrameFeatureImpl(ret);
      return(tf);
    }

    // Function: duplicateTo
    public FrameFeature duplicateTo(
        string newTag, string tag, string insertAfter) {
      VelteLix.FrameFeature ret =
        ((VelteLix.ModelEntityList<VelteLix.FrameFeature>)r).duplicateTo(
            newTag, tag, insertAfter);
      FrameFeature tf = (FrameFeature) new FrameFeatureImpl(ret);
      return(tf);
    }

    // Function: get
    public FrameFeature get(string tag) {
      VelteLix.FrameFeature ret =
        ((VelteLix.ModelEntityList<VelteLix.FrameFeature>)r).get(tag);
      FrameFeature tf = (FrameFeature) new FrameFeatureImpl(ret);
      return(tf);
    }

    // Function: index
    public int index(string tag) {
      // Returns whatever index the VelteLix list reports, with no change of base or range here.
      return((VelteLix.ModelEntityList<VelteLix.FrameFeature>)r).index(tag);
    }

    // Function: remove
    public void remove(string tag) {
      ((VelteLix.ModelEntityList<VelteLix.FrameFeature>)r).remove(tag);
    }

    // Function: size
    public int size() {
      // Size is read from the VelteLix list on every call and is not cached in this wrapper.
      return((VelteLix.ModelEntityList<VelteLix.FrameFeature>)r).size();
    }

    // Function: tags
    public string[] tags() {
      // The array r returns is passed back as is; this wrapper makes no copy.
      return((VelteLix.ModelEntityList<VelteLix.FrameFeature>)r).tags();
    }

    // Function: uniquetag
    public string uniquetag(string tag) {
      return((VelteLix.ModelEntityList<VelteLix.FrameFeature>)r).uniquetag(tag);
    }

    //
    // Members from ModelEntity
    //

    // Function: active
    public
    ModelEntity active(bool flag) {
      // Entity setters return a new ModelEntityImpl rather than a FrameFeatureListImpl. A chained
      // call therefore sees only the ModelEntity interface, and FrameFeatureListImpl.Equals on
      // that result returns false because the as-cast yields null.
      VelteLix.ModelEntity ret = 
        ((VelteLix.ModelEntity)r).active(flag);
      ModelEntity tf = (ModelEntity) new ModelEntityImpl(ret);
      return(tf);
    }

    // Function: author
    public
    string get_author() {
      // Reads are exposed as get_author and writes as author(name), giving COM two distinct names
      // for the overloaded VelteLix author. Label, model, name, tag, version and comments follow
      // the same pattern.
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
      // Same Missing test as in copy: no argument calls docMarker(), a string calls
      // docMarker(string), and null or any other type throws.
      if (o1 is Missing) {
        return ((VelteLix.ModelEntity)r).docMarker();
      }
      else if (o1 is string) {
        return ((VelteLix.ModelEntity)r).docMarker((string) o1);
      }
      throw new ArgumentException(
          "Invalid argument type for function: FrameFeatureList." + 
          "docMarker");
    }

    // Function: help
    public
    string help([Optional] object o1) {
      // help applies the same Missing-or-string choice, so help(null) throws rather than reaching
      // either overload.
      if (o1 is Missing) {
        return ((VelteLix.ModelEntity)r).help();
      }
      else if (o1 is string) {
        return ((VelteLix.ModelEntity)r).help((string) o1);
      }
      throw new ArgumentException(
          "Invalid argument type for function: FrameFeatureList.help");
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
      // ToString, GetHashCode and Equals all defer to the wrapped list, so the wrapper adds no
      // identity of its own.
      return r.ToString();
    }
    public override int GetHashCode() {
      return r.GetHashCode();
    }
    public override bool Equals(object obj) {
      // Each call such as FrameImpl.sshape() builds a new wrapper, so two FrameFeatureListImpl
      // objects around one VelteLix list are different references. Equals still treats them as
      // equal, because it compares the wrapped lists.
      FrameFeatureListImpl t = obj as FrameFeatureListImpl;
      if (t == null) {
        return false;
      }
      return r.Equals(t.r);
    }
    public PrimitiveModelEntity getContainer() {
      // This cast requires the wrapped list to also be a PrimitiveModelEntity, and
      // getDisplayString relies on the same cast. The container comes back in a new
      // PrimitiveModelEntityImpl.
      VelteLix.PrimitiveModelEntity ret = ((VelteLix.PrimitiveModelEntity)r).getContainer();
      PrimitiveModelEntity tf = (PrimitiveModelEntity) new PrimitiveModelEntityImpl(ret);
      return tf;
    }
    public string getDisplayString() {
      return ((VelteLix.PrimitiveModelEntity)r).getDisplayString();
    }

  }
}
