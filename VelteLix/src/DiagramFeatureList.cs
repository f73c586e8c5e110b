/*
 * Narrows the property feature list so that create returns a DiagramFeature for a tag and an
 * operation string.
 */
using System;
using System.Collections;
namespace VelteLix
{
    public interface DiagramFeatureList : PropFeatureList, ModelEntityList<PropFeature>, ModelEntity, PrimitiveModelEntity, System.Collections.Generic.IEnumerable<PropFeature>, System.Collections.IEnumerable
    {
        //
        // VelteLix.PropFeatureList methods
        //

        DiagramFeature create(System.String  tag, System.String  oper);
    };
};
