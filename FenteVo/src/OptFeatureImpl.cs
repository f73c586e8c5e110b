using System;
using System.Linq;
using System.Runtime.InteropServices;
using System.Reflection;

namespace FenteVo 
{
	/// <summary>
	/// <para type="description">Optimization Feature Interface</para>
	/// </summary>
	[ComVisible(true), ClassInterface(ClassInterfaceType.None)]
	public class OptFeatureImpl : OptFeature 
	{
		/// <summary>
		/// The wrapped native feature. Every member forwards to it, and the class keeps no state of
		/// its own.
		/// </summary>
		private VelteLix.OptFeature r;

		/// <summary>
		/// Only code in this assembly creates wrappers. COM clients receive them from other wrapped
		/// calls and cannot construct one directly.
		/// </summary>
		internal OptFeatureImpl(VelteLix.OptFeature r) {
			this.r = r;
		}

		/// <summary>
		/// The get_ prefix lets a COM client read a value, while the same name without the prefix
		/// writes it. A getter and a setter cannot share one method name when they differ only by
		/// return type.
		/// </summary>
		public string get_comp() 
		{
			return r.comp();
		}

		public void comp(string compName) 
		{
			r.comp(compName);
		}

		public string get_constr() 
		{
			return r.constr();
		}

		public void constr(string constrExpr) 
		{
			r.constr(constrExpr);
		}

		public string get_lbound() 
		{
			return r.lbound();
		}

		public void lbound(string boundExpr) 
		{
			r.lbound(boundExpr);
		}

		public string get_scale() 
		{
			return r.scale();
		}

		public void scale(string scaleExpr) 
		{
			r.scale(scaleExpr);
		}

		public string get_ubound() 
		{
			return r.ubound();
		}

		public void ubound(string boundExpr) 
		{
			r.ubound(boundExpr);
		}

		/// <summary>
		/// <para type="description">Returns all allowed property values as a string Array.</para>
		/// </summary>
		public string[] getAllowedPropertyValues(string name) {
			// The field is typed as VelteLix.OptFeature, so the inherited PropFeature members are
			// reached through an 'as' cast. If r did not implement that interface, the cast would
			// yield null and the call would throw NullReferenceException instead of
			// InvalidCastException.
			return (r as VelteLix.PropFeature).getAllowedPropertyValues(name);
		}

		/// <summary>
		/// <para type="description">Returns the value of the boolean type property named name.</para>
		/// </summary>
		public bool getBoolean(string name) {
			return (r as VelteLix.PropFeature).getBoolean(name);
		}

		/// <summary>
		/// <para type="description">Returns an array of the boolean type property named name.</para>
		/// </summary>
		public bool[] getBooleanArray(string name) {
			return (r as VelteLix.PropFeature).getBooleanArray(name);
		}

		/// <summary>
		/// <para type="description">Returns a matrix of the boolean type property named name.</para>
		/// </summary>
		public bool[,] getBooleanMatrix(string name) {
			// The native API returns a jagged array, but COM clients expect a rectangular
			// SAFEARRAY. ja2a copies it into a rectangular bool[,], for example a jagged
			// {{true,false},{false,true}} becomes a 2x2 array.
			return ConvertUtils.ja2a((r as VelteLix.PropFeature).getBooleanMatrix(name));
		}

		/// <summary>
		/// <para type="description">Returns the value of the double type property named name.</para>
		/// </summary>
		public double getDouble(string name) {
			return (r as VelteLix.PropFeature).getDouble(name);
		}

		/// <summary>
		/// <para type="description">Returns an array of the double type property named name.</para>
		/// </summary>
		public double[] getDoubleArray(string name) {
			return (r as VelteLix.PropFeature).getDoubleArray(name);
		}

		/// <summary>
		/// <para type="description">Returns a matrix of the double type property named name.</para>
		/// </summary>
		public double[,] getDoubleMatrix(string name) {
			// Converts the native jagged double matrix into a rectangular double[,] so that COM
			// can marshal it as a two-dimensional array.
			return ConvertUtils.ja2a((r as VelteLix.PropFeature).getDoubleMatrix(name));
		}

		/// <summary>
		/// <para type="description">Returns the index of the entry key in the range 0 ... size -1. If the entry key is not found, the method returns size.</para>
		/// </summary>
		public int getEntryKeyIndex(string name, string key) {
			// The result is not checked here. A missing key returns the list size, so a caller
			// must compare the result with that size before using it as an index.
			return (r as VelteLix.PropFeature).getEntryKeyIndex(name, key);
		}

		/// <summary>
		/// <para type="description">Returns the key string array of the entry property named name.</para>
		/// </summary>
		public string[] getEntryKeys(string name) {
			return (r as VelteLix.PropFeature).getEntryKeys(name);
		}

		/// <summary>
		/// <para type="description">Returns the int type property named name.</para>
		/// </summary>
		public int getInt(string name) {
			return (r as VelteLix.PropFeature).getInt(name);
		}

		/// <summary>
		/// <para type="description">Returns an array of the integer type property named name.</para>
		/// </summary>
		public int[] getIntArray(string name) {
			return (r as VelteLix.PropFeature).getIntArray(name);
		}

		/// <summary>
		/// <para type="description">Returns a matrix of the integer type property named name.</para>
		/// </summary>
		public int[,] getIntMatrix(string name) {
			// Converts the jagged int matrix into the rectangular form that COM can marshal.
			return ConvertUtils.ja2a((r as VelteLix.PropFeature).getIntMatrix(name));
		}

		/// <summary>
		/// <para type="description">getString(String name)</para>
		/// <para type="description">Returns the string type property named name.</para>
		/// <para type="description"></para>
		/// <para type="description">getString(String name, String separator)</para>
		/// <para type="description">Returns the string type property named name using the string separator as a separator when converting an array to a string.</para>
		/// <para type="description"></para>
		/// <para type="description">getString(String name, int index)</para>
		/// <para type="description">Returns the array string type property named name and index.</para>
		/// <para type="description"></para>
		/// <para type="description">getString(String name, int index1, int index2)</para>
		/// <para type="description">Returns the matrix string type property named name and indices.</para>
		/// </summary>
		public string getString([Optional] object o1, [Optional] object o2, [Optional] object o3) {
			// COM passes System.Reflection.Missing for omitted optional arguments, never null.
			// Testing for Missing is therefore what tells the one-argument form apart from the
			// others.
			if(((o1 is string) && (o2 is Missing)) && (o3 is Missing))
			{
				return (r as VelteLix.PropFeature).getString((string)o1);
			}
			// A string in the second position selects the separator overload. An integer there
			// selects the indexed overload below, so the runtime type of o2 alone decides which
			// native call runs.
			if((((o1 is string) && (o2 is string)) && (o3 is Missing)))
			{
				return (r as VelteLix.PropFeature).getString((string)o1, (string)o2);
			}
			// A short is accepted as well as an int, because script clients often pass 16-bit
			// integers. Convert.ToInt32 widens either one without loss. A double index, as some
			// scripting hosts send for numeric literals, matches no branch and ends in the
			// ArgumentException.
			if((((o1 is string) && (o2 is int || o2 is short)) && (o3 is Missing)))
			{
				return (r as VelteLix.PropFeature).getString((string)o1, Convert.ToInt32(o2));
			}
			// The two-index form needs both indices to be integral. A matrix lookup such as
			// getString("p", 1, 2) reaches this branch.
			if((((o1 is string) && (o2 is int || o2 is short) && (o3 is int || o3 is short))))
			{
				return (r as VelteLix.PropFeature).getString((string)o1, Convert.ToInt32(o2), Convert.ToInt32(o3));
			}
			// No branch matched, for example because the first argument is not a string or an
			// index is not integral. No native call has been made at this point.
			throw new ArgumentException("Invalid argument type for function: OptFeature.getString");
		}

		/// <summary>
		/// <para type="description">Returns an array of the string type property named name.</para>
		/// </summary>
		public string[] getStringArray(string name) {
			return (r as VelteLix.PropFeature).getStringArray(name);
		}

		/// <summary>
		/// <para type="description">Returns a matrix of the string type property named name.</para>
		/// </summary>
		public string[,] getStringMatrix(string name) {
			// Converts the jagged string matrix into a rectangular string[,] for COM.
			return ConvertUtils.ja2a((r as VelteLix.PropFeature).getStringMatrix(name));
		}

		/// <summary>
		/// <para type="description">Returns the type of the property feature.</para>
		/// </summary>
		public string getType() {
			return (r as VelteLix.PropFeature).getType();
		}

		/// <summary>
		/// <para type="description">Returns the type of the value of the property named name.</para>
		/// </summary>
		public string getValueType(string name) {
			return (r as VelteLix.PropFeature).getValueType(name);
		}

		/// <summary>
		/// <para type="description">Returns hasProperty (Boolean) true if the property feature has a named property named property.</para>
		/// </summary>
		public bool hasProperty(string name) {
			return (r as VelteLix.PropFeature).hasProperty(name);
		}

		/// <summary>
		/// <para type="description">Returns hasSelection (Boolean) true if the feature has a selection.</para>
		/// </summary>
		public bool hasSelection() {
			return (r as VelteLix.PropFeature).hasSelection();
		}

		/// <summary>
		/// <para type="description">Moves the elements with index in the range from firstIndex to lastIndex to the position defined by newPosition for the property with name name.</para>
		/// </summary>
		public PropFeature move(string name, int firstIndex, int lastIndex, int newPosition) {
			// The native call returns a feature object, which is wrapped in a new PropFeatureImpl
			// so that COM clients receive a COM-visible type. Each call creates a new wrapper.
			VelteLix.PropFeature pres = (r as VelteLix.PropFeature).move(name, firstIndex, lastIndex, newPosition);
			PropFeature presImpl = new PropFeatureImpl(pres);
			return presImpl;
		}

		/// <summary>
		/// <para type="description">The properties command lists all properties supported by the property feature.</para>
		/// </summary>
		public string[] properties() {
			return (r as VelteLix.PropFeature).properties();
		}

		/// <summary>
		/// <para type="description">Removes the element at index for the list property with name name.</para>
		/// </summary>
		public PropFeature remove(string name, int index) {
			VelteLix.PropFeature pres = (r as VelteLix.PropFeature).remove(name, index);
			PropFeature presImpl = new PropFeatureImpl(pres);
			return presImpl;
		}

		/// <summary>
		/// <para type="description">Returns the new local selection corresponding to the geometric entity (domain, boundary, edge, or point, etc.) No selection boxes are created on the geometry.</para>
		/// </summary>
		public LocalSelection selection() {
			// This cast differs from the others: selection() is reached through SelectionEntity,
			// not PropFeature.
			VelteLix.LocalSelection pres = (r as VelteLix.SelectionEntity).selection();
			LocalSelection presImpl = new LocalSelectionImpl(pres);
			return presImpl;
		}

		/// <summary>
		/// <para type="description">Returns the selection named name.</para>
		/// </summary>
		public AbstractSelection get_selection(string name) 
		{
			// The COM name get_selection with a parameter maps onto the native selection(name).
			// The parameterless selection() above returns a local selection instead.
			VelteLix.AbstractSelection pres = (r as VelteLix.PropFeature).selection(name);
			AbstractSelection presImpl = new AbstractSelectionImpl(pres);
			return presImpl;
		}

		/// <summary>
		/// <para type="description">set(String name, String s)</para>
		/// <para type="description">Sets the string property named name to the string s.</para>
		/// <para type="description"></para>
		/// <para type="description">set(String name, String[] s)</para>
		/// <para type="description">Sets the string with index i in the array String Property named name to s[i].</para>
		/// <para type="description"></para>
		/// <para type="description">set(String name, String[][] s)</para>
		/// <para type="description">Sets the string property named name to the string arrays s.</para>
		/// <para type="description"></para>
		/// <para type="description">set(String name, boolean b)</para>
		/// <para type="description">Sets the boolean property named name to the Boolean value b.</para>
		/// <para type="description"></para>
		/// <para type="description">set(String name, boolean[])</para>
		/// <para type="description">Sets the boolean property named name to the boolean values b.</para>
		/// <para type="description"></para>
		/// <para type="description">set(String name, boolean[][])</para>
		/// <para type="description">Sets the boolean property named name to the boolean arrays b.</para>
		/// <para type="description"></para>
		/// <para type="description">set(String name, double d)</para>
		/// <para type="description">Sets the property local to this node named name to the value d.</para>
		/// <para type="description"></para>
		/// <para type="description">set(String name, double[])</para>
		/// <para type="description">Sets the property named name to any array or matrix of double values.</para>
		/// <para type="description"></para>
		/// <para type="description">set(String name, double[][])</para>
		/// <para type="description">Sets the property named name to an array of arrays of double values.</para>
		/// <para type="description"></para>
		/// <para type="description">set(String name, int v)</para>
		/// <para type="description">Sets the int property local to this node named name to the value v.</para>
		/// <para type="description"></para>
		/// <para type="description">set(String name, int[])</para>
		/// <para type="description">Sets the property named name to any array or matrix of integer values.</para>
		/// <para type="description"></para>
		/// <para type="description">set(String name, int[][])</para>
		/// <para type="description">Sets the property named name to an array of arrays of integer values.</para>
		/// </summary>
		public void set([Optional] object o1, [Optional] object o2) {
			// Overloads are picked in the order written, by the runtime type of o2. No numeric
			// conversion happens between element types: an int argument never reaches the double
			// branch, and a double never reaches the int branch.
			if(((o1 is string) && (o2 is string)))
			{
				(r as VelteLix.PropFeature).set((string)o1, (string)o2);
				return;
			}
			if(((o1 is string) && (o2 is string[])))
			{
				(r as VelteLix.PropFeature).set((string)o1, (string[])o2);
				return;
			}
			// A rectangular string[,] from COM is converted to the jagged form the native
			// set(String, String[][]) expects. For a 2x3 input this yields 2 inner arrays of
			// length 3.
			if(((o1 is string) && (o2 is string[,])))
			{
				(r as VelteLix.PropFeature).set((string)o1, ConvertUtils.a2ja((string[,])o2));
				return;
			}
			// A bool is tested before any numeric type, so a COM VARIANT_BOOL is always stored as
			// a boolean property and never as a number.
			if((((o1 is string) && (o2 is bool))))
			{
				(r as VelteLix.PropFeature).set((string)o1, (bool)o2);
				return;
			}
			if(((o1 is string) && (o2 is bool[])))
			{
				(r as VelteLix.PropFeature).set((string)o1, (bool[])o2);
				return;
			}
			// A rectangular bool[,] is converted to jagged before it is passed to the native call.
			if(((o1 is string) && (o2 is bool[,])))
			{
				(r as VelteLix.PropFeature).set((string)o1, ConvertUtils.a2ja((bool[,])o2));
				return;
			}
			if((((o1 is string) && (o2 is double))))
			{
				(r as VelteLix.PropFeature).set((string)o1, (double)o2);
				return;
			}
			if(((o1 is string) && (o2 is double[])))
			{
				(r as VelteLix.PropFeature).set((string)o1, (double[])o2);
				return;
			}
			// A rectangular double[,] is converted to the jagged double[][] that the native API
			// expects.
			if(((o1 is string) && (o2 is double[,])))
			{
				(r as VelteLix.PropFeature).set((string)o1, ConvertUtils.a2ja((double[,])o2));
				return;
			}
			if((((o1 is string) && (o2 is int)) || (o2 is short)))
			{
				(r as VelteLix.PropFeature).set((string)o1, Convert.ToInt32(o2));
				return;
			}
			if(((o1 is string) && (o2 is int[])))
			{
				(r as VelteLix.PropFeature).set((string)o1, (int[])o2);
				return;
			}
			// A rectangular int[,] is converted to jagged int[][] before forwarding.
			if(((o1 is string) && (o2 is int[,])))
			{
				(r as VelteLix.PropFeature).set((string)o1, ConvertUtils.a2ja((int[,])o2));
				return;
			}
			// The method is reached only when no branch matched. This includes a missing o2 and
			// arrays of other element types, such as object[] from scripts.
			throw new ArgumentException("Invalid argument type for function: OptFeature.set");
		}

		/// <summary>
		/// <para type="description">setEntry(String name, String key, String s)</para>
		/// <para type="description">Sets the property array or inner array property named name to the values s.</para>
		/// <para type="description"></para>
		/// <para type="description">setEntry(String name, String key, boolean flag)</para>
		/// <para type="description">Sets the entry property with the name name and the key key to the Boolean value b.</para>
		/// <para type="description"></para>
		/// <para type="description">setEntry(String name, String key, double d)</para>
		/// <para type="description">Sets the entry property with the name name and the key key to the double value d.</para>
		/// <para type="description"></para>
		/// <para type="description">setEntry(String name, String key, int v)</para>
		/// <para type="description">Sets the entry property with the name name and the key key to the integer value v.</para>
		/// </summary>
		public PropFeature setEntry([Optional] object o1, [Optional] object o2, [Optional] object o3) {
			// Each overload returns the feature, which is wrapped again so that a caller can chain
			// further calls on the result.
			if(((o1 is string) && (o2 is string) && (o3 is string)))
			{
				VelteLix.PropFeature pres = (r as VelteLix.PropFeature).setEntry((string)o1, (string)o2, (string)o3);
				PropFeature presImpl = new PropFeatureImpl(pres);
				return presImpl;
			}
			// A bool value maps to the boolean entry overload. Because the bool test comes before
			// the numeric tests, true and false are never treated as numbers.
			if(((o1 is string) && (o2 is string) && (o3 is bool)))
			{
				VelteLix.PropFeature pres = (r as VelteLix.PropFeature).setEntry((string)o1, (string)o2, (bool)o3);
				PropFeature presImpl = new PropFeatureImpl(pres);
				return presImpl;
			}
			// A double is forwarded unchanged. An integer does not fall into this branch and is
			// handled by the next one.
			if(((o1 is string) && (o2 is string) && (o3 is double)))
			{
				VelteLix.PropFeature pres = (r as VelteLix.PropFeature).setEntry((string)o1, (string)o2, (double)o3);
				PropFeature presImpl = new PropFeatureImpl(pres);
				return presImpl;
			}
			if((((o1 is string) && (o2 is string) && (o3 is int)) || (o3 is short)))
			{
				VelteLix.PropFeature pres = (r as VelteLix.PropFeature).setEntry((string)o1, (string)o2, Convert.ToInt32(o3));
				PropFeature presImpl = new PropFeatureImpl(pres);
				return presImpl;
			}
			// No native call is made when the argument types do not match any supported overload.
			throw new ArgumentException("Invalid argument type for function: OptFeature.setEntry");
		}

		/// <summary>
		/// <para type="description">setIndex(String name, String s, int index)</para>
		/// <para type="description">Sets the property array or inner array property named name on the form name(index) to the value s. index is used for the first array dimension of the element entry property array corresponding to the property named name or name(array index).</para>
		/// <para type="description"></para>
		/// <para type="description">setIndex(String name, String[] s, int index)</para>
		/// <para type="description">Sets the entry property with the name name for the selection for the coordinate direction index (int) to the value array s.</para>
		/// <para type="description"></para>
		/// <para type="description">setIndex(String name, boolean flag, int index)</para>
		/// <para type="description">Sets the property array named name for a specific index value dimIndex for the first dimension of the array to the Boolean value b.</para>
		/// <para type="description"></para>
		/// <para type="description">setIndex(String name, boolean[] name, int index)</para>
		/// <para type="description">Sets the property with the name name on the form name(index) to the value array b.</para>
		/// <para type="description"></para>
		/// <para type="description">setIndex(String name, double d, int index)</para>
		/// <para type="description">Sets the property with the name name on the form name(index) to the value d.</para>
		/// <para type="description"></para>
		/// <para type="description">setIndex(String name, double[] name, int index)</para>
		/// <para type="description">Sets the property with the name name on the form name(index) to the value array b.</para>
		/// <para type="description"></para>
		/// <para type="description">setIndex(String name, int v, int index)</para>
		/// <para type="description">Sets the property with the name name on the form name(index) to the value v.</para>
		/// <para type="description"></para>
		/// <para type="description">setIndex(String name, int[] v, int index)</para>
		/// <para type="description">Sets the property array or inner array property named name on the form name(index) to the value.</para>
		/// <para type="description"></para>
		/// <para type="description">setIndex(String name, String s, int index1, int index2)</para>
		/// <para type="description">Sets name(index1, index2) to a string value.</para>
		/// <para type="description"></para>
		/// <para type="description">setIndex(String name, boolean b, int index1, int index2)</para>
		/// <para type="description">Sets name(index1, index2) to a boolean value.</para>
		/// <para type="description"></para>
		/// <para type="description">setIndex(String name, double d, int index1, int index2)</para>
		/// <para type="description">Sets name(index1, index2) to a double value.</para>
		/// <para type="description"></para>
		/// <para type="description">setIndex(String name, int v, int index1, int index2)</para>
		/// <para type="description">Sets name(index1, index2) to a int value.</para>
		/// </summary>
		public PropFeature setIndex([Optional] object o1, [Optional] object o2, [Optional] object o3, [Optional] object o4) {
			// Whether o4 is Missing separates the three-argument form name(index) from the
			// four-argument form name(index1, index2). Without this test, an integral o4 would be
			// swallowed by the three-argument branch.
			if(((o1 is string) && (o2 is string) && (o3 is int || o3 is short) && (o4 is Missing)))
			{
				VelteLix.PropFeature pres = (r as VelteLix.PropFeature).setIndex((string)o1, (string)o2, Convert.ToInt32(o3));
				PropFeature presImpl = new PropFeatureImpl(pres);
				return presImpl;
			}
			// Array values are supported only in the single-index form. A 2D matrix value has no
			// overload here.
			if(((o1 is string) && (o2 is string[]) && (o3 is int || o3 is short) && (o4 is Missing)))
			{
				VelteLix.PropFeature pres = (r as VelteLix.PropFeature).setIndex((string)o1, (string[])o2, Convert.ToInt32(o3));
				PropFeature presImpl = new PropFeatureImpl(pres);
				return presImpl;
			}
			if(((o1 is string) && (o2 is bool) && (o3 is int || o3 is short) && (o4 is Missing)))
			{
				VelteLix.PropFeature pres = (r as VelteLix.PropFeature).setIndex((string)o1, (bool)o2, Convert.ToInt32(o3));
				PropFeature presImpl = new PropFeatureImpl(pres);
				return presImpl;
			}
			if(((o1 is string) && (o2 is bool[]) && (o3 is int || o3 is short) && (o4 is Missing)))
			{
				VelteLix.PropFeature pres = (r as VelteLix.PropFeature).setIndex((string)o1, (bool[])o2, Convert.ToInt32(o3));
				PropFeature presImpl = new PropFeatureImpl(pres);
				return presImpl;
			}
			if(((o1 is string) && (o2 is double) && (o3 is int || o3 is short) && (o4 is Missing)))
			{
				VelteLix.PropFeature pres = (r as VelteLix.PropFeature).setIndex((string)o1, (double)o2, Convert.ToInt32(o3));
				PropFeature presImpl = new PropFeatureImpl(pres);
				return presImpl;
			}
			if(((o1 is string) && (o2 is double[]) && (o3 is int || o3 is short) && (o4 is Missing)))
			{
				VelteLix.PropFeature pres = (r as VelteLix.PropFeature).setIndex((string)o1, (double[])o2, Convert.ToInt32(o3));
				PropFeature presImpl = new PropFeatureImpl(pres);
				return presImpl;
			}
			// In an integer value with an integer index, both arguments are widened with
			// Convert.ToInt32, so a mix of short and int is accepted.
			if(((o1 is string) && (o2 is int || o2 is short) && (o3 is int || o3 is short) && (o4 is Missing)))
			{
				VelteLix.PropFeature pres = (r as VelteLix.PropFeature).setIndex((string)o1, Convert.ToInt32(o2), Convert.ToInt32(o3));
				PropFeature presImpl = new PropFeatureImpl(pres);
				return presImpl;
			}
			if(((o1 is string) && (o2 is int[]) && (o3 is int || o3 is short) && (o4 is Missing)))
			{
				VelteLix.PropFeature pres = (r as VelteLix.PropFeature).setIndex((string)o1, (int[])o2, Convert.ToInt32(o3));
				PropFeature presImpl = new PropFeatureImpl(pres);
				return presImpl;
			}
			// The four-argument forms repeat the value types of the single-index forms, with both
			// indices required to be integral.
			if(((o1 is string) && (o2 is string) && (o3 is int || o3 is short) && (o4 is int || o4 is short)))
			{
				VelteLix.PropFeature pres = (r as VelteLix.PropFeature).setIndex((string)o1, (string)o2, Convert.ToInt32(o3), Convert.ToInt32(o4));
				PropFeature presImpl = new PropFeatureImpl(pres);
				return presImpl;
			}
			if(((o1 is string) && (o2 is bool) && (o3 is int || o3 is short) && (o4 is int || o4 is short)))
			{
				VelteLix.PropFeature pres = (r as VelteLix.PropFeature).setIndex((string)o1, (bool)o2, Convert.ToInt32(o3), Convert.ToInt32(o4));
				PropFeature presImpl = new PropFeatureImpl(pres);
				return presImpl;
			}
			if(((o1 is string) && (o2 is double) && (o3 is int || o3 is short) && (o4 is int || o4 is short)))
			{
				VelteLix.PropFeature pres = (r as VelteLix.PropFeature).setIndex((string)o1, (double)o2, Convert.ToInt32(o3), Convert.ToInt32(o4));
				PropFeature presImpl = new PropFeatureImpl(pres);
				return presImpl;
			}
			if(((o1 is string) && (o2 is int || o2 is short) && (o3 is int || o3 is short) && (o4 is int || o4 is short)))
			{
				VelteLix.PropFeature pres = (r as VelteLix.PropFeature).setIndex((string)o1, Convert.ToInt32(o2), Convert.ToInt32(o3), Convert.ToInt32(o4));
				PropFeature presImpl = new PropFeatureImpl(pres);
				return presImpl;
			}
			// An unmatched combination, such as a double index, is rejected without touching the
			// model.
			throw new ArgumentException("Invalid argument type for function: OptFeature.setIndex");
		}

		/// <summary>
		/// <para type="description">Sets the property local to this node isOn (Boolean).</para>
		/// </summary>
		public ModelEntity active(bool flag) 
		{
			// The cast goes through ModelEntity because active, label, tag and similar members are
			// declared there. The result is wrapped as a ModelEntity, not an OptFeature, so calls
			// chained on it see only ModelEntity members.
			VelteLix.ModelEntity pres = (r as VelteLix.ModelEntity).active(flag);
			ModelEntity presImpl = new ModelEntityImpl(pres);
			return presImpl;
		}

		/// <summary>
		/// <para type="description">Returns author (String) if this node has the author set locally.</para>
		/// </summary>
		public string get_author() 
		{
			return (r as VelteLix.ModelEntity).author();
		}

		/// <summary>
		/// <para type="description">Sets the local author of this node to name.</para>
		/// </summary>
		public ModelEntity author(string name) 
		{
			VelteLix.ModelEntity pres = (r as VelteLix.ModelEntity).author(name);
			ModelEntity presImpl = new ModelEntityImpl(pres);
			return presImpl;
		}

		/// <summary>
		/// <para type="description">Returns comments (String) if this node has the comments set locally.</para>
		/// </summary>
		public string get_comments() 
		{
			return (r as VelteLix.ModelEntity).comments();
		}

		/// <summary>
		/// <para type="description">Sets the local comments string of this node to comment.</para>
		/// </summary>
		public ModelEntity comments(string comment) 
		{
			VelteLix.ModelEntity pres = (r as VelteLix.ModelEntity).comments(comment);
			ModelEntity presImpl = new ModelEntityImpl(pres);
			return presImpl;
		}

		/// <summary>
		/// <para type="description">Date and time when the feature was created.</para>
		/// </summary>
		public string dateCreated() {
			return (r as VelteLix.ModelEntity).dateCreated();
		}

		/// <summary>
		/// <para type="description">Date and time when the feature was last modified.</para>
		/// </summary>
		public string dateModified() {
			return (r as VelteLix.ModelEntity).dateModified();
		}

		/// <summary>
		/// <para type="description">docMarker()</para>
		/// <para type="description">Returns the documentation marker(s) for the feature.</para>
		/// <para type="description"></para>
		/// <para type="description">docMarker(String separator)</para>
		/// <para type="description">Returns the documentation marker(s) separated by separator.</para>
		/// </summary>
		public string docMarker([Optional] object o1) {
			// A call with no argument arrives as Missing, so this test selects the parameterless
			// native overload.
			if((o1 is Missing))
			{
				return (r as VelteLix.ModelEntity).docMarker();
			}
			if((o1 is string))
			{
				return (r as VelteLix.ModelEntity).docMarker((string)o1);
			}
			throw new ArgumentException("Invalid argument type for function: OptFeature.docMarker");
		}

		/// <summary>
		/// <para type="description">help()</para>
		/// <para type="description">Returns the complete help string.</para>
		/// <para type="description"></para>
		/// <para type="description">help(String type)</para>
		/// <para type="description">Returns the help string if it exists for this node.</para>
		/// </summary>
		public string help([Optional] object o1) {
			// The same Missing-versus-string dispatch as in docMarker. Any other argument type
			// throws.
			if((o1 is Missing))
			{
				return (r as VelteLix.ModelEntity).help();
			}
			if((o1 is string))
			{
				return (r as VelteLix.ModelEntity).help((string)o1);
			}
			throw new ArgumentException("Invalid argument type for function: OptFeature.help");
		}

		/// <summary>
		/// <para type="description">Returns the name of the icon to use in connection with this node.</para>
		/// </summary>
		public string icon() {
			return (r as VelteLix.ModelEntity).icon();
		}

		/// <summary>
		/// <para type="description">Returns true if isActive (Boolean) of this node is set to true.</para>
		/// </summary>
		public bool isActive() {
			return (r as VelteLix.ModelEntity).isActive();
		}

		/// <summary>
		/// <para type="description">Returns label (String) if this node has a label set locally.</para>
		/// </summary>
		public string get_label() 
		{
			return (r as VelteLix.ModelEntity).label();
		}

		/// <summary>
		/// <para type="description">Sets the local label string of this node to label</para>
		/// </summary>
		public ModelEntity label(string label) 
		{
			VelteLix.ModelEntity pres = (r as VelteLix.ModelEntity).label(label);
			ModelEntity presImpl = new ModelEntityImpl(pres);
			return presImpl;
		}

		/// <summary>
		/// <para type="description">Name of last user to modify this feature.</para>
		/// </summary>
		public string lastModifiedBy() {
			return (r as VelteLix.ModelEntity).lastModifiedBy();
		}

		/// <summary>
		/// <para type="description">Returns model (String) if this node has a model tag set locally.</para>
		/// </summary>
		public string get_model() 
		{
			return (r as VelteLix.ModelEntity).model();
		}

		/// <summary>
		/// <para type="description">Sets the tag of the model (tree corresponding to this model object) for this feature.</para>
		/// </summary>
		public ModelEntity model(string modelTag) 
		{
			VelteLix.ModelEntity pres = (r as VelteLix.ModelEntity).model(modelTag);
			ModelEntity presImpl = new ModelEntityImpl(pres);
			return presImpl;
		}

		/// <summary>
		/// <para type="description">Returns name (String) if this node has a name set locally.</para>
		/// </summary>
		public string get_name() 
		{
			return (r as VelteLix.ModelEntity).name();
		}

		/// <summary>
		/// <para type="description">Sets the local name of this node to arg0.</para>
		/// </summary>
		public ModelEntity name(string arg0) 
		{
			VelteLix.ModelEntity pres = (r as VelteLix.ModelEntity).name(arg0);
			ModelEntity presImpl = new ModelEntityImpl(pres);
			return presImpl;
		}

		/// <summary>
		/// <para type="description">Sets the author of the node to the user with the given name.</para>
		/// </summary>
		public ModelEntity resetAuthor(string name) {
			VelteLix.ModelEntity pres = (r as VelteLix.ModelEntity).resetAuthor(name);
			ModelEntity presImpl = new ModelEntityImpl(pres);
			return presImpl;
		}

		/// <summary>
		/// <para type="description">Returns the node scope (general, local, or global).</para>
		/// </summary>
		public string scope() {
			return (r as VelteLix.ModelEntity).scope();
		}

		/// <summary>
		/// <para type="description">Returns tag (String), useful when you don't know the node type.</para>
		/// </summary>
		public string get_tag() 
		{
			return (r as VelteLix.ModelEntity).tag();
		}

		/// <summary>
		/// <para type="description">Sets the tag string of this node to tag.</para>
		/// </summary>
		public ModelEntity tag(string tag) 
		{
			VelteLix.ModelEntity pres = (r as VelteLix.ModelEntity).tag(tag);
			ModelEntity presImpl = new ModelEntityImpl(pres);
			return presImpl;
		}

		/// <summary>
		/// <para type="description">Date and time when the feature was created.</para>
		/// </summary>
		public long timeCreated() {
			// This returns the raw long from the native API. No conversion to a date is done here.
			return (r as VelteLix.ModelEntity).timeCreated();
		}

		/// <summary>
		/// <para type="description">Date and time when the feature was last modified.</para>
		/// </summary>
		public long timeModified() {
			return (r as VelteLix.ModelEntity).timeModified();
		}

		/// <summary>
		/// <para type="description">Returns the version string if this node has the version set locally.</para>
		/// </summary>
		public string get_version() 
		{
			return (r as VelteLix.ModelEntity).version();
		}

		/// <summary>
		/// <para type="description">Sets the local version string of this node to version.</para>
		/// </summary>
		public ModelEntity version(string version) 
		{
			VelteLix.ModelEntity pres = (r as VelteLix.ModelEntity).version(version);
			ModelEntity presImpl = new ModelEntityImpl(pres);
			return presImpl;
		}

		/// <summary>
		/// ToString, GetHashCode and Equals all delegate to the native object. Two wrappers created
		/// by separate calls around the same feature therefore compare equal and hash alike.
		/// </summary>
		public override string ToString() {
			return r.ToString();
		}

		public override int GetHashCode() {
			return r.GetHashCode();
		}

		/// <summary>
		/// Only another OptFeatureImpl can compare equal. A PropFeatureImpl or ModelEntityImpl
		/// wrapping the same native node returns false.
		/// </summary>
		public override bool Equals(object obj) {
			OptFeatureImpl objImpl = obj as OptFeatureImpl;
			if (objImpl == null)
			    return false;
			return r.Equals(objImpl.r);
		}

		/// <summary>
		/// <para type="description">Returns the container (parent node).</para>
		/// </summary>
		public PrimitiveModelEntity getContainer() 
		{
			// The parent is wrapped as a PrimitiveModelEntity, whatever its actual native type.
			VelteLix.PrimitiveModelEntity pres = (r as VelteLix.PrimitiveModelEntity).getContainer();
			PrimitiveModelEntity presImpl = new PrimitiveModelEntityImpl(pres);
			return presImpl;
		}

		/// <summary>
		/// <para type="description">Returns the display string.</para>
		/// </summary>
		public string getDisplayString() {
			return (r as VelteLix.PrimitiveModelEntity).getDisplayString();
		}
	}
}
