/*
 * Declares no members; it only passes the model, object and location identifiers to
 * PropFeatureImpl and adds the PropFeatureWithImpl interface.
 */
namespace VelteLix
{
    using VelteLix.PhysicsPkg;

    public class PropFeatureWithImplImpl : PropFeatureImpl, PropFeatureWithImpl, PropFeature, SelectionEntity, ModelEntity, PrimitiveModelEntity, SelectionContainer
    {
        internal PropFeatureWithImplImpl(int ModelID, int ObjectID, int[] ObjectLocation) : base(ModelID, ObjectID, ObjectLocation)
        {
        }
    }
}
