using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using Rennetor.Command;
using RallaVik;

namespace Rennetor.Communication
{
    /// <summary>
    /// The connection to a server of the desktop's own: the server executable is started on a free
    /// port of this machine, with the JVM arguments given, and reached over a web socket. The
    /// process lives until ExitJava.
    /// </summary>
    public class JavaBridgeCommandManager : WebSocketBridgeCommandManager
    {
        public const string ServerExecutable = "comsolmphserver.exe";
        private const int FirstPort = 2036;
        private const int ExitTimeoutMs = 10000;

        private static Process serverProcess;
        private static JavaBridgeCommandManager current;

        public JavaBridgeCommandManager(ICommandAnswerHandler[] answerHandlers, IClientBlocker clientBlocker,
            ICommunicationErrorHandler communicationErrorHandler, bool devPlugins, List<string> jvmArgs)
            : base(answerHandlers, clientBlocker, communicationErrorHandler)
        {
            int port = ServerLaunchUtil.GetNextAvailablePortNumber(FirstPort);
            if (port < 0)
            {
                throw new CsException("Fatal_error_when_starting_server");
            }
            StartServer(port, devPlugins, jvmArgs);
            ServerLaunchUtil.WaitForPort(port);
            current = this;
            NewClient("localhost", port.ToString(), "/", false, ClientType.DESKTOP, null, null);
        }

        private static void StartServer(int port, bool devPlugins, List<string> jvmArgs)
        {
            var arguments = new List<string> { "-port", port.ToString() };
            if (jvmArgs != null)
            {
                arguments.AddRange(jvmArgs);
            }
            if (devPlugins)
            {
                arguments.Add("-Dcs.devplugins");
            }
            string server = Path.Combine(Path.Combine(SystemUtil.GetCsRoot(), "bin"), Path.Combine(SystemUtil.GetArch(), ServerExecutable));
            var startInfo = new ProcessStartInfo(server, string.Join(" ", arguments))
            {
                UseShellExecute = false,
                CreateNoWindow = true,
                WorkingDirectory = Path.GetDirectoryName(server)
            };
            try
            {
                serverProcess = Process.Start(startInfo);
            }
            catch (Exception e)
            {
                var ex = new CsException("Fatal_error_when_starting_server", e);
                ex.AppendMessage("#" + e.Message);
                throw ex;
            }
        }

        /// <summary>
        /// Ends the server this desktop started: a server still connected is asked to shut down, and
        /// one that has not ended in time is killed.
        /// </summary>
        public static void ExitJava()
        {
            Process process = serverProcess;
            JavaBridgeCommandManager manager = current;
            serverProcess = null;
            current = null;
            if (process == null)
            {
                return;
            }
            try
            {
                if (!process.HasExited && manager != null && manager.IsConnected)
                {
                    manager.RunAndWait(new ExitCommand(true));
                }
            }
            catch (Exception)
            {
                // The server is ended below in any case.
            }
            if (!process.WaitForExit(ExitTimeoutMs))
            {
                process.Kill();
            }
        }
    }
}
