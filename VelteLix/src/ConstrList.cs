/*
 * List of Constr entries; create takes a tag plus either an integer global value or an array of
 * shape tags, matching the two settings on Constr.
 */
using System;
using System.Collections;
namespace VelteLix
{
    public interface ConstrList : ModelEntityList<Constr>, ModelEntity, PrimitiveModelEntity, System.Collections.Generic.IEnumerable<Constr>, System.Collections.IEnumerable
    {
        Constr create(System.String  tag, int  nglobal);
        Constr create(System.String  tag, System.String [] shtags);
    }
}
