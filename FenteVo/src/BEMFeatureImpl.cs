/*
 * Exposes a VelteLix.BEMFeature to COM clients by holding one instance and forwarding every call
 * to it. Results that are VelteLix objects come back inside a new FenteVo wrapper of the matching
 * interface. Two-dimensional arrays go through ConvertUtils in both directions, ja2a on the way
 * out and a2ja on the way in. Overloads of the wrapped type are folded into single COM methods
 * with optional object parameters. These test the runtime argument types in a fixed order and
 * throw ArgumentException when nothing matches. Text, hashing and equality all defer to the
 * wrapped instance.
 */
using System;
using System.Reflection;
using System.Runtime.InteropServices;

namespace FenteVo {
/// <summary>
/// ClassInterfaceType.None stops COM from generating a class interface, so COM clients reach these
/// members only through the implemented BEMFeature interface.
/// </summary>
[System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None), System.Runtime.InteropServices.ComVisible(true)]
public class BEMFeatureImpl : BEMFeature
{
  /// <summary>
  /// The wrapped instance, set once by the constructor; every member below forwards to it.
  /// </summary>
  private VelteLix.BEMFeature r;

  /// <summary>
  /// Internal, so only code in this assembly builds wrappers, as the methods here do for each
  /// VelteLix object they return.
  /// </summary>
  internal BEMFeatureImpl (VelteLix.BEMFeature r)
  {
    this.r = r;
  }

  /// <summary>
  /// Each call creates a new wrapper around the object the underlying create returns, so repeated
  /// calls never hand back the same wrapper instance; compare results with Equals, which looks at
  /// the wrapped objects.
  /// </summary>
  public BEMFeature create(string tag, string type) {
    VelteLix.BEMFeature result = r.create(tag, type);
    BEMFeature result_0 = new BEMFeatureImpl(result);
    return result_0;
  }
  public BEMFeature feature() {
    VelteLix.BEMFeature result = r.feature();
    BEMFeature result_0 = new BEMFeatureImpl(result);
    return result_0;
  }
  /// <summary>
  /// The underlying list is wrapped in a new BEMFeatureListImpl rather than returned directly, so
  /// COM callers only ever see FenteVo interfaces.
  /// </summary>
  public BEMFeatureList featureList() {
    VelteLix.BEMFeatureList result = r.featureList();
    BEMFeatureList result_0 = new BEMFeatureListImpl(result);
    return result_0;
  }

public LocalSelection selection ()
{
  VelteLix.LocalSelection res = r.selection();
  LocalSelection z = new LocalSelectionImpl(res);
  return z;
}

/// <summary>
/// COM interfaces cannot overload a name, so the named form of the underlying selection overload is
/// exposed under the separate name get_selection.
/// </summary>
public LocalSelection get_selection (string name)
{
  VelteLix.LocalSelection res = r.selection(name);
  LocalSelection z = new LocalSelectionImpl(res);
  return z;
}

public string[] getAllowedPropertyValues (string name)
{
  return r.getAllowedPropertyValues(name);
}

public bool getBoolean (string name)
{
  return r.getBoolean(name);
}

public bool[] getBooleanArray (string name)
{
  return r.getBooleanArray(name);
}

/// <summary>
/// The underlying matrix is passed through ConvertUtils.ja2a to produce the rectangular bool[,]
/// that this interface returns; the double, int and string matrix getters below use the same
/// conversion.
/// </summary>
public bool[,] getBooleanMatrix (string name)
{
  return ConvertUtils.ja2a(r.getBooleanMatrix(name));
}

public double getDouble (string name)
{
  return r.getDouble(name);
}

public double[] getDoubleArray (string name)
{
  return r.getDoubleArray(name);
}

public double[,] getDoubleMatrix (string name)
{
  return ConvertUtils.ja2a(r.getDoubleMatrix(name));
}

public int getEntryKeyIndex (string name, string key)
{
  return r.getEntryKeyIndex(name, key);
}

public string[] getEntryKeys (string name)
{
  return r.getEntryKeys(name);
}

public int getInt (string name)
{
  return r.getInt(name);
}

public int[] getIntArray (string name)
{
  return r.getIntArray(name);
}

public int[,] getIntMatrix (string name)
{
  return ConvertUtils.ja2a(r.getIntMatrix(name));
}

/// <summary>
/// Stands in for four underlying overloads. An argument the COM caller omits arrives as
/// System.Reflection.Missing, so trailing Missing values select the shorter forms: (string),
/// (string, string), (string, int) or (string, int, int). Each numeric slot accepts int or short,
/// and Convert.ToInt32 widens a short. For example, getString("x", (short)2) fails the first two
/// tests, matches the third and calls r.getString("x", 2).
/// </summary>
public string getString ([Optional] object o1, [Optional] object o2, [Optional] object o3)
{
  if (o1 is string && o2 is Missing && o3 is Missing) {
    return r.getString((string)o1);
  }
  if (o1 is string && o2 is string && o3 is Missing) {
    return r.getString((string)o1, (string)o2);
  }
  if (o1 is string && (o2 is int || o2 is short) && o3 is Missing) {
    return r.getString((string)o1, System.Convert.ToInt32(o2));
  }
  if (o1 is string && (o2 is int || o2 is short) && (o3 is int || o3 is short)) {
    return r.getString((string)o1, System.Convert.ToInt32(o2), System.Convert.ToInt32(o3));
  }
  // Reached for any other shape. That includes a null or non-string first argument, a long or
  // double in a numeric slot, and an omitted second argument followed by a third.
  throw new ArgumentException("Invalid argument type for function: BEMFeature.getString");
}

public string[] getStringArray (string name)
{
  return r.getStringArray(name);
}

public string[,] getStringMatrix (string name)
{
  return ConvertUtils.ja2a(r.getStringMatrix(name));
}

public string getType ()
{
  return r.getType();
}

public string getValueType (string name)
{
  return r.getValueType(name);
}

public bool hasProperty (string name)
{
  return r.hasProperty(name);
}

public bool hasSelection ()
{
  return r.hasSelection();
}

public PropFeature move (string name, int firstIndex, int lastIndex, int newPosition)
{
  VelteLix.PropFeature res = r.move(name, firstIndex, lastIndex, newPosition);
  PropFeature z = new PropFeatureImpl(res);
  return z;
}

public string[] properties ()
{
  return r.properties();
}

public PropFeature remove (string name, int index)
{
  VelteLix.PropFeature res = r.remove(name, index);
  PropFeature z = new PropFeatureImpl(res);
  return z;
}

/// <summary>
/// The runtime type of o2 picks the underlying set overload, and o1 must be a string in every case.
/// Scalars and one-dimensional arrays are forwarded as they are. Rectangular arrays are first
/// converted with ConvertUtils.a2ja. An omitted o2 stays Missing, matches no test and ends in the
/// ArgumentException.
/// </summary>
public void set ([Optional] object o1, [Optional] object o2)
{
  if (o1 is string && o2 is string) {
    r.set((string)o1, (string)o2);
    return;
  }
  if (o1 is string && o2 is string[]) {
    r.set((string)o1, (string[])o2);
    return;
  }
  if (o1 is string && o2 is string[,]) {
    r.set((string)o1, ConvertUtils.a2ja((string[,])o2));
    return;
  }
  if (o1 is string && o2 is bool) {
    r.set((string)o1, (bool)o2);
    return;
  }
  if (o1 is string && o2 is bool[]) {
    r.set((string)o1, (bool[])o2);
    return;
  }
  if (o1 is string && o2 is bool[,]) {
    r.set((string)o1, ConvertUtils.a2ja((bool[,])o2));
    return;
  }
  if (o1 is string && o2 is double) {
    r.set((string)o1, (double)o2);
    return;
  }
  if (o1 is string && o2 is double[]) {
    r.set((string)o1, (double[])o2);
    return;
  }
  if (o1 is string && o2 is double[,]) {
    r.set((string)o1, ConvertUtils.a2ja((double[,])o2));
    return;
  }
  // A short is widened to int, so a 16-bit value of 7 reaches the same int overload as an int 7;
  // long and float values are not accepted and fall through to the exception.
  if (o1 is string && (o2 is int || o2 is short)) {
    r.set((string)o1, System.Convert.ToInt32(o2));
    return;
  }
  if (o1 is string && o2 is int[]) {
    r.set((string)o1, (int[])o2);
    return;
  }
  if (o1 is string && o2 is int[,]) {
    r.set((string)o1, ConvertUtils.a2ja((int[,])o2));
    return;
  }
  throw new ArgumentException("Invalid argument type for function: BEMFeature.set");
}

/// <summary>
/// All three arguments are required. The first two must be strings, and the type of the third picks
/// the overload, with short widened to int. Each match wraps the returned VelteLix.PropFeature in a
/// new PropFeatureImpl.
/// </summary>
public PropFeature setEntry ([Optional] object o1, [Optional] object o2, [Optional] object o3)
{
  if (o1 is string && o2 is string && o3 is string) {
    VelteLix.PropFeature res = r.setEntry((string)o1, (string)o2, (string)o3);
    PropFeature z = new PropFeatureImpl(res);
    return z;
  }
  if (o1 is string && o2 is string && o3 is bool) {
    VelteLix.PropFeature res1 = r.setEntry((string)o1, (string)o2, (bool)o3);
    PropFeature z1 = new PropFeatureImpl(res1);
    return z1;
  }
  if (o1 is string && o2 is string && o3 is double) {
    VelteLix.PropFeature res2 = r.setEntry((string)o1, (string)o2, (double)o3);
    PropFeature z2 = new PropFeatureImpl(res2);
    return z2;
  }
  if (o1 is string && o2 is string && (o3 is int || o3 is short)) {
    VelteLix.PropFeature res3 = r.setEntry((string)o1, (string)o2, System.Convert.ToInt32(o3));
    PropFeature z3 = new PropFeatureImpl(res3);
    return z3;
  }
  throw new ArgumentException("Invalid argument type for function: BEMFeature.setEntry");
}

/// <summary>
/// Whether o4 is Missing separates the three-argument forms from the four-argument ones, and within
/// each group the type of o2 picks the overload. Array values appear only in the three-argument
/// group, so an array followed by a fourth argument throws. Every int slot also takes short. For
/// example, setIndex("p", 1.5, 3) leaves o4 Missing, matches the double test and calls
/// r.setIndex("p", 1.5, 3).
/// </summary>
public PropFeature setIndex ([Optional] object o1, [Optional] object o2, [Optional] object o3, [Optional] object o4)
{
  if (o1 is string && o2 is string && (o3 is int || o3 is short) && o4 is Missing) {
    VelteLix.PropFeature res = r.setIndex((string)o1, (string)o2, System.Convert.ToInt32(o3));
    PropFeature z = new PropFeatureImpl(res);
    return z;
  }
  if (o1 is string && o2 is string[] && (o3 is int || o3 is short) && o4 is Missing) {
    VelteLix.PropFeature res1 = r.setIndex((string)o1, (string[])o2, System.Convert.ToInt32(o3));
    PropFeature z1 = new PropFeatureImpl(res1);
    return z1;
  }
  if (o1 is string && o2 is bool && (o3 is int || o3 is short) && o4 is Missing) {
    VelteLix.PropFeature res2 = r.setIndex((string)o1, (bool)o2, System.Convert.ToInt32(o3));
    PropFeature z2 = new PropFeatureImpl(res2);
    return z2;
  }
  if (o1 is string && o2 is bool[] && (o3 is int || o3 is short) && o4 is Missing) {
    VelteLix.PropFeature res3 = r.setIndex((string)o1, (bool[])o2, System.Convert.ToInt32(o3));
    PropFeature z3 = new PropFeatureImpl(res3);
    return z3;
  }
  if (o1 is string && o2 is double && (o3 is int || o3 is short) && o4 is Missing) {
    VelteLix.PropFeature res4 = r.setIndex((string)o1, (double)o2, System.Convert.ToInt32(o3));
    PropFeature z4 = new PropFeatureImpl(res4);
    return z4;
  }
  if (o1 is string && o2 is double[] && (o3 is int || o3 is short) && o4 is Missing) {
    VelteLix.PropFeature res5 = r.setIndex((string)o1, (double[])o2, System.Convert.ToInt32(o3));
    PropFeature z5 = new PropFeatureImpl(res5);
    return z5;
  }
  if (o1 is string && (o2 is int || o2 is short) && (o3 is int || o3 is short) && o4 is Missing) {
    VelteLix.PropFeature res6 = r.setIndex((string)o1, System.Convert.ToInt32(o2), System.Convert.ToInt32(o3));
    PropFeature z6 = new PropFeatureImpl(res6);
    return z6;
  }
  if (o1 is string && o2 is int[] && (o3 is int || o3 is short) && o4 is Missing) {
    VelteLix.PropFeature res7 = r.setIndex((string)o1, (int[])o2, System.Convert.ToInt32(o3));
    PropFeature z7 = new PropFeatureImpl(res7);
    return z7;
  }
  // Four-argument forms: o2 is a single string, bool, double or integer value and both trailing
  // slots are integers.
  if (o1 is string && o2 is string && (o3 is int || o3 is short) && (o4 is int || o4 is short)) {
    VelteLix.PropFeature res8 = r.setIndex((string)o1, (string)o2, System.Convert.ToInt32(o3), System.Convert.ToInt32(o4));
    PropFeature z8 = new PropFeatureImpl(res8);
    return z8;
  }
  if (o1 is string && o2 is bool && (o3 is int || o3 is short) && (o4 is int || o4 is short)) {
    VelteLix.PropFeature res9 = r.setIndex((string)o1, (bool)o2, System.Convert.ToInt32(o3), System.Convert.ToInt32(o4));
    PropFeature z9 = new PropFeatureImpl(res9);
    return z9;
  }
  if (o1 is string && o2 is double && (o3 is int || o3 is short) && (o4 is int || o4 is short)) {
    VelteLix.PropFeature res10 = r.setIndex((string)o1, (double)o2, System.Convert.ToInt32(o3), System.Convert.ToInt32(o4));
    PropFeature z10 = new PropFeatureImpl(res10);
    return z10;
  }
  if (o1 is string && (o2 is int || o2 is short) && (o3 is int || o3 is short) && (o4 is int || o4 is short)) {
    VelteLix.PropFeature res11 = r.setIndex((string)o1, System.Convert.ToInt32(o2), System.Convert.ToInt32(o3), System.Convert.ToInt32(o4));
    PropFeature z11 = new PropFeatureImpl(res11);
    return z11;
  }
  throw new ArgumentException("Invalid argument type for function: BEMFeature.setIndex");
}

public ModelEntity active (bool flag)
{
  VelteLix.ModelEntity res = r.active(flag);
  ModelEntity z = new ModelEntityImpl(res);
  return z;
}

/// <summary>
/// Paired members follow one pattern: the get_ form returns the current value as a string, while
/// the same name with an argument forwards the new value and wraps the returned
/// VelteLix.ModelEntity in a new ModelEntityImpl.
/// </summary>
public string get_author ()
{
  return r.author();
}

public ModelEntity author (string name)
{
  VelteLix.ModelEntity res = r.author(name);
  ModelEntity z = new ModelEntityImpl(res);
  return z;
}

public string get_comments ()
{
  return r.comments();
}

public ModelEntity comments (string comment)
{
  VelteLix.ModelEntity res = r.comments(comment);
  ModelEntity z = new ModelEntityImpl(res);
  return z;
}

public string dateCreated ()
{
  return r.dateCreated();
}

public string dateModified ()
{
  return r.dateModified();
}

/// <summary>
/// With no argument COM supplies Missing and the parameterless overload runs. A string selects the
/// other overload, and anything else, including null, throws.
/// </summary>
public string docMarker ([Optional] object o1)
{
  if (o1 is Missing) {
    return r.docMarker();
  }
  if (o1 is string) {
    return r.docMarker((string)o1);
  }
  throw new ArgumentException("Invalid argument type for function: BEMFeature.docMarker");
}

public string help ([Optional] object o1)
{
  if (o1 is Missing) {
    return r.help();
  }
  if (o1 is string) {
    return r.help((string)o1);
  }
  throw new ArgumentException("Invalid argument type for function: BEMFeature.help");
}

public string icon ()
{
  return r.icon();
}

public bool isActive ()
{
  return r.isActive();
}

public string get_label ()
{
  return r.label();
}

public ModelEntity label (string label)
{
  VelteLix.ModelEntity res = r.label(label);
  ModelEntity z = new ModelEntityImpl(res);
  return z;
}

public string lastModifiedBy ()
{
  return r.lastModifiedBy();
}

public string get_model ()
{
  return r.model();
}

public ModelEntity model (string modelTag)
{
  VelteLix.ModelEntity res = r.model(modelTag);
  ModelEntity z = new ModelEntityImpl(res);
  return z;
}

public string get_name ()
{
  return r.name();
}

public ModelEntity name (string arg0)
{
  VelteLix.ModelEntity res = r.name(arg0);
  ModelEntity z = new ModelEntityImpl(res);
  return z;
}

public ModelEntity resetAuthor (string name)
{
  VelteLix.ModelEntity res = r.resetAuthor(name);
  ModelEntity z = new ModelEntityImpl(res);
  return z;
}

public string scope ()
{
  return r.scope();
}

public string get_tag ()
{
  return r.tag();
}

public ModelEntity tag (string tag)
{
  VelteLix.ModelEntity res = r.tag(tag);
  ModelEntity z = new ModelEntityImpl(res);
  return z;
}

public long timeCreated ()
{
  return r.timeCreated();
}

public long timeModified ()
{
  return r.timeModified();
}

public string get_version ()
{
  return r.version();
}

public ModelEntity version (string version)
{
  VelteLix.ModelEntity res = r.version(version);
  ModelEntity z = new ModelEntityImpl(res);
  return z;
}




  public override string ToString ()
  {
    return r.ToString();
  }

  /// <summary>
  /// Delegating to the wrapped object keeps hash codes consistent with Equals, so two wrappers
  /// around equal objects hash alike and can share a dictionary key.
  /// </summary>
  public override int GetHashCode ()
  {
    return r.GetHashCode();
  }

  /// <summary>
  /// Two wrappers are equal when their wrapped objects are equal, even though every call above
  /// returns a new wrapper; any object that is not a BEMFeatureImpl, null included, compares
  /// unequal.
  /// </summary>
  public override bool Equals (Object obj)
  {
    BEMFeatureImpl c = obj as BEMFeatureImpl;
    if (c == null) return false;
    return r.Equals(c.r);
  }

/// <summary>
/// The container is wrapped in a new PrimitiveModelEntityImpl, like every other VelteLix result
/// here.
/// </summary>
public PrimitiveModelEntity getContainer ()
{
  VelteLix.PrimitiveModelEntity res = r.getContainer();
  PrimitiveModelEntity z = new PrimitiveModelEntityImpl(res);
  return z;
}

public string getDisplayString ()
{
  return r.getDisplayString();
}




}
}
