/*
 * Exposes a VelteLix property-feature list to COM clients by forwarding every call to the one
 * wrapped list held in r. Entries that come back from the list are wrapped in new PropFeatureImpl
 * objects, and the metadata setters return new ModelEntityImpl wrappers, so no VelteLix object is
 * handed out directly. Strings, numbers and booleans pass through unchanged. Methods with optional
 * object arguments choose a VelteLix overload from which arguments were supplied, and throw
 * ArgumentException for any other mix.
 */
using System;
using System.Runtime.InteropServices;
using System.Reflection;

namespace FenteVo {
  [ClassInterface(ClassInterfaceType.None)]
  [ComVisible(true)]
  public class PropFeatureListImpl: PropFeatureList {
    /// <summary>
    /// The only state. No member assigns it except the constructor, so the wrapper stays tied to
    /// one list for its lifetime.
    /// </summary>
    private VelteLix.PropFeatureList r;

    /// <summary>
    /// Internal, so COM clients obtain instances only from other wrappers in this assembly. r is
    /// stored without a check, and every method dereferences it, so it must not be null.
    /// </summary>
    internal PropFeatureListImpl(VelteLix.PropFeatureList r) {
      this.r = r;
    }

    /// <summary>
    /// Unlike the other list members, this calls create on r's own type without a cast. It then
    /// wraps the result, so each call yields a fresh PropFeatureImpl.
    /// </summary>
    public PropFeature create(string tag, string oper) {
      VelteLix.PropFeature pif = r.create(tag,oper);
      PropFeature pfi = new PropFeatureImpl(pif);
      return pfi;
    }

    public void clear() {
      ((VelteLix.ModelEntityList<VelteLix.PropFeature>)r).clear();
    }

    /// <summary>
    /// When a COM caller omits an optional argument, it arrives as System.Reflection.Missing. A
    /// Missing o3 selects the two-string copy and a string o3 selects the three-string copy. Any
    /// other mix throws: copy("a", "b", null) matches neither branch, because null is neither
    /// Missing nor string.
    /// </summary>
    public PropFeature copy([Optional] object o1, [Optional] object o2, [Optional] object o3) {
      if ((o1 is string) && (o2 is string) && (o3 is Missing)) {
        VelteLix.PropFeature pif = ((VelteLix.ModelEntityList<VelteLix.PropFeature>)r).copy((string)o1,(string)o2);
        PropFeature pfi = new PropFeatureImpl(pif);
        return pfi;
      }
      if ((o1 is string) && (o2 is string) && (o3 is string)) {
        VelteLix.PropFeature pif = ((VelteLix.ModelEntityList<VelteLix.PropFeature>)r).copy((string)o1,(string)o2,(string)o3);
        PropFeature pfi = new PropFeatureImpl(pif);
        return pfi;
      }
      throw new ArgumentException("Invalid argument type for function: PropFeatureList.copy");
    }

    public PropFeature copyTo(string newTag, string tag, string insertAfter) {
      VelteLix.PropFeature pif = ((VelteLix.ModelEntityList<VelteLix.PropFeature>)r).copyTo(newTag,tag,insertAfter);
      PropFeature pfi = new PropFeatureImpl(pif);
      return pfi;
    }

    public PropFeature duplicate(string newTag, string tag) {
      VelteLix.PropFeature pif = ((VelteLix.ModelEntityList<VelteLix.PropFeature>)r).duplicate(newTag,tag);
      PropFeature pfi = new PropFeatureImpl(pif);
      return pfi;
    }

    public PropFeature duplicateTo(string newTag, string tag, string insertAfter) {
      VelteLix.PropFeature pif = ((VelteLix.ModelEntityList<VelteLix.PropFeature>)r).duplicateTo(newTag,tag,insertAfter);
      PropFeature pfi = new PropFeatureImpl(pif);
      return pfi;
    }

    /// <summary>
    /// A new wrapper is built on every call, so two get calls for the same tag return distinct
    /// wrapper objects.
    /// </summary>
    public PropFeature get(string tag) {
      VelteLix.PropFeature pif = ((VelteLix.ModelEntityList<VelteLix.PropFeature>)r).get(tag);
      PropFeature pfi = new PropFeatureImpl(pif);
      return pfi;
    }

    public int index(string tag) {
      return((VelteLix.ModelEntityList<VelteLix.PropFeature>)r).index(tag);
    }

    public void remove(string tag) {
      ((VelteLix.ModelEntityList<VelteLix.PropFeature>)r).remove(tag);
    }

    public int size() {
      return((VelteLix.ModelEntityList<VelteLix.PropFeature>)r).size();
    }

    public string[] tags() {
      return((VelteLix.ModelEntityList<VelteLix.PropFeature>)r).tags();
    }

    public string uniquetag(string tag) {
      return((VelteLix.ModelEntityList<VelteLix.PropFeature>)r).uniquetag(tag);
    }

    /// <summary>
    /// The setters in this block act through the ModelEntity view of r. They return a new
    /// ModelEntityImpl around VelteLix's result, so chained calls continue on ModelEntity rather
    /// than on this list wrapper.
    /// </summary>
    public ModelEntity active(bool flag) {
      VelteLix.ModelEntity me = ((VelteLix.ModelEntity)r).active(flag);
      ModelEntity mei = new ModelEntityImpl(me);
      return mei;
    }

    /// <summary>
    /// The reading form carries a get_ prefix, which keeps it distinct from author(name) below. The
    /// same pairing holds for comments, label, model, name, tag and version.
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
    /// Dispatches the same way as copy. Omitting o1 calls the parameterless docMarker, a string
    /// calls the one-argument form, and null or a non-string throws.
    /// </summary>
    public string docMarker([Optional] object o1) {
      if ((o1 is Missing)) {
        return((VelteLix.ModelEntity)r).docMarker();
      }
      if ((o1 is string)) {
        return((VelteLix.ModelEntity)r).docMarker((string)o1);
      }
      throw new ArgumentException("Invalid argument type for function: PropFeatureList.docMarker");
    }

    /// <summary>
    /// Same dispatch as docMarker. For example, help(5) throws ArgumentException because an int is
    /// neither Missing nor string.
    /// </summary>
    public string help([Optional] object o1) {
      if ((o1 is Missing)) {
        return((VelteLix.ModelEntity)r).help();
      }
      if ((o1 is string)) {
        return((VelteLix.ModelEntity)r).help((string)o1);
      }
      throw new ArgumentException("Invalid argument type for function: PropFeatureList.help");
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
    /// Two wrappers are equal when their wrapped lists are equal, and this is consistent with
    /// GetHashCode above. Any object that is not a PropFeatureListImpl, null included, gives false.
    /// </summary>
    public override bool Equals(object obj) {
      PropFeatureListImpl p = obj as PropFeatureListImpl;
      if (p == null) return false;
      return(r.Equals(p.r));
    }

    /// <summary>
    /// The container is typed only as PrimitiveModelEntity, whatever its actual kind, and it is
    /// wrapped anew on each call.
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
