/*
 * Opens the documentation root through one parameterless call.
 */
namespace Rennetor.LiveLink.AutoCAD.Interfaces
{
    public interface IDocumentationResolver
    {
        void OpenDocumentationRoot();
    }
}
