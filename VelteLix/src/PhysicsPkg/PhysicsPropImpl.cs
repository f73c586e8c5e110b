/*
 * Proxies a physics property entity by forwarding every getter and setter to APIEngine.RunMethod.
 * Each argument is preceded by an integer code that, in these calls, follows its C# type: 0
 * string, 1 string[], 2 string[][], 3 bool, 5 int, 6 int[], 7 int[][], 12 double, 13 double[], 14
 * double[][]. Setters return the PhysicsProp the engine hands back, so calls can be chained, and
 * getters cast the engine's object to the declared type.
 */
namespace VelteLix.PhysicsPkg
{
	using VelteLix.Engine;

	/// <summary>
	/// Proxy of PhysicsProp: each member forwards to APIEngine.RunMethod.
	/// </summary>
	public class PhysicsPropImpl : ModelEntityImpl, PhysicsProp
	{
		internal PhysicsPropImpl(int ModelID, int ObjectID, int[] ObjectLocation) : base(ModelID, ObjectID, ObjectLocation) { }
		public string getString(string pname) {
			// For reference-type results such as string, a null from the engine passes through
			// unchanged, while a returned object of another type makes the cast throw
			// InvalidCastException.
			return (string) APIEngine.RunMethod(this, "getString", 0, pname);
		}
		public string[] getStringArray(string pname) {
			return (string[]) APIEngine.RunMethod(this, "getStringArray", 0, pname);
		}
		public string[][] getDblStringArray(string pname) {
			// getDblStringArray and getStringMatrix both return string[][]; this class treats them
			// alike except for the engine method name it sends.
			return (string[][]) APIEngine.RunMethod(this, "getDblStringArray", 0, pname);
		}
		public string[][] getStringMatrix(string pname) {
			return (string[][]) APIEngine.RunMethod(this, "getStringMatrix", 0, pname);
		}
		public double[] getDoubleArray(string name) {
			return (double[]) APIEngine.RunMethod(this, "getDoubleArray", 0, name);
		}
		public double[][] getDoubleMatrix(string name) {
			return (double[][]) APIEngine.RunMethod(this, "getDoubleMatrix", 0, name);
		}
		public PhysicsProp set(string pname, string value) {
			return (PhysicsProp) APIEngine.RunMethod(this, "set", 0, pname, 0, value);
		}
		public PhysicsProp set(string pname, double value) {
			// C# overload resolution chooses the setter. set("p", 2) binds the int overload and
			// sends code 5, while set("p", 2.0) binds this one and sends code 12, so the literal's
			// type decides what the engine receives.
			return (PhysicsProp) APIEngine.RunMethod(this, "set", 0, pname, 12, value);
		}
		public PhysicsProp set(string pname, int value) {
			return (PhysicsProp) APIEngine.RunMethod(this, "set", 0, pname, 5, value);
		}
		public PhysicsProp set(string pname, string[] value) {
			return (PhysicsProp) APIEngine.RunMethod(this, "set", 0, pname, 1, value);
		}
		public PhysicsProp set(string pname, double[] value) {
			return (PhysicsProp) APIEngine.RunMethod(this, "set", 0, pname, 13, value);
		}
		public PhysicsProp set(string pname, int[] value) {
			return (PhysicsProp) APIEngine.RunMethod(this, "set", 0, pname, 6, value);
		}
		public PhysicsProp set(string pname, string[][] value) {
			return (PhysicsProp) APIEngine.RunMethod(this, "set", 0, pname, 2, value);
		}
		public PhysicsProp set(string pname, double[][] value) {
			return (PhysicsProp) APIEngine.RunMethod(this, "set", 0, pname, 14, value);
		}
		public PhysicsProp set(string pname, int[][] value) {
			return (PhysicsProp) APIEngine.RunMethod(this, "set", 0, pname, 7, value);
		}
		public PhysicsProp set(string pname, int pos, string value) {
			// With a position, pos is sent before the value, so set("p", 1, "x") sends 0 "p", 5 1,
			// 0 "x".
			return (PhysicsProp) APIEngine.RunMethod(this, "set", 0, pname, 5, pos, 0, value);
		}
		public PhysicsProp set(string pname, int pos, double value) {
			return (PhysicsProp) APIEngine.RunMethod(this, "set", 0, pname, 5, pos, 12, value);
		}
		public PhysicsProp set(string pname, int pos, int value) {
			// set("p", 1, 2) binds here, treating 1 as pos and 2 as the value rather than as two
			// positions; two positions need the four-argument overloads.
			return (PhysicsProp) APIEngine.RunMethod(this, "set", 0, pname, 5, pos, 5, value);
		}
		public PhysicsProp set(string pname, int pos, string[] value) {
			return (PhysicsProp) APIEngine.RunMethod(this, "set", 0, pname, 5, pos, 1, value);
		}
		public PhysicsProp set(string pname, int pos, double[] value) {
			return (PhysicsProp) APIEngine.RunMethod(this, "set", 0, pname, 5, pos, 13, value);
		}
		public PhysicsProp set(string pname, int pos, int[] value) {
			return (PhysicsProp) APIEngine.RunMethod(this, "set", 0, pname, 5, pos, 6, value);
		}
		public PhysicsProp set(string pname, int pos1, int pos2, string value) {
			// Both positions go with int code 5 ahead of the value, in the order given.
			return (PhysicsProp) APIEngine.RunMethod(this, "set", 0, pname, 5, pos1, 5, pos2, 0, value);
		}
		public PhysicsProp set(string pname, int pos1, int pos2, double value) {
			return (PhysicsProp) APIEngine.RunMethod(this, "set", 0, pname, 5, pos1, 5, pos2, 12, value);
		}
		public PhysicsProp set(string pname, int pos1, int pos2, int value) {
			return (PhysicsProp) APIEngine.RunMethod(this, "set", 0, pname, 5, pos1, 5, pos2, 5, value);
		}
		public PhysicsProp setIndex(string name, string value, int index) {
			// setIndex puts the value before the index, the reverse of set. setIndex("p", "x", 1)
			// sends 0 "p", 0 "x", 5 1, whereas set("p", 1, "x") sends the index first.
			return (PhysicsProp) APIEngine.RunMethod(this, "setIndex", 0, name, 0, value, 5, index);
		}
		public PhysicsProp setIndex(string name, string value, int firstIndex, int secondIndex) {
			return (PhysicsProp) APIEngine.RunMethod(this, "setIndex", 0, name, 0, value, 5, firstIndex, 5, secondIndex);
		}
		public PhysicsProp setIndex(string name, string[] value, int index) {
			return (PhysicsProp) APIEngine.RunMethod(this, "setIndex", 0, name, 1, value, 5, index);
		}
		public PhysicsProp setIndex(string name, double value, int index) {
			return (PhysicsProp) APIEngine.RunMethod(this, "setIndex", 0, name, 12, value, 5, index);
		}
		public PhysicsProp setIndex(string name, double value, int firstIndex, int secondIndex) {
			return (PhysicsProp) APIEngine.RunMethod(this, "setIndex", 0, name, 12, value, 5, firstIndex, 5, secondIndex);
		}
		public PhysicsProp setIndex(string name, double[] value, int index) {
			return (PhysicsProp) APIEngine.RunMethod(this, "setIndex", 0, name, 13, value, 5, index);
		}
		public PhysicsProp setIndex(string name, int value, int index) {
			return (PhysicsProp) APIEngine.RunMethod(this, "setIndex", 0, name, 5, value, 5, index);
		}
		public PhysicsProp setIndex(string name, int value, int firstIndex, int secondIndex) {
			return (PhysicsProp) APIEngine.RunMethod(this, "setIndex", 0, name, 5, value, 5, firstIndex, 5, secondIndex);
		}
		public PhysicsProp setIndex(string name, int[] value, int index) {
			return (PhysicsProp) APIEngine.RunMethod(this, "setIndex", 0, name, 6, value, 5, index);
		}
		public string getValueType(string name) {
			return (string) APIEngine.RunMethod(this, "getValueType", 0, name);
		}
		public bool hasProperty(string name) {
			// Unboxing to bool throws NullReferenceException if the engine returns null, and
			// InvalidCastException if it returns any other boxed type.
			return (bool) APIEngine.RunMethod(this, "hasProperty", 0, name);
		}
		public string[] properties() {
			return (string[]) APIEngine.RunMethod(this, "properties");
		}
		public string[] getAllowedPropertyValues(string name) {
			return (string[]) APIEngine.RunMethod(this, "getAllowedPropertyValues", 0, name);
		}
		public PhysicsProp set(string name, bool value) {
			// bool values go with code 3, and this overload binds only for bool arguments.
			return (PhysicsProp) APIEngine.RunMethod(this, "set", 0, name, 3, value);
		}
		public PhysicsProp setIndex(string name, bool value, int index) {
			return (PhysicsProp) APIEngine.RunMethod(this, "setIndex", 0, name, 3, value, 5, index);
		}
		public bool getBoolean(string name) {
			return (bool) APIEngine.RunMethod(this, "getBoolean", 0, name);
		}
		public bool hasParam(string pname) {
			return (bool) APIEngine.RunMethod(this, "hasParam", 0, pname);
		}
		public string[] param() {
			return (string[]) APIEngine.RunMethod(this, "param");
		}
}
}
