/*
 * Exposes a VelteLix.OptSequence to COM clients through the OptSequence interface by holding one
 * underlying object r and forwarding every call to it. Calls that return strings, booleans or
 * Int64 times hand r's value straight back. Calls that return model objects wrap the result in a
 * new FenteVo wrapper, so callers never receive a VelteLix type. Inherited entity members reach r
 * through casts to VelteLix.ModelEntity or VelteLix.PrimitiveModelEntity, and equality, hashing
 * and text all come from r.
 */
using System;
using System.Runtime.InteropServices;

namespace FenteVo {

  /// <summary>
  /// ClassInterfaceType.None means COM gets no generated class interface, so clients reach these
  /// members only through the interfaces the class implements.
  /// </summary>
  [ClassInterface(ClassInterfaceType.None)]
  [ComVisible(true)]
  public class OptSequenceImpl : OptSequence {

    /// <summary>
    /// The wrapped sequence, assigned only in the constructor, so every member acts on the same
    /// underlying object.
    /// </summary>
    private VelteLix.OptSequence r;

    internal OptSequenceImpl(VelteLix.OptSequence r) {
      this.r = r;
    }

    /// <summary>
    /// The bare call wraps r's whole OptFeatureList; get_bound(tag) below is the form that picks
    /// one feature by tag.
    /// </summary>
    public OptFeatureList bound() {
      VelteLix.OptFeatureList o1 = this.r.bound();
      OptFeatureList o2 = new OptFeatureListImpl(o1);

      return o2;
    }

    /// <summary>
    /// Passes tag to the r.bound(tag) overload and wraps the single OptFeature in a wrapper built
    /// fresh on each call.
    /// </summary>
    public OptFeature get_bound(System.String tag) {
      VelteLix.OptFeature o1 = this.r.bound(tag);
      OptFeature o2 = new OptFeatureImpl(o1);

      return o2;
    }

    public ConstrList constr() {
      VelteLix.ConstrList o1 = this.r.constr();
      ConstrList o2 = new ConstrListImpl(o1);

      return o2;
    }

    public Constr get_constr(System.String tag) {
      VelteLix.Constr o1 = this.r.constr(tag);
      Constr o2 = new ConstrImpl(o1);

      return o2;
    }

    /// <summary>
    /// gconstr, objective and scale follow the same split as bound and constr: the bare call wraps
    /// a list, and the get_ form with a tag wraps one OptFeature.
    /// </summary>
    public OptFeatureList gconstr() {
      VelteLix.OptFeatureList o1 = this.r.gconstr();
      OptFeatureList o2 = new OptFeatureListImpl(o1);

      return o2;
    }

    public OptFeature get_gconstr(System.String tag) {
      VelteLix.OptFeature o1 = this.r.gconstr(tag);
      OptFeature o2 = new OptFeatureImpl(o1);

      return o2;
    }

    public OptFeatureList objective() {
      VelteLix.OptFeatureList o1 = this.r.objective();
      OptFeatureList o2 = new OptFeatureListImpl(o1);

      return o2;
    }

    public OptFeature get_objective(System.String tag) {
      VelteLix.OptFeature o1 = this.r.objective(tag);
      OptFeature o2 = new OptFeatureImpl(o1);

      return o2;
    }

    public OptFeatureList scale() {
      VelteLix.OptFeatureList o1 = this.r.scale();
      OptFeatureList o2 = new OptFeatureListImpl(o1);

      return o2;
    }

    public OptFeature get_scale(System.String tag) {
      VelteLix.OptFeature o1 = this.r.scale(tag);
      OptFeature o2 = new OptFeatureImpl(o1);

      return o2;
    }

    /// <summary>
    /// Setter-style members return a ModelEntityImpl around what r returns, not an OptSequenceImpl,
    /// so a chained call after one sees only ModelEntity members.
    /// </summary>
    public ModelEntity active(System.Boolean flag) {
      VelteLix.ModelEntity o1 = ((VelteLix.ModelEntity)r).active(flag);
      ModelEntity o2 = new ModelEntityImpl(o1);

      return o2;
    }

    public System.String get_author() {
      return ((VelteLix.ModelEntity)r).author();
    }

    public ModelEntity author(System.String name) {
      VelteLix.ModelEntity o1 = ((VelteLix.ModelEntity)r).author(name);
      ModelEntity o2 = new ModelEntityImpl(o1);

      return o2;
    }

    public System.String get_comments() {
      return ((VelteLix.ModelEntity)r).comments();
    }

    public ModelEntity comments(System.String comment) {
      VelteLix.ModelEntity o1 = ((VelteLix.ModelEntity)r).comments(comment);
      ModelEntity o2 = new ModelEntityImpl(o1);

      return o2;
    }

    public System.String dateCreated() {
      return ((VelteLix.ModelEntity)r).dateCreated();
    }

    public System.String dateModified() {
      return ((VelteLix.ModelEntity)r).dateModified();
    }

    /// <summary>
    /// Typing o1 as an [Optional] object lets one COM method cover both overloads. An omitted
    /// argument arrives as System.Reflection.Missing and calls docMarker(), and a string calls
    /// docMarker(string). Anything else, null included, throws ArgumentException.
    /// </summary>
    public System.String docMarker([Optional] object o1) {
      if (o1 is System.Reflection.Missing) {
        return ((VelteLix.ModelEntity)r).docMarker();
      }

      if (o1 is System.String) {
        return ((VelteLix.ModelEntity)r).docMarker((System.String)o1);
      }

      throw new System.ArgumentException("Invalid argument type for function: OptSequence.docMarker");
    }

    /// <summary>
    /// Same dispatch as docMarker: Missing calls help(), a string calls help(string), and help(42)
    /// or help(null) throws ArgumentException.
    /// </summary>
    public System.String help([Optional] object o1) {
      if (o1 is System.Reflection.Missing) {
        return ((VelteLix.ModelEntity)r).help();
      }

      if (o1 is System.String) {
        return ((VelteLix.ModelEntity)r).help((System.String)o1);
      }

      throw new System.ArgumentException("Invalid argument type for function: OptSequence.help");
    }

    public System.String icon() {
      return ((VelteLix.ModelEntity)r).icon();
    }

    public System.Boolean isActive() {
      return ((VelteLix.ModelEntity)r).isActive();
    }

    public System.String get_label() {
      return ((VelteLix.ModelEntity)r).label();
    }

    public ModelEntity label(System.String label) {
      VelteLix.ModelEntity o1 = ((VelteLix.ModelEntity)r).label(label);
      ModelEntity o2 = new ModelEntityImpl(o1);

      return o2;
    }

    public System.String lastModifiedBy() {
      return ((VelteLix.ModelEntity)r).lastModifiedBy();
    }

    public System.String get_model() {
      return ((VelteLix.ModelEntity)r).model();
    }

    public ModelEntity model(System.String modelTag) {
      VelteLix.ModelEntity o1 = ((VelteLix.ModelEntity)r).model(modelTag);
      ModelEntity o2 = new ModelEntityImpl(o1);

      return o2;
    }

    public System.String get_name() {
      return ((VelteLix.ModelEntity)r).name();
    }

    public ModelEntity name(System.String arg0) {
      VelteLix.ModelEntity o1 = ((VelteLix.ModelEntity)r).name(arg0);
      ModelEntity o2 = new ModelEntityImpl(o1);

      return o2;
    }

    public ModelEntity resetAuthor(System.String name) {
      VelteLix.ModelEntity o1 = ((VelteLix.ModelEntity)r).resetAuthor(name);
      ModelEntity o2 = new ModelEntityImpl(o1);

      return o2;
    }

    public System.String scope() {
      return ((VelteLix.ModelEntity)r).scope();
    }

    public System.String get_tag() {
      return ((VelteLix.ModelEntity)r).tag();
    }

    public ModelEntity tag(System.String tag) {
      VelteLix.ModelEntity o1 = ((VelteLix.ModelEntity)r).tag(tag);
      ModelEntity o2 = new ModelEntityImpl(o1);

      return o2;
    }

    public System.Int64 timeCreated() {
      return ((VelteLix.ModelEntity)r).timeCreated();
    }

    public System.Int64 timeModified() {
      return ((VelteLix.ModelEntity)r).timeModified();
    }

    public System.String get_version() {
      return ((VelteLix.ModelEntity)r).version();
    }

    public ModelEntity version(System.String version) {
      VelteLix.ModelEntity o1 = ((VelteLix.ModelEntity)r).version(version);
      ModelEntity o2 = new ModelEntityImpl(o1);

      return o2;
    }

    public override System.String ToString() {
      return r.ToString();
    }

    public override System.Int32 GetHashCode() {
      return r.GetHashCode();
    }

    /// <summary>
    /// Equality follows r, so two separate wrappers over equal r values are equal, while null or
    /// any non-OptSequenceImpl gives false. GetHashCode also uses r, keeping the two consistent.
    /// </summary>
    public override System.Boolean Equals(System.Object obj) {
      OptSequenceImpl oi = obj as OptSequenceImpl;
      if (oi == null) {
        return false;
      }

      return r.Equals(oi.r);
    }

    /// <summary>
    /// The container comes back as a general PrimitiveModelEntityImpl, whatever its concrete type.
    /// </summary>
    public PrimitiveModelEntity getContainer() {
      VelteLix.PrimitiveModelEntity o1 = ((VelteLix.PrimitiveModelEntity)r).getContainer();
      PrimitiveModelEntity o2 = new PrimitiveModelEntityImpl(o1);

      return o2;
    }

    public System.String getDisplayString() {
      return ((VelteLix.PrimitiveModelEntity)r).getDisplayString();
    }

  }
}
