/*
 * Geometry feature contract adding delete and deleteAll, each taking a tag and returning a
 * GeomFeature.
 */
using System;

namespace VelteLix
{
    public interface GeomDefeature : GeomFeature, GeomMeshFeature, PropFeature, SelectionEntity, ModelEntity, PrimitiveModelEntity, SelectionContainer
    {
        GeomFeature delete(System.String  tag);
        GeomFeature deleteAll(System.String  tag);
    };
};
