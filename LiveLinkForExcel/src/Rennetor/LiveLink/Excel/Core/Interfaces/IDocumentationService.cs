/*
 * Declares two calls that each take a file name, one for local and one for online documentation.
 */
namespace Rennetor.LiveLink.Excel.Core.Interfaces
{
    public interface IDocumentationService
    {
        void OpenLocalDocumentation(string fileName);

        void OpenOnlineDocumentation(string fileName);
    }
}
