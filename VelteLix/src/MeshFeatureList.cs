/*
 * Mesh feature list whose create returns a MeshFeature and which also reports problemNames as a
 * string array.
 */
namespace VelteLix
{
    public interface MeshFeatureList : PropFeatureList, ModelEntityList<PropFeature>, ModelEntity, PrimitiveModelEntity, System.Collections.Generic.IEnumerable<PropFeature>, System.Collections.IEnumerable, IListMove
    {
        //
        // VelteLix.PropFeatureList methods
        //

        MeshFeature create(System.String  tag, System.String  oper);
        string[] problemNames();
    }
}
