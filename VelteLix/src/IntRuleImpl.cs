/*
 * Wraps an IntRule that holds IntRuleFeature children and a frame tag. feature() returns the child
 * list, feature(tag) returns one child and create(tag) adds a child. frame() reads the frame tag
 * and frame(tag) sets it. Every call casts the APIEngine.RunMethod reply to its declared type.
 */
using VelteLix;
using VelteLix.Engine;
using VelteLix.PhysicsPkg;

namespace VelteLix
{
    public class IntRuleImpl : ModelEntityImpl, IntRule
    {
        internal IntRuleImpl(int ModelID, int ObjectID, int[] ObjectLocation) : base(ModelID, ObjectID, ObjectLocation) { }
        public IntRuleFeatureList feature()
        {
            return (IntRuleFeatureList) APIEngine.RunMethod(this, "feature");
        }

        public IntRuleFeature feature(string tag)
        {
            return (IntRuleFeature) APIEngine.RunMethod(this, "feature", 0, tag);
        }

        public string frame()
        {
            return (string) APIEngine.RunMethod(this, "frame");
        }

        public IntRule frame(string frameTag)
        {
            return (IntRule) APIEngine.RunMethod(this, "frame", 0, frameTag);
        }

        public IntRuleFeature create(string tag)
        {
            return (IntRuleFeature) APIEngine.RunMethod(this, "create", 0, tag);
        }
    }
}
