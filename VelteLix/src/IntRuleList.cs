/*
 * List of IntRule entries created from a tag and a frame tag.
 */
using System.Collections;
namespace VelteLix
{
    public interface IntRuleList : ModelEntityList<IntRule>, ModelEntity, PrimitiveModelEntity, System.Collections.Generic.IEnumerable<IntRule>, System.Collections.IEnumerable
    {
        IntRule create(string tag, string frameTag);
    }
}
