namespace VelteLix
{
    /// <summary>
    /// Declares no members; it inherits all behaviour from HideGeomImpl and adds the
    /// SavePointHideGeom interface.
    /// </summary>
    public class SavePointHideGeomImpl : HideGeomImpl, SavePointHideGeom, HideGeom, LocalSelection, Selection, AbstractSelection, ModelEntity, PrimitiveModelEntity
    {
        internal SavePointHideGeomImpl(int ModelID, int ObjectID, int[] ObjectLocation) : base(ModelID, ObjectID, ObjectLocation)
        {
        }
    }
}
