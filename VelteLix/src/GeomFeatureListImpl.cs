/*
 * Adds ordered creation and moving to the inherited feature list proxy; createAfter sends three
 * strings with code 0 in the order featureTag, featureType, positionTag, and move sends the tag
 * and then the new position as an int with code 5.
 */
namespace VelteLix
{
	using VelteLix.Engine;

	/// <summary>
	/// Proxy of GeomFeatureList: each member forwards to APIEngine.RunMethod.
	/// </summary>
	public class GeomFeatureListImpl : PropFeatureListImpl, GeomFeatureList
	{
		internal GeomFeatureListImpl(int ModelID, int ObjectID, int[] ObjectLocation) : base(ModelID, ObjectID, ObjectLocation) { }
		public GeomFeature create(string featureTag, string featureType) {
			return (GeomFeature) APIEngine.RunMethod(this, "create", 0, featureTag, 0, featureType);
		}
		public GeomFeature createAfter(string featureTag, string featureType, string positionTag) {
			return (GeomFeature) APIEngine.RunMethod(this, "createAfter", 0, featureTag, 0, featureType, 0, positionTag);
		}
		public void move(string tag,int newPosition) {
			APIEngine.RunMethod(this, "move", 0, tag, 5, newPosition);
		}
}
}
