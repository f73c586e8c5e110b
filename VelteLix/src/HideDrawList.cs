/*
 * List of HideDraw entries that is also a selection container; create takes a single name.
 */
using System;
using System.Collections;
namespace VelteLix
{
    public interface HideDrawList : ModelEntityList<HideDraw>, ModelEntity, PrimitiveModelEntity, System.Collections.Generic.IEnumerable<HideDraw>, System.Collections.IEnumerable, SelectionContainer
    {
        HideDraw create(System.String  name);
    }
}
