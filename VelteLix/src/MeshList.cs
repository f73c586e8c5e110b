/*
 * Movable list of MeshSequence entries created from a tag and a gtag, with list-wide run and
 * clearMeshes.
 */
using System.Collections;
namespace VelteLix
{
    public interface MeshList : ModelEntityList<MeshSequence>, ModelEntity, PrimitiveModelEntity, System.Collections.Generic.IEnumerable<MeshSequence>, System.Collections.IEnumerable, IListMove
    {
        void clearMeshes();
        MeshSequence create(string tag, string gtag);
        void run();
    };
};
