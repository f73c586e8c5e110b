/*
 * Adds typed create and move operations to the inherited property-feature list, each forwarded by
 * name to APIEngine.RunMethod.
 */
namespace VelteLix
{
    using VelteLix.Engine;
    using VelteLix.PhysicsPkg;

    public class ProbeFeatureListImpl : PropFeatureListImpl, ProbeFeatureList, PropFeatureList, ModelEntityList<PropFeature>, ModelEntity, PrimitiveModelEntity, IListMove
    {
        internal ProbeFeatureListImpl(int ModelID, int ObjectID, int[] ObjectLocation) : base(ModelID, ObjectID, ObjectLocation)
        {
        }

        public ProbeFeature create(string tag, string oper)
        {
            return (ProbeFeature) APIEngine.RunMethod(this, "create", new object[] { 0, tag, 0, oper });
        }

        public void move(string tag, int newPosition)
        {
            // The tag goes after code 0 and the int position after code 5, in parameter order.
            APIEngine.RunMethod(this, "move", new object[] { 0, tag, 5, newPosition });
        }
    }
}
