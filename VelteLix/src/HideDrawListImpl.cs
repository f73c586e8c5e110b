namespace VelteLix
{
	using VelteLix.Engine;

	/// <summary>
	/// Proxy of HideDrawList: each member forwards to APIEngine.RunMethod.
	/// </summary>
	public class HideDrawListImpl : ModelEntityListImpl<HideDraw>, HideDrawList
	{
		internal HideDrawListImpl(int ModelID, int ObjectID, int[] ObjectLocation) : base(ModelID, ObjectID, ObjectLocation) { }
		public HideDraw create(string name) {
			return (HideDraw) APIEngine.RunMethod(this, "create", 0, name);
		}
	}
}
