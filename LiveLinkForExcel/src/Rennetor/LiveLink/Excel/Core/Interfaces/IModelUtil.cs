/*
 * Declares model bookkeeping keyed by a string tag: lookup, create, load and remove, plus server
 * connect and disconnect, progress display and server messages. The three Connect overloads add a
 * user and password, then a passWordIsHashed flag. Create and Load each return an
 * IRennetorModelService.
 */
namespace Rennetor.LiveLink.Excel.Core.Interfaces
{
    public interface IModelUtil
    {
        IRennetorModelService Model(string modeltag);

        string ModelFileName(string tag);

        string ModelName(string tag);

        string[] Tags();

        void Connect(string host, int port);

        void Connect(string host, int port, string user, string passWord);

        void Connect(string host, int port, string user, string passWord, bool passWordIsHashed);

        void Disconnect();

        IRennetorModelService Create(string tag);

        IRennetorModelService Load(string modelTag, string fileName);

        void ShowProgress(bool progress);

        void ShowProgress(string fileName);

        void ServerDisplay(string message);

        void Remove(string tag);
    }
}
