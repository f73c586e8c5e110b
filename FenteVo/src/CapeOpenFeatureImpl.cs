/*
 * Wraps a VelteLix.CapeOpenFeature for COM callers by holding one wrapped object and forwarding
 * each call to it. Where a method belongs to another VelteLix interface (FunctionFeature,
 * PropFeature, SelectionEntity, ModelEntity or PrimitiveModelEntity), the object is cast to that
 * interface first. VelteLix entity results come back in new FenteVo wrappers, while strings,
 * numbers and one-dimensional arrays pass through as they are. Two-dimensional values cross the
 * boundary through ConvertUtils: ja2a on the way out of the matrix getters, a2ja on the way into
 * set. Methods with optional object parameters choose a VelteLix overload from the runtime types
 * supplied and throw ArgumentException when nothing matches.
 */
using System;
using System.Runtime.InteropServices;
using VelteLix;
using Util;

namespace FenteVo
{
	/// <summary>
	/// No class interface is generated for COM; clients bind only through the implemented
	/// interfaces.
	/// </summary>
	[ClassInterface(ClassInterfaceType.None), ComVisible(true)]
	public class CapeOpenFeatureImpl : CapeOpenFeature {
		/// <summary>
		/// Wrapped VelteLix feature; assigned once in the constructor without a null check and used
		/// by every member.
		/// </summary>
		private VelteLix.CapeOpenFeature r;
		internal CapeOpenFeatureImpl (VelteLix.CapeOpenFeature r) { this.r = r; }
		/// <summary>
		/// create and get_feature each return a fresh CapeOpenFeatureImpl around the VelteLix
		/// result, so the caller keeps working through the CapeOpenFeature interface.
		/// </summary>
		public CapeOpenFeature create(string tag, string oper) {
			VelteLix.CapeOpenFeature result = r.create(tag, oper);
			CapeOpenFeature result_0 = new CapeOpenFeatureImpl(result);
			return result_0;
		}
		/// <summary>
		/// The no-argument form returns the list wrapped as CapeOpenFeatureListImpl; get_feature
		/// with a tag returns a single feature instead.
		/// </summary>
		public CapeOpenFeatureList feature() {
			VelteLix.CapeOpenFeatureList result = r.feature();
			CapeOpenFeatureList result_0 = new CapeOpenFeatureListImpl(result);
			return result_0;
		}
		public CapeOpenFeature get_feature(string tag) {
			VelteLix.CapeOpenFeature result = r.feature(tag);
			CapeOpenFeature result_0 = new CapeOpenFeatureImpl(result);
			return result_0;
		}
		/// <summary>
		/// Returns a new CapeOpenFeatureImpl around the VelteLix result rather than this wrapper,
		/// so compare results with Equals, which looks at the wrapped objects, not with reference
		/// equality.
		/// </summary>
		public CapeOpenFeature storePersistenceData() {
			VelteLix.CapeOpenFeature result = r.storePersistenceData();
			CapeOpenFeature result_0 = new CapeOpenFeatureImpl(result);
			return result_0;
		}
		/// <summary>
		/// discardData, exportData, functionNames and importData forward through a FunctionFeature
		/// cast and return no wrapper.
		/// </summary>
		public void discardData() {
			((VelteLix.FunctionFeature)r).discardData();
		}
		public void exportData(string filename) {
			((VelteLix.FunctionFeature)r).exportData(filename);
		}
		public string[] functionNames() {
			return ((VelteLix.FunctionFeature)r).functionNames();
		}
		public void importData() {
			((VelteLix.FunctionFeature)r).importData();
		}
		/// <summary>
		/// The getter reads the model through ModelEntity, while the setter below goes through
		/// FunctionFeature, so the two halves of this pair depend on different interfaces of the
		/// wrapped object.
		/// </summary>
		public string get_model() {
			return ((VelteLix.ModelEntity)r).model();
		}
		/// <summary>
		/// Returns a FunctionFeatureImpl, so a call chained after setting the model sees the
		/// FunctionFeature interface, not CapeOpenFeature.
		/// </summary>
		public FunctionFeature model(string model) {
			VelteLix.FunctionFeature result = ((VelteLix.FunctionFeature)r).model(model);
			FunctionFeature result_0 = new FunctionFeatureImpl(result);
			return result_0;
		}
		public string[] getAllowedPropertyValues(string name) {
			return ((VelteLix.PropFeature)r).getAllowedPropertyValues(name);
		}
		public bool getBoolean(string name) {
			return ((VelteLix.PropFeature)r).getBoolean(name);
		}
		public bool[] getBooleanArray(string name) {
			return ((VelteLix.PropFeature)r).getBooleanArray(name);
		}
		/// <summary>
		/// The matrix from the wrapped object passes through ConvertUtils.ja2a, whose result is the
		/// rectangular bool[,] handed to the caller; the double, int and string matrix getters do
		/// the same.
		/// </summary>
		public bool[,] getBooleanMatrix(string name) {
			return ConvertUtils.ja2a(((VelteLix.PropFeature)r).getBooleanMatrix(name));
		}
		public double getDouble(string name) {
			return ((VelteLix.PropFeature)r).getDouble(name);
		}
		public double[] getDoubleArray(string name) {
			return ((VelteLix.PropFeature)r).getDoubleArray(name);
		}
		public double[,] getDoubleMatrix(string name) {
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
		public int[,] getIntMatrix(string name) {
			return ConvertUtils.ja2a(((VelteLix.PropFeature)r).getIntMatrix(name));
		}
		/// <summary>
		/// Picks an overload by argument shape: one string; two strings; a string and one index; or
		/// a string and two indexes. An omitted argument is System.Reflection.Missing, and a short
		/// index is widened with Convert.ToInt32, so getString("p", (short)2) calls getString("p",
		/// 2). A long or double index, a null name, three strings, or a string, an index and a
		/// string match no branch and throw ArgumentException.
		/// </summary>
		public string getString([Optional] object o1, [Optional] object o2, [Optional] object o3) {
			if (o1 is string && o2 is System.Reflection.Missing && o3 is System.Reflection.Missing) {
				return ((VelteLix.PropFeature)r).getString((string)o1);
			} else if (o1 is string && o2 is string && o3 is System.Reflection.Missing) {
				return ((VelteLix.PropFeature)r).getString((string)o1, (string)o2);
			} else if (o1 is string && (o2 is int || o2 is short) && o3 is System.Reflection.Missing) {
				return ((VelteLix.PropFeature)r).getString((string)o1, System.Convert.ToInt32(o2));
			} else if (o1 is string && (o2 is int || o2 is short) && (o3 is int || o3 is short)) {
				return ((VelteLix.PropFeature)r).getString((string)o1, System.Convert.ToInt32(o2), System.Convert.ToInt32(o3));
			} else {
				throw new System.ArgumentException("Invalid argument type for function: CapeOpenFeature.getString");
			}
		}
		public string[] getStringArray(string name) {
			return ((VelteLix.PropFeature)r).getStringArray(name);
		}
		public string[,] getStringMatrix(string name) {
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
		/// Returns the wrapped result as a new PropFeatureImpl; the three indexes are passed
		/// through without any check here.
		/// </summary>
		public PropFeature move(string name, int firstIndex, int lastIndex, int newPosition) {
			VelteLix.PropFeature result = ((VelteLix.PropFeature)r).move(name, firstIndex, lastIndex, newPosition);
			PropFeature result_0 = new PropFeatureImpl(result);
			return result_0;
		}
		public string[] properties() {
			return ((VelteLix.PropFeature)r).properties();
		}
		public PropFeature remove(string name, int index) {
			VelteLix.PropFeature result = ((VelteLix.PropFeature)r).remove(name, index);
			PropFeature result_0 = new PropFeatureImpl(result);
			return result_0;
		}
		/// <summary>
		/// The no-argument selection goes through SelectionEntity and yields a LocalSelectionImpl,
		/// while get_selection(name) goes through PropFeature and yields an AbstractSelectionImpl.
		/// </summary>
		public LocalSelection selection() {
			VelteLix.LocalSelection result = ((VelteLix.SelectionEntity)r).selection();
			LocalSelection result_0 = new LocalSelectionImpl(result);
			return result_0;
		}
		public AbstractSelection get_selection(string name) {
			VelteLix.AbstractSelection result = ((VelteLix.PropFeature)r).selection(name);
			AbstractSelection result_0 = new AbstractSelectionImpl(result);
			return result_0;
		}
		/// <summary>
		/// Chooses the wrapped set overload from the runtime type of o2, testing string, bool,
		/// double and then integer values, each in scalar, one-dimensional and two-dimensional
		/// form. Two-dimensional arrays are first passed through ConvertUtils.a2ja, while
		/// one-dimensional arrays are handed over as they are. A float, long or other unlisted type
		/// for o2 throws ArgumentException, and so does an omitted o2, which arrives as
		/// System.Reflection.Missing.
		/// </summary>
		public void set([Optional] object o1, [Optional] object o2) {
			// A boxed int is not a double, so set("p", 1) never reaches the double overload; a
			// caller who wants the double overload must pass 1.0.
			if (o1 is string && o2 is string) {
				((VelteLix.PropFeature)r).set((string)o1, (string)o2);
			} else if (o1 is string && o2 is string[]) {
				((VelteLix.PropFeature)r).set((string)o1, (string[])o2);
			} else if (o1 is string && o2 is string[,]) {
				((VelteLix.PropFeature)r).set((string)o1, ConvertUtils.a2ja((string[,])o2));
			} else if (o1 is string && o2 is bool) {
				((VelteLix.PropFeature)r).set((string)o1, (bool)o2);
			} else if (o1 is string && o2 is bool[]) {
				((VelteLix.PropFeature)r).set((string)o1, (bool[])o2);
			} else if (o1 is string && o2 is bool[,]) {
				((VelteLix.PropFeature)r).set((string)o1, ConvertUtils.a2ja((bool[,])o2));
			} else if (o1 is string && o2 is double) {
				((VelteLix.PropFeature)r).set((string)o1, (double)o2);
			} else if (o1 is string && o2 is double[]) {
				((VelteLix.PropFeature)r).set((string)o1, (double[])o2);
			} else if (o1 is string && o2 is double[,]) {
				((VelteLix.PropFeature)r).set((string)o1, ConvertUtils.a2ja((double[,])o2));
			} else if (o1 is string && o2 is int || o2 is short) {
				((VelteLix.PropFeature)r).set((string)o1, System.Convert.ToInt32(o2));
			} else if (o1 is string && o2 is int[]) {
				((VelteLix.PropFeature)r).set((string)o1, (int[])o2);
			} else if (o1 is string && o2 is int[,]) {
				((VelteLix.PropFeature)r).set((string)o1, ConvertUtils.a2ja((int[,])o2));
			} else {
				// Reached when no listed form matches; nothing has been changed on the wrapped
				// feature by then.
				throw new System.ArgumentException("Invalid argument type for function: CapeOpenFeature.set");
			}
		}
		/// <summary>
		/// Chooses the wrapped setEntry overload from the third argument, testing string, then
		/// bool, then double, then int or short widened through Convert.ToInt32. For example,
		/// setEntry("p","k",2.5) takes the double branch, while setEntry("p","k",2) skips it,
		/// because a boxed int is not a double, and reaches the integer overload. Each branch
		/// returns a new PropFeatureImpl.
		/// </summary>
		public PropFeature setEntry([Optional] object o1, [Optional] object o2, [Optional] object o3) {
			if (o1 is string && o2 is string && o3 is string) {
				VelteLix.PropFeature result = ((VelteLix.PropFeature)r).setEntry((string)o1, (string)o2, (string)o3);
				PropFeature result_0 = new PropFeatureImpl(result);
				return result_0;
			} else if (o1 is string && o2 is string && o3 is bool) {
				VelteLix.PropFeature result = ((VelteLix.PropFeature)r).setEntry((string)o1, (string)o2, (bool)o3);
				PropFeature result_0 = new PropFeatureImpl(result);
				return result_0;
			} else if (o1 is string && o2 is string && o3 is double) {
				VelteLix.PropFeature result = ((VelteLix.PropFeature)r).setEntry((string)o1, (string)o2, (double)o3);
				PropFeature result_0 = new PropFeatureImpl(result);
				return result_0;
			} else if (o1 is string && o2 is string && o3 is int || o3 is short) {
				VelteLix.PropFeature result = ((VelteLix.PropFeature)r).setEntry((string)o1, (string)o2, System.Convert.ToInt32(o3));
				PropFeature result_0 = new PropFeatureImpl(result);
				return result_0;
			} else {
				// Reached, for example, when the third argument is omitted or is a float.
				throw new System.ArgumentException("Invalid argument type for function: CapeOpenFeature.setEntry");
			}
		}
		/// <summary>
		/// Chooses among twelve overloads. When o4 is omitted (System.Reflection.Missing), o3 is
		/// the index and o2 may be a string, bool, double, int or short, or a string, bool, double
		/// or int array. When o4 is an int or short, o2 must be a scalar string, bool, double or
		/// integer, and o3 and o4 are both indexes. Every short is widened through Convert.ToInt32,
		/// and each branch returns a new PropFeatureImpl.
		/// </summary>
		public PropFeature setIndex([Optional] object o1, [Optional] object o2, [Optional] object o3, [Optional] object o4) {
			if (o1 is string && o2 is string && (o3 is int || o3 is short) && o4 is System.Reflection.Missing) {
				VelteLix.PropFeature result = ((VelteLix.PropFeature)r).setIndex((string)o1, (string)o2, System.Convert.ToInt32(o3));
				PropFeature result_0 = new PropFeatureImpl(result);
				return result_0;
			} else if (o1 is string && o2 is string[] && (o3 is int || o3 is short) && o4 is System.Reflection.Missing) {
				VelteLix.PropFeature result = ((VelteLix.PropFeature)r).setIndex((string)o1, (string[])o2, System.Convert.ToInt32(o3));
				PropFeature result_0 = new PropFeatureImpl(result);
				return result_0;
			} else if (o1 is string && o2 is bool && (o3 is int || o3 is short) && o4 is System.Reflection.Missing) {
				VelteLix.PropFeature result = ((VelteLix.PropFeature)r).setIndex((string)o1, (bool)o2, System.Convert.ToInt32(o3));
				PropFeature result_0 = new PropFeatureImpl(result);
				return result_0;
			} else if (o1 is string && o2 is bool[] && (o3 is int || o3 is short) && o4 is System.Reflection.Missing) {
				VelteLix.PropFeature result = ((VelteLix.PropFeature)r).setIndex((string)o1, (bool[])o2, System.Convert.ToInt32(o3));
				PropFeature result_0 = new PropFeatureImpl(result);
				return result_0;
			} else if (o1 is string && o2 is double && (o3 is int || o3 is short) && o4 is System.Reflection.Missing) {
				VelteLix.PropFeature result = ((VelteLix.PropFeature)r).setIndex((string)o1, (double)o2, System.Convert.ToInt32(o3));
				PropFeature result_0 = new PropFeatureImpl(result);
				return result_0;
			} else if (o1 is string && o2 is double[] && (o3 is int || o3 is short) && o4 is System.Reflection.Missing) {
				VelteLix.PropFeature result = ((VelteLix.PropFeature)r).setIndex((string)o1, (double[])o2, System.Convert.ToInt32(o3));
				PropFeature result_0 = new PropFeatureImpl(result);
				return result_0;
			} else if (o1 is string && (o2 is int || o2 is short) && (o3 is int || o3 is short) && o4 is System.Reflection.Missing) {
				VelteLix.PropFeature result = ((VelteLix.PropFeature)r).setIndex((string)o1, System.Convert.ToInt32(o2), System.Convert.ToInt32(o3));
				PropFeature result_0 = new PropFeatureImpl(result);
				return result_0;
			} else if (o1 is string && o2 is int[] && (o3 is int || o3 is short) && o4 is System.Reflection.Missing) {
				VelteLix.PropFeature result = ((VelteLix.PropFeature)r).setIndex((string)o1, (int[])o2, System.Convert.ToInt32(o3));
				PropFeature result_0 = new PropFeatureImpl(result);
				return result_0;
			} else if (o1 is string && o2 is string && (o3 is int || o3 is short) && (o4 is int || o4 is short)) {
				VelteLix.PropFeature result = ((VelteLix.PropFeature)r).setIndex((string)o1, (string)o2, System.Convert.ToInt32(o3), System.Convert.ToInt32(o4));
				PropFeature result_0 = new PropFeatureImpl(result);
				return result_0;
			} else if (o1 is string && o2 is bool && (o3 is int || o3 is short) && (o4 is int || o4 is short)) {
				VelteLix.PropFeature result = ((VelteLix.PropFeature)r).setIndex((string)o1, (bool)o2, System.Convert.ToInt32(o3), System.Convert.ToInt32(o4));
				PropFeature result_0 = new PropFeatureImpl(result);
				return result_0;
			} else if (o1 is string && o2 is double && (o3 is int || o3 is short) && (o4 is int || o4 is short)) {
				VelteLix.PropFeature result = ((VelteLix.PropFeature)r).setIndex((string)o1, (double)o2, System.Convert.ToInt32(o3), System.Convert.ToInt32(o4));
				PropFeature result_0 = new PropFeatureImpl(result);
				return result_0;
			} else if (o1 is string && (o2 is int || o2 is short) && (o3 is int || o3 is short) && (o4 is int || o4 is short)) {
				VelteLix.PropFeature result = ((VelteLix.PropFeature)r).setIndex((string)o1, System.Convert.ToInt32(o2), System.Convert.ToInt32(o3), System.Convert.ToInt32(o4));
				PropFeature result_0 = new PropFeatureImpl(result);
				return result_0;
			} else {
				throw new System.ArgumentException("Invalid argument type for function: CapeOpenFeature.setIndex");
			}
		}
		/// <summary>
		/// Setter-style ModelEntity calls return a new ModelEntityImpl around the wrapped call's
		/// result, so a chained call continues on ModelEntity, not CapeOpenFeature.
		/// </summary>
		public ModelEntity active(bool flag) {
			VelteLix.ModelEntity result = ((VelteLix.ModelEntity)r).active(flag);
			ModelEntity result_0 = new ModelEntityImpl(result);
			return result_0;
		}
		/// <summary>
		/// get_author reads through the no-argument overload and author(name) writes through the
		/// one-argument overload; the comments, label, name, tag and version pairs follow the same
		/// pattern.
		/// </summary>
		public string get_author() {
			return ((VelteLix.ModelEntity)r).author();
		}
		public ModelEntity author(string name) {
			VelteLix.ModelEntity result = ((VelteLix.ModelEntity)r).author(name);
			ModelEntity result_0 = new ModelEntityImpl(result);
			return result_0;
		}
		public string get_comments() {
			return ((VelteLix.ModelEntity)r).comments();
		}
		public ModelEntity comments(string comment) {
			VelteLix.ModelEntity result = ((VelteLix.ModelEntity)r).comments(comment);
			ModelEntity result_0 = new ModelEntityImpl(result);
			return result_0;
		}
		public string dateCreated() {
			return ((VelteLix.ModelEntity)r).dateCreated();
		}
		public string dateModified() {
			return ((VelteLix.ModelEntity)r).dateModified();
		}
		/// <summary>
		/// An omitted argument (System.Reflection.Missing) calls the no-argument overload and a
		/// string calls the one-argument overload; null or another type throws ArgumentException.
		/// help below dispatches the same way.
		/// </summary>
		public string docMarker([Optional] object o1) {
			if (o1 is System.Reflection.Missing) {
				return ((VelteLix.ModelEntity)r).docMarker();
			} else if (o1 is string) {
				return ((VelteLix.ModelEntity)r).docMarker((string)o1);
			} else {
				throw new System.ArgumentException("Invalid argument type for function: CapeOpenFeature.docMarker");
			}
		}
		public string help([Optional] object o1) {
			if (o1 is System.Reflection.Missing) {
				return ((VelteLix.ModelEntity)r).help();
			} else if (o1 is string) {
				return ((VelteLix.ModelEntity)r).help((string)o1);
			} else {
				throw new System.ArgumentException("Invalid argument type for function: CapeOpenFeature.help");
			}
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
			VelteLix.ModelEntity result = ((VelteLix.ModelEntity)r).label(label);
			ModelEntity result_0 = new ModelEntityImpl(result);
			return result_0;
		}
		public string lastModifiedBy() {
			return ((VelteLix.ModelEntity)r).lastModifiedBy();
		}
		public string get_name() {
			return ((VelteLix.ModelEntity)r).name();
		}
		public ModelEntity name(string arg0) {
			VelteLix.ModelEntity result = ((VelteLix.ModelEntity)r).name(arg0);
			ModelEntity result_0 = new ModelEntityImpl(result);
			return result_0;
		}
		public ModelEntity resetAuthor(string name) {
			VelteLix.ModelEntity result = ((VelteLix.ModelEntity)r).resetAuthor(name);
			ModelEntity result_0 = new ModelEntityImpl(result);
			return result_0;
		}
		public string scope() {
			return ((VelteLix.ModelEntity)r).scope();
		}
		public string get_tag() {
			return ((VelteLix.ModelEntity)r).tag();
		}
		public ModelEntity tag(string tag) {
			VelteLix.ModelEntity result = ((VelteLix.ModelEntity)r).tag(tag);
			ModelEntity result_0 = new ModelEntityImpl(result);
			return result_0;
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
			VelteLix.ModelEntity result = ((VelteLix.ModelEntity)r).version(version);
			ModelEntity result_0 = new ModelEntityImpl(result);
			return result_0;
		}
		/// <summary>
		/// The identity members defer to the wrapped object, which keeps GetHashCode consistent
		/// with Equals for wrappers of the same feature.
		/// </summary>
		public override string ToString() {
			return ((object)r).ToString();
		}
		public override int GetHashCode() {
			return ((object)r).GetHashCode();
		}
		public override bool Equals(object obj) {
			// Only another CapeOpenFeatureImpl can compare equal; null or any object that is not a
			// CapeOpenFeatureImpl yields false.
			CapeOpenFeatureImpl that = obj as CapeOpenFeatureImpl;
			if (that == null)
				return false;
			return ((object)r).Equals((object)that.r);
		}
		/// <summary>
		/// Casts to PrimitiveModelEntity and wraps the container in a new PrimitiveModelEntityImpl;
		/// getDisplayString uses the same cast.
		/// </summary>
		public PrimitiveModelEntity getContainer() {
			VelteLix.PrimitiveModelEntity result = ((VelteLix.PrimitiveModelEntity)r).getContainer();
			PrimitiveModelEntity result_0 = new PrimitiveModelEntityImpl(result);
			return result_0;
		}
		public string getDisplayString() {
			return ((VelteLix.PrimitiveModelEntity)r).getDisplayString();
		}
	}
}
