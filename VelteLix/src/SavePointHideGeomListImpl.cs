namespace VelteLix
{
    /// <summary>
    /// Declares no members; it inherits all behaviour from HideGeomListImpl and adds the
    /// SavePointHideGeomList interface.
    /// </summary>
    public class SavePointHideGeomListImpl : HideGeomListImpl, SavePointHideGeomList, HideGeomList, ModelEntityList<HideGeom>, ModelEntity, PrimitiveModelEntity, SelectionContainer
    {
        internal SavePointHideGeomListImpl(int ModelID, int ObjectID, int[] ObjectLocation) : base(ModelID, ObjectID, ObjectLocation)
        {
        }
    }
}
