/*
 * List of HideMesh selections created from a tag alone.
 */
namespace VelteLix
{
    public interface HideMeshList : ModelEntityList<HideMesh>, ModelEntity, PrimitiveModelEntity, System.Collections.Generic.IEnumerable<HideMesh>, System.Collections.IEnumerable, SelectionContainer
    {
        HideMesh create(string tag);
    }
}
