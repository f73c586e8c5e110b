/*
 * Disposable server handle. One Connect overload takes only host and port, the other adds
 * username, password and a passwordIsHashed flag. The server process is exposed as
 * RennetorProcess.
 */
using System.Diagnostics;

namespace Rennetor.LiveLink.Excel.Core.Interfaces
{
    public interface IRennetorServerService : System.IDisposable
    {
        IAPIEngine APIEngine { get; }
        bool Connect(string host, int port, string username, string password, bool passwordIsHashed);
        bool Connect(string host, int port);
        event System.EventHandler ProgressChanged;
        Process RennetorProcess { get; }
        bool StartRennetorServer();
        void Disconnect();
    }
}
