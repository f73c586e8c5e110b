/*
 * Creates and reorders couplings in a list by forwarding each call and its type-coded arguments to
 * APIEngine.RunMethod, then casting create's result to MultiphysicsCoupling.
 */
namespace VelteLix.PhysicsPkg
{
	using VelteLix.Engine;

	/// <summary>
	/// Proxy of MultiphysicsCouplingList: each member forwards to APIEngine.RunMethod.
	/// </summary>
	public class MultiphysicsCouplingListImpl : ModelEntityListImpl<MultiphysicsCoupling>, MultiphysicsCouplingList
	{
		internal MultiphysicsCouplingListImpl(int ModelID, int ObjectID, int[] ObjectLocation) : base(ModelID, ObjectID, ObjectLocation) { }
		public MultiphysicsCoupling create(string tag, string feature, string geom, int dim) {
			// The dim overload adds int code 5 and dim after the three strings; the other create
			// sends only the strings.
			return (MultiphysicsCoupling) APIEngine.RunMethod(this, "create", 0, tag, 0, feature, 0, geom, 5, dim);
		}
		public MultiphysicsCoupling create(string tag, string feature, string geom) {
			return (MultiphysicsCoupling) APIEngine.RunMethod(this, "create", 0, tag, 0, feature, 0, geom);
		}
		public void move(string tag,int newPosition) {
			// Returns nothing, so any result from the engine is dropped; tag goes with code 0 and
			// newPosition with code 5.
			APIEngine.RunMethod(this, "move", 0, tag, 5, newPosition);
		}
}
}
