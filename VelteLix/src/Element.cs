/*
 * Extends ElemFeature with src and geomdim, each returning either the full ElemFeature list or one
 * entry chosen by a prefix string.
 */
using System;
namespace VelteLix
{
    public interface Element : ElemFeature, SelectionEntity, ModelEntity, PrimitiveModelEntity, SelectionContainer, StudyContainer
    {
        //
        // VelteLix.Element methods
        //

        ElemFeatureList src();
        ElemFeature src(System.String  prefix);
        ElemFeatureList geomdim();
        ElemFeature geomdim(System.String  prefix);
    };
};
