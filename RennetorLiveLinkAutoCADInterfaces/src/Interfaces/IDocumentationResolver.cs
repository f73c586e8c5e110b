/*
 * Opens a documentation root chosen by a caller-supplied tag string.
 */
namespace Rennetor.LiveLink.AutoCAD.Interfaces
{
    public interface IDocumentationResolver
    {
        void OpenDocumentationRoot(string tag);
    }
}
