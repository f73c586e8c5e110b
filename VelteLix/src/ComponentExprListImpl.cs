namespace VelteLix
{
	using VelteLix.Engine;

	/// <summary>
	/// Proxy of ComponentExprList: each member forwards to APIEngine.RunMethod.
	/// </summary>
	public class ComponentExprListImpl : ExprListImpl, ComponentExprList
	{
		internal ComponentExprListImpl(int ModelID, int ObjectID, int[] ObjectLocation) : base(ModelID, ObjectID, ObjectLocation) { }
	}
}
