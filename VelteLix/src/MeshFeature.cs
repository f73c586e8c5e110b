/*
 * Mesh feature contract with expand and importData, child lookup and creation typed as
 * MeshFeature, a named LocalSelection plus a MeshSelection, and MeshProblemFeature lookup.
 */
namespace VelteLix
{
    public interface MeshFeature : GeomMeshFeature, PropFeature, SelectionEntity, ModelEntity, PrimitiveModelEntity, SelectionContainer
    {
        //
        // VelteLix.MeshFeature methods
        //

        void expand();
        MeshFeature create(string tag, string oper);
        void importData();
        MeshFeatureList feature();
        MeshFeature feature(string tag);
        
        LocalSelection selection(string name);
        MeshSelection selection();
        MeshProblemFeatureList problem();
        MeshProblemFeature problem(string tag);
        
    }
}
