/*
 * Adds create and move to the inherited list proxy; each sends its arguments to
 * APIEngine.RunMethod with the same string and int codes (0 and 5) used elsewhere.
 */
namespace VelteLix
{
	using VelteLix.Engine;

	/// <summary>
	/// Proxy of FunctionFeatureList: each member forwards to APIEngine.RunMethod.
	/// </summary>
	public class FunctionFeatureListImpl : PropFeatureListImpl, FunctionFeatureList
	{
		internal FunctionFeatureListImpl(int ModelID, int ObjectID, int[] ObjectLocation) : base(ModelID, ObjectID, ObjectLocation) { }
		public FunctionFeature create(string tag, string oper) {
			return (FunctionFeature) APIEngine.RunMethod(this, "create", 0, tag, 0, oper);
		}
		public void move(string tag,int newPosition) {
			APIEngine.RunMethod(this, "move", 0, tag, 5, newPosition);
		}
}
}
