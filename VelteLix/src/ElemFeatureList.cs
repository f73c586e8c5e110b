/*
 * List of ElemFeature entries, created from a tag and a type.
 */
using System;
using System.Collections;
namespace VelteLix
{
    public interface ElemFeatureList : ModelEntityList<ElemFeature>, ModelEntity, PrimitiveModelEntity, System.Collections.Generic.IEnumerable<ElemFeature>, System.Collections.IEnumerable
    {
        //
        // VelteLix.ElemFeatureList methods
        //

        ElemFeature create(System.String  tag, System.String  type);
        /// <summary>
        /// This overload takes only a type, so the caller supplies no tag.
        /// </summary>
        ElemFeature create(System.String  type);


    };
};
