/*
 * List of FrameFeature entries created from a tag and a type.
 */
using System;
using System.Collections;
namespace VelteLix
{
    public interface FrameFeatureList : ModelEntityList<FrameFeature>, ModelEntity, PrimitiveModelEntity, System.Collections.Generic.IEnumerable<FrameFeature>, System.Collections.IEnumerable
    {
        FrameFeature create(System.String  tag, System.String  type);
    }
}
