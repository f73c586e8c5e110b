/*
 * Geometry feature list whose create is typed as GeomFeature. It also offers createAfter, which
 * takes the same tag and type plus a third positionTag argument.
 */
namespace VelteLix
{
    public interface GeomFeatureList : PropFeatureList, ModelEntityList<PropFeature>, ModelEntity, PrimitiveModelEntity, System.Collections.Generic.IEnumerable<PropFeature>, System.Collections.IEnumerable, IListMove
    {
        //
        // VelteLix.PropFeatureList methods
        //

        GeomFeature create(System.String  featureTag,  System.String  featureType);

        GeomFeature createAfter(System.String  featureTag,  System.String  featureType,  System.String  positionTag);
    }
}
