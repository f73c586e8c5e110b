namespace VelteLix
{
	using VelteLix.Engine;
	using VelteLix.ApplicationPkg;
	using VelteLix.PhysicsPkg;

	/// <summary>
	/// Proxy for one model node. Calls follow the same name-plus-typed-pairs convention as
	/// ModelImpl.
	/// </summary>
	public class ModelNodeImpl : ModelEntityImpl, ModelNode
	{
		internal ModelNodeImpl(int ModelID, int ObjectID, int[] ObjectLocation) : base(ModelID, ObjectID, ObjectLocation) {}
		public UnitSystem baseSystem (){
			return (UnitSystem) APIEngine.RunMethod(this, "baseSystem");
		}
		public ModelNode baseSystem (string name) {
			return (ModelNode) APIEngine.RunMethod(this, "baseSystem", 0, name);
		}
		public string sorder () {
			return (string) APIEngine.RunMethod(this, "sorder" );
		}
		public ModelNode sorder (string sorder) {
			// The setter returns the node from the engine, so calls can be chained.
			return (ModelNode) APIEngine.RunMethod(this, "sorder", 0,sorder );
		}
		public bool defineLocalCoord () {
			return (bool) APIEngine.RunMethod(this, "defineLocalCoord" );
		}
		public ModelNode defineLocalCoord (bool define) {
			// The code 3 marks the flag as bool. A null reply from the getter would make its
			// unboxing throw.
			return (ModelNode) APIEngine.RunMethod(this, "defineLocalCoord", 3,define );
		}
	}
}
