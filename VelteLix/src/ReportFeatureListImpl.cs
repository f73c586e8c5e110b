/*
 * Adds typed create and move to the inherited property-feature list, forwarding each to
 * APIEngine.RunMethod.
 */
namespace VelteLix
{
    using VelteLix.Engine;

    public class ReportFeatureListImpl : PropFeatureListImpl, ReportFeatureList, PropFeatureList, ModelEntityList<PropFeature>, ModelEntity, PrimitiveModelEntity, IListMove
    {
        internal ReportFeatureListImpl(int ModelID, int ObjectID, int[] ObjectLocation) : base(ModelID, ObjectID, ObjectLocation)
        {
        }

        public ReportFeature create(string tag, string type)
        {
            return (ReportFeature) APIEngine.RunMethod(this, "create", new object[] { 0, tag, 0, type });
        }

        public void move(string tag, int newPosition)
        {
            // The tag goes after code 0 and the int position after code 5.
            APIEngine.RunMethod(this, "move", new object[] { 0, tag, 5, newPosition });
        }
    }
}
