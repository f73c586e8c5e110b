/*
 * HideGeom variant with a mesh tag that has a chainable setter and a getter.
 */
using System;
namespace VelteLix
{
    public interface HideMesh : HideGeom, LocalSelection, Selection, AbstractSelection, ModelEntity, PrimitiveModelEntity
    {
        HideMesh mesh(System.String  tag);
        System.String  mesh();
    };
};
