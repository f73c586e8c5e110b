/*
 * Creates and moves physics features in a list, forwarding each call and its type-coded arguments
 * to APIEngine.RunMethod.
 */
namespace VelteLix.PhysicsPkg
{
	using VelteLix.Engine;

	/// <summary>
	/// Proxy of PhysicsFeatureList: each member forwards to APIEngine.RunMethod.
	/// </summary>
	public class PhysicsFeatureListImpl : ModelEntityListImpl<PhysicsFeature>, PhysicsFeatureList
	{
		internal PhysicsFeatureListImpl(int ModelID, int ObjectID, int[] ObjectLocation) : base(ModelID, ObjectID, ObjectLocation) { }
		public PhysicsFeature create(string tag, string feature) {
			return (PhysicsFeature) APIEngine.RunMethod(this, "create", 0, tag, 0, feature);
		}
		public PhysicsFeature create(string tag, string feature, int dim) {
			// This differs from the two-string create only by the trailing dim, which is sent with
			// int code 5.
			return (PhysicsFeature) APIEngine.RunMethod(this, "create", 0, tag, 0, feature, 5, dim);
		}
		public void move(string tag,int newPosition) {
			APIEngine.RunMethod(this, "move", 0, tag, 5, newPosition);
		}
}
}
