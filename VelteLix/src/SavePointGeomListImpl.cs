namespace VelteLix
{
    /// <summary>
    /// Declares no members; all list behaviour comes from GenericModelEntityListImpl specialised to
    /// SavePointGeom.
    /// </summary>
    public class SavePointGeomListImpl : GenericModelEntityListImpl<SavePointGeom>, SavePointGeomList, GenericModelEntityList<SavePointGeom>, ModelEntityList<SavePointGeom>, ModelEntity, PrimitiveModelEntity
    {
        internal SavePointGeomListImpl(int ModelID, int ObjectID, int[] ObjectLocation) : base(ModelID, ObjectID, ObjectLocation)
        {
        }
    }
}
