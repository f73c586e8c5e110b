/*
 * Narrows the property feature list so that create returns a FunctionFeature for a tag and an
 * operation string.
 */
namespace VelteLix
{
    public interface FunctionFeatureList : PropFeatureList, ModelEntityList<PropFeature>, ModelEntity, PrimitiveModelEntity, System.Collections.Generic.IEnumerable<PropFeature>, System.Collections.IEnumerable, IListMove
    {
        //
        // VelteLix.PropFeatureList methods
        //

        FunctionFeature create(System.String  tag, System.String  oper);
    }
}
