/*
 * Narrows the property feature list contract so that create returns a CapeOpenFeature instead of
 * the base feature type.
 */
namespace VelteLix
{
    public interface CapeOpenFeatureList : FunctionFeatureList, PropFeatureList, ModelEntityList<PropFeature>, ModelEntity, PrimitiveModelEntity, System.Collections.Generic.IEnumerable<PropFeature>, System.Collections.IEnumerable, IListMove
    {
        //
        // VelteLix.PropFeatureList methods
        //

        CapeOpenFeature create(string tag, string oper);
    }
}
