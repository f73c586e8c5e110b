/*
 * List of Element entries, each created from a tag and a type string.
 */
using System;
using System.Collections;
namespace VelteLix
{
    public interface ElemList : ModelEntityList<Element>, ModelEntity, PrimitiveModelEntity, System.Collections.Generic.IEnumerable<Element>, System.Collections.IEnumerable
    {
        //
        // VelteLix.ElemList methods
        //

        Element create(System.String  tag, System.String  type);
    };
};
