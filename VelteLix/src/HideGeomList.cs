/*
 * List of HideGeom selections that is also a selection container; each entry is created from a
 * tag.
 */
using System;
using System.Collections;
namespace VelteLix
{
    public interface HideGeomList : ModelEntityList<HideGeom>, ModelEntity, PrimitiveModelEntity, System.Collections.Generic.IEnumerable<HideGeom>, System.Collections.IEnumerable, SelectionContainer
    {
        HideGeom create(System.String  tag);
    }
}
