/*
 * List of IntRule entities whose create sends the new tag and then a frame tag, in that order.
 */
using VelteLix;
using VelteLix.Engine;
using VelteLix.PhysicsPkg;

namespace VelteLix
{
    public class IntRuleListImpl : ModelEntityListImpl<IntRule>, IntRuleList
    {
        internal IntRuleListImpl(int ModelID, int ObjectID, int[] ObjectLocation) : base(ModelID, ObjectID, ObjectLocation) { }
        public IntRule create(string tag, string frameTag)
        {
            return (IntRule) APIEngine.RunMethod(this, "create", 0, tag, 0, frameTag);
        }
    }
}
