/*
 * Forwards each reduced-model call to APIEngine.RunMethod with this proxy. Getters cast the
 * returned object to string or string[], while rename and set calls send only strings, each behind
 * code 0, and ignore any result. The class has no fields of its own, so every query goes to the
 * engine.
 */
namespace VelteLix
{
	using VelteLix.Engine;

	/// <summary>
	/// Proxy of ReducedModel: each member forwards to APIEngine.RunMethod.
	/// </summary>
	public class ReducedModelImpl : ModelEntityImpl, ReducedModel
	{
		internal ReducedModelImpl(int ModelID, int ObjectID, int[] ObjectLocation) : base(ModelID, ObjectID, ObjectLocation) { }
		public string[] getControls() {
			return (string[]) APIEngine.RunMethod(this, "getControls");
		}
		public string[] getDescriptions(string[] names) {
			// The array of names is sent with code 1 as one argument, so the engine receives the
			// whole array rather than its elements.
			return (string[]) APIEngine.RunMethod(this, "getDescriptions", 1, names);
		}
		public string[] getInternals() {
			return (string[]) APIEngine.RunMethod(this, "getInternals");
		}
		public string[] getMatrices() {
			return (string[]) APIEngine.RunMethod(this, "getMatrices");
		}
		public string[] getMetadata() {
			// Without an argument, getMetadata returns string[]; with a name, it returns one
			// string. Both send the engine method name "getMetadata".
			return (string[]) APIEngine.RunMethod(this, "getMetadata");
		}
		public string getMetadata(string name) {
			return (string) APIEngine.RunMethod(this, "getMetadata", 0, name);
		}
		public string[] getOutputs() {
			return (string[]) APIEngine.RunMethod(this, "getOutputs");
		}
		public string[] getParameters() {
			return (string[]) APIEngine.RunMethod(this, "getParameters");
		}
		public string[] getRange(string name) {
			return (string[]) APIEngine.RunMethod(this, "getRange", 0, name);
		}
		public string[] getStates() {
			return (string[]) APIEngine.RunMethod(this, "getStates");
		}
		public string[] getValues(string[] names) {
			return (string[]) APIEngine.RunMethod(this, "getValues", 1, names);
		}
		public string[] getVectors() {
			return (string[]) APIEngine.RunMethod(this, "getVectors");
		}
		public void renameControl(string currentName, string newName) {
			// The current name goes before the new one, both with code 0, so renameControl("a",
			// "b") sends 0 "a", 0 "b".
			APIEngine.RunMethod(this, "renameControl", 0, currentName, 0, newName);
		}
		public void renameOutput(string currentName, string newName) {
			APIEngine.RunMethod(this, "renameOutput", 0, currentName, 0, newName);
		}
		public void setControl(string name, string value) {
			// Values travel as strings even when numeric, so the caller must format them;
			// setParameter("p", "2.5") forwards the text as given.
			APIEngine.RunMethod(this, "setControl", 0, name, 0, value);
		}
		public void setOutput(string name, string value) {
			APIEngine.RunMethod(this, "setOutput", 0, name, 0, value);
		}
		public void setParameter(string name, string value) {
			APIEngine.RunMethod(this, "setParameter", 0, name, 0, value);
		}
		public void setState(string name, string value) {
			APIEngine.RunMethod(this, "setState", 0, name, 0, value);
		}
	}
}
