/*
 * Feature list with two create overloads for Cpl: one takes a tag and a type, the other also takes
 * a geometry string as its third argument.
 */
namespace VelteLix
{
    public interface CplList : PropFeatureList, ModelEntityList<PropFeature>, ModelEntity, PrimitiveModelEntity, System.Collections.Generic.IEnumerable<PropFeature>, System.Collections.IEnumerable, IListMove
    {
        //
        // VelteLix.PropFeatureList methods
        //

        Cpl create(System.String  tag, System.String  type);

        //
        // VelteLix.CplList methods
        //

        Cpl create(System.String  tag, System.String  type,  System.String  geom);
    }
}
