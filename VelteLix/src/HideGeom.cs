/*
 * Local selection that adds mesh control entities. set, add and remove take params int arrays, and
 * meshControlEntities returns an int[] per dimension, optionally for a named mesh.
 */
namespace VelteLix
{
    public interface HideGeom : LocalSelection, Selection, AbstractSelection, ModelEntity, PrimitiveModelEntity
    {
        HideGeom setMeshControl( params int[] entities);
        HideGeom addMeshControl( params int[] entities);
        HideGeom removeMeshControl( params int[] entities);
        int[] meshControlEntities( int dim);
        int[] meshControlEntities(string mesh, int dim);
    };
};
