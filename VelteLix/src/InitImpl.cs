/*
 * Wraps an Init expression entity. It exposes the selection the entity applies to and a set of
 * named-variable operations: read, describe, set, rename, remove and list names. Each operation is
 * forwarded by name to APIEngine.RunMethod, with every argument preceded by its tag. descr, remove
 * and rename return the engine's reply as ExpressionBase, while the set overloads return nothing.
 */
using VelteLix;
using VelteLix.Engine;
using VelteLix.PhysicsPkg;

namespace VelteLix
{
    public class InitImpl : ExpressionEntityImpl, Init
    {
        internal InitImpl(int ModelID, int ObjectID, int[] ObjectLocation) : base(ModelID, ObjectID, ObjectLocation) { }
        public XDLocalSelection selection()
        {
            return (XDLocalSelection) APIEngine.RunMethod(this, "selection");
        }
		public string descr(string var) {
			return (string) APIEngine.RunMethod(this, "descr", 0, var);
    }
		public ExpressionBase descr(string var, string descr) {
			return (ExpressionBase) APIEngine.RunMethod(this, "descr", 0, var, 0, descr);
    }
		public string get(string var) {
			return (string) APIEngine.RunMethod(this, "get", 0, var);
    }
		public ExpressionBase remove(string var) {
			return (ExpressionBase) APIEngine.RunMethod(this, "remove", 0, var);
    }
		public ExpressionBase rename(string oldName, string newName) {
			return (ExpressionBase) APIEngine.RunMethod(this, "rename", 0, oldName, 0, newName);
    }
		public void set(string arg1, string arg2) {
			APIEngine.RunMethod(this, "set", 0, arg1, 0, arg2);
    }
		/// <summary>
		/// The double overloads send their value with a different tag than the string ones, so
		/// set("x", 1.0) and set("x", "1.0") reach the engine with different tags.
		/// </summary>
		public void set(string arg1, double arg2) {
			APIEngine.RunMethod(this, "set", 0, arg1, 12, arg2);
    }
		/// <summary>
		/// The three-argument forms add a third string after the value.
		/// </summary>
		public void set(string arg1, string arg2, string arg3) {
			APIEngine.RunMethod(this, "set", 0, arg1, 0, arg2, 0, arg3);
    }
		public void set(string arg1, double arg2, string arg3) {
			APIEngine.RunMethod(this, "set", 0, arg1, 12, arg2, 0, arg3);
    }
		public string[] varnames() {
			return (string[]) APIEngine.RunMethod(this, "varnames");
    }
    }
}
