/*
 * Wraps a VelteLix.ViewBase object and exposes it to COM through the ViewBase interface; every
 * member forwards to the wrapped object. Each call casts the object to the VelteLix interface that
 * owns the member: PropFeature, SelectionEntity, ModelEntity or PrimitiveModelEntity. Any VelteLix
 * object that comes back is wrapped in a new matching Impl wrapper. Members whose arguments are
 * [Optional] object check the runtime types of their arguments and pick one typed overload,
 * treating System.Reflection.Missing as an omitted argument. Rectangular matrices are converted
 * with ConvertUtils on the way in and out.
 */
using System;
using System.Runtime.InteropServices;
namespace FenteVo {
[ComVisible(true)]
[ClassInterface(ClassInterfaceType.None)]
public class ViewBaseImpl : ViewBase
{
/// <summary>
/// The wrapped object; it is assigned only in the constructor, and ToString, GetHashCode and Equals
/// all delegate to it.
/// </summary>
private VelteLix.ViewBase _t;
/// <summary>
/// Internal, so only code in this assembly can create wrappers, each time it has a
/// VelteLix.ViewBase to hand out.
/// </summary>
internal ViewBaseImpl(VelteLix.ViewBase t) {
this._t = t;
}
/// <summary>
/// Returns a fresh ViewFeatureImpl on every call, so two calls give distinct wrappers that compare
/// equal through Equals only if the underlying features are equal.
/// </summary>
public ViewFeature axis() {
VelteLix.ViewFeature ret = _t.axis();
ViewFeature ret2 = new ViewFeatureImpl(ret);
return ret2;
}
public ViewFeature camera() {
VelteLix.ViewFeature ret = _t.camera();
ViewFeature ret2 = new ViewFeatureImpl(ret);
return ret2;
}
public HideGeomList hideEntities() {
VelteLix.HideGeomList ret = _t.hideEntities();
HideGeomList ret2 = new HideGeomListImpl(ret);
return ret2;
}
/// <summary>
/// Exposes the tag-taking overload of hideEntities under its own name and returns one wrapped item
/// rather than the wrapped list.
/// </summary>
public HideGeom get_hideEntities(string tag) {
VelteLix.HideGeom ret = _t.hideEntities(tag);
HideGeom ret2 = new HideGeomImpl(ret);
return ret2;
}
public HideMeshList hideMesh() {
VelteLix.HideMeshList ret = _t.hideMesh();
HideMeshList ret2 = new HideMeshListImpl(ret);
return ret2;
}
/// <summary>
/// Same get_ pattern as get_hideEntities: the tag selects a single HideMesh instead of the
/// HideMeshList.
/// </summary>
public HideMesh get_hideMesh(string tag) {
VelteLix.HideMesh ret = _t.hideMesh(tag);
HideMesh ret2 = new HideMeshImpl(ret);
return ret2;
}
public HideDrawList hideObjects() {
VelteLix.HideDrawList ret = _t.hideObjects();
HideDrawList ret2 = new HideDrawListImpl(ret);
return ret2;
}
/// <summary>
/// The tag overload of hideObjects, wrapped as a single HideDraw.
/// </summary>
public HideDraw get_hideObjects(string tag) {
VelteLix.HideDraw ret = _t.hideObjects(tag);
HideDraw ret2 = new HideDrawImpl(ret);
return ret2;
}
/// <summary>
/// Unlike axis and camera, light has a list form and a tagged get_light form that returns one
/// wrapped ViewFeature.
/// </summary>
public ViewFeatureList light() {
VelteLix.ViewFeatureList ret = _t.light();
ViewFeatureList ret2 = new ViewFeatureListImpl(ret);
return ret2;
}
public ViewFeature get_light(string tag) {
VelteLix.ViewFeature ret = _t.light(tag);
ViewFeature ret2 = new ViewFeatureImpl(ret);
return ret2;
}
public string[] getAllowedPropertyValues(string name) {
// Every property accessor casts the wrapped object to VelteLix.PropFeature on each call. If the
// object does not implement it, an InvalidCastException is thrown at that call, not in the
// constructor.
return ((VelteLix.PropFeature)_t).getAllowedPropertyValues(name);
}
public bool getBoolean(string name) {
return ((VelteLix.PropFeature)_t).getBoolean(name);
}
public bool[] getBooleanArray(string name) {
return ((VelteLix.PropFeature)_t).getBooleanArray(name);
}public bool[,] getBooleanMatrix(string name) {
		// The VelteLix call's result is turned into a rectangular bool[,] by ConvertUtils.ja2a
		// before it reaches the COM caller; the integer, double and string matrix getters follow
		// the same pattern.
		return ConvertUtils.ja2a(((VelteLix.PropFeature)_t).getBooleanMatrix(name));
	} 
public double getDouble(string name) {
return ((VelteLix.PropFeature)_t).getDouble(name);
}
public double[] getDoubleArray(string name) {
return ((VelteLix.PropFeature)_t).getDoubleArray(name);
}public double[,] getDoubleMatrix(string name) {
		return ConvertUtils.ja2a(((VelteLix.PropFeature)_t).getDoubleMatrix(name));
	} 
public int getEntryKeyIndex(string name, string key) {
return ((VelteLix.PropFeature)_t).getEntryKeyIndex(name, key);
}
public string[] getEntryKeys(string name) {
return ((VelteLix.PropFeature)_t).getEntryKeys(name);
}
public int getInt(string name) {
return ((VelteLix.PropFeature)_t).getInt(name);
}
public int[] getIntArray(string name) {
return ((VelteLix.PropFeature)_t).getIntArray(name);
}public int[,] getIntMatrix(string name) {
		return ConvertUtils.ja2a(((VelteLix.PropFeature)_t).getIntMatrix(name));
	} 
/// <summary>
/// Tests the argument patterns in order and uses the first match. With getString("p") both later
/// arguments are Missing, so the one-argument overload runs. With getString("p", (short)2) the
/// short is widened by Convert.ToInt32 and the (string, int) overload runs. A null or non-string
/// first argument, or an index of any other type such as long or double, reaches the
/// ArgumentException.
/// </summary>
public string getString([Optional] object  o1, [Optional] object  o2, [Optional] object  o3) {
if( o1 is String && o2 is System.Reflection.Missing && o3 is System.Reflection.Missing) {		return ((VelteLix.PropFeature)_t).getString((string)o1);
	} 
if( o1 is String && o2 is String && o3 is System.Reflection.Missing) {		return ((VelteLix.PropFeature)_t).getString((string)o1, (string)o2);
	} 
if( o1 is String && (o2 is int || o2 is short) && o3 is System.Reflection.Missing) {		return ((VelteLix.PropFeature)_t).getString((string)o1, Convert.ToInt32(o2));
	} 
if( o1 is String && (o2 is int || o2 is short) && (o3 is int || o3 is short) ) {		return ((VelteLix.PropFeature)_t).getString((string)o1, Convert.ToInt32(o2), Convert.ToInt32(o3));
	} 
throw new ArgumentException( "Invalid argument type for function: ViewBase.getString");
} 
public string[] getStringArray(string name) {
return ((VelteLix.PropFeature)_t).getStringArray(name);
}public string[,] getStringMatrix(string name) {
		return ConvertUtils.ja2a(((VelteLix.PropFeature)_t).getStringMatrix(name));
	} 
public string getType() {
return ((VelteLix.PropFeature)_t).getType();
}
public string getValueType(string name) {
return ((VelteLix.PropFeature)_t).getValueType(name);
}
public bool hasProperty(string name) {
return ((VelteLix.PropFeature)_t).hasProperty(name);
}
public bool hasSelection() {
return ((VelteLix.PropFeature)_t).hasSelection();
}
/// <summary>
/// The result is wrapped as a PropFeatureImpl, not a ViewBaseImpl, so callers who chain on it see
/// only PropFeature members.
/// </summary>
public PropFeature move(string name, int firstIndex, int lastIndex, int newPosition) {
VelteLix.PropFeature ret = ((VelteLix.PropFeature)_t).move(name, firstIndex, lastIndex, newPosition);
PropFeature ret2 = new PropFeatureImpl(ret);
return ret2;
}
public string[] properties() {
return ((VelteLix.PropFeature)_t).properties();
}
public PropFeature remove(string name, int index) {
VelteLix.PropFeature ret = ((VelteLix.PropFeature)_t).remove(name, index);
PropFeature ret2 = new PropFeatureImpl(ret);
return ret2;
}
public LocalSelection selection() {
// This is the one accessor that casts to VelteLix.SelectionEntity rather than PropFeature, so it
// fails with InvalidCastException on objects lacking that interface even if the property calls
// work.
VelteLix.LocalSelection ret = ((VelteLix.SelectionEntity)_t).selection();
LocalSelection ret2 = new LocalSelectionImpl(ret);
return ret2;
}
/// <summary>
/// The named form goes through PropFeature.selection(name) and returns an AbstractSelection
/// wrapper, not the LocalSelection returned by selection().
/// </summary>
public AbstractSelection get_selection(string name) {
VelteLix.AbstractSelection ret = ((VelteLix.PropFeature)_t).selection(name);
AbstractSelection ret2 = new AbstractSelectionImpl(ret);
return ret2;
}
/// <summary>
/// Picks the VelteLix set overload from the runtime type of o2. Scalars and one-dimensional arrays
/// pass through unchanged. Two-dimensional string, bool, double and int arrays are converted with
/// ConvertUtils.a2ja first. A boxed short or int both reach the int overload. Other numeric types
/// such as long or float, a missing o2, or a non-string o1 throw ArgumentException.
/// </summary>
public void set([Optional] object  o1, [Optional] object  o2) {
if( o1 is String && o2 is String) {		((VelteLix.PropFeature)_t).set((string)o1, (string)o2);
		return;
	} 
if( o1 is String && o2 is String[]) {		((VelteLix.PropFeature)_t).set((string)o1, (string[])o2);
		return;
	} 
if( o1 is String && o2 is String[,]) {		((VelteLix.PropFeature)_t).set((string)o1, ConvertUtils.a2ja((String[,])(o2)));
		return;
	} 
if( o1 is String && o2 is bool) {		((VelteLix.PropFeature)_t).set((string)o1, (bool)o2);
		return;
	} 
if( o1 is String && o2 is bool[]) {		((VelteLix.PropFeature)_t).set((string)o1, (bool[])o2);
		return;
	} 
if( o1 is String && o2 is bool[,]) {		((VelteLix.PropFeature)_t).set((string)o1, ConvertUtils.a2ja(((Boolean[,])(o2))));
		return;
	} 
if( o1 is String && o2 is double) {		((VelteLix.PropFeature)_t).set((string)o1, (double)o2);
		return;
	} 
if( o1 is String && o2 is double[]) {		((VelteLix.PropFeature)_t).set((string)o1, (double[])o2);
		return;
	} 
if( o1 is String && o2 is double[,]) {		((VelteLix.PropFeature)_t).set((string)o1, ConvertUtils.a2ja((Double[,])(o2)));
		return;
	} 
// Example: set("n", (short)5) fails every earlier check, matches here and calls set("n", 5).
if( o1 is String && (o2 is int || o2 is short)) {		((VelteLix.PropFeature)_t).set((string)o1, Convert.ToInt32(o2));
		return;
	} 
if( o1 is String && o2 is int[]) {		((VelteLix.PropFeature)_t).set((string)o1, (int[])o2);
		return;
	} 
if( o1 is String && o2 is int[,]) {		((VelteLix.PropFeature)_t).set((string)o1, ConvertUtils.a2ja((Int32[,])(o2)));
		return;
	} 
throw new ArgumentException( "Invalid argument type for function: ViewBase.set");
} 
/// <summary>
/// Needs a string name and a string key. The value may be a string, bool, double, or an int or
/// short widened to int. Each success returns a new PropFeatureImpl around the VelteLix result.
/// </summary>
public PropFeature setEntry([Optional] object  o1, [Optional] object  o2, [Optional] object  o3) {
if( o1 is String && o2 is String && o3 is String) {		VelteLix.PropFeature ret = ((VelteLix.PropFeature)_t).setEntry((string)o1, (string)o2, (string)o3);
		PropFeature ret2 = new PropFeatureImpl(ret);
		return ret2;
	} 
if( o1 is String && o2 is String && o3 is bool) {		VelteLix.PropFeature ret = ((VelteLix.PropFeature)_t).setEntry((string)o1, (string)o2, (bool)o3);
		PropFeature ret2 = new PropFeatureImpl(ret);
		return ret2;
	} 
if( o1 is String && o2 is String && o3 is double) {		VelteLix.PropFeature ret = ((VelteLix.PropFeature)_t).setEntry((string)o1, (string)o2, (double)o3);
		PropFeature ret2 = new PropFeatureImpl(ret);
		return ret2;
	} 
if( o1 is String && o2 is String && (o3 is int || o3 is short)) {		VelteLix.PropFeature ret = ((VelteLix.PropFeature)_t).setEntry((string)o1, (string)o2, Convert.ToInt32(o3));
		PropFeature ret2 = new PropFeatureImpl(ret);
		return ret2;
	} 
throw new ArgumentException( "Invalid argument type for function: ViewBase.setEntry");
} 
/// <summary>
/// The first eight patterns require o4 to be Missing and give a value plus one index. The last four
/// take two int or short indices and accept only string, bool, double or int scalars as the value.
/// Example: setIndex("p", 1.5, 0) matches the double three-argument branch. setIndex("p", 7, 0, 1)
/// matches the final int branch. An array value with two indices matches nothing and throws.
/// </summary>
public PropFeature setIndex([Optional] object  o1, [Optional] object  o2, [Optional] object  o3, [Optional] object  o4) {
if( o1 is String && o2 is String && (o3 is int || o3 is short) && o4 is System.Reflection.Missing) {		VelteLix.PropFeature ret = ((VelteLix.PropFeature)_t).setIndex((string)o1, (string)o2, Convert.ToInt32(o3));
		PropFeature ret2 = new PropFeatureImpl(ret);
		return ret2;
	} 
if( o1 is String && o2 is String[] && (o3 is int || o3 is short) && o4 is System.Reflection.Missing) {		VelteLix.PropFeature ret = ((VelteLix.PropFeature)_t).setIndex((string)o1, (string[])o2, Convert.ToInt32(o3));
		PropFeature ret2 = new PropFeatureImpl(ret);
		return ret2;
	} 
if( o1 is String && o2 is bool && (o3 is int || o3 is short) && o4 is System.Reflection.Missing) {		VelteLix.PropFeature ret = ((VelteLix.PropFeature)_t).setIndex((string)o1, (bool)o2, Convert.ToInt32(o3));
		PropFeature ret2 = new PropFeatureImpl(ret);
		return ret2;
	} 
if( o1 is String && o2 is bool[] && (o3 is int || o3 is short) && o4 is System.Reflection.Missing) {		VelteLix.PropFeature ret = ((VelteLix.PropFeature)_t).setIndex((string)o1, (bool[])o2, Convert.ToInt32(o3));
		PropFeature ret2 = new PropFeatureImpl(ret);
		return ret2;
	} 
if( o1 is String && o2 is double && (o3 is int || o3 is short) && o4 is System.Reflection.Missing) {		VelteLix.PropFeature ret = ((VelteLix.PropFeature)_t).setIndex((string)o1, (double)o2, Convert.ToInt32(o3));
		PropFeature ret2 = new PropFeatureImpl(ret);
		return ret2;
	} 
if( o1 is String && o2 is double[] && (o3 is int || o3 is short) && o4 is System.Reflection.Missing) {		VelteLix.PropFeature ret = ((VelteLix.PropFeature)_t).setIndex((string)o1, (double[])o2, Convert.ToInt32(o3));
		PropFeature ret2 = new PropFeatureImpl(ret);
		return ret2;
	} 
// Placed after the array branches and before the four-argument forms; an int value with o4 present
// skips to the final branch instead.
if( o1 is String && (o2 is int || o2 is short) && (o3 is int || o3 is short) && o4 is System.Reflection.Missing) {		VelteLix.PropFeature ret = ((VelteLix.PropFeature)_t).setIndex((string)o1, Convert.ToInt32(o2), Convert.ToInt32(o3));
		PropFeature ret2 = new PropFeatureImpl(ret);
		return ret2;
	} 
if( o1 is String && o2 is int[] && (o3 is int || o3 is short) && o4 is System.Reflection.Missing) {		VelteLix.PropFeature ret = ((VelteLix.PropFeature)_t).setIndex((string)o1, (int[])o2, Convert.ToInt32(o3));
		PropFeature ret2 = new PropFeatureImpl(ret);
		return ret2;
	} 
if( o1 is String && o2 is String && (o3 is int || o3 is short) && (o4 is int || o4 is short) ) {		VelteLix.PropFeature ret = ((VelteLix.PropFeature)_t).setIndex((string)o1, (string)o2, Convert.ToInt32(o3), Convert.ToInt32(o4));
		PropFeature ret2 = new PropFeatureImpl(ret);
		return ret2;
	} 
if( o1 is String && o2 is bool && (o3 is int || o3 is short) && (o4 is int || o4 is short) ) {		VelteLix.PropFeature ret = ((VelteLix.PropFeature)_t).setIndex((string)o1, (bool)o2, Convert.ToInt32(o3), Convert.ToInt32(o4));
		PropFeature ret2 = new PropFeatureImpl(ret);
		return ret2;
	} 
if( o1 is String && o2 is double && (o3 is int || o3 is short) && (o4 is int || o4 is short) ) {		VelteLix.PropFeature ret = ((VelteLix.PropFeature)_t).setIndex((string)o1, (double)o2, Convert.ToInt32(o3), Convert.ToInt32(o4));
		PropFeature ret2 = new PropFeatureImpl(ret);
		return ret2;
	} 
if( o1 is String && (o2 is int || o2 is short) && (o3 is int || o3 is short) && (o4 is int || o4 is short) ) {		VelteLix.PropFeature ret = ((VelteLix.PropFeature)_t).setIndex((string)o1, Convert.ToInt32(o2), Convert.ToInt32(o3), Convert.ToInt32(o4));
		PropFeature ret2 = new PropFeatureImpl(ret);
		return ret2;
	} 
throw new ArgumentException( "Invalid argument type for function: ViewBase.setIndex");
} 
/// <summary>
/// Casts to VelteLix.ModelEntity and returns a ModelEntityImpl, so the returned wrapper no longer
/// offers the view or property members.
/// </summary>
public ModelEntity active(bool flag) {
VelteLix.ModelEntity ret = ((VelteLix.ModelEntity)_t).active(flag);
ModelEntity ret2 = new ModelEntityImpl(ret);
return ret2;
}
/// <summary>
/// Reading and writing author share one VelteLix name. The no-argument read is exposed as
/// get_author, and the one-argument form returns a wrapped ModelEntity. comments, label, model,
/// name, tag and version use the same pairing.
/// </summary>
public string get_author() {
return ((VelteLix.ModelEntity)_t).author();
}
public ModelEntity author(string name) {
VelteLix.ModelEntity ret = ((VelteLix.ModelEntity)_t).author(name);
ModelEntity ret2 = new ModelEntityImpl(ret);
return ret2;
}
public string get_comments() {
return ((VelteLix.ModelEntity)_t).comments();
}
public ModelEntity comments(string comment) {
VelteLix.ModelEntity ret = ((VelteLix.ModelEntity)_t).comments(comment);
ModelEntity ret2 = new ModelEntityImpl(ret);
return ret2;
}
public string dateCreated() {
return ((VelteLix.ModelEntity)_t).dateCreated();
}
public string dateModified() {
return ((VelteLix.ModelEntity)_t).dateModified();
}
/// <summary>
/// When called with no argument, o1 arrives as Missing and the parameterless docMarker runs. A
/// string selects the string overload, and anything else, including null, throws ArgumentException.
/// </summary>
public string docMarker([Optional] object  o1) {
if( o1 is System.Reflection.Missing) {		return ((VelteLix.ModelEntity)_t).docMarker();
	} 
if( o1 is String) {		return ((VelteLix.ModelEntity)_t).docMarker((string)o1);
	} 
throw new ArgumentException( "Invalid argument type for function: ViewBase.docMarker");
} 
/// <summary>
/// Dispatches the same way as docMarker: Missing gives help(), a string gives help(string).
/// </summary>
public string help([Optional] object  o1) {
if( o1 is System.Reflection.Missing) {		return ((VelteLix.ModelEntity)_t).help();
	} 
if( o1 is String) {		return ((VelteLix.ModelEntity)_t).help((string)o1);
	} 
throw new ArgumentException( "Invalid argument type for function: ViewBase.help");
} 
public string icon() {
return ((VelteLix.ModelEntity)_t).icon();
}
public bool isActive() {
return ((VelteLix.ModelEntity)_t).isActive();
}
public string get_label() {
return ((VelteLix.ModelEntity)_t).label();
}
public ModelEntity label(string label) {
VelteLix.ModelEntity ret = ((VelteLix.ModelEntity)_t).label(label);
ModelEntity ret2 = new ModelEntityImpl(ret);
return ret2;
}
public string lastModifiedBy() {
return ((VelteLix.ModelEntity)_t).lastModifiedBy();
}
public string get_model() {
return ((VelteLix.ModelEntity)_t).model();
}
public ModelEntity model(string modelTag) {
VelteLix.ModelEntity ret = ((VelteLix.ModelEntity)_t).model(modelTag);
ModelEntity ret2 = new ModelEntityImpl(ret);
return ret2;
}
public string get_name() {
return ((VelteLix.ModelEntity)_t).name();
}
public ModelEntity name(string name) {
VelteLix.ModelEntity ret = ((VelteLix.ModelEntity)_t).name(name);
ModelEntity ret2 = new ModelEntityImpl(ret);
return ret2;
}
public ModelEntity resetAuthor(string name) {
VelteLix.ModelEntity ret = ((VelteLix.ModelEntity)_t).resetAuthor(name);
ModelEntity ret2 = new ModelEntityImpl(ret);
return ret2;
}
public string scope() {
return ((VelteLix.ModelEntity)_t).scope();
}
public string get_tag() {
return ((VelteLix.ModelEntity)_t).tag();
}
public ModelEntity tag(string tag) {
VelteLix.ModelEntity ret = ((VelteLix.ModelEntity)_t).tag(tag);
ModelEntity ret2 = new ModelEntityImpl(ret);
return ret2;
}
/// <summary>
/// The long from VelteLix is passed through unchanged; timeModified does the same.
/// </summary>
public long timeCreated() {
return ((VelteLix.ModelEntity)_t).timeCreated();
}
public long timeModified() {
return ((VelteLix.ModelEntity)_t).timeModified();
}
public string get_version() {
return ((VelteLix.ModelEntity)_t).version();
}
public ModelEntity version(string version) {
VelteLix.ModelEntity ret = ((VelteLix.ModelEntity)_t).version(version);
ModelEntity ret2 = new ModelEntityImpl(ret);
return ret2;
}
/// <summary>
/// Delegating here, in GetHashCode and in Equals keeps the three consistent: wrappers around equal
/// VelteLix objects have equal hashes and compare equal.
/// </summary>
public override string ToString() { return _t.ToString(); }
public override int GetHashCode() { return _t.GetHashCode(); }
/// <summary>
/// Only another ViewBaseImpl can compare equal. A ModelEntityImpl or PropFeatureImpl wrapping the
/// same VelteLix object fails the as-cast and returns false, as does null.
/// </summary>
public override bool Equals(object obj) {
ViewBaseImpl o = obj as ViewBaseImpl;
if (o == null) return false;
return _t.Equals(o._t);
}
/// <summary>
/// Casts to VelteLix.PrimitiveModelEntity and wraps the container in a new PrimitiveModelEntityImpl
/// on each call.
/// </summary>
public PrimitiveModelEntity getContainer() {
VelteLix.PrimitiveModelEntity ret = ((VelteLix.PrimitiveModelEntity)_t).getContainer();
PrimitiveModelEntity ret2 = new PrimitiveModelEntityImpl(ret);
return ret2;
}
/// <summary>
/// Returns the VelteLix display string unchanged, with the same PrimitiveModelEntity cast as
/// getContainer.
/// </summary>
public string getDisplayString() {
return ((VelteLix.PrimitiveModelEntity)_t).getDisplayString();
}
}
}
