/*
 * Lists the ways an element's geometry may be simplified.
 */
namespace LiveLinkForRevitUtils
{
    public enum ElementSimplification
    {
        None,
        BoundingBox,
        RemoveSmallDetails
    }
}
