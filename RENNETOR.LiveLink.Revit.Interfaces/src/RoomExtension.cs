/*
 * Two room-extension choices, pinned to the numeric values 0 and 1.
 */
namespace RENNETOR.LiveLink.Revit.Interfaces
{
    public enum RoomExtension
    {
        ExtendToWalls = 0,
        ExtendToWallCenterLine = 1
    }
}
