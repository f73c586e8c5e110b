namespace VelteLix
{
	using VelteLix.Engine;

	/// <summary>
	/// Proxy of FrameList: each member forwards to APIEngine.RunMethod.
	/// </summary>
	public class FrameListImpl : ModelEntityListImpl<Frame>, FrameList
	{
		internal FrameListImpl(int ModelID, int ObjectID, int[] ObjectLocation) : base(ModelID, ObjectID, ObjectLocation) { }
		public Frame create(string tag, string geom) {
			return (Frame) APIEngine.RunMethod(this, "create", 0, tag, 0, geom);
		}
	}
}
