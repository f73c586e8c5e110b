/*
 * Provides connection helpers shared by the ribbon service. CheckPort finds a local port with no
 * TCP listener, IsGraphicsServer asks the engine directly, and IsServerRunning checks a server
 * process through a synchronization context before asking for the current model.
 */
namespace Rennetor.LiveLink.Excel.Core
{
    using System.Net;
    using System.Net.NetworkInformation;
    using System.Threading;

    using VelteLix.Engine;

    using Api = Rennetor.LiveLink.Excel.Core.Interfaces.IRennetorConnectionServiceCore;
    using LiveLink = VelteLix.Engine.APIEngine;

    public class RennetorConnectionServiceCore : Api
    {
        /// <summary>
        /// Returns the first port from startport to endport inclusive that no active local TCP
        /// listener uses, or -1. Example: with listeners on 2036 and 2037 and a range of 2036 to
        /// 2040, the result is 2038. When startport is greater than endport, the result is -1.
        /// </summary>
        public virtual int CheckPort(int startport, int endport)
        {
            IPGlobalProperties properties = IPGlobalProperties.GetIPGlobalProperties();
            IPEndPoint[] tcpConnInfoArray = properties.GetActiveTcpListeners();

            for (int port = startport; port <= endport; port++)
            {
                bool inuse = true;
                foreach (IPEndPoint endpoint in tcpConnInfoArray)
                {
                    if (endpoint.Port == port)
                    {
                        inuse = false;
                        break;
                    }
                }

                if (inuse)
                {
                    return port;
                }
            }

            return -1;
        }

        public bool IsGraphicsServer()
        {
            return LiveLink.IsGraphicsServer();
        }

        /// <summary>
        /// Every access to the process goes through syncContext.Send, which runs it synchronously
        /// on the context's thread. A null process or an exited process gives false. A live process
        /// gives true only when a current model exists.
        /// </summary>
        public virtual bool IsServerRunning(SynchronizationContext syncContext, System.Diagnostics.Process rennetorProcess, Interfaces.IRennetorModels rennetorModels)
        {
            if (rennetorProcess != null)
            {
                // Refresh discards cached process information before HasExited is read.
                syncContext.Send(x => rennetorProcess.Refresh(), null);
                bool exited = false;
                syncContext.Send(x => exited = rennetorProcess.HasExited, null);
                if (exited)
                {
                    syncContext.Send(x => rennetorProcess = null, null);
                    return false;
                }
                else
                {
                    if (rennetorModels.GetCurrentModel() != null)
                    {
                        return true;
                    }
                }
            }
            return false;
        }
    }
}
