/*
 * Mesh feature that adds an int depth and a get that returns a MeshProblemFeature for a depth
 * index.
 */
namespace VelteLix
{
    public interface MeshProblemFeature : MeshFeature, GeomMeshFeature, PropFeature, SelectionEntity, ModelEntity, PrimitiveModelEntity, SelectionContainer
    {
        //
        // VelteLix.MeshProblemFeature methods
        //

        int depth();
        MeshProblemFeature get(int depthIndex);
    };
};
