/*
 * Forwards two deletion calls to APIEngine.RunMethod; each sends one tag with code 0 and casts the
 * reply to GeomFeature, so calls can be chained.
 */
namespace VelteLix
{
	using VelteLix.Engine;

	/// <summary>
	/// Proxy of GeomDefeature: each member forwards to APIEngine.RunMethod.
	/// </summary>
	public class GeomDefeatureImpl : GeomFeatureImpl, GeomDefeature
	{
		internal GeomDefeatureImpl(int ModelID, int ObjectID, int[] ObjectLocation) : base(ModelID, ObjectID, ObjectLocation) { }
		public GeomFeature delete(string tag) {
			return (GeomFeature) APIEngine.RunMethod(this, "delete", 0, tag);
		}
		public GeomFeature deleteAll(string tag) {
			return (GeomFeature) APIEngine.RunMethod(this, "deleteAll", 0, tag);
		}
	}
}
