/*
 * The item type returned by IModelDataProvider.GetRooms, with name, ids and level data; only Level
 * is settable.
 */
namespace RENNETOR.LiveLink.Revit.Interfaces
{
    public interface ISpatialElementItem
    {
        string Name { get; }
        string UniqueId { get; }
        int ElementId { get; }
        int Level { get; set; }
        string LevelName { get; }
        string LevelUniqueId { get; }
        string ToString();
    }
}
