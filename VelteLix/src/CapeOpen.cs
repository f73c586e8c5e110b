/*
 * Reaches CapeOpenFeature children as a list, singly by tag, or by creating one from a tag and an
 * operation.
 */
using VelteLix.PhysicsPkg;
namespace VelteLix
{
    public interface CapeOpen : ModelEntity, PrimitiveModelEntity
    {
        CapeOpenFeatureList feature();
        CapeOpenFeature feature(string tag);
        CapeOpenFeature create(string tag, string oper);
    };
};
