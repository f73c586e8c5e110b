/*
 * Exposes a VelteLix.PairList to COM clients through the PairList interface, forwarding each call
 * to the wrapped list r. The create and copy calls take [Optional] object arguments and choose the
 * underlying overload by the runtime types of those arguments. They throw ArgumentException when
 * no pattern fits. Single pairs come back wrapped in PairImpl. List operations reach r through a
 * cast to VelteLix.ModelEntityList<VelteLix.Pair>, entity members through VelteLix.ModelEntity or
 * VelteLix.PrimitiveModelEntity, and move through VelteLix.IListMove.
 */
using System;
using System.Runtime.InteropServices;

namespace FenteVo {

  /// <summary>
  /// ClassInterfaceType.None keeps COM from generating a class interface, so clients use only the
  /// implemented interfaces.
  /// </summary>
  [ClassInterface(ClassInterfaceType.None)]
  [ComVisible(true)]
  public class PairListImpl : PairList {

    /// <summary>
    /// The wrapped list, set only by the constructor; every member forwards to it.
    /// </summary>
    private VelteLix.PairList r;

    /// <summary>
    /// Internal constructor that stores the list as given, with no check.
    /// </summary>
    internal PairListImpl(VelteLix.PairList r) {
      this.r = r;
    }

    /// <summary>
    /// Three strings with the fourth argument omitted (Missing) call the three-argument create. Any
    /// non-string among the first three matches neither branch and throws ArgumentException.
    /// </summary>
    public Pair create([Optional] object o1, [Optional] object o2, [Optional] object o3, [Optional] object o4) {
      if ((o1 is System.String) && (o2 is System.String) && (o3 is System.String) && (o4 is System.Reflection.Missing)) {
        VelteLix.Pair o11 = ((VelteLix.PairList)this.r).create((System.String)o1, (System.String)o2, (System.String)o3);
        Pair o22 = new PairImpl(o11);

        return o22;
      }

      // The fourth argument may be Int32 or Int16, and Convert.ToInt32 turns either into an int.
      // For example, create("p1", "a", "b", (short)2) passes 2. An Int64, a Double or null matches
      // no branch and throws.
      if ((o1 is System.String) && (o2 is System.String) && (o3 is System.String) && ((o4 is System.Int32) || (o4 is System.Int16))) {
        VelteLix.Pair o14 = ((VelteLix.PairList)this.r).create((System.String)o1, (System.String)o2, (System.String)o3, System.Convert.ToInt32(o4));
        Pair o24 = new PairImpl(o14);

        return o24;
      }

      throw new System.ArgumentException("Invalid argument type for function: PairList.create");
    }

    public void clear() {
      ((VelteLix.ModelEntityList<VelteLix.Pair>)this.r).clear();
    }

    /// <summary>
    /// Two strings with o3 omitted call copy(string, string), and three strings call copy(string,
    /// string, string). The first test needs o3 to be Missing and the second needs a string, so the
    /// branches never overlap, and a null o3 fits neither and throws.
    /// </summary>
    public Pair copy([Optional] object o1, [Optional] object o2, [Optional] object o3) {
      if ((o1 is System.String) && (o2 is System.String) && (o3 is System.Reflection.Missing)) {
        VelteLix.Pair o11 = ((VelteLix.ModelEntityList<VelteLix.Pair>)this.r).copy((System.String)o1, (System.String)o2);
        Pair o22 = new PairImpl(o11);

        return o22;
      }

      if ((o1 is System.String) && (o2 is System.String) && (o3 is System.String)) {
        VelteLix.Pair o14 = ((VelteLix.ModelEntityList<VelteLix.Pair>)this.r).copy((System.String)o1, (System.String)o2, (System.String)o3);
        Pair o24 = new PairImpl(o14);

        return o24;
      }

      throw new System.ArgumentException("Invalid argument type for function: PairList.copy");
    }

    /// <summary>
    /// copyTo, duplicate and duplicateTo pass their tags to the list unchanged and wrap the
    /// returned Pair in a new PairImpl.
    /// </summary>
    public Pair copyTo(System.String newTag, System.String tag, System.String insertAfter) {
      VelteLix.Pair o1 = ((VelteLix.ModelEntityList<VelteLix.Pair>)this.r).copyTo(newTag, tag, insertAfter);
      Pair o2 = new PairImpl(o1);

      return o2;
    }

    public Pair duplicate(System.String newTag, System.String tag) {
      VelteLix.Pair o1 = ((VelteLix.ModelEntityList<VelteLix.Pair>)this.r).duplicate(newTag, tag);
      Pair o2 = new PairImpl(o1);

      return o2;
    }

    public Pair duplicateTo(System.String newTag, System.String tag, System.String insertAfter) {
      VelteLix.Pair o1 = ((VelteLix.ModelEntityList<VelteLix.Pair>)this.r).duplicateTo(newTag, tag, insertAfter);
      Pair o2 = new PairImpl(o1);

      return o2;
    }

    /// <summary>
    /// Each call makes a new PairImpl. Because Equals compares the wrapped pairs, two get calls for
    /// the same tag compare equal when r returns equal objects.
    /// </summary>
    public Pair get(System.String tag) {
      VelteLix.Pair o1 = ((VelteLix.ModelEntityList<VelteLix.Pair>)this.r).get(tag);
      Pair o2 = new PairImpl(o1);

      return o2;
    }

    public System.Int32 index(System.String tag) {
      return ((VelteLix.ModelEntityList<VelteLix.Pair>)this.r).index(tag);
    }

    public void remove(System.String tag) {
      ((VelteLix.ModelEntityList<VelteLix.Pair>)this.r).remove(tag);
    }

    public System.Int32 size() {
      return ((VelteLix.ModelEntityList<VelteLix.Pair>)this.r).size();
    }

    public System.String[] tags() {
      return ((VelteLix.ModelEntityList<VelteLix.Pair>)this.r).tags();
    }

    public System.String uniquetag(System.String tag) {
      return ((VelteLix.ModelEntityList<VelteLix.Pair>)this.r).uniquetag(tag);
    }

    /// <summary>
    /// Inherited setters return a ModelEntityImpl, not a PairListImpl, so list members such as get,
    /// size or move are not available on the chained result.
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
    /// An omitted argument (Missing) calls docMarker(), and a string calls docMarker(string). Null
    /// or any other type throws ArgumentException.
    /// </summary>
    public System.String docMarker([Optional] object o1) {
      if (o1 is System.Reflection.Missing) {
        return ((VelteLix.ModelEntity)r).docMarker();
      }

      if (o1 is System.String) {
        return ((VelteLix.ModelEntity)r).docMarker((System.String)o1);
      }

      throw new System.ArgumentException("Invalid argument type for function: PairList.docMarker");
    }

    /// <summary>
    /// Same dispatch: help() for Missing, help(string) for a string, and ArgumentException for
    /// anything else.
    /// </summary>
    public System.String help([Optional] object o1) {
      if (o1 is System.Reflection.Missing) {
        return ((VelteLix.ModelEntity)r).help();
      }

      if (o1 is System.String) {
        return ((VelteLix.ModelEntity)r).help((System.String)o1);
      }

      throw new System.ArgumentException("Invalid argument type for function: PairList.help");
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
    /// Equality follows the wrapped list: null or a non-PairListImpl gives false, and otherwise
    /// r.Equals decides. GetHashCode uses r to match.
    /// </summary>
    public override System.Boolean Equals(System.Object obj) {
      PairListImpl oi = obj as PairListImpl;
      if (oi == null) {
        return false;
      }

      return r.Equals(oi.r);
    }

    /// <summary>
    /// The container is wrapped as a general PrimitiveModelEntityImpl.
    /// </summary>
    public PrimitiveModelEntity getContainer() {
      VelteLix.PrimitiveModelEntity o1 = ((VelteLix.PrimitiveModelEntity)r).getContainer();
      PrimitiveModelEntity o2 = new PrimitiveModelEntityImpl(o1);

      return o2;
    }

    public System.String getDisplayString() {
      return ((VelteLix.PrimitiveModelEntity)r).getDisplayString();
    }

    /// <summary>
    /// r must also implement VelteLix.IListMove, or the cast throws InvalidCastException. tag and
    /// newPosition go to r unchanged, with no range check on newPosition here.
    /// </summary>
    public void move(System.String tag, System.Int32 newPosition) {
      ((VelteLix.IListMove)r).move(tag, newPosition);
    }

  }
}
