namespace VelteLix
{
	using VelteLix.Engine;

	/// <summary>
	/// Proxy of ComponentMaterialList: each member forwards to APIEngine.RunMethod.
	/// </summary>
	public class ComponentMaterialListImpl : MaterialListImpl, ComponentMaterialList
	{
		internal ComponentMaterialListImpl(int ModelID, int ObjectID, int[] ObjectLocation) : base(ModelID, ObjectID, ObjectLocation) { }
	}
}
