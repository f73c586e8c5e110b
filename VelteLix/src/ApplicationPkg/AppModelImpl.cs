namespace VelteLix.ApplicationPkg
{
	using VelteLix.Engine;

	/// <summary>
	/// Proxy of AppModel: each member forwards to APIEngine.RunMethod.
	/// </summary>
	public class AppModelImpl : ModelEntityImpl, AppModel
	{
		internal AppModelImpl(int ModelID, int ObjectID, int[] ObjectLocation) : base(ModelID, ObjectID, ObjectLocation) { }
	}
}
