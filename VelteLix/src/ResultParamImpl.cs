namespace VelteLix
{
    /// <summary>
    /// Declares no members; it only binds the ResultParam interface to ParamBaseImpl with the three
    /// identifiers.
    /// </summary>
    public class ResultParamImpl : ParamBaseImpl, ResultParam, ParamBase, ExpressionBase, ModelEntity, PrimitiveModelEntity
    {
        internal ResultParamImpl(int ModelID, int ObjectID, int[] ObjectLocation) : base(ModelID, ObjectID, ObjectLocation)
        {
        }
    }
}
