/*
 * Narrows the property feature list so that create returns a DatasetFeature for a tag and an
 * operation string.
 */
namespace VelteLix
{
    public interface DatasetFeatureList : PropFeatureList, ModelEntityList<PropFeature>, ModelEntity, PrimitiveModelEntity, System.Collections.Generic.IEnumerable<PropFeature>, System.Collections.IEnumerable, IListMove
    {
        //
        // VelteLix.PropFeatureList methods
        //

        DatasetFeature create(System.String  tag, System.String  oper);
    };
};
