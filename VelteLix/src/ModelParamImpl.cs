/*
 * Binds ModelParam to ParamBaseImpl and adds no members of its own.
 */
namespace VelteLix
{
	using VelteLix.Engine;
	using VelteLix.PhysicsPkg;

	public class ModelParamImpl : ParamBaseImpl, ModelParam
	{
		internal ModelParamImpl(int ModelID, int ObjectID, int[] ObjectLocation) : base(ModelID, ObjectID, ObjectLocation) {}
	}
}
