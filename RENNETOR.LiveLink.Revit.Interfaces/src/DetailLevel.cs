/*
 * Names the two detail levels that ConfigurationSettings pairs with element ids and stores by
 * name.
 */
namespace RENNETOR.LiveLink.Revit.Interfaces
{
    public enum DetailLevel
    {
        BoundingBox,
        Original
    }
}
