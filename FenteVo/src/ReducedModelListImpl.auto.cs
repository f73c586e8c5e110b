/*
 * Exposes a VelteLix list of reduced models to COM clients, forwarding every call to the one
 * wrapped list r. Entries returned by create, copy, copyTo, duplicate, duplicateTo and get come
 * back wrapped in new ReducedModelImpl objects, so a client can go straight on to the model
 * operations. Tag lookups, counts and tag arrays pass through as plain values, while the metadata
 * setters return new ModelEntityImpl wrappers. create, copy, docMarker and help take optional
 * object arguments and choose a VelteLix overload from which ones are strings and which were
 * omitted.
 */
using System;
using System.Runtime.InteropServices;
using System.Reflection;

namespace FenteVo {
  [ClassInterface(ClassInterfaceType.None)]
  [ComVisible(true)]
  public class ReducedModelListImpl: ReducedModelList {
    /// <summary>
    /// Set once by the constructor. The list members reach it directly or through casts to its
    /// GenericModelEntityList, ModelEntityList, ModelEntity and PrimitiveModelEntity views.
    /// </summary>
    private VelteLix.ReducedModelList r;

    /// <summary>
    /// Internal, so clients receive instances only from other wrappers. r must not be null, because
    /// every method dereferences it.
    /// </summary>
    internal ReducedModelListImpl(VelteLix.ReducedModelList r) {
      this.r = r;
    }

    /// <summary>
    /// Two strings call create on the list itself. One string with o2 omitted (arriving as Missing)
    /// calls the one-argument create of GenericModelEntityList instead. The two-string test runs
    /// first, and anything else throws: both create("m1", null) and create() match neither branch.
    /// </summary>
    public ReducedModel create([Optional] object o1, [Optional] object o2) {
      if ((o1 is string) && (o2 is string)) {
        VelteLix.ReducedModel rm = r.create((string)o1,(string)o2);
        ReducedModel rmi = new ReducedModelImpl(rm);
        return rmi;
      }
      if ((o1 is string) && (o2 is Missing)) {
        VelteLix.ReducedModel rm = ((VelteLix.GenericModelEntityList<VelteLix.ReducedModel>)r).create((string)o1);
        ReducedModel rmi = new ReducedModelImpl(rm);
        return rmi;
      }
      throw new ArgumentException("Invalid argument type for function: ReducedModelList.create");
    }

    public void clear() {
      ((VelteLix.ModelEntityList<VelteLix.ReducedModel>)r).clear();
    }

    /// <summary>
    /// An omitted o3 selects the two-string copy, and a string o3 selects the three-string copy. A
    /// null or non-string argument, or an omitted first or second argument, throws
    /// ArgumentException.
    /// </summary>
    public ReducedModel copy([Optional] object o1, [Optional] object o2, [Optional] object o3) {
      if ((o1 is string) && (o2 is string) && (o3 is Missing)) {
        VelteLix.ReducedModel rm = ((VelteLix.ModelEntityList<VelteLix.ReducedModel>)r).copy((string)o1,(string)o2);
        ReducedModel rmi = new ReducedModelImpl(rm);
        return rmi;
      }
      if ((o1 is string) && (o2 is string) && (o3 is string)) {
        VelteLix.ReducedModel rm = ((VelteLix.ModelEntityList<VelteLix.ReducedModel>)r).copy((string)o1,(string)o2,(string)o3);
        ReducedModel rmi = new ReducedModelImpl(rm);
        return rmi;
      }
      throw new ArgumentException("Invalid argument type for function: ReducedModelList.copy");
    }

    public ReducedModel copyTo(string newTag, string tag, string insertAfter) {
      VelteLix.ReducedModel rm = ((VelteLix.ModelEntityList<VelteLix.ReducedModel>)r).copyTo(newTag,tag,insertAfter);
      ReducedModel rmi = new ReducedModelImpl(rm);
      return rmi;
    }

    /// <summary>
    /// Two-argument counterpart of duplicateTo, with no insertAfter tag. The result is wrapped like
    /// every other returned entry.
    /// </summary>
    public ReducedModel duplicate(string newTag, string tag) {
      VelteLix.ReducedModel rm = ((VelteLix.ModelEntityList<VelteLix.ReducedModel>)r).duplicate(newTag,tag);
      ReducedModel rmi = new ReducedModelImpl(rm);
      return rmi;
    }

    public ReducedModel duplicateTo(string newTag, string tag, string insertAfter) {
      VelteLix.ReducedModel rm = ((VelteLix.ModelEntityList<VelteLix.ReducedModel>)r).duplicateTo(newTag,tag,insertAfter);
      ReducedModel rmi = new ReducedModelImpl(rm);
      return rmi;
    }

    /// <summary>
    /// A new ReducedModelImpl is built on each call, so repeated get calls for one tag give
    /// distinct wrapper objects. They still compare equal whenever VelteLix returns equal models,
    /// since ReducedModelImpl.Equals compares the wrapped models.
    /// </summary>
    public ReducedModel get(string tag) {
      VelteLix.ReducedModel rm = ((VelteLix.ModelEntityList<VelteLix.ReducedModel>)r).get(tag);
      ReducedModel rmi = new ReducedModelImpl(rm);
      return rmi;
    }

    /// <summary>
    /// Returns VelteLix's int unchanged. This layer neither checks nor translates a not-found
    /// result.
    /// </summary>
    public int index(string tag) {
      return((VelteLix.ModelEntityList<VelteLix.ReducedModel>)r).index(tag);
    }

    public void remove(string tag) {
      ((VelteLix.ModelEntityList<VelteLix.ReducedModel>)r).remove(tag);
    }

    public int size() {
      return((VelteLix.ModelEntityList<VelteLix.ReducedModel>)r).size();
    }

    public string[] tags() {
      return((VelteLix.ModelEntityList<VelteLix.ReducedModel>)r).tags();
    }

    public string uniquetag(string tag) {
      return((VelteLix.ModelEntityList<VelteLix.ReducedModel>)r).uniquetag(tag);
    }

    /// <summary>
    /// The setters below act on the list's own entity data through the ModelEntity view of r. Each
    /// returns a new ModelEntityImpl, not this ReducedModelListImpl.
    /// </summary>
    public ModelEntity active(bool flag) {
      VelteLix.ModelEntity me = ((VelteLix.ModelEntity)r).active(flag);
      ModelEntity mei = new ModelEntityImpl(me);
      return mei;
    }

    /// <summary>
    /// Readers carry a get_ prefix wherever a setter of the same name exists, as with author(name)
    /// below.
    /// </summary>
    public string get_author() {
      return((VelteLix.ModelEntity)r).author();
    }

    public ModelEntity author(string name) {
      VelteLix.ModelEntity me = ((VelteLix.ModelEntity)r).author(name);
      ModelEntity mei = new ModelEntityImpl(me);
      return mei;
    }

    public string get_comments() {
      return((VelteLix.ModelEntity)r).comments();
    }

    public ModelEntity comments(string comment) {
      VelteLix.ModelEntity me = ((VelteLix.ModelEntity)r).comments(comment);
      ModelEntity mei = new ModelEntityImpl(me);
      return mei;
    }

    public string dateCreated() {
      return((VelteLix.ModelEntity)r).dateCreated();
    }

    public string dateModified() {
      return((VelteLix.ModelEntity)r).dateModified();
    }

    /// <summary>
    /// docMarker() calls the parameterless form by way of Missing, and docMarker("x") passes the
    /// string on. null or any other type throws.
    /// </summary>
    public string docMarker([Optional] object o1) {
      if ((o1 is Missing)) {
        return((VelteLix.ModelEntity)r).docMarker();
      }
      if ((o1 is string)) {
        return((VelteLix.ModelEntity)r).docMarker((string)o1);
      }
      throw new ArgumentException("Invalid argument type for function: ReducedModelList.docMarker");
    }

    /// <summary>
    /// Follows the same dispatch rule as docMarker, with its own exception message.
    /// </summary>
    public string help([Optional] object o1) {
      if ((o1 is Missing)) {
        return((VelteLix.ModelEntity)r).help();
      }
      if ((o1 is string)) {
        return((VelteLix.ModelEntity)r).help((string)o1);
      }
      throw new ArgumentException("Invalid argument type for function: ReducedModelList.help");
    }

    public string icon() {
      return((VelteLix.ModelEntity)r).icon();
    }

    public bool isActive() {
      return((VelteLix.ModelEntity)r).isActive();
    }

    public string get_label() {
      return((VelteLix.ModelEntity)r).label();
    }

    public ModelEntity label(string label) {
      VelteLix.ModelEntity me = ((VelteLix.ModelEntity)r).label(label);
      ModelEntity mei = new ModelEntityImpl(me);
      return mei;
    }

    public string lastModifiedBy() {
      return((VelteLix.ModelEntity)r).lastModifiedBy();
    }

    public string get_model() {
      return((VelteLix.ModelEntity)r).model();
    }

    public ModelEntity model(string modelTag) {
      VelteLix.ModelEntity me = ((VelteLix.ModelEntity)r).model(modelTag);
      ModelEntity mei = new ModelEntityImpl(me);
      return mei;
    }

    public string get_name() {
      return((VelteLix.ModelEntity)r).name();
    }

    public ModelEntity name(string arg0) {
      VelteLix.ModelEntity me = ((VelteLix.ModelEntity)r).name(arg0);
      ModelEntity mei = new ModelEntityImpl(me);
      return mei;
    }

    public ModelEntity resetAuthor(string name) {
      VelteLix.ModelEntity me = ((VelteLix.ModelEntity)r).resetAuthor(name);
      ModelEntity mei = new ModelEntityImpl(me);
      return mei;
    }

    public string scope() {
      return((VelteLix.ModelEntity)r).scope();
    }

    public string get_tag() {
      return((VelteLix.ModelEntity)r).tag();
    }

    public ModelEntity tag(string tag) {
      VelteLix.ModelEntity me = ((VelteLix.ModelEntity)r).tag(tag);
      ModelEntity mei = new ModelEntityImpl(me);
      return mei;
    }

    public long timeCreated() {
      return((VelteLix.ModelEntity)r).timeCreated();
    }

    public long timeModified() {
      return((VelteLix.ModelEntity)r).timeModified();
    }

    public string get_version() {
      return((VelteLix.ModelEntity)r).version();
    }

    public ModelEntity version(string version) {
      VelteLix.ModelEntity me = ((VelteLix.ModelEntity)r).version(version);
      ModelEntity mei = new ModelEntityImpl(me);
      return mei;
    }

    public override string ToString() {
      return r.ToString();
    }

    public override int GetHashCode() {
      return r.GetHashCode();
    }

    /// <summary>
    /// Any object that is not a ReducedModelListImpl, null included, gives false. Otherwise the
    /// wrapped lists decide, which matches GetHashCode above.
    /// </summary>
    public override bool Equals(object obj) {
      ReducedModelListImpl p = obj as ReducedModelListImpl;
      if (p == null) return false;
      return(r.Equals(p.r));
    }

    /// <summary>
    /// Wraps the list's container in a new PrimitiveModelEntityImpl on every call.
    /// </summary>
    public PrimitiveModelEntity getContainer() {
      VelteLix.PrimitiveModelEntity pme = ((VelteLix.PrimitiveModelEntity)r).getContainer();
      PrimitiveModelEntity pmei = new PrimitiveModelEntityImpl(pme);
      return pmei;
    }

    public string getDisplayString() {
      return((VelteLix.PrimitiveModelEntity)r).getDisplayString();
    }



  }
}
