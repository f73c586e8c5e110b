namespace VelteLix
{
	using VelteLix.Engine;

	/// <summary>
	/// Proxy of ReducedModelList: each member forwards to APIEngine.RunMethod.
	/// </summary>
	public class ReducedModelListImpl : GenericModelEntityListImpl<ReducedModel>, ReducedModelList
	{
		internal ReducedModelListImpl(int ModelID, int ObjectID, int[] ObjectLocation) : base(ModelID, ObjectID, ObjectLocation) { }
		public ReducedModel create(string arg1, string arg2) {
			return (ReducedModel) APIEngine.RunMethod(this, "create", 0, arg1, 0, arg2);
		}
	}
}
