/*
 * Creates FeatureInfo items by tag and reads the list's doc marker and time stamps, adding these
 * to the list operations inherited from ModelEntityListImpl<FeatureInfo>; each member is one
 * APIEngine.RunMethod call on this proxy.
 */
namespace VelteLix.PhysicsPkg
{
	using VelteLix.Engine;

	/// <summary>
	/// Proxy of FeatureInfoList: each member forwards to APIEngine.RunMethod.
	/// </summary>
	public class FeatureInfoListImpl : ModelEntityListImpl<FeatureInfo>, FeatureInfoList
	{
		internal FeatureInfoListImpl(int ModelID, int ObjectID, int[] ObjectLocation) : base(ModelID, ObjectID, ObjectLocation) { }
		/// <summary>
		/// Sends only the tag after 0, the same body as GenericModelEntityListImpl.create, although
		/// this class derives from ModelEntityListImpl directly.
		/// </summary>
		public PhysicsPkg.FeatureInfo create(string tag) {
			return (PhysicsPkg.FeatureInfo) APIEngine.RunMethod(this, "create", 0, tag);
		}
		public string docMarker() {
			return (string) APIEngine.RunMethod(this, "docMarker");
		}
		public string docMarker(string arg1) {
			return (string) APIEngine.RunMethod(this, "docMarker", 0, arg1);
		}
		public long timeCreated() {
			return (long) APIEngine.RunMethod(this, "timeCreated");
		}
		public long timeModified() {
			return (long) APIEngine.RunMethod(this, "timeModified");
		}
	}
}
