/*
 * A room entry with level id and name, name, unique id, number, and Selected and Enabled flags.
 */
namespace RENNETOR.LiveLink.Revit.Interfaces
{
    public interface IRoomInfo
    {
        int LevelId { get; set; }
        string LevelName { get; set; }
        string Name { get; set; }
        string UniqueId { get; set; }
        int RoomNumber { get; set; }
        bool Selected { get; set; }
        bool Enabled { get; set; }
    }
}
