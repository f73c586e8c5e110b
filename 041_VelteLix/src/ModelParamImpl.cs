namespace VelteLix
{
	using VelteLix.Engine;
	using ModelUtil;
	using VelteLix.Internal;
	using VelteLix.PhysicsPkg;
	using RennetorLib.java.lang;
	using VelteLixBase.Internal;

	/// <summary>
	/// Adds no members. Everything comes from ParamBaseImpl, and this class only supplies the
	/// ModelParam type for the proxy.
	/// </summary>
	public class ModelParamImpl : ParamBaseImpl, ModelParam
	{
		internal ModelParamImpl(int ModelID, int ObjectID, int[] ObjectLocation) : base(ModelID, ObjectID, ObjectLocation) {}
	}
}
