/*
 * Exposes VelteLix table features and table-feature lists to COM clients through proxy classes.
 * Each proxy holds one wrapped object and forwards each call to it. To reach wider interfaces, a
 * method casts the wrapped object to PropFeature, ModelEntity, SelectionEntity,
 * PrimitiveModelEntity, ModelEntityList or IListMove. Any VelteLix object that comes back is
 * wrapped in a new proxy before it is returned. Two-dimensional arrays go through ConvertUtils,
 * with a2ja on the way in and ja2a on the way out. Overloads are folded into methods with optional
 * object parameters, which test each argument's runtime type, treat Missing as an omitted argument
 * and throw ArgumentException when no shape matches.
 */
using System;
using System.Runtime.InteropServices;
using System.Reflection;
using Util;
using VelteLix;
namespace FenteVo {
/// <summary>
/// ClassInterfaceType.None means no class interface is generated, so COM clients reach this proxy
/// only through the TableFeature interface it implements. Through that interface they get the
/// table, property, selection and model-entity members of the wrapped object.
/// </summary>
[ClassInterface(ClassInterfaceType.None)]
[ComVisible(true)]
public class TableFeatureImpl: TableFeature {
/// <summary>
/// The wrapped VelteLix object. Only the constructor assigns it, so a proxy refers to the same
/// feature for its whole life. Equality and hashing further down are defined on it.
/// </summary>
VelteLix.TableFeature r;
/// <summary>
/// Internal, so COM clients cannot construct a proxy directly; they receive proxies as return
/// values such as feature() or TableFeatureListImpl.create. The argument is stored without a null
/// check.
/// </summary>
internal TableFeatureImpl(VelteLix.TableFeature r) {
    this.r = r;
}
/// <summary>
/// Stands in for two overloads: headers plus one matrix, or headers plus two matrices. When the
/// third argument is left out, o3 arrives as Missing and the two-argument form runs, so
/// addColumns(names, m) calls r.addColumns(names, a2ja(m)). An explicit null fails both tests,
/// because null is never a Missing.
/// </summary>
public void addColumns([Optional]object o1, [Optional]object o2, [Optional]object o3) {
if(o1 is string[] && o2 is double[,] && o3 is Missing) {
r.addColumns((string[])o1, ConvertUtils.a2ja((double[,])o2));
return;
}
if(o1 is string[] && o2 is double[,] && o3 is double[,]) {
r.addColumns((string[])o1, ConvertUtils.a2ja((double[,])o2), ConvertUtils.a2ja((double[,])o3));
return;
}
// Reached when the types fit neither shape, for example a one-dimensional double[] where a
// double[,] is expected.
throw new ArgumentException("Invalid argument type for function: " + "TableFeature.addColumns");
}
/// <summary>
/// Same dispatch as addColumns, for one or two rows. Rows pass straight through because this class
/// converts only two-dimensional arrays.
/// </summary>
public void addRow([Optional]object o1, [Optional]object o2) {
if(o1 is double[] && o2 is Missing) {
r.addRow((double[])o1);
return;
}
if(o1 is double[] && o2 is double[]) {
r.addRow((double[])o1, (double[])o2);
return;
}
throw new ArgumentException("Invalid argument type for function: " + "TableFeature.addRow");
}
public void clearTableData() {
r.clearTableData();
}
/// <summary>
/// Each call builds a new TableFeatureListImpl around the result of r.feature(), so two calls yield
/// distinct proxies. Compare them with Equals, which looks at the wrapped objects, not by
/// reference.
/// </summary>
public TableFeatureList feature() {
VelteLix.TableFeatureList ret1 = r.feature();
TableFeatureList ret2 = new TableFeatureListImpl(ret1);
return ret2;
}
public string[] getColumnHeaders() {
return r.getColumnHeaders();
}
/// <summary>
/// ja2a reshapes the wrapped result into the rectangular double[,] that the COM interface declares.
/// The other matrix getters below do the same.
/// </summary>
public double[, ] getFilledImag() {
return ConvertUtils.ja2a(r.getFilledImag());
}
public double[, ] getFilledReal() {
return ConvertUtils.ja2a(r.getFilledReal());
}
public double[, ] getImag() {
return ConvertUtils.ja2a(r.getImag());
}
/// <summary>
/// The row getters pass the index through unchecked, so any range rule is enforced by the wrapped
/// object.
/// </summary>
public double[] getImagRow(int index) {
return r.getImagRow(index);
}
public int getNRows() {
return r.getNRows();
}
public double[, ] getReal() {
return ConvertUtils.ja2a(r.getReal());
}
public double[] getRealRow(int index) {
return r.getRealRow(index);
}
/// <summary>
/// Returns strings rather than numbers. The fullPrecision flag is forwarded as given, and ja2a
/// reshapes the result into string[,].
/// </summary>
public string[, ] getTableData(bool fullPrecision) {
return ConvertUtils.ja2a(r.getTableData(fullPrecision));
}
public string[] getTableRow(int index, bool fullPrecision) {
return r.getTableRow(index, fullPrecision);
}
public void importData(string filename) {
r.importData(filename);
}
public bool isComplex() {
return r.isComplex();
}
/// <summary>
/// Accepts exactly one string or exactly three. A call with two strings leaves o3 as Missing,
/// matches neither branch and throws.
/// </summary>
public void loadFile([Optional]object o1, [Optional]object o2, [Optional]object o3) {
if(o1 is string && o2 is Missing && o3 is Missing) {
r.loadFile((string)o1);
return;
}
if(o1 is string && o2 is string && o3 is string) {
r.loadFile((string)o1, (string)o2, (string)o3);
return;
}
throw new ArgumentException("Invalid argument type for function: " + "TableFeature.loadFile");
}
public void removeColumn(int index) {
r.removeColumn(index);
}
public void removeRow(int index) {
r.removeRow(index);
}
/// <summary>
/// A second argument, if present, must be a bool. A numeric 0 or 1 is not a bool, so it falls
/// through to the exception.
/// </summary>
public void save([Optional]object o1, [Optional]object o2) {
if(o1 is string && o2 is Missing) {
r.save((string)o1);
return;
}
if(o1 is string && o2 is bool) {
r.save((string)o1, (bool)o2);
return;
}
throw new ArgumentException("Invalid argument type for function: " + "TableFeature.save");
}
/// <summary>
/// Accepts only the one-argument form and the full five-argument form. Any count in between, such
/// as a path and one string, leaves a Missing where a string or bool is required, so it throws.
/// </summary>
public void saveFile([Optional]object o1, [Optional]object o2, [Optional]object o3, [Optional]object o4, [Optional]object o5) {
if(o1 is string && o2 is Missing && o3 is Missing && o4 is Missing && o5 is Missing) {
r.saveFile((string)o1);
return;
}
if(o1 is string && o2 is string && o3 is string && o4 is bool && o5 is bool) {
r.saveFile((string)o1, (string)o2, (string)o3, (bool)o4, (bool)o5);
return;
}
throw new ArgumentException("Invalid argument type for function: " + "TableFeature.saveFile");
}
/// <summary>
/// The array is taken by ref but only read. This method never reassigns value, so the caller's
/// variable still refers to the same array afterwards.
/// </summary>
public void setColumnHeaders(ref string[] value) {
r.setColumnHeaders(value);
}
/// <summary>
/// One matrix or two, each converted with a2ja. A two-argument call whose second argument is not a
/// double[,] throws instead of falling back to the one-matrix form.
/// </summary>
public void setTableData([Optional]object o1, [Optional]object o2) {
if(o1 is double[,] && o2 is Missing) {
r.setTableData(ConvertUtils.a2ja((double[,])o1));
return;
}
if(o1 is double[,] && o2 is double[,]) {
r.setTableData(ConvertUtils.a2ja((double[,])o1), ConvertUtils.a2ja((double[,])o2));
return;
}
throw new ArgumentException("Invalid argument type for function: " + "TableFeature.setTableData");
}
/// <summary>
/// The property accessors from here on reach their members by casting r to VelteLix.PropFeature. If
/// the wrapped object does not implement that interface, the cast throws InvalidCastException when
/// the method is called.
/// </summary>
public string[] getAllowedPropertyValues(string name) {
return ((VelteLix.PropFeature)r).getAllowedPropertyValues(name);
}
public bool getBoolean(string name) {
return ((VelteLix.PropFeature)r).getBoolean(name);
}
public bool[] getBooleanArray(string name) {
return ((VelteLix.PropFeature)r).getBooleanArray(name);
}
public bool[, ] getBooleanMatrix(string name) {
return ConvertUtils.ja2a(((VelteLix.PropFeature)r).getBooleanMatrix(name));
}
public double getDouble(string name) {
return ((VelteLix.PropFeature)r).getDouble(name);
}
public double[] getDoubleArray(string name) {
return ((VelteLix.PropFeature)r).getDoubleArray(name);
}
public double[, ] getDoubleMatrix(string name) {
return ConvertUtils.ja2a(((VelteLix.PropFeature)r).getDoubleMatrix(name));
}
public int getEntryKeyIndex(string name, string key) {
return ((VelteLix.PropFeature)r).getEntryKeyIndex(name, key);
}
public string[] getEntryKeys(string name) {
return ((VelteLix.PropFeature)r).getEntryKeys(name);
}
public int getInt(string name) {
return ((VelteLix.PropFeature)r).getInt(name);
}
public int[] getIntArray(string name) {
return ((VelteLix.PropFeature)r).getIntArray(name);
}
public int[, ] getIntMatrix(string name) {
return ConvertUtils.ja2a(((VelteLix.PropFeature)r).getIntMatrix(name));
}
/// <summary>
/// Four shapes: name alone; name and a string; name and one index; name and two indices. An index
/// may arrive as int or Int16 and is widened with Convert.ToInt32, so a short 2 from a COM client
/// becomes getString(name, 2). An index passed as double, or an omitted second argument followed by
/// a third, matches nothing and throws.
/// </summary>
public string getString([Optional]object o1, [Optional]object o2, [Optional]object o3) {
if(o1 is string && o2 is Missing && o3 is Missing) {
return ((VelteLix.PropFeature)r).getString((string)o1);
}
if(o1 is string && o2 is string && o3 is Missing) {
return ((VelteLix.PropFeature)r).getString((string)o1, (string)o2);
}
if(o1 is string && (o2 is int || o2 is Int16) && o3 is Missing) {
return ((VelteLix.PropFeature)r).getString((string)o1, Convert.ToInt32(o2));
}
if(o1 is string && (o2 is int || o2 is Int16) && (o3 is int || o3 is Int16)) {
return ((VelteLix.PropFeature)r).getString((string)o1, Convert.ToInt32(o2), Convert.ToInt32(o3));
}
throw new ArgumentException("Invalid argument type for function: " + "TableFeature.getString");
}
public string[] getStringArray(string name) {
return ((VelteLix.PropFeature)r).getStringArray(name);
}
public string[, ] getStringMatrix(string name) {
return ConvertUtils.ja2a(((VelteLix.PropFeature)r).getStringMatrix(name));
}
public string getType() {
return ((VelteLix.PropFeature)r).getType();
}
public string getValueType(string name) {
return ((VelteLix.PropFeature)r).getValueType(name);
}
public bool hasProperty(string name) {
return ((VelteLix.PropFeature)r).hasProperty(name);
}
public bool hasSelection() {
return ((VelteLix.PropFeature)r).hasSelection();
}
/// <summary>
/// The result is wrapped as a PropFeatureImpl, so the returned proxy exposes only PropFeature
/// members. remove, setEntry and setIndex return the same kind of proxy.
/// </summary>
public PropFeature move(string name, int firstIndex, int lastIndex, int newPosition) {
VelteLix.PropFeature ret1 = ((VelteLix.PropFeature)r).move(name, firstIndex, lastIndex, newPosition);
PropFeature ret2 = new PropFeatureImpl(ret1);
return ret2;
}
public string[] properties() {
return ((VelteLix.PropFeature)r).properties();
}
public PropFeature remove(string name, int index) {
VelteLix.PropFeature ret1 = ((VelteLix.PropFeature)r).remove(name, index);
PropFeature ret2 = new PropFeatureImpl(ret1);
return ret2;
}
/// <summary>
/// Casts r to SelectionEntity, whereas get_selection(name) below casts to PropFeature. The two
/// calls reach different wrapped methods and return different proxy types.
/// </summary>
public LocalSelection selection() {
VelteLix.LocalSelection ret1 = ((VelteLix.SelectionEntity)r).selection();
LocalSelection ret2 = new LocalSelectionImpl(ret1);
return ret2;
}
public AbstractSelection get_selection(string name) {
VelteLix.AbstractSelection ret1 = ((VelteLix.PropFeature)r).selection(name);
AbstractSelection ret2 = new AbstractSelectionImpl(ret1);
return ret2;
}
/// <summary>
/// Picks the wrapped set overload from the runtime type of the value: string, bool, double or int,
/// each as a scalar, a one-dimensional array or a two-dimensional array; two-dimensional arrays go
/// through a2ja. Only these exact types match, so a float, a long or an omitted value reaches the
/// exception.
/// </summary>
public void set([Optional]object o1, [Optional]object o2) {
if(o1 is string && o2 is string) {
((VelteLix.PropFeature)r).set((string)o1, (string)o2);
return;
}
if(o1 is string && o2 is string[]) {
((VelteLix.PropFeature)r).set((string)o1, (string[])o2);
return;
}
if(o1 is string && o2 is string[,]) {
((VelteLix.PropFeature)r).set((string)o1, ConvertUtils.a2ja((string[,])o2));
return;
}
if(o1 is string && o2 is bool) {
((VelteLix.PropFeature)r).set((string)o1, (bool)o2);
return;
}
if(o1 is string && o2 is bool[]) {
((VelteLix.PropFeature)r).set((string)o1, (bool[])o2);
return;
}
if(o1 is string && o2 is bool[,]) {
((VelteLix.PropFeature)r).set((string)o1, ConvertUtils.a2ja((bool[,])o2));
return;
}
if(o1 is string && o2 is double) {
((VelteLix.PropFeature)r).set((string)o1, (double)o2);
return;
}
if(o1 is string && o2 is double[]) {
((VelteLix.PropFeature)r).set((string)o1, (double[])o2);
return;
}
if(o1 is string && o2 is double[,]) {
((VelteLix.PropFeature)r).set((string)o1, ConvertUtils.a2ja((double[,])o2));
return;
}
// int and Int16 share this branch, so set(name, (short)5) becomes set(name, 5). Only a scalar
// Int16 is widened; a short[] is not an int[] and matches no branch.
if(o1 is string && (o2 is int || o2 is Int16)) {
((VelteLix.PropFeature)r).set((string)o1, Convert.ToInt32(o2));
return;
}
if(o1 is string && o2 is int[]) {
((VelteLix.PropFeature)r).set((string)o1, (int[])o2);
return;
}
if(o1 is string && o2 is int[,]) {
((VelteLix.PropFeature)r).set((string)o1, ConvertUtils.a2ja((int[,])o2));
return;
}
throw new ArgumentException("Invalid argument type for function: " + "TableFeature.set");
}
/// <summary>
/// Name and key as strings, then a value that is a string, bool, double or int/Int16. Array values
/// are not accepted.
/// </summary>
public PropFeature setEntry([Optional]object o1, [Optional]object o2, [Optional]object o3) {
if(o1 is string && o2 is string && o3 is string) {
VelteLix.PropFeature ret1 = ((VelteLix.PropFeature)r).setEntry((string)o1, (string)o2, (string)o3);
PropFeature ret2 = new PropFeatureImpl(ret1);
return ret2;
}
if(o1 is string && o2 is string && o3 is bool) {
VelteLix.PropFeature ret1 = ((VelteLix.PropFeature)r).setEntry((string)o1, (string)o2, (bool)o3);
PropFeature ret2 = new PropFeatureImpl(ret1);
return ret2;
}
if(o1 is string && o2 is string && o3 is double) {
VelteLix.PropFeature ret1 = ((VelteLix.PropFeature)r).setEntry((string)o1, (string)o2, (double)o3);
PropFeature ret2 = new PropFeatureImpl(ret1);
return ret2;
}
if(o1 is string && o2 is string && (o3 is int || o3 is Int16)) {
VelteLix.PropFeature ret1 = ((VelteLix.PropFeature)r).setEntry((string)o1, (string)o2, Convert.ToInt32(o3));
PropFeature ret2 = new PropFeatureImpl(ret1);
return ret2;
}
throw new ArgumentException("Invalid argument type for function: " + "TableFeature.setEntry");
}
/// <summary>
/// Three-argument forms take a value and an index in o3, with o4 Missing; the value may be a
/// string, bool, double or int/Int16, or a string[], bool[], double[] or int[]. Four-argument forms
/// take two indices in o3 and o4 and accept only scalar values, so an array value together with a
/// fourth argument throws.
/// </summary>
public PropFeature setIndex([Optional]object o1, [Optional]object o2, [Optional]object o3, [Optional]object o4) {
if(o1 is string && o2 is string && (o3 is int || o3 is Int16) && o4 is Missing) {
VelteLix.PropFeature ret1 = ((VelteLix.PropFeature)r).setIndex((string)o1, (string)o2, Convert.ToInt32(o3));
PropFeature ret2 = new PropFeatureImpl(ret1);
return ret2;
}
if(o1 is string && o2 is string[] && (o3 is int || o3 is Int16) && o4 is Missing) {
VelteLix.PropFeature ret1 = ((VelteLix.PropFeature)r).setIndex((string)o1, (string[])o2, Convert.ToInt32(o3));
PropFeature ret2 = new PropFeatureImpl(ret1);
return ret2;
}
if(o1 is string && o2 is bool && (o3 is int || o3 is Int16) && o4 is Missing) {
VelteLix.PropFeature ret1 = ((VelteLix.PropFeature)r).setIndex((string)o1, (bool)o2, Convert.ToInt32(o3));
PropFeature ret2 = new PropFeatureImpl(ret1);
return ret2;
}
if(o1 is string && o2 is bool[] && (o3 is int || o3 is Int16) && o4 is Missing) {
VelteLix.PropFeature ret1 = ((VelteLix.PropFeature)r).setIndex((string)o1, (bool[])o2, Convert.ToInt32(o3));
PropFeature ret2 = new PropFeatureImpl(ret1);
return ret2;
}
if(o1 is string && o2 is double && (o3 is int || o3 is Int16) && o4 is Missing) {
VelteLix.PropFeature ret1 = ((VelteLix.PropFeature)r).setIndex((string)o1, (double)o2, Convert.ToInt32(o3));
PropFeature ret2 = new PropFeatureImpl(ret1);
return ret2;
}
if(o1 is string && o2 is double[] && (o3 is int || o3 is Int16) && o4 is Missing) {
VelteLix.PropFeature ret1 = ((VelteLix.PropFeature)r).setIndex((string)o1, (double[])o2, Convert.ToInt32(o3));
PropFeature ret2 = new PropFeatureImpl(ret1);
return ret2;
}
// This branch comes after the double branch, but a boxed int is never a double, so the order does
// not change where an integer lands. (name, 7, 0) arrives here as setIndex(name, 7, 0).
if(o1 is string && (o2 is int || o2 is Int16) && (o3 is int || o3 is Int16) && o4 is Missing) {
VelteLix.PropFeature ret1 = ((VelteLix.PropFeature)r).setIndex((string)o1, Convert.ToInt32(o2), Convert.ToInt32(o3));
PropFeature ret2 = new PropFeatureImpl(ret1);
return ret2;
}
if(o1 is string && o2 is int[] && (o3 is int || o3 is Int16) && o4 is Missing) {
VelteLix.PropFeature ret1 = ((VelteLix.PropFeature)r).setIndex((string)o1, (int[])o2, Convert.ToInt32(o3));
PropFeature ret2 = new PropFeatureImpl(ret1);
return ret2;
}
if(o1 is string && o2 is string && (o3 is int || o3 is Int16) && (o4 is int || o4 is Int16)) {
VelteLix.PropFeature ret1 = ((VelteLix.PropFeature)r).setIndex((string)o1, (string)o2, Convert.ToInt32(o3), Convert.ToInt32(o4));
PropFeature ret2 = new PropFeatureImpl(ret1);
return ret2;
}
if(o1 is string && o2 is bool && (o3 is int || o3 is Int16) && (o4 is int || o4 is Int16)) {
VelteLix.PropFeature ret1 = ((VelteLix.PropFeature)r).setIndex((string)o1, (bool)o2, Convert.ToInt32(o3), Convert.ToInt32(o4));
PropFeature ret2 = new PropFeatureImpl(ret1);
return ret2;
}
if(o1 is string && o2 is double && (o3 is int || o3 is Int16) && (o4 is int || o4 is Int16)) {
VelteLix.PropFeature ret1 = ((VelteLix.PropFeature)r).setIndex((string)o1, (double)o2, Convert.ToInt32(o3), Convert.ToInt32(o4));
PropFeature ret2 = new PropFeatureImpl(ret1);
return ret2;
}
if(o1 is string && (o2 is int || o2 is Int16) && (o3 is int || o3 is Int16) && (o4 is int || o4 is Int16)) {
VelteLix.PropFeature ret1 = ((VelteLix.PropFeature)r).setIndex((string)o1, Convert.ToInt32(o2), Convert.ToInt32(o3), Convert.ToInt32(o4));
PropFeature ret2 = new PropFeatureImpl(ret1);
return ret2;
}
throw new ArgumentException("Invalid argument type for function: " + "TableFeature.setIndex");
}
/// <summary>
/// Model-entity members cast r to VelteLix.ModelEntity. Setters like this one return a new
/// ModelEntityImpl, so a chained call continues on the ModelEntity interface rather than on
/// TableFeature.
/// </summary>
public ModelEntity active(bool flag) {
VelteLix.ModelEntity ret1 = ((VelteLix.ModelEntity)r).active(flag);
ModelEntity ret2 = new ModelEntityImpl(ret1);
return ret2;
}
/// <summary>
/// Each wrapped getter/setter pair is split into two names. get_author() calls author() with no
/// argument, while author(name) calls the one-argument form. The get_ prefix keeps the two names
/// apart for COM, which has no method overloading.
/// </summary>
public string get_author() {
return ((VelteLix.ModelEntity)r).author();
}
public ModelEntity author(string name) {
VelteLix.ModelEntity ret1 = ((VelteLix.ModelEntity)r).author(name);
ModelEntity ret2 = new ModelEntityImpl(ret1);
return ret2;
}
public string get_comments() {
return ((VelteLix.ModelEntity)r).comments();
}
public ModelEntity comments(string comment) {
VelteLix.ModelEntity ret1 = ((VelteLix.ModelEntity)r).comments(comment);
ModelEntity ret2 = new ModelEntityImpl(ret1);
return ret2;
}
public string dateCreated() {
return ((VelteLix.ModelEntity)r).dateCreated();
}
public string dateModified() {
return ((VelteLix.ModelEntity)r).dateModified();
}
/// <summary>
/// An omitted argument arrives as Missing and selects the no-argument form. An explicit null is
/// neither Missing nor a string, so it throws.
/// </summary>
public string docMarker([Optional]object o1) {
if(o1 is Missing) {
return ((VelteLix.ModelEntity)r).docMarker();
}
if(o1 is string) {
return ((VelteLix.ModelEntity)r).docMarker((string)o1);
}
throw new ArgumentException("Invalid argument type for function: " + "TableFeature.docMarker");
}
/// <summary>
/// Same Missing-or-string dispatch as docMarker.
/// </summary>
public string help([Optional]object o1) {
if(o1 is Missing) {
return ((VelteLix.ModelEntity)r).help();
}
if(o1 is string) {
return ((VelteLix.ModelEntity)r).help((string)o1);
}
throw new ArgumentException("Invalid argument type for function: " + "TableFeature.help");
}
public string icon() {
return ((VelteLix.ModelEntity)r).icon();
}
public bool isActive() {
return ((VelteLix.ModelEntity)r).isActive();
}
public string get_label() {
return ((VelteLix.ModelEntity)r).label();
}
public ModelEntity label(string label) {
VelteLix.ModelEntity ret1 = ((VelteLix.ModelEntity)r).label(label);
ModelEntity ret2 = new ModelEntityImpl(ret1);
return ret2;
}
public string lastModifiedBy() {
return ((VelteLix.ModelEntity)r).lastModifiedBy();
}
public string get_model() {
return ((VelteLix.ModelEntity)r).model();
}
public ModelEntity model(string modelTag) {
VelteLix.ModelEntity ret1 = ((VelteLix.ModelEntity)r).model(modelTag);
ModelEntity ret2 = new ModelEntityImpl(ret1);
return ret2;
}
public string get_name() {
return ((VelteLix.ModelEntity)r).name();
}
public ModelEntity name(string arg0) {
VelteLix.ModelEntity ret1 = ((VelteLix.ModelEntity)r).name(arg0);
ModelEntity ret2 = new ModelEntityImpl(ret1);
return ret2;
}
public ModelEntity resetAuthor(string name) {
VelteLix.ModelEntity ret1 = ((VelteLix.ModelEntity)r).resetAuthor(name);
ModelEntity ret2 = new ModelEntityImpl(ret1);
return ret2;
}
public string scope() {
return ((VelteLix.ModelEntity)r).scope();
}
public string get_tag() {
return ((VelteLix.ModelEntity)r).tag();
}
public ModelEntity tag(string tag) {
VelteLix.ModelEntity ret1 = ((VelteLix.ModelEntity)r).tag(tag);
ModelEntity ret2 = new ModelEntityImpl(ret1);
return ret2;
}
public long timeCreated() {
return ((VelteLix.ModelEntity)r).timeCreated();
}
public long timeModified() {
return ((VelteLix.ModelEntity)r).timeModified();
}
public string get_version() {
return ((VelteLix.ModelEntity)r).version();
}
public ModelEntity version(string version) {
VelteLix.ModelEntity ret1 = ((VelteLix.ModelEntity)r).version(version);
ModelEntity ret2 = new ModelEntityImpl(ret1);
return ret2;
}
/// <summary>
/// ToString, GetHashCode and Equals all delegate to r, so a proxy prints, hashes and compares like
/// the object it wraps.
/// </summary>
public override string ToString() {
    return ((object)r).ToString();
}
/// <summary>
/// Taken from r so that it agrees with Equals. Two proxies around the same object therefore share a
/// hash bucket.
/// </summary>
public override int GetHashCode() {
    return ((object)r).GetHashCode();
}
/// <summary>
/// Two proxies are equal when their wrapped objects are equal, which matters because forwarding
/// calls create new proxies on each call. null, or any object that is not a TableFeatureImpl,
/// including a TableFeatureListImpl, gives false.
/// </summary>
public override bool Equals(object obj) {
    TableFeatureImpl o = obj as TableFeatureImpl;
    if (o == null) return false;
    return ((object)r).Equals(o.r);
}
/// <summary>
/// Casts to PrimitiveModelEntity and always wraps the container as a PrimitiveModelEntityImpl,
/// whatever its concrete type.
/// </summary>
public PrimitiveModelEntity getContainer() {
    VelteLix.PrimitiveModelEntity ret1 = ((VelteLix.PrimitiveModelEntity)r).getContainer();
    PrimitiveModelEntity ret2 = new PrimitiveModelEntityImpl(ret1);
    return ret2;
}
public string getDisplayString() {
    return ((VelteLix.PrimitiveModelEntity)r).getDisplayString();
}
}
/// <summary>
/// Proxy for the list side. create returns table-feature proxies, while the list operations cast r
/// to ModelEntityList&lt;PropFeature&gt; and return PropFeatureImpl proxies.
/// </summary>
[ClassInterface(ClassInterfaceType.None)]
[ComVisible(true)]
public class TableFeatureListImpl: TableFeatureList {
/// <summary>
/// The wrapped VelteLix list, assigned only in the constructor. Equals and GetHashCode below are
/// defined on it.
/// </summary>
VelteLix.TableFeatureList r;
internal TableFeatureListImpl(VelteLix.TableFeatureList r) {
    this.r = r;
}
/// <summary>
/// The only member of this class that returns a TableFeatureImpl. tag and type are passed through
/// unchanged.
/// </summary>
public TableFeature create(string tag, string type) {
    VelteLix.TableFeature ret1 = r.create(tag, type);
    TableFeature ret2 = new TableFeatureImpl(ret1);
    return ret2;
}
/// <summary>
/// The list operations cast r to the generic ModelEntityList; a wrapped object without it makes the
/// cast throw InvalidCastException.
/// </summary>
public void clear() {
((VelteLix.ModelEntityList<VelteLix.PropFeature>)r).clear();
}
/// <summary>
/// Accepts two strings or three. A single string, or any non-string argument, throws.
/// </summary>
public PropFeature copy([Optional]object o1, [Optional]object o2, [Optional]object o3) {
if(o1 is string && o2 is string && o3 is Missing) {
VelteLix.PropFeature ret1 = ((VelteLix.ModelEntityList<VelteLix.PropFeature>)r).copy((string)o1, (string)o2);
PropFeature ret2 = new PropFeatureImpl(ret1);
return ret2;
}
if(o1 is string && o2 is string && o3 is string) {
VelteLix.PropFeature ret1 = ((VelteLix.ModelEntityList<VelteLix.PropFeature>)r).copy((string)o1, (string)o2, (string)o3);
PropFeature ret2 = new PropFeatureImpl(ret1);
return ret2;
}
throw new ArgumentException("Invalid argument type for function: " + "TableFeatureList.copy");
}
public PropFeature copyTo(string newTag, string tag, string insertAfter) {
VelteLix.PropFeature ret1 = ((VelteLix.ModelEntityList<VelteLix.PropFeature>)r).copyTo(newTag, tag, insertAfter);
PropFeature ret2 = new PropFeatureImpl(ret1);
return ret2;
}
public PropFeature duplicate(string newTag, string tag) {
VelteLix.PropFeature ret1 = ((VelteLix.ModelEntityList<VelteLix.PropFeature>)r).duplicate(newTag, tag);
PropFeature ret2 = new PropFeatureImpl(ret1);
return ret2;
}
public PropFeature duplicateTo(string newTag, string tag, string insertAfter) {
VelteLix.PropFeature ret1 = ((VelteLix.ModelEntityList<VelteLix.PropFeature>)r).duplicateTo(newTag, tag, insertAfter);
PropFeature ret2 = new PropFeatureImpl(ret1);
return ret2;
}
/// <summary>
/// Looks up an entry by tag. The returned proxy exposes only PropFeature members, not the table
/// members that TableFeatureImpl adds.
/// </summary>
public PropFeature get(string tag) {
VelteLix.PropFeature ret1 = ((VelteLix.ModelEntityList<VelteLix.PropFeature>)r).get(tag);
PropFeature ret2 = new PropFeatureImpl(ret1);
return ret2;
}
public int index(string tag) {
return ((VelteLix.ModelEntityList<VelteLix.PropFeature>)r).index(tag);
}
public void remove(string tag) {
((VelteLix.ModelEntityList<VelteLix.PropFeature>)r).remove(tag);
}
public int size() {
return ((VelteLix.ModelEntityList<VelteLix.PropFeature>)r).size();
}
public string[] tags() {
return ((VelteLix.ModelEntityList<VelteLix.PropFeature>)r).tags();
}
public string uniquetag(string tag) {
return ((VelteLix.ModelEntityList<VelteLix.PropFeature>)r).uniquetag(tag);
}
/// <summary>
/// The same ModelEntity forwarding as in TableFeatureImpl, and setters again return ModelEntityImpl
/// proxies.
/// </summary>
public ModelEntity active(bool flag) {
VelteLix.ModelEntity ret1 = ((VelteLix.ModelEntity)r).active(flag);
ModelEntity ret2 = new ModelEntityImpl(ret1);
return ret2;
}
public string get_author() {
return ((VelteLix.ModelEntity)r).author();
}
public ModelEntity author(string name) {
VelteLix.ModelEntity ret1 = ((VelteLix.ModelEntity)r).author(name);
ModelEntity ret2 = new ModelEntityImpl(ret1);
return ret2;
}
public string get_comments() {
return ((VelteLix.ModelEntity)r).comments();
}
public ModelEntity comments(string comment) {
VelteLix.ModelEntity ret1 = ((VelteLix.ModelEntity)r).comments(comment);
ModelEntity ret2 = new ModelEntityImpl(ret1);
return ret2;
}
public string dateCreated() {
return ((VelteLix.ModelEntity)r).dateCreated();
}
public string dateModified() {
return ((VelteLix.ModelEntity)r).dateModified();
}
/// <summary>
/// An explicit null is not Missing, so it throws rather than selecting the no-argument form.
/// </summary>
public string docMarker([Optional]object o1) {
if(o1 is Missing) {
return ((VelteLix.ModelEntity)r).docMarker();
}
if(o1 is string) {
return ((VelteLix.ModelEntity)r).docMarker((string)o1);
}
throw new ArgumentException("Invalid argument type for function: " + "TableFeatureList.docMarker");
}
/// <summary>
/// Same Missing-or-string dispatch as docMarker.
/// </summary>
public string help([Optional]object o1) {
if(o1 is Missing) {
return ((VelteLix.ModelEntity)r).help();
}
if(o1 is string) {
return ((VelteLix.ModelEntity)r).help((string)o1);
}
throw new ArgumentException("Invalid argument type for function: " + "TableFeatureList.help");
}
public string icon() {
return ((VelteLix.ModelEntity)r).icon();
}
public bool isActive() {
return ((VelteLix.ModelEntity)r).isActive();
}
public string get_label() {
return ((VelteLix.ModelEntity)r).label();
}
public ModelEntity label(string label) {
VelteLix.ModelEntity ret1 = ((VelteLix.ModelEntity)r).label(label);
ModelEntity ret2 = new ModelEntityImpl(ret1);
return ret2;
}
public string lastModifiedBy() {
return ((VelteLix.ModelEntity)r).lastModifiedBy();
}
public string get_model() {
return ((VelteLix.ModelEntity)r).model();
}
public ModelEntity model(string modelTag) {
VelteLix.ModelEntity ret1 = ((VelteLix.ModelEntity)r).model(modelTag);
ModelEntity ret2 = new ModelEntityImpl(ret1);
return ret2;
}
public string get_name() {
return ((VelteLix.ModelEntity)r).name();
}
public ModelEntity name(string arg0) {
VelteLix.ModelEntity ret1 = ((VelteLix.ModelEntity)r).name(arg0);
ModelEntity ret2 = new ModelEntityImpl(ret1);
return ret2;
}
public ModelEntity resetAuthor(string name) {
VelteLix.ModelEntity ret1 = ((VelteLix.ModelEntity)r).resetAuthor(name);
ModelEntity ret2 = new ModelEntityImpl(ret1);
return ret2;
}
public string scope() {
return ((VelteLix.ModelEntity)r).scope();
}
public string get_tag() {
return ((VelteLix.ModelEntity)r).tag();
}
public ModelEntity tag(string tag) {
VelteLix.ModelEntity ret1 = ((VelteLix.ModelEntity)r).tag(tag);
ModelEntity ret2 = new ModelEntityImpl(ret1);
return ret2;
}
public long timeCreated() {
return ((VelteLix.ModelEntity)r).timeCreated();
}
public long timeModified() {
return ((VelteLix.ModelEntity)r).timeModified();
}
public string get_version() {
return ((VelteLix.ModelEntity)r).version();
}
public ModelEntity version(string version) {
VelteLix.ModelEntity ret1 = ((VelteLix.ModelEntity)r).version(version);
ModelEntity ret2 = new ModelEntityImpl(ret1);
return ret2;
}
/// <summary>
/// As in TableFeatureImpl, ToString, GetHashCode and Equals delegate to the wrapped list.
/// </summary>
public override string ToString() {
    return ((object)r).ToString();
}
public override int GetHashCode() {
    return ((object)r).GetHashCode();
}
/// <summary>
/// A TableFeatureImpl wrapping the very same object still compares unequal, because the `as` cast
/// to TableFeatureListImpl yields null.
/// </summary>
public override bool Equals(object obj) {
    TableFeatureListImpl o = obj as TableFeatureListImpl;
    if (o == null) return false;
    return ((object)r).Equals(o.r);
}
/// <summary>
/// The container is always wrapped as a PrimitiveModelEntityImpl.
/// </summary>
public PrimitiveModelEntity getContainer() {
    VelteLix.PrimitiveModelEntity ret1 = ((VelteLix.PrimitiveModelEntity)r).getContainer();
    PrimitiveModelEntity ret2 = new PrimitiveModelEntityImpl(ret1);
    return ret2;
}
public string getDisplayString() {
    return ((VelteLix.PrimitiveModelEntity)r).getDisplayString();
}
/// <summary>
/// Reaches the wrapped method through IListMove, a cast separate from the ModelEntityList cast.
/// This move reorders a tag within the list and returns nothing, unlike TableFeatureImpl.move,
/// which returns a proxy.
/// </summary>
public void move(string tag, int newPosition) {
((VelteLix.IListMove)r).move(tag, newPosition);
}
}
}
