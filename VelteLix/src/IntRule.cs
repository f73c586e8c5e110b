/*
 * Contract with a frame tag getter and chainable setter, and an IntRuleFeature list reached by tag
 * or extended with create.
 */
using System;

namespace VelteLix
{
    public interface IntRule : ModelEntity, PrimitiveModelEntity
    {
        IntRuleFeatureList feature();
        IntRuleFeature feature(System.String  tag);
        string frame();
        IntRule frame(string frameTag);
        IntRuleFeature create(string tag);
    };
};
