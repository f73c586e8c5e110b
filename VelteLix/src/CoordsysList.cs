/*
 * Feature list whose create takes a geometry string between the tag and the type and returns a
 * Coordsys.
 */
namespace VelteLix
{
    public interface CoordsysList : PropFeatureList, ModelEntityList<PropFeature>, ModelEntity, PrimitiveModelEntity, System.Collections.Generic.IEnumerable<PropFeature>, System.Collections.IEnumerable, IListMove
    {
        //
        // VelteLix.CoordsysList methods
        //

        Coordsys create(System.String  tag,  System.String  geom,  System.String  type);
    }
}
