/*
 * Contract for an entity with an integer global setting and a string array of shape tags, each
 * with a getter and a chainable setter, plus a ConstrFeature list.
 */
using System;
namespace VelteLix
{
    public interface Constr : ModelEntity, PrimitiveModelEntity
    {
        int global();
        Constr global(int  nglobal);
        Constr shape(System.String [] shtags);
        System.String [] shape();
        ConstrFeatureList feature();
        ConstrFeature feature(System.String  tag);
        ConstrFeature create(System.String  tag);
    }
}
