/*
 * Gets or sets the integer order of an IntRuleFeature. order() unboxes the reply as int, and
 * order(int) sends the new value and ignores the reply.
 */
using VelteLix;
using VelteLix.Engine;
using VelteLix.PhysicsPkg;

namespace VelteLix
{
    public class IntRuleFeatureImpl : ModelEntityImpl, IntRuleFeature
    {
        internal IntRuleFeatureImpl(int ModelID, int ObjectID, int[] ObjectLocation) : base(ModelID, ObjectID, ObjectLocation) { }
        public int order()
        {
            return (int) APIEngine.RunMethod(this, "order");
        }

        public void order(int gporder)
        {
            APIEngine.RunMethod(this, "order", 5, gporder);
        }
    }
}
