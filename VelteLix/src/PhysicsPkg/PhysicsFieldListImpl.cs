namespace VelteLix.PhysicsPkg
{
	using VelteLix.Engine;

	/// <summary>
	/// Proxy of PhysicsFieldList: each member forwards to APIEngine.RunMethod.
	/// </summary>
	public class PhysicsFieldListImpl : ModelEntityListImpl<PhysicsField>, PhysicsFieldList
	{
		internal PhysicsFieldListImpl(int ModelID, int ObjectID, int[] ObjectLocation) : base(ModelID, ObjectID, ObjectLocation) { }
	}
}
