namespace VelteLix
{
	using VelteLix.Engine;

	/// <summary>
	/// Proxy of ShapeList: each member forwards to APIEngine.RunMethod.
	/// </summary>
	public class ShapeListImpl : ModelEntityListImpl<Shape>, ShapeList
	{
		internal ShapeListImpl(int ModelID, int ObjectID, int[] ObjectLocation) : base(ModelID, ObjectID, ObjectLocation) { }
		public Shape create(string tag, string frameTag) {
			return (Shape) APIEngine.RunMethod(this, "create", 0, tag, 0, frameTag);
		}
	}
}
