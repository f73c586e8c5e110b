/*
 * CheckPort takes a start and an end port, while IsServerRunning needs a synchronization context,
 * the server Process and the IRennetorModels collection.
 */
using System.Diagnostics;
using System.Threading;

namespace Rennetor.LiveLink.Excel.Core.Interfaces
{
 public interface IRennetorConnectionServiceCore
    {
        int CheckPort(int startPort, int endPort);
        bool IsGraphicsServer();
        bool IsServerRunning(SynchronizationContext syncContext,Process rennetorProcess, IRennetorModels rennetorModels);
    }
}
