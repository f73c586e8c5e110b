/*
 * Local selection with a mesh tag getter and chainable setter, a void remaining call and an
 * isRemaining check.
 */
namespace VelteLix
{
    public interface MeshSelection : LocalSelection, Selection, AbstractSelection, ModelEntity, PrimitiveModelEntity
    {
        //
        // VelteLix.MeshSelection methods
        //

        void remaining();
        bool isRemaining();
        MeshSelection mesh(string mesh);
        string mesh();
    };
};
