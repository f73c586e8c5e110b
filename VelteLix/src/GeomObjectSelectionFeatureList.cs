/*
 * List of GeomObjectSelectionFeature entries created from a selection tag and a selection type.
 */
namespace VelteLix
{
    public interface GeomObjectSelectionFeatureList : ModelEntityList<GeomObjectSelectionFeature>, ModelEntity, PrimitiveModelEntity, System.Collections.Generic.IEnumerable<GeomObjectSelectionFeature>, System.Collections.IEnumerable
    {

        GeomObjectSelectionFeature create(System.String  selectionTag,  System.String  selectionType);

    }
}
