namespace VelteLix
{
    /// <summary>
    /// Declares no members; it passes the three identifiers to PrimitiveModelEntityImpl.
    /// </summary>
    public class SavePointImpl : PrimitiveModelEntityImpl, SavePoint, PrimitiveModelEntity
    {
        internal SavePointImpl(int ModelID, int ObjectID, int[] ObjectLocation) : base(ModelID, ObjectID, ObjectLocation)
        {
        }
    }
}
