namespace VelteLix.PhysicsPkg
{
	using VelteLix.Engine;

	/// <summary>
	/// Proxy of PhysicsPropList: each member forwards to APIEngine.RunMethod.
	/// </summary>
	public class PhysicsPropListImpl : ModelEntityListImpl<PhysicsProp>, PhysicsPropList
	{
		internal PhysicsPropListImpl(int ModelID, int ObjectID, int[] ObjectLocation) : base(ModelID, ObjectID, ObjectLocation) { }
	}
}
