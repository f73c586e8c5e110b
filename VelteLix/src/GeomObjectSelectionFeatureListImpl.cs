/*
 * Creates selection features on the engine: create sends its two strings to APIEngine.RunMethod
 * under the name "create" and casts the reply to GeomObjectSelectionFeature, while lookup and
 * removal come from ModelEntityListImpl.
 */
namespace VelteLix
{
	using VelteLix.Engine;

	/// <summary>
	/// Proxy of GeomObjectSelectionFeatureList: each member forwards to APIEngine.RunMethod.
	/// </summary>
	public class GeomObjectSelectionFeatureListImpl : ModelEntityListImpl<GeomObjectSelectionFeature>, GeomObjectSelectionFeatureList
	{
		internal GeomObjectSelectionFeatureListImpl(int ModelID, int ObjectID, int[] ObjectLocation) : base(ModelID, ObjectID, ObjectLocation) { }
		public GeomObjectSelectionFeature create(string selectionTag, string selectionType) {
			return (GeomObjectSelectionFeature) APIEngine.RunMethod(this, "create", 0, selectionTag, 0, selectionType);
		}
	}
}
