/*
 * Exposes a VelteLix.Pair to COM clients through the Pair interface by forwarding every call to
 * the single wrapped object r. Pair-specific setters such as dstFrame(frame), mapping(method) and
 * swap() return a new PairImpl around the Pair that r returns, so a chain of them keeps Pair
 * members available. Inherited entity members reach r through casts to VelteLix.ModelEntity or
 * VelteLix.PrimitiveModelEntity and return ModelEntityImpl or PrimitiveModelEntityImpl wrappers.
 * Strings and booleans pass through unchanged, and equality, hashing and text come from r.
 */
using System;
using System.Runtime.InteropServices;

namespace FenteVo {

  /// <summary>
  /// With ClassInterfaceType.None no class interface is generated for COM, so clients see only the
  /// implemented interfaces.
  /// </summary>
  [ClassInterface(ClassInterfaceType.None)]
  [ComVisible(true)]
  public class PairImpl : Pair {

    /// <summary>
    /// The wrapped pair; only the constructor assigns it, so all calls act on one underlying
    /// object.
    /// </summary>
    private VelteLix.Pair r;

    /// <summary>
    /// Internal, so only code in this assembly builds a PairImpl. The argument is stored as given,
    /// with no check.
    /// </summary>
    internal PairImpl(VelteLix.Pair r) {
      this.r = r;
    }

    /// <summary>
    /// source() and destination() wrap the pair's two LocalSelection objects in LocalSelectionImpl,
    /// making a new wrapper on each call.
    /// </summary>
    public LocalSelection destination() {
      VelteLix.LocalSelection o1 = this.r.destination();
      LocalSelection o2 = new LocalSelectionImpl(o1);

      return o2;
    }

    /// <summary>
    /// Properties come in two parts: get_X() returns r's current value, and X(value) passes the new
    /// value to r and wraps the Pair that r returns.
    /// </summary>
    public System.String get_dstFrame() {
      return this.r.dstFrame();
    }

    public Pair dstFrame(System.String frame) {
      VelteLix.Pair o1 = this.r.dstFrame(frame);
      Pair o2 = new PairImpl(o1);

      return o2;
    }

    /// <summary>
    /// The src2dst flag goes to r unchanged, so gapName(true) and gapName(false) are two separate
    /// calls. initGapName, opName and mphOpName take the same flag.
    /// </summary>
    public System.String gapName(System.Boolean src2dst) {
      return this.r.gapName(src2dst);
    }

    public System.Boolean hasAutoSelection() {
      return this.r.hasAutoSelection();
    }

    public System.String inContactName() {
      return this.r.inContactName();
    }

    public System.String initGapName(System.Boolean src2dst) {
      return this.r.initGapName(src2dst);
    }

    /// <summary>
    /// manualDist and manualSelection are booleans both ways: the get_ form reads the flag and the
    /// one-argument form sets it.
    /// </summary>
    public System.Boolean get_manualDist() {
      return this.r.manualDist();
    }

    public Pair manualDist(System.Boolean manual) {
      VelteLix.Pair o1 = this.r.manualDist(manual);
      Pair o2 = new PairImpl(o1);

      return o2;
    }

    public System.Boolean get_manualSelection() {
      return this.r.manualSelection();
    }

    public Pair manualSelection(System.Boolean manualSelection) {
      VelteLix.Pair o1 = this.r.manualSelection(manualSelection);
      Pair o2 = new PairImpl(o1);

      return o2;
    }

    public System.String get_mapping() {
      return this.r.mapping();
    }

    public Pair mapping(System.String method) {
      VelteLix.Pair o1 = this.r.mapping(method);
      Pair o2 = new PairImpl(o1);

      return o2;
    }

    public System.String mphOpName(System.Boolean src2dst) {
      return this.r.mphOpName(src2dst);
    }

    public System.String opName(System.Boolean src2dst) {
      return this.r.opName(src2dst);
    }

    public System.String get_pairName() {
      return this.r.pairName();
    }

    public Pair pairName(System.String name) {
      VelteLix.Pair o1 = this.r.pairName(name);
      Pair o2 = new PairImpl(o1);

      return o2;
    }

    /// <summary>
    /// searchDist, searchTol and searchMethod are read and set as strings. The value is handed to r
    /// without any parsing or checking here.
    /// </summary>
    public System.String get_searchDist() {
      return this.r.searchDist();
    }

    public Pair searchDist(System.String dist) {
      VelteLix.Pair o1 = this.r.searchDist(dist);
      Pair o2 = new PairImpl(o1);

      return o2;
    }

    public System.String get_searchMethod() {
      return this.r.searchMethod();
    }

    public Pair searchMethod(System.String method) {
      VelteLix.Pair o1 = this.r.searchMethod(method);
      Pair o2 = new PairImpl(o1);

      return o2;
    }

    public System.String get_searchTol() {
      return this.r.searchTol();
    }

    public Pair searchTol(System.String tol) {
      VelteLix.Pair o1 = this.r.searchTol(tol);
      Pair o2 = new PairImpl(o1);

      return o2;
    }

    public LocalSelection source() {
      VelteLix.LocalSelection o1 = this.r.source();
      LocalSelection o2 = new LocalSelectionImpl(o1);

      return o2;
    }

    public System.String get_srcFrame() {
      return this.r.srcFrame();
    }

    public Pair srcFrame(System.String frame) {
      VelteLix.Pair o1 = this.r.srcFrame(frame);
      Pair o2 = new PairImpl(o1);

      return o2;
    }

    /// <summary>
    /// Takes no argument and wraps whatever r.swap() returns in a new PairImpl, which keeps the
    /// Pair members available on the result.
    /// </summary>
    public Pair swap() {
      VelteLix.Pair o1 = this.r.swap();
      Pair o2 = new PairImpl(o1);

      return o2;
    }

    public System.String get_type() {
      return this.r.type();
    }

    public Pair type(System.String type) {
      VelteLix.Pair o1 = this.r.type(type);
      Pair o2 = new PairImpl(o1);

      return o2;
    }

    /// <summary>
    /// Unlike the Pair setters above, inherited setters return a ModelEntityImpl, so after one of
    /// them a chain no longer sees Pair members such as mapping or swap.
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
    /// An omitted argument arrives as System.Reflection.Missing and calls docMarker(), and a string
    /// calls docMarker(string). Any other value, including null, throws ArgumentException.
    /// </summary>
    public System.String docMarker([Optional] object o1) {
      if (o1 is System.Reflection.Missing) {
        return ((VelteLix.ModelEntity)r).docMarker();
      }

      if (o1 is System.String) {
        return ((VelteLix.ModelEntity)r).docMarker((System.String)o1);
      }

      throw new System.ArgumentException("Invalid argument type for function: Pair.docMarker");
    }

    /// <summary>
    /// Same dispatch as docMarker: help() with nothing, help(string) with a string, and
    /// ArgumentException for help(3) or help(null).
    /// </summary>
    public System.String help([Optional] object o1) {
      if (o1 is System.Reflection.Missing) {
        return ((VelteLix.ModelEntity)r).help();
      }

      if (o1 is System.String) {
        return ((VelteLix.ModelEntity)r).help((System.String)o1);
      }

      throw new System.ArgumentException("Invalid argument type for function: Pair.help");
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

    /// <summary>
    /// timeCreated and timeModified return r's Int64 values unchanged, while dateCreated and
    /// dateModified return strings.
    /// </summary>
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
    /// Two PairImpl instances are equal when their wrapped pairs are equal, so separate wrappers
    /// from repeated calls can compare equal. Null or a non-PairImpl object gives false.
    /// GetHashCode uses r to match.
    /// </summary>
    public override System.Boolean Equals(System.Object obj) {
      PairImpl oi = obj as PairImpl;
      if (oi == null) {
        return false;
      }

      return r.Equals(oi.r);
    }

    /// <summary>
    /// Casts r to VelteLix.PrimitiveModelEntity and wraps the container in the general
    /// PrimitiveModelEntityImpl.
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
