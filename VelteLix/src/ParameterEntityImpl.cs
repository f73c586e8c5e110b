/*
 * Reads and writes named properties of an entity through APIEngine.RunMethod, one call per member,
 * with this proxy as the target. Readers send the property name and cast the reply to the shape
 * they return. Writers come as many set and setIndex overloads that differ only in the C# types
 * they accept; C# overload resolution picks one at compile time, and that choice fixes the number
 * sent before each argument. Every set and setIndex returns the reply cast to ParameterEntity, so
 * writes can be chained, and the class declares no fields.
 */
namespace VelteLix
{
	using VelteLix.Engine;

	/// <summary>
	/// Proxy base of the entities of the property and feature packages.
	/// </summary>
	public class ParameterEntityImpl : SelectionEntityImpl, ParameterEntity
	{
		internal ParameterEntityImpl(int ModelID, int ObjectID, int[] ObjectLocation) : base(ModelID, ObjectID, ObjectLocation) { }
		/// <summary>
		/// Each getter sends only the name after 0 and casts the reply to its own return type. A
		/// reply of another runtime type, such as a string[] reaching getDoubleArray, throws
		/// InvalidCastException.
		/// </summary>
		public string getString(string name) {
			return (string) APIEngine.RunMethod(this, "getString", 0, name);
		}
		public string[] getStringArray(string name) {
			return (string[]) APIEngine.RunMethod(this, "getStringArray", 0, name);
		}
		public string[][] getDblStringArray(string name) {
			return (string[][]) APIEngine.RunMethod(this, "getDblStringArray", 0, name);
		}
		public string[][] getStringMatrix(string name) {
			return (string[][]) APIEngine.RunMethod(this, "getStringMatrix", 0, name);
		}
		public double[] getDoubleArray(string name) {
			return (double[]) APIEngine.RunMethod(this, "getDoubleArray", 0, name);
		}
		public double[][] getDoubleMatrix(string name) {
			return (double[][]) APIEngine.RunMethod(this, "getDoubleMatrix", 0, name);
		}
		/// <summary>
		/// The static type of value picks the overload. set("n", 2) binds to the int overload and
		/// sends 5, set("n", 2.0) binds to the double one and sends 12, and a long or float
		/// argument converts to double and also sends 12. A bare null value is ambiguous between
		/// the string and array overloads and does not compile, so callers must cast it.
		/// </summary>
		public ParameterEntity set(string name, string value) {
			return (ParameterEntity) APIEngine.RunMethod(this, "set", 0, name, 0, value);
		}
		public ParameterEntity set(string name, double value) {
			return (ParameterEntity) APIEngine.RunMethod(this, "set", 0, name, 12, value);
		}
		public ParameterEntity set(string name, int value) {
			return (ParameterEntity) APIEngine.RunMethod(this, "set", 0, name, 5, value);
		}
		public ParameterEntity set(string name, string[] value) {
			return (ParameterEntity) APIEngine.RunMethod(this, "set", 0, name, 1, value);
		}
		public ParameterEntity set(string name, double[] value) {
			return (ParameterEntity) APIEngine.RunMethod(this, "set", 0, name, 13, value);
		}
		public ParameterEntity set(string name, int[] value) {
			return (ParameterEntity) APIEngine.RunMethod(this, "set", 0, name, 6, value);
		}
		public ParameterEntity set(string name, string[][] value) {
			return (ParameterEntity) APIEngine.RunMethod(this, "set", 0, name, 2, value);
		}
		public ParameterEntity set(string name, double[][] value) {
			return (ParameterEntity) APIEngine.RunMethod(this, "set", 0, name, 14, value);
		}
		public ParameterEntity set(string name, int[][] value) {
			return (ParameterEntity) APIEngine.RunMethod(this, "set", 0, name, 7, value);
		}
		/// <summary>
		/// pos is sent after 5, between the name and the value; for example, set("n", 0, 1.5) sends
		/// the name, then 0 after 5, then 1.5 after 12.
		/// </summary>
		public ParameterEntity set(string name, int pos, string value) {
			return (ParameterEntity) APIEngine.RunMethod(this, "set", 0, name, 5, pos, 0, value);
		}
		public ParameterEntity set(string name, int pos, double value) {
			return (ParameterEntity) APIEngine.RunMethod(this, "set", 0, name, 5, pos, 12, value);
		}
		public ParameterEntity set(string name, int pos, int value) {
			return (ParameterEntity) APIEngine.RunMethod(this, "set", 0, name, 5, pos, 5, value);
		}
		public ParameterEntity set(string name, int pos, string[] value) {
			return (ParameterEntity) APIEngine.RunMethod(this, "set", 0, name, 5, pos, 1, value);
		}
		public ParameterEntity set(string name, int pos, double[] value) {
			return (ParameterEntity) APIEngine.RunMethod(this, "set", 0, name, 5, pos, 13, value);
		}
		public ParameterEntity set(string name, int pos, int[] value) {
			return (ParameterEntity) APIEngine.RunMethod(this, "set", 0, name, 5, pos, 6, value);
		}
		/// <summary>
		/// The two positions go in the order pos1, pos2, each after 5, and both come before the
		/// value.
		/// </summary>
		public ParameterEntity set(string name, int pos1, int pos2, string value) {
			return (ParameterEntity) APIEngine.RunMethod(this, "set", 0, name, 5, pos1, 5, pos2, 0, value);
		}
		public ParameterEntity set(string name, int pos1, int pos2, double value) {
			return (ParameterEntity) APIEngine.RunMethod(this, "set", 0, name, 5, pos1, 5, pos2, 12, value);
		}
		public ParameterEntity set(string name, int pos1, int pos2, int value) {
			return (ParameterEntity) APIEngine.RunMethod(this, "set", 0, name, 5, pos1, 5, pos2, 5, value);
		}
		/// <summary>
		/// setIndex puts the value before the index, the reverse of set with positions:
		/// setIndex("n", "a", 2) sends the name, then "a" after 0, then 2 after 5, while set("n",
		/// 2, "a") sends 2 before "a".
		/// </summary>
		public ParameterEntity setIndex(string name, string value, int index) {
			return (ParameterEntity) APIEngine.RunMethod(this, "setIndex", 0, name, 0, value, 5, index);
		}
		/// <summary>
		/// With two indices, firstIndex and then secondIndex follow the value, each after 5.
		/// </summary>
		public ParameterEntity setIndex(string name, string value, int firstIndex, int secondIndex) {
			return (ParameterEntity) APIEngine.RunMethod(this, "setIndex", 0, name, 0, value, 5, firstIndex, 5, secondIndex);
		}
		public ParameterEntity setIndex(string name, string[] value, int index) {
			return (ParameterEntity) APIEngine.RunMethod(this, "setIndex", 0, name, 1, value, 5, index);
		}
		public ParameterEntity setIndex(string name, double value, int index) {
			return (ParameterEntity) APIEngine.RunMethod(this, "setIndex", 0, name, 12, value, 5, index);
		}
		public ParameterEntity setIndex(string name, double value, int firstIndex, int secondIndex) {
			return (ParameterEntity) APIEngine.RunMethod(this, "setIndex", 0, name, 12, value, 5, firstIndex, 5, secondIndex);
		}
		public ParameterEntity setIndex(string name, double[] value, int index) {
			return (ParameterEntity) APIEngine.RunMethod(this, "setIndex", 0, name, 13, value, 5, index);
		}
		public ParameterEntity setIndex(string name, int value, int index) {
			return (ParameterEntity) APIEngine.RunMethod(this, "setIndex", 0, name, 5, value, 5, index);
		}
		public ParameterEntity setIndex(string name, int value, int firstIndex, int secondIndex) {
			return (ParameterEntity) APIEngine.RunMethod(this, "setIndex", 0, name, 5, value, 5, firstIndex, 5, secondIndex);
		}
		public ParameterEntity setIndex(string name, int[] value, int index) {
			return (ParameterEntity) APIEngine.RunMethod(this, "setIndex", 0, name, 6, value, 5, index);
		}
		/// <summary>
		/// getValueType, hasProperty, properties and getAllowedPropertyValues query what the entity
		/// holds rather than a value; hasProperty unboxes its reply, so a reply that is not a boxed
		/// bool throws.
		/// </summary>
		public string getValueType(string name) {
			return (string) APIEngine.RunMethod(this, "getValueType", 0, name);
		}
		public bool hasProperty(string name) {
			return (bool) APIEngine.RunMethod(this, "hasProperty", 0, name);
		}
		public string[] properties() {
			return (string[]) APIEngine.RunMethod(this, "properties");
		}
		public string[] getAllowedPropertyValues(string name) {
			return (string[]) APIEngine.RunMethod(this, "getAllowedPropertyValues", 0, name);
		}
		/// <summary>
		/// The bool overloads of set and setIndex send the value after 3. set("n", true) can bind
		/// only here, because bool has no implicit conversion to int, double or string.
		/// </summary>
		public ParameterEntity set(string name, bool value) {
			return (ParameterEntity) APIEngine.RunMethod(this, "set", 0, name, 3, value);
		}
		public ParameterEntity setIndex(string name, bool value, int index) {
			return (ParameterEntity) APIEngine.RunMethod(this, "setIndex", 0, name, 3, value, 5, index);
		}
		/// <summary>
		/// Unboxes the reply as bool; a null reply throws NullReferenceException.
		/// </summary>
		public bool getBoolean(string name) {
			return (bool) APIEngine.RunMethod(this, "getBoolean", 0, name);
		}
		public bool hasParam(string pname) {
			return (bool) APIEngine.RunMethod(this, "hasParam", 0, pname);
		}
		public string[] param() {
			return (string[]) APIEngine.RunMethod(this, "param");
		}
		/// <summary>
		/// Sends extraSel after 0 and casts the reply to LocalSelection, the only member here that
		/// returns a selection.
		/// </summary>
		public LocalSelection selection(string extraSel) {
			return (LocalSelection) APIEngine.RunMethod(this, "selection", 0, extraSel);
		}
	}
}
