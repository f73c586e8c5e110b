/*
 * Adds typed create and move to the inherited property-feature list, forwarding each to
 * APIEngine.RunMethod.
 */
namespace VelteLix
{
    using VelteLix.Engine;

    public class ResultFeatureListImpl : PropFeatureListImpl, ResultFeatureList, PropFeatureList, ModelEntityList<PropFeature>, ModelEntity, PrimitiveModelEntity, IListMove
    {
        internal ResultFeatureListImpl(int ModelID, int ObjectID, int[] ObjectLocation) : base(ModelID, ObjectID, ObjectLocation)
        {
        }

        public ResultFeature create(string tag, string type)
        {
            return (ResultFeature) APIEngine.RunMethod(this, "create", new object[] { 0, tag, 0, type });
        }

        public void move(string tag, int newPosition)
        {
            // The tag goes after code 0 and the int position after code 5.
            APIEngine.RunMethod(this, "move", new object[] { 0, tag, 5, newPosition });
        }
    }
}
