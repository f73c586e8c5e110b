/*
 * Movable list of Material entries; create takes a tag, optionally followed by a type and then a
 * component string.
 */
using System.Collections;
namespace VelteLix
{
    public interface MaterialList : ModelEntityList<Material>, ModelEntity, PrimitiveModelEntity, System.Collections.Generic.IEnumerable<Material>, System.Collections.IEnumerable, IListMove
    {
        Material create(string tag);
        Material create(string tag, string type);
        Material create(string tag, string type, string component);
    };
};
