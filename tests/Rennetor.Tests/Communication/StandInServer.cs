using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Threading;
using RallaVik;
using Rennetor.Command;
using Rennetor.Communication;
using Rennetor.CommunicationUtil;
using Rennetor.NData;
using Xunit;

namespace Rennetor.Tests.CommunicationTests
{
    [CollectionDefinition("Server")]
    public class ServerCollection : ICollectionFixture<StandInServer> { }

    /// <summary>
    /// Starts the server executable from the installation's bin folder with "-port N", as the
    /// desktop launcher does, with a user in the store of its settings folder.
    /// </summary>
    public sealed class StandInServer : IDisposable
    {
        public const string User = "tester";
        public static readonly string PasswordHash = new string(SecurityUtil.Encrypt("secret".ToCharArray()));

        private readonly Process process;
        public int Port { get; private set; }

        public StandInServer()
        {
            // Takes effect unless the settings folder was already fixed; the server gets the same.
            SystemUtil.SetProperty("cs.prefsdir", Path.Combine(Path.GetTempPath(), "rennetor-tests", "prefs"));
            string prefsDir = SystemUtil.getSettingsDirName();
            Directory.CreateDirectory(prefsDir);
            var users = new FileUserManager();
            users.UserToPassword[User] = PasswordHash;
            users.Save();

            Port = ServerLaunchUtil.GetNextAvailablePortNumber(2036);
            string serverProgram = Path.Combine(SystemUtil.GetCsRoot(), "bin", SystemUtil.GetArch(), "comsolmphserver.exe");
            process = Process.Start(new ProcessStartInfo(serverProgram, "-port " + Port + " -Dcs.prefsdir=" + prefsDir)
            {
                UseShellExecute = false,
                RedirectStandardOutput = true
            });
            // The server says it listens once its port is open.
            process.StandardOutput.ReadLine();
        }

        public void Dispose()
        {
            if (!process.HasExited)
                process.Kill();
            process.WaitForExit();
        }
    }

    /// <summary>
    /// The client's side as a desktop or API client hands it to the command manager: answer
    /// handler (server file services go to 001's FileManager, CAD operations to 047's
    /// CadOperation, through the desktop's CommonCommandAnswerHandler), blocker,
    /// error handler and lost-connection listener.
    /// </summary>
    public sealed class TestClient : ICommandAnswerHandler, IClientBlocker, ICommunicationErrorHandler, ILostConnectionListener
    {
        public WebSocketBridgeCommandManager Manager { get; private set; }
        public FileManager Files { get; private set; }
        public global::Communication.Communication.ICadOperation CadOperation { get; set; }
        public readonly BlockingCollection<KeyValuePair<BridgeCommand, CommandAnswer>> Answers = new BlockingCollection<KeyValuePair<BridgeCommand, CommandAnswer>>();
        public readonly List<Exception> AnswerErrors = new List<Exception>();
        public readonly BlockingCollection<Exception> CommunicationErrors = new BlockingCollection<Exception>();
        public readonly ManualResetEventSlim LostConnection = new ManualResetEventSlim();

        /// <summary>The handlers alone, for a manager of the test's own.</summary>
        public TestClient() { }

        public TestClient(int port)
        {
            Manager = new WebSocketBridgeCommandManager(new ICommandAnswerHandler[] { this }, this, this);
            Files = new FileManager(null) { CommandManager = Manager };
            Manager.NewClient("localhost", port.ToString(), "/", false, ClientType.DESKTOP, null, null);
        }

        public static TestClient LoggedIn(StandInServer server)
        {
            var client = new TestClient(server.Port);
            client.Manager.RunAndWait(new ConnectCommand());
            client.Manager.RunAndWait(new AuthenticateCommand(StandInServer.User, StandInServer.PasswordHash, client.Manager.SessionToken));
            Assert.Empty(client.AnswerErrors);
            return client;
        }

        /// <summary>The desktop's handler of the server's file requests and CAD operations.</summary>
        public void HandleServerCommand(CommandAnswer data)
        {
            new CommonCommandAnswerHandler(Files, CadOperation).HandleServerCommand(data);
        }

        public void HandleEventData(BridgeCommand command, CommandAnswer data)
        {
            Answers.Add(new KeyValuePair<BridgeCommand, CommandAnswer>(command, data));
        }

        public void HandleCommandAnswerException(BridgeCommand command, Exception ex)
        {
            lock (AnswerErrors)
                AnswerErrors.Add(ex);
        }

        public void OnLostConnection(IBridgeCommandManager commandManager)
        {
            LostConnection.Set();
        }

        public void HandleConnection(CommandAnswer data) { }
        public void QueueAnswer(CommandAnswer data) { }
        public void HandleServerLocked(BridgeCommand command, NServerLockedInfo lockedInfo, bool runAndWait) { }
        public void HandleConflict(List<NConflict> conflicts) { }
        public void HandleLowPriorityError(BridgeCommand command, Exception exception) { }
        public void Block(BridgeCommand command, bool block) { }
        public void HandleLicenseExpired(string url) { }
        public void HandleCommunicationException(Exception ex)
        {
            CommunicationErrors.Add(ex);
        }
    }
}
