/*
 * Exposes a VelteLix result feature to COM clients by holding one wrapped object and forwarding
 * every call to it. Scalar and one-dimensional values pass through unchanged, while
 * two-dimensional arrays are converted through ConvertUtils in both directions. Calls that return
 * another VelteLix object hand back a fresh FenteVo wrapper around it, so COM callers can chain
 * setters without seeing the underlying type. Overloaded operations are collapsed into single
 * methods with optional Object parameters. These inspect the runtime types of the arguments, treat
 * Missing as an omitted argument, and pick the matching wrapped overload or throw
 * ArgumentException.
 */
using System.Runtime.InteropServices;
using System;
using System.Reflection;

namespace FenteVo {
/// <summary>
/// ClassInterfaceType.None means COM clients reach the object only through the interfaces it
/// implements, here ResultBaseFeature, rather than through a generated class interface.
/// </summary>
[ComVisible(true), ClassInterface(ClassInterfaceType.None)]
public class ResultBaseFeatureImpl : ResultBaseFeature {

  /// <summary>
  /// The wrapped feature that every member delegates to; it is set once at construction, never
  /// reassigned, and also defines equality and hashing.
  /// </summary>
  private VelteLix.ResultBaseFeature r;

  /// <summary>
  /// Internal, so only code in this assembly creates wrappers; a null argument is not checked here
  /// and would only surface when a member is called.
  /// </summary>
  internal ResultBaseFeatureImpl(VelteLix.ResultBaseFeature r) {
    this.r = r;
  }
  public String[] getAllowedPropertyValues(String name) {
    return r.getAllowedPropertyValues(name);
  }
  public bool getBoolean(String name) {
    return r.getBoolean(name);
  }
  public bool[] getBooleanArray(String name) {
    return r.getBooleanArray(name);
  }
  public bool[,] getBooleanMatrix(String name) {
    // ja2a turns the matrix returned by the wrapped object into the rectangular bool[,] this
    // interface exposes; the other matrix getters use the same conversion for their element types.
    return ConvertUtils.ja2a(r.getBooleanMatrix(name));
  }
  public double getDouble(String name) {
    return r.getDouble(name);
  }
  public double[] getDoubleArray(String name) {
    return r.getDoubleArray(name);
  }
  public double[,] getDoubleMatrix(String name) {
    return ConvertUtils.ja2a(r.getDoubleMatrix(name));
  }
  public int getEntryKeyIndex(String name, String key) {
    return r.getEntryKeyIndex(name,key);
  }
  public String[] getEntryKeys(String name) {
    return r.getEntryKeys(name);
  }
  public int getInt(String name) {
    return r.getInt(name);
  }
  public int[] getIntArray(String name) {
    return r.getIntArray(name);
  }
  public int[,] getIntMatrix(String name) {
    return ConvertUtils.ja2a(r.getIntMatrix(name));
  }
  /// <summary>
  /// Optional Object parameters let one COM-visible method stand in for three overloads; an omitted
  /// argument arrives as Missing, so the checks test for Missing rather than null.
  /// </summary>
  public String getString([Optional] Object o1, [Optional] Object o2, [Optional] Object o3) {
    // Branches are tried in order and the first whose runtime types all match wins; for example
    // ("x", 2) fails the first two checks and reaches the single-integer overload.
    if (o1 is String && o2 is Missing && o3 is Missing)
      return r.getString((String)o1);
    if (o1 is String && o2 is String && o3 is Missing)
      return r.getString((String)o1, (String)o2);
    // Int16 is accepted alongside Int32 because a COM client may pass a short integer;
    // Convert.ToInt32 widens either one to the int the wrapped call takes.
    if (o1 is String && (o2 is Int32 || o2 is Int16) && o3 is Missing)
      return r.getString((String)o1, Convert.ToInt32(o2));
    if (o1 is String && (o2 is Int32 || o2 is Int16) && (o3 is Int32 || o3 is Int16))
      return r.getString((String)o1, Convert.ToInt32(o2), Convert.ToInt32(o3));
    // Reached for any other combination, including a non-string first argument, an explicitly
    // passed null, or a third argument given without a second, such as ("x", Missing, 5).
    throw new ArgumentException("Invalid argument type for function: ResultBaseFeature.getString");
  }
  public String[] getStringArray(String name) {
    return r.getStringArray(name);
  }
  public String[,] getStringMatrix(String name) {
    return ConvertUtils.ja2a(r.getStringMatrix(name));
  }
  public String getType() {
    return r.getType();
  }
  public String getValueType(String name) {
    return r.getValueType(name);
  }
  public bool hasProperty(String name) {
    return r.hasProperty(name);
  }
  public bool hasSelection() {
    return r.hasSelection();
  }
  /// <summary>
  /// Whatever the wrapped move returns is put in a new PropFeatureImpl, so a separate wrapper
  /// object is created on every call.
  /// </summary>
  public PropFeature move(String name, int firstIndex, int lastIndex, int newPosition) {
    VelteLix.PropFeature R = r.move(name,firstIndex,lastIndex,newPosition);
    PropFeature proxied = new PropFeatureImpl(R);
    return proxied;
  }
  public String[] properties() {
    return r.properties();
  }
  public PropFeature remove(String name, int index) {
    VelteLix.PropFeature R = r.remove(name,index);
    PropFeature proxied = new PropFeatureImpl(R);
    return proxied;
  }
  public LocalSelection selection() {
    VelteLix.LocalSelection R = r.selection();
    LocalSelection proxied = new LocalSelectionImpl(R);
    return proxied;
  }
  /// <summary>
  /// Named get_selection because the parameterless selection() already takes the plain name; this
  /// form passes the name to the wrapped selection(String) overload.
  /// </summary>
  public AbstractSelection get_selection(String name) {
    VelteLix.AbstractSelection R = r.selection(name);
    AbstractSelection proxied = new AbstractSelectionImpl(R);
    return proxied;
  }
  /// <summary>
  /// Dispatches on the runtime type of the value: strings, booleans, doubles and integers, each in
  /// scalar, one-dimensional and two-dimensional form, map to a wrapped set overload.
  /// </summary>
  public void set([Optional] Object o1, [Optional] Object o2) {
    // A boxed value matches only its exact type, so a double never falls into the integer
    // branches; two-dimensional inputs are passed through ConvertUtils.a2ja into the form the
    // wrapped set takes.
    if (o1 is String && o2 is String)
      r.set((String)o1, (String)o2);
    else if (o1 is String && o2 is String[])
      r.set((String)o1, (String[])o2);
    else if (o1 is String && o2 is String[,])
      r.set((String)o1, ConvertUtils.a2ja((String[,])o2));
    else if (o1 is String && o2 is bool)
      r.set((String)o1, (bool)o2);
    else if (o1 is String && o2 is bool[])
      r.set((String)o1, (bool[])o2);
    else if (o1 is String && o2 is bool[,])
      r.set((String)o1, ConvertUtils.a2ja((bool[,])o2));
    else if (o1 is String && o2 is double)
      r.set((String)o1, (double)o2);
    else if (o1 is String && o2 is double[])
      r.set((String)o1, (double[])o2);
    else if (o1 is String && o2 is double[,])
      r.set((String)o1, ConvertUtils.a2ja((double[,])o2));
    else if (o1 is String && o2 is Int32 || o2 is Int16)
      r.set((String)o1, Convert.ToInt32(o2));
    else if (o1 is String && o2 is int[])
      r.set((String)o1, (int[])o2);
    else if (o1 is String && o2 is int[,])
      r.set((String)o1, ConvertUtils.a2ja((int[,])o2));
    else
      throw new ArgumentException("Invalid argument type for function: ResultBaseFeature.set");
  }
  /// <summary>
  /// Chooses among the wrapped setEntry overloads by the runtime type of the third argument, trying
  /// string, bool, double and then integer, and wraps the returned PropFeature.
  /// </summary>
  public PropFeature setEntry([Optional] Object o1, [Optional] Object o2, [Optional] Object o3) {
    if (o1 is String && o2 is String && o3 is String) {
      VelteLix.PropFeature R = r.setEntry((String)o1,(String)o2,(String)o3);
      PropFeature proxied = new PropFeatureImpl(R);
      return proxied;
    } if (o1 is String && o2 is String && o3 is bool) {
      VelteLix.PropFeature R = r.setEntry((String)o1,(String)o2,(bool)o3);
      PropFeature proxied = new PropFeatureImpl(R);
      return proxied;
    } if (o1 is String && o2 is String && o3 is double) {
      VelteLix.PropFeature R = r.setEntry((String)o1,(String)o2,(double)o3);
      PropFeature proxied = new PropFeatureImpl(R);
      return proxied;
    } if (o1 is String && o2 is String && o3 is Int32 || o3 is Int16) {
      VelteLix.PropFeature R = r.setEntry((String)o1,(String)o2,Convert.ToInt32(o3));
      PropFeature proxied = new PropFeatureImpl(R);
      return proxied;
    }
    throw new ArgumentException("Invalid argument type for function: ResultBaseFeature.setEntry");
  }
  /// <summary>
  /// Covers two shapes: three arguments (name, value, index) with o4 Missing, and four arguments
  /// carrying two integer indices; array values are only accepted in the three-argument shape.
  /// </summary>
  public PropFeature setIndex([Optional] Object o1, [Optional] Object o2, [Optional] Object o3, [Optional] Object o4) {
      // Example: ("p", 1.5, 3) matches the double branch with o4 Missing and forwards index 3,
      // while ("p", 1.5, 3, 0) skips every three-argument branch and reaches the four-argument
      // double branch.
      if (o1 is String && o2 is String && (o3 is Int32 || o3 is Int16) && o4 is Missing) {
      VelteLix.PropFeature R = r.setIndex((String)o1,(String)o2,Convert.ToInt32(o3));
      PropFeature proxied = new PropFeatureImpl(R);
      return proxied;
    } if (o1 is String && o2 is String[] && (o3 is Int32 || o3 is Int16) && o4 is Missing) {
      VelteLix.PropFeature R = r.setIndex((String)o1,(String[])o2,Convert.ToInt32(o3));
      PropFeature proxied = new PropFeatureImpl(R);
      return proxied;
    } if (o1 is String && o2 is bool && (o3 is Int32 || o3 is Int16) && o4 is Missing) {
      VelteLix.PropFeature R = r.setIndex((String)o1,(bool)o2,Convert.ToInt32(o3));
      PropFeature proxied = new PropFeatureImpl(R);
      return proxied;
    } if (o1 is String && o2 is bool[] && (o3 is Int32 || o3 is Int16) && o4 is Missing) {
      VelteLix.PropFeature R = r.setIndex((String)o1,(bool[])o2,Convert.ToInt32(o3));
      PropFeature proxied = new PropFeatureImpl(R);
      return proxied;
    } if (o1 is String && o2 is double && (o3 is Int32 || o3 is Int16) && o4 is Missing) {
      VelteLix.PropFeature R = r.setIndex((String)o1,(double)o2,Convert.ToInt32(o3));
      PropFeature proxied = new PropFeatureImpl(R);
      return proxied;
    } if (o1 is String && o2 is double[] && (o3 is Int32 || o3 is Int16) && o4 is Missing) {
      VelteLix.PropFeature R = r.setIndex((String)o1,(double[])o2,Convert.ToInt32(o3));
      PropFeature proxied = new PropFeatureImpl(R);
      return proxied;
    } if (o1 is String && (o2 is Int32 || o2 is Int16) && (o3 is Int32 || o3 is Int16) && o4 is Missing) {
      VelteLix.PropFeature R = r.setIndex((String)o1,Convert.ToInt32(o2),Convert.ToInt32(o3));
      PropFeature proxied = new PropFeatureImpl(R);
      return proxied;
    } if (o1 is String && o2 is int[] && (o3 is Int32 || o3 is Int16) && o4 is Missing) {
      VelteLix.PropFeature R = r.setIndex((String)o1,(int[])o2,Convert.ToInt32(o3));
      PropFeature proxied = new PropFeatureImpl(R);
      return proxied;
    } if (o1 is String && o2 is String && (o3 is Int32 || o3 is Int16) && (o4 is Int32 || o4 is Int16)) {
      VelteLix.PropFeature R = r.setIndex((String)o1,(String)o2,Convert.ToInt32(o3),Convert.ToInt32(o4));
      PropFeature proxied = new PropFeatureImpl(R);
      return proxied;
    } if (o1 is String && o2 is bool && (o3 is Int32 || o3 is Int16) && (o4 is Int32 || o4 is Int16)) {
      VelteLix.PropFeature R = r.setIndex((String)o1,(bool)o2,Convert.ToInt32(o3),Convert.ToInt32(o4));
      PropFeature proxied = new PropFeatureImpl(R);
      return proxied;
    } if (o1 is String && o2 is double && (o3 is Int32 || o3 is Int16) && (o4 is Int32 || o4 is Int16)) {
      VelteLix.PropFeature R = r.setIndex((String)o1,(double)o2,Convert.ToInt32(o3),Convert.ToInt32(o4));
      PropFeature proxied = new PropFeatureImpl(R);
      return proxied;
    } if (o1 is String && (o2 is Int32 || o2 is Int16) && (o3 is Int32 || o3 is Int16) && (o4 is Int32 || o4 is Int16)) {
      VelteLix.PropFeature R = r.setIndex((String)o1,Convert.ToInt32(o2),Convert.ToInt32(o3),Convert.ToInt32(o4));
      PropFeature proxied = new PropFeatureImpl(R);
      return proxied;
    }
    // Thrown for any unmatched combination, such as an array value with two indices or a Single
    // where a double is expected.
    throw new ArgumentException("Invalid argument type for function: ResultBaseFeature.setIndex");
  }
  /// <summary>
  /// Like the other ModelEntity setters below, this returns a new ModelEntityImpl around the
  /// wrapped result, so calls can be chained from COM.
  /// </summary>
  public ModelEntity active(bool flag) {
    VelteLix.ModelEntity R = r.active(flag);
    ModelEntity proxied = new ModelEntityImpl(R);
    return proxied;
  }
  /// <summary>
  /// The getter is renamed get_author because author(String) already uses the plain name; label,
  /// model, name, tag, version and comments follow the same pairing.
  /// </summary>
  public String get_author() {
    return r.author();
  }
  public ModelEntity author(String name) {
    VelteLix.ModelEntity R = r.author(name);
    ModelEntity proxied = new ModelEntityImpl(R);
    return proxied;
  }
  public String get_comments() {
    return r.comments();
  }
  public ModelEntity comments(String comment) {
    VelteLix.ModelEntity R = r.comments(comment);
    ModelEntity proxied = new ModelEntityImpl(R);
    return proxied;
  }
  public String dateCreated() {
    return r.dateCreated();
  }
  public String dateModified() {
    return r.dateModified();
  }
  /// <summary>
  /// An omitted argument selects the parameterless wrapped overload and a string selects the other;
  /// anything else, including an explicit null, throws.
  /// </summary>
  public String docMarker([Optional] Object o1) {
    if (o1 is Missing)
      return r.docMarker();
    if (o1 is String)
      return r.docMarker((String)o1);
    throw new ArgumentException("Invalid argument type for function: ResultBaseFeature.docMarker");
  }
  /// <summary>
  /// Same dispatch as docMarker: Missing maps to help() and a string maps to help(String).
  /// </summary>
  public String help([Optional] Object o1) {
    if (o1 is Missing)
      return r.help();
    if (o1 is String)
      return r.help((String)o1);
    throw new ArgumentException("Invalid argument type for function: ResultBaseFeature.help");
  }
  public String icon() {
    return r.icon();
  }
  public bool isActive() {
    return r.isActive();
  }
  public String get_label() {
    return r.label();
  }
  public ModelEntity label(String label) {
    VelteLix.ModelEntity R = r.label(label);
    ModelEntity proxied = new ModelEntityImpl(R);
    return proxied;
  }
  public String lastModifiedBy() {
    return r.lastModifiedBy();
  }
  public String get_model() {
    return r.model();
  }
  public ModelEntity model(String modelTag) {
    VelteLix.ModelEntity R = r.model(modelTag);
    ModelEntity proxied = new ModelEntityImpl(R);
    return proxied;
  }
  public String get_name() {
    return r.name();
  }
  public ModelEntity name(String arg0) {
    VelteLix.ModelEntity R = r.name(arg0);
    ModelEntity proxied = new ModelEntityImpl(R);
    return proxied;
  }
  public ModelEntity resetAuthor(String name) {
    VelteLix.ModelEntity R = r.resetAuthor(name);
    ModelEntity proxied = new ModelEntityImpl(R);
    return proxied;
  }
  public String scope() {
    return r.scope();
  }
  public String get_tag() {
    return r.tag();
  }
  public ModelEntity tag(String tag) {
    VelteLix.ModelEntity R = r.tag(tag);
    ModelEntity proxied = new ModelEntityImpl(R);
    return proxied;
  }
  public long timeCreated() {
    return r.timeCreated();
  }
  public long timeModified() {
    return r.timeModified();
  }
  public String get_version() {
    return r.version();
  }
  public ModelEntity version(String version) {
    VelteLix.ModelEntity R = r.version(version);
    ModelEntity proxied = new ModelEntityImpl(R);
    return proxied;
  }
  public override String ToString() {
    return r.ToString();
  }
  /// <summary>
  /// Hashing and equality both defer to the wrapped object, so two wrappers around equal wrapped
  /// features compare equal and hash alike.
  /// </summary>
  public override int GetHashCode() {
    return r.GetHashCode();
  }
  public override bool Equals(Object obj) {
    // Any object that is not a ResultBaseFeatureImpl compares unequal, including null or a wrapper
    // of another type around the same wrapped object.
    ResultBaseFeatureImpl t = obj as ResultBaseFeatureImpl;
    if (t == null)
      return false;
    return r.Equals(t.r);
  }
  /// <summary>
  /// The container comes back as a new PrimitiveModelEntityImpl on every call, so repeated calls
  /// yield distinct wrapper objects.
  /// </summary>
  public PrimitiveModelEntity getContainer() {
    VelteLix.PrimitiveModelEntity R = r.getContainer();
    PrimitiveModelEntity proxied = new PrimitiveModelEntityImpl(R);
    return proxied;
  }
  public String getDisplayString() {
    return r.getDisplayString();
  }
}

}
