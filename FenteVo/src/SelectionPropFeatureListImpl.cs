/*
 * Adapts a VelteLix.SelectionPropFeatureList to the COM-visible FenteVo.SelectionPropFeatureList
 * interface by forwarding its calls to the wrapped object in r. Most list operations cast r to
 * VelteLix.ModelEntityList<VelteLix.PropFeature>, create goes through VelteLix.PropFeatureList,
 * and metadata calls go through VelteLix.ModelEntity. Each call wraps any returned PropFeature or
 * ModelEntity in a new FenteVo wrapper. Tags pass through unchecked, so the wrapped list decides
 * what happens for absent or duplicate tags. copy and help check the runtime types of their
 * optional arguments and throw ArgumentException for shapes they do not support.
 */
using System;
using System.Runtime.InteropServices;
using System.Reflection;

namespace FenteVo {
  [ClassInterfaceAttribute(ClassInterfaceType.None)]
  [ComVisibleAttribute(true)]
  public class SelectionPropFeatureListImpl: SelectionPropFeatureList {
    /// <summary>
    /// The wrapped list, set by the constructor. Each member casts it to the VelteLix type that
    /// declares the call, and the cast throws InvalidCastException if the object does not derive
    /// from that type.
    /// </summary>
    private VelteLix.SelectionPropFeatureList r;

    /// <summary>
    /// Internal, so only this assembly creates the wrapper; the list passed in is stored without
    /// any check.
    /// </summary>
    internal SelectionPropFeatureListImpl(VelteLix.SelectionPropFeatureList r)  {
        this.r = r;
    }

    /* create */
    public FenteVo.PropFeature create(string tag, string oper) {
      // Only create uses the VelteLix.PropFeatureList cast. tag and oper pass through unchanged,
      // and the new feature comes back in a new PropFeatureImpl.
      VelteLix.PropFeature funRetVal = ((VelteLix.PropFeatureList) r).create(tag, oper);
      PropFeature result = new PropFeatureImpl(funRetVal);
      return result;
    }

    /* duplicate */
    public FenteVo.PropFeature duplicate(string newTag, string tag) {
      // duplicate and duplicateTo differ only in that duplicateTo also forwards insertAfter; both
      // wrap the result in a new PropFeatureImpl.
      VelteLix.PropFeature funRetVal = ((VelteLix.ModelEntityList<VelteLix.PropFeature>) r).duplicate(newTag, tag);
      PropFeature result = new PropFeatureImpl(funRetVal);
      return result;
    }

    /* duplicateTo */
    public FenteVo.PropFeature duplicateTo(string newTag, string tag, string insertAfter) {
      VelteLix.PropFeature funRetVal = ((VelteLix.ModelEntityList<VelteLix.PropFeature>) r).duplicateTo(newTag, tag, insertAfter);
      PropFeature result = new PropFeatureImpl(funRetVal);
      return result;
    }

    /* tags */
    public string[] tags() {
      string[] result = ((VelteLix.ModelEntityList<VelteLix.PropFeature>) r).tags();
      return result;
    }

    /* size */
    public int size() {
      int result = ((VelteLix.ModelEntityList<VelteLix.PropFeature>) r).size();
      return result;
    }

    /* remove */
    public void remove(string tag) {
      ((VelteLix.ModelEntityList<VelteLix.PropFeature>) r).remove(tag);
    }

    /* uniquetag */
    public string uniquetag(string tag) {
      string result = ((VelteLix.ModelEntityList<VelteLix.PropFeature>) r).uniquetag(tag);
      return result;
    }

    /* index */
    public int index(string tag) {
      int result = ((VelteLix.ModelEntityList<VelteLix.PropFeature>) r).index(tag);
      return result;
    }

    /* get */
    public FenteVo.PropFeature get(string tag) {
      // Each call builds a new PropFeatureImpl, so repeated get calls for one tag return distinct
      // wrapper objects.
      VelteLix.PropFeature funRetVal = ((VelteLix.ModelEntityList<VelteLix.PropFeature>) r).get(tag);
      PropFeature result = new PropFeatureImpl(funRetVal);
      return result;
    }

    /* clear */
    public void clear() {
      ((VelteLix.ModelEntityList<VelteLix.PropFeature>) r).clear();
    }

    /* copy */
    public FenteVo.PropFeature copy([Optional] object o1, [Optional] object o2, [Optional] object o3) {
      // Uses the two-string form when o3 is left out and arrives as Missing, and the three-string
      // form when o3 is a string; for example, copy("a", "b") forwards copy("a", "b").
      if (o1 is string  && o2 is string  && o3 is Missing) {
        VelteLix.PropFeature funRetVal = ((VelteLix.ModelEntityList<VelteLix.PropFeature>) r).copy((string) o1, (string) o2);
        PropFeature result = new PropFeatureImpl(funRetVal);
        return result;
      }

      if (o1 is string  && o2 is string  && o3 is string) {
        VelteLix.PropFeature funRetVal = ((VelteLix.ModelEntityList<VelteLix.PropFeature>) r).copy((string) o1, (string) o2, (string) o3);
        PropFeature result = new PropFeatureImpl(funRetVal);
        return result;
      }

      // A null or non-string argument, or a non-string o3, reaches this exception.
      throw new System.ArgumentException("Invalid argument type for function: SelectionPropFeatureList.copy");
    }

    /* copyTo */
    public FenteVo.PropFeature copyTo(string newTag, string tag, string insertAfter) {
      // Unlike copy, copyTo always takes all three strings and forwards them unchanged.
      VelteLix.PropFeature funRetVal = ((VelteLix.ModelEntityList<VelteLix.PropFeature>) r).copyTo(newTag, tag, insertAfter);
      PropFeature result = new PropFeatureImpl(funRetVal);
      return result;
    }

    /* active */
    public FenteVo.ModelEntity active(bool flag) {
      // The metadata members below cast r to VelteLix.ModelEntity and wrap any returned entity in
      // a new ModelEntityImpl, which exposes only ModelEntity members to a chained call.
      VelteLix.ModelEntity funRetVal = ((VelteLix.ModelEntity) r).active(flag);
      ModelEntity result = new ModelEntityImpl(funRetVal);
      return result;
    }

    /* isActive */
    public bool isActive() {
      bool result = ((VelteLix.ModelEntity) r).isActive();
      return result;
    }

    /* get_tag */
    public string get_tag() {
      // Reads through the parameterless VelteLix tag(); label, comments, author, version, model
      // and name use the same get_ split.
      string result = ((VelteLix.ModelEntity) r).tag();
      return result;
    }
    
    /* tag */
    public FenteVo.ModelEntity tag(string tag) {
      VelteLix.ModelEntity funRetVal = ((VelteLix.ModelEntity) r).tag(tag);
      ModelEntity result = new ModelEntityImpl(funRetVal);
      return result;
    }

    /* get_label */
    public string get_label() {
      string result = ((VelteLix.ModelEntity) r).label();
      return result;
    }
    
    /* label */
    public FenteVo.ModelEntity label(string label) {
      VelteLix.ModelEntity funRetVal = ((VelteLix.ModelEntity) r).label(label);
      ModelEntity result = new ModelEntityImpl(funRetVal);
      return result;
    }

    /* get_comments */
    public string get_comments() {
      string result = ((VelteLix.ModelEntity) r).comments();
      return result;
    }
    
    /* comments */
    public FenteVo.ModelEntity comments(string comment) {
      VelteLix.ModelEntity funRetVal = ((VelteLix.ModelEntity) r).comments(comment);
      ModelEntity result = new ModelEntityImpl(funRetVal);
      return result;
    }

    /* get_author */
    public string get_author() {
      string result = ((VelteLix.ModelEntity) r).author();
      return result;
    }
    
    /* author */
    public FenteVo.ModelEntity author(string name) {
      VelteLix.ModelEntity funRetVal = ((VelteLix.ModelEntity) r).author(name);
      ModelEntity result = new ModelEntityImpl(funRetVal);
      return result;
    }

    /* dateCreated */
    public string dateCreated() {
      string result = ((VelteLix.ModelEntity) r).dateCreated();
      return result;
    }

    /* get_version */
    public string get_version() {
      string result = ((VelteLix.ModelEntity) r).version();
      return result;
    }
    
    /* version */
    public FenteVo.ModelEntity version(string version) {
      VelteLix.ModelEntity funRetVal = ((VelteLix.ModelEntity) r).version(version);
      ModelEntity result = new ModelEntityImpl(funRetVal);
      return result;
    }

    /* get_model */
    public string get_model() {
      string result = ((VelteLix.ModelEntity) r).model();
      return result;
    }
    
    /* model */
    public FenteVo.ModelEntity model(string modelTag) {
      VelteLix.ModelEntity funRetVal = ((VelteLix.ModelEntity) r).model(modelTag);
      ModelEntity result = new ModelEntityImpl(funRetVal);
      return result;
    }

    /* scope */
    public string scope() {
      string result = ((VelteLix.ModelEntity) r).scope();
      return result;
    }

    /* dateModified */
    public string dateModified() {
      string result = ((VelteLix.ModelEntity) r).dateModified();
      return result;
    }

    /* lastModifiedBy */
    public string lastModifiedBy() {
      string result = ((VelteLix.ModelEntity) r).lastModifiedBy();
      return result;
    }

    /* help */
    public string help([Optional] object o1) {
      // An omitted argument arrives as Missing and selects the parameterless help.
      if (o1 is Missing) {
        string funRetVal = ((VelteLix.ModelEntity) r).help();
        return funRetVal;
      }

      if (o1 is string) {
        string funRetVal = ((VelteLix.ModelEntity) r).help((string) o1);
        return funRetVal;
      }

      // Reached for any o1 that is neither Missing nor a string, null included.
      throw new System.ArgumentException("Invalid argument type for function: SelectionPropFeatureList.help");
    }

    /* resetAuthor */
    public FenteVo.ModelEntity resetAuthor(string name) {
      VelteLix.ModelEntity funRetVal = ((VelteLix.ModelEntity) r).resetAuthor(name);
      ModelEntity result = new ModelEntityImpl(funRetVal);
      return result;
    }

    /* get_name */
    public string get_name() {
      string result = ((VelteLix.ModelEntity) r).name();
      return result;
    }
    
    /* name */
    public FenteVo.ModelEntity name(string name) {
      VelteLix.ModelEntity funRetVal = ((VelteLix.ModelEntity) r).name(name);
      ModelEntity result = new ModelEntityImpl(funRetVal);
      return result;
    }

    /// <summary>
    /// ToString, GetHashCode and Equals all defer to the wrapped list, so wrappers around equal
    /// lists behave alike in hashed collections.
    /// </summary>
    public override string ToString()  {
        return r.ToString();
    }
    
    public override int GetHashCode() {
        return r.GetHashCode();
    }
    
    public override bool Equals(object obj) {
      // Uses `as`, so null or a wrapper of another class compares unequal even when it holds the
      // same list.
      SelectionPropFeatureListImpl p = obj as SelectionPropFeatureListImpl;
      if (p == null) {
        return false;
      }
      return r.Equals(p.r);
    }

    /* PrimitiveModelEntity getDisplayString */
    public string getDisplayString() {
      // The last two members cast r to VelteLix.PrimitiveModelEntity.
      string result = ((VelteLix.PrimitiveModelEntity) r).getDisplayString();
      return result;
    }

    /* PrimitiveModelEntity getContainer */
    public FenteVo.PrimitiveModelEntity getContainer() {
      // The container is returned in a new PrimitiveModelEntityImpl, which exposes only
      // PrimitiveModelEntity members.
      VelteLix.PrimitiveModelEntity funRetVal = ((VelteLix.PrimitiveModelEntity) r).getContainer();
      PrimitiveModelEntity result = new PrimitiveModelEntityImpl(funRetVal);
      return result;
    }
  } // class SelectionPropFeatureListImpl
} // namespace FenteVo
