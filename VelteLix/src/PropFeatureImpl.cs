/*
 * Supplies proxy base classes. SelectionEntityImpl adds a selection query, PropFeatureImpl builds
 * on it with typed property getters and setters, and PropFeatureListImpl creates such features in
 * a list. Each member makes one APIEngine.RunMethod call with this proxy, the engine method name
 * and each argument behind its type code: 0, 1 and 2 for string forms, 3, 4 and 20 for bool forms,
 * 5 to 7 for int forms and 12 to 14 for double forms. It then casts the returned object.
 */
namespace VelteLix
{
	using VelteLix.Engine;

	/// <summary>
	/// Proxy base of the entities that carry a default selection.
	/// </summary>
	public class SelectionEntityImpl : ModelEntityImpl, SelectionEntity
	{
		internal SelectionEntityImpl(int ModelID, int ObjectID, int[] ObjectLocation) : base(ModelID, ObjectID, ObjectLocation) { }
		/// <summary>
		/// Returns the default selection as LocalSelection; a returned object of another type makes
		/// the cast throw InvalidCastException.
		/// </summary>
		public LocalSelection selection() {
			return (LocalSelection) APIEngine.RunMethod(this, "selection");
		}
	}

	/// <summary>
	/// Proxy base of the features with properties (the sections of the model tree).
	/// </summary>
	public class PropFeatureImpl : SelectionEntityImpl, PropFeature
	{
		internal PropFeatureImpl(int ModelID, int ObjectID, int[] ObjectLocation) : base(ModelID, ObjectID, ObjectLocation) { }
		/// <summary>
		/// Chains to the full constructor with a null ObjectLocation, so the base class receives
		/// null for it.
		/// </summary>
		internal PropFeatureImpl(int ModelID, int ObjectID) : this(ModelID, ObjectID, null) { }
		public PropFeature set(string name, bool value) {
			// The set overloads differ only in the code sent with the value, and C# picks one from
			// the argument's static type: set("a", 1) sends 5, set("a", 1.0) sends 12, and
			// set("a", true) sends 3.
			return (PropFeature) APIEngine.RunMethod(this, "set", 0, name, 3, value);
		}
		public PropFeature set(string name, bool[] value) {
			// Boolean arrays use code 4 and jagged boolean matrices code 20, unlike the int and
			// double families, which run 5 to 7 and 12 to 14.
			return (PropFeature) APIEngine.RunMethod(this, "set", 0, name, 4, value);
		}
		public PropFeature set(string name, bool[][] value) {
			return (PropFeature) APIEngine.RunMethod(this, "set", 0, name, 20, value);
		}
		public PropFeature set(string name, double value) {
			return (PropFeature) APIEngine.RunMethod(this, "set", 0, name, 12, value);
		}
		public PropFeature set(string name, double[] value) {
			return (PropFeature) APIEngine.RunMethod(this, "set", 0, name, 13, value);
		}
		public PropFeature set(string name, double[][] value) {
			return (PropFeature) APIEngine.RunMethod(this, "set", 0, name, 14, value);
		}
		public PropFeature set(string name, int value) {
			return (PropFeature) APIEngine.RunMethod(this, "set", 0, name, 5, value);
		}
		public PropFeature set(string name, int[] value) {
			return (PropFeature) APIEngine.RunMethod(this, "set", 0, name, 6, value);
		}
		public PropFeature set(string name, int[][] value) {
			return (PropFeature) APIEngine.RunMethod(this, "set", 0, name, 7, value);
		}
		public PropFeature set(string name, string value) {
			// A null value must be typed, as in (string)null, to reach this overload; a bare null
			// is ambiguous among the string and array overloads and does not compile.
			return (PropFeature) APIEngine.RunMethod(this, "set", 0, name, 0, value);
		}
		public PropFeature set(string name, string[] value) {
			return (PropFeature) APIEngine.RunMethod(this, "set", 0, name, 1, value);
		}
		public PropFeature set(string name, string[][] value) {
			return (PropFeature) APIEngine.RunMethod(this, "set", 0, name, 2, value);
		}
		public PropFeature setEntry(string name, string key, string value) {
			// setEntry sends name and key as strings and then the value with its type code, so
			// setEntry("m", "k", 3) binds the int overload and sends 0 "m", 0 "k", 5 3.
			return (PropFeature) APIEngine.RunMethod(this, "setEntry", 0, name, 0, key, 0, value);
		}
		public PropFeature setEntry(string name, string key, double value) {
			return (PropFeature) APIEngine.RunMethod(this, "setEntry", 0, name, 0, key, 12, value);
		}
		public PropFeature setEntry(string name, string key, int value) {
			return (PropFeature) APIEngine.RunMethod(this, "setEntry", 0, name, 0, key, 5, value);
		}
		public PropFeature setEntry(string name, string key, bool value) {
			return (PropFeature) APIEngine.RunMethod(this, "setEntry", 0, name, 0, key, 3, value);
		}
		public PropFeature setIndex(string name, string value, int index) {
			// setIndex sends the value before the index, whereas remove and getString put the
			// index right after the name; setIndex("a", "x", 2) sends 0 "a", 0 "x", 5 2.
			return (PropFeature) APIEngine.RunMethod(this, "setIndex", 0, name, 0, value, 5, index);
		}
		public PropFeature setIndex(string name, string value, int firstIndex, int secondIndex) {
			return (PropFeature) APIEngine.RunMethod(this, "setIndex", 0, name, 0, value, 5, firstIndex, 5, secondIndex);
		}
		public PropFeature setIndex(string name, string[] value, int index) {
			return (PropFeature) APIEngine.RunMethod(this, "setIndex", 0, name, 1, value, 5, index);
		}
		public PropFeature setIndex(string name, double value, int index) {
			return (PropFeature) APIEngine.RunMethod(this, "setIndex", 0, name, 12, value, 5, index);
		}
		public PropFeature setIndex(string name, double value, int firstIndex, int secondIndex) {
			return (PropFeature) APIEngine.RunMethod(this, "setIndex", 0, name, 12, value, 5, firstIndex, 5, secondIndex);
		}
		public PropFeature setIndex(string name, double[] value, int index) {
			return (PropFeature) APIEngine.RunMethod(this, "setIndex", 0, name, 13, value, 5, index);
		}
		public PropFeature setIndex(string name, int value, int index) {
			return (PropFeature) APIEngine.RunMethod(this, "setIndex", 0, name, 5, value, 5, index);
		}
		public PropFeature setIndex(string name, int value, int firstIndex, int secondIndex) {
			return (PropFeature) APIEngine.RunMethod(this, "setIndex", 0, name, 5, value, 5, firstIndex, 5, secondIndex);
		}
		public PropFeature setIndex(string name, int[] value, int index) {
			return (PropFeature) APIEngine.RunMethod(this, "setIndex", 0, name, 6, value, 5, index);
		}
		public PropFeature setIndex(string name, bool value, int index) {
			return (PropFeature) APIEngine.RunMethod(this, "setIndex", 0, name, 3, value, 5, index);
		}
		public PropFeature setIndex(string name, bool value, int firstIndex, int secondIndex) {
			return (PropFeature) APIEngine.RunMethod(this, "setIndex", 0, name, 3, value, 5, firstIndex, 5, secondIndex);
		}
		public PropFeature setIndex(string name, bool[] value, int index) {
			return (PropFeature) APIEngine.RunMethod(this, "setIndex", 0, name, 4, value, 5, index);
		}
		public int getEntryKeyIndex(string name, string key) {
			// The int cast unboxes, so a null from the engine throws NullReferenceException and
			// any boxed type other than int throws InvalidCastException; the bool and double
			// getters behave the same way.
			return (int) APIEngine.RunMethod(this, "getEntryKeyIndex", 0, name, 0, key);
		}
		public string[] getEntryKeys(string name) {
			return (string[]) APIEngine.RunMethod(this, "getEntryKeys", 0, name);
		}
		public int[] getIntArray(string name) {
			return (int[]) APIEngine.RunMethod(this, "getIntArray", 0, name);
		}
		public int[][] getIntMatrix(string name) {
			return (int[][]) APIEngine.RunMethod(this, "getIntMatrix", 0, name);
		}
		public bool getBoolean(string name) {
			return (bool) APIEngine.RunMethod(this, "getBoolean", 0, name);
		}
		public bool[] getBooleanArray(string name) {
			return (bool[]) APIEngine.RunMethod(this, "getBooleanArray", 0, name);
		}
		public bool[][] getBooleanMatrix(string name) {
			return (bool[][]) APIEngine.RunMethod(this, "getBooleanMatrix", 0, name);
		}
		public double getDouble(string name) {
			return (double) APIEngine.RunMethod(this, "getDouble", 0, name);
		}
		public string getString(string name) {
			// Argument types choose the getString overload. An int picks the index form sent with
			// code 5 and a string picks the key form sent with code 0, so getString("a", 2) and
			// getString("a", "2") reach the engine differently.
			return (string) APIEngine.RunMethod(this, "getString", 0, name);
		}
		public string getString(string name, int index) {
			return (string) APIEngine.RunMethod(this, "getString", 0, name, 5, index);
		}
		public string getString(string name, int firstIndex, int secondIndex) {
			return (string) APIEngine.RunMethod(this, "getString", 0, name, 5, firstIndex, 5, secondIndex);
		}
		public string getString(string name, string key) {
			return (string) APIEngine.RunMethod(this, "getString", 0, name, 0, key);
		}
		public double[] getDoubleArray(string name) {
			return (double[]) APIEngine.RunMethod(this, "getDoubleArray", 0, name);
		}
		public double[][] getDoubleMatrix(string name) {
			return (double[][]) APIEngine.RunMethod(this, "getDoubleMatrix", 0, name);
		}
		public string[] getStringArray(string name) {
			return (string[]) APIEngine.RunMethod(this, "getStringArray", 0, name);
		}
		public string[][] getStringMatrix(string name) {
			return (string[][]) APIEngine.RunMethod(this, "getStringMatrix", 0, name);
		}
		public int getInt(string name) {
			return (int) APIEngine.RunMethod(this, "getInt", 0, name);
		}
		public string getValueType(string name) {
			return (string) APIEngine.RunMethod(this, "getValueType", 0, name);
		}
		public string getType() {
			return (string) APIEngine.RunMethod(this, "getType");
		}
		public string[] properties() {
			return (string[]) APIEngine.RunMethod(this, "properties");
		}
		public AbstractSelection selection(string name) {
			// With a name, this returns AbstractSelection, while the inherited no-argument
			// selection() returns LocalSelection; both send the engine method name "selection".
			return (AbstractSelection) APIEngine.RunMethod(this, "selection", 0, name);
		}
		public bool hasSelection() {
			return (bool) APIEngine.RunMethod(this, "hasSelection");
		}
		public bool hasProperty(string name) {
			return (bool) APIEngine.RunMethod(this, "hasProperty", 0, name);
		}
		public PropFeature remove(string name, int index) {
			// remove and move return the PropFeature given back by the engine; move sends
			// firstIndex, lastIndex and newPosition in that order, each with code 5.
			return (PropFeature) APIEngine.RunMethod(this, "remove", 0, name, 5, index);
		}
		public PropFeature move(string name, int firstIndex, int lastIndex, int newPosition) {
			return (PropFeature) APIEngine.RunMethod(this, "move", 0, name, 5, firstIndex, 5, lastIndex, 5, newPosition);
		}
		public string[] getAllowedPropertyValues(string name) {
			return (string[]) APIEngine.RunMethod(this, "getAllowedPropertyValues", 0, name);
		}
	}

	/// <summary>
	/// Proxy base of the lists of features with properties; create takes a tag and the feature type.
	/// </summary>
	public class PropFeatureListImpl : ModelEntityListImpl<PropFeature>, PropFeatureList
	{
		internal PropFeatureListImpl(int ModelID, int ObjectID, int[] ObjectLocation) : base(ModelID, ObjectID, ObjectLocation) { }
		/// <summary>
		/// As in PropFeatureImpl, the two-argument constructor passes a null ObjectLocation to the
		/// base.
		/// </summary>
		internal PropFeatureListImpl(int ModelID, int ObjectID) : this(ModelID, ObjectID, null) { }
		public PropFeature create(string tag, string oper) {
			// Sends tag and oper as strings and casts the result to PropFeature; a returned object
			// of another type throws InvalidCastException.
			return (PropFeature) APIEngine.RunMethod(this, "create", 0, tag, 0, oper);
		}
	}
}
