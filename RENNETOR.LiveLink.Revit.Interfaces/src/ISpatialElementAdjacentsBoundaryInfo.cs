namespace RENNETOR.LiveLink.Revit.Interfaces
{
    /// <summary>
    /// The boundary faces and adjacent elements of one room or space; the add-in's class holds the
    /// host's types.
    /// </summary>
    public interface ISpatialElementAdjacentsBoundaryInfo
    {
    }
}
