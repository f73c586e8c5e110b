/*
 * Mesh feature list that adds errorNames and warningNames string arrays beside the inherited
 * problemNames.
 */
using System.Collections;
namespace VelteLix
{
    public interface MeshProblemFeatureList : MeshFeatureList, PropFeatureList, ModelEntityList<PropFeature>, ModelEntity, PrimitiveModelEntity, System.Collections.Generic.IEnumerable<PropFeature>, System.Collections.IEnumerable, IListMove
    {
        //
        // VelteLix.MeshProblemFeatureList methods
        //

        string[] errorNames();
        string[] warningNames();
    };
};
