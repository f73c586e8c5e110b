/*
 * Declares server handling: connecting by host and port, disconnecting, creating, loading and
 * removing models by tag, progress display and server messages.
 */
using Util;
using RallaVik;
using Office = Microsoft.Office.Core;
using Excel = Microsoft.Office.Interop.Excel;

namespace ExcelAddIn1
{
    public interface IModelUtil
    {
        void Connect(string host, int port);
        void Disconnect();
        IRennetorModelService Create(string tag);
        IRennetorModelService Load(string modelTag, string fileName);
        void ShowProgress(bool progress);
        void ShowProgress(string fileName);
        void ServerDisplay(string message);
        void Remove(string tag);
    }
}
