/*
 * Movable list of Group entries created from a tag and a type string.
 */
using System;
using System.Collections;
namespace VelteLix
{
    public interface GroupList : ModelEntityList<Group>, ModelEntity, PrimitiveModelEntity, System.Collections.Generic.IEnumerable<Group>, System.Collections.IEnumerable, IListMove
    {
        Group create(System.String  tag, System.String  type);
    };
};
