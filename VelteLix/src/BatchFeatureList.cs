/*
 * Narrows the inherited property feature list so that create yields a BatchFeature for a tag and
 * an operation string.
 */
namespace VelteLix
{
    public interface BatchFeatureList : PropFeatureList, ModelEntityList<PropFeature>, ModelEntity, PrimitiveModelEntity, System.Collections.Generic.IEnumerable<PropFeature>, System.Collections.IEnumerable, IListMove
    {
        //
        // VelteLix.BatchFeatureList methods
        //

        BatchFeature create(string tag, string oper);
    };
};
