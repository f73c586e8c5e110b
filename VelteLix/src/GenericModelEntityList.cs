/*
 * Generic list contract that adds a create taking a tag alone and returning the list's element
 * type T.
 */
using System;
using System.Collections;

namespace VelteLix
{
    public interface GenericModelEntityList<T> : ModelEntityList<T>, ModelEntity, PrimitiveModelEntity, System.Collections.Generic.IEnumerable<T>, System.Collections.IEnumerable
    {
        //
        // VelteLix.GenericModelEntityList methods
        //

        T create(System.String  tag);
    }
}
