/*
 * Describes a category by name and id, with settable CreateSelections and Enabled flags.
 */
namespace RENNETOR.LiveLink.Revit.Interfaces
{
    public interface ICategoryInfo
    {
        string Name { get; set; }
        int CategoryId { get; set; }
        bool CreateSelections { get; set; }
        bool Enabled { get; set; }
    }
}
