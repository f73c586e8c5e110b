/*
 * Narrows the property feature list so that create returns an ExtraDimFeature for a tag and an
 * operation.
 */
namespace VelteLix
{
    public interface ExtraDimList : PropFeatureList, ModelEntityList<PropFeature>, ModelEntity, PrimitiveModelEntity, System.Collections.Generic.IEnumerable<PropFeature>, System.Collections.IEnumerable, IListMove
    {
        //
        // VelteLix.PropFeatureList methods
        //

        ExtraDimFeature create(System.String  tag, System.String  oper);
    }
}
