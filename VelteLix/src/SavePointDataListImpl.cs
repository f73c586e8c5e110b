namespace VelteLix
{
    /// <summary>
    /// Declares no members; all list behaviour comes from GenericModelEntityListImpl specialised to
    /// SavePointData.
    /// </summary>
    public class SavePointDataListImpl : GenericModelEntityListImpl<SavePointData>, SavePointDataList, GenericModelEntityList<SavePointData>, ModelEntityList<SavePointData>, ModelEntity, PrimitiveModelEntity
    {
        internal SavePointDataListImpl(int ModelID, int ObjectID, int[] ObjectLocation) : base(ModelID, ObjectID, ObjectLocation)
        {
        }
    }
}
