/*
 * Read-only element description, returned in lists by IModelDataProvider.GetElements.
 */
namespace RENNETOR.LiveLink.Revit.Interfaces
{
    public interface IElementInfo
    {
        string Name { get; }
        string ElementTypeName { get; }
        string UniqueId { get; }
        int CategoryId { get; }
        string CategoryName { get; }
        string FromRoom { get; }
        string ToRoom { get; }
    }
}
