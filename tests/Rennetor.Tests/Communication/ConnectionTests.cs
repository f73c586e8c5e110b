/*
 * Integration tests of the websocket bridge client against a StandInServer that xUnit shares
 * across the "Server" collection and injects through the constructor. Each test builds a
 * TestClient for the server's port and drives its Manager. A ConnectCommand yields the session
 * token, an AuthenticateCommand with that token logs in, and only then do other commands run.
 * RunAndWait does not throw server-side failures; they land in the client's AnswerErrors, while
 * answers to non-blocking runs arrive in its Answers collection. Tests that would disturb the
 * shared server use their own server, a wrong path or a free port instead.
 */
using System;
using System.Linq;
using RallaVik;
using Rennetor.Command;
using Rennetor.Communication;
using Rennetor.CommunicationUtil;
using Rennetor.NData;
using Xunit;

namespace Rennetor.Tests.CommunicationTests
{
    [Collection("Server")]
    public class ConnectionTests
    {
        private readonly StandInServer server;

        public ConnectionTests(StandInServer server)
        {
            this.server = server;
        }

        /// <summary>
        /// The server returns the first argument as the first widget's binary data in the answer's
        /// first main window, which DataTypeSerializer turns back into the value, as the echo tests
        /// below check.
        /// </summary>
        private static BridgeCommand Echo(params object[] args)
        {
            var command = new BridgeCommand(BridgeCommand.CommandType.TESTUTIL).AddParameter("Operation", "Echo");
            global::Communication.Util.CommunicationUtil.AddObjectArguments(command, args);
            return command;
        }

        [Fact]
        public void ConnectsLogsInAndCloses()
        {
            var client = new TestClient(server.Port);
            // Connecting stores the token on the manager, so the answer's token and
            // Manager.SessionToken must match.
            CommandAnswer connected = client.Manager.RunAndWait(new ConnectCommand());
            Assert.Equal(connected.SessionToken, client.Manager.SessionToken);
            Assert.NotEmpty(client.Manager.SessionToken);

            client.Manager.RunAndWait(new AuthenticateCommand(StandInServer.User, StandInServer.PasswordHash, client.Manager.SessionToken));
            Assert.Empty(client.AnswerErrors);

            client.Manager.CloseConnection();
            Assert.False(client.Manager.IsConnected);
        }

        [Fact]
        public void WrongPasswordIsRefusedAndNothingElseRuns()
        {
            var client = new TestClient(server.Port);
            client.Manager.RunAndWait(new ConnectCommand());
            string wrongHash = new string(SecurityUtil.Encrypt("wrong".ToCharArray()));
            client.Manager.RunAndWait(new AuthenticateCommand(StandInServer.User, wrongHash, client.Manager.SessionToken));
            client.Manager.RunAndWait(Echo("x"));

            // The refused login and the echo sent after it each add one error: first a
            // CsServerException, then "Not logged in", because the failed login leaves the session
            // unauthenticated.
            Assert.Equal(2, client.AnswerErrors.Count);
            Assert.IsType<CsServerException>(client.AnswerErrors[0]);
            Assert.StartsWith("Login failed", client.AnswerErrors[0].Message);
            Assert.Equal("Not logged in", client.AnswerErrors[1].Message);
            client.Manager.Dispose();
        }

        [Fact]
        public void RunsCommandsWithAnswerAttachmentsBlockingAndNot()
        {
            var client = TestClient.LoggedIn(server);
            CommandAnswer answer = client.Manager.RunAndWait(Echo("blocking"));
            Assert.Equal("blocking", DataTypeSerializer.Deserialize(answer.MainWindows[0].WidgetBinaryData[0].Value));

            BridgeCommand command = Echo(7);
            // Run returns before the answer comes in. Taking the first matching item from the
            // consuming enumerable blocks until the answer keyed by this command arrives, and it
            // removes any earlier answers on the way.
            client.Manager.Run(command);
            var received = client.Answers.GetConsumingEnumerable().First(a => a.Key == command);
            Assert.Equal(7, DataTypeSerializer.Deserialize(received.Value.MainWindows[0].WidgetBinaryData[0].Value));
            client.Manager.CloseConnection();
        }

        [Fact]
        public void ServerIsLockedForOthersWhileAClientIsLoggedIn()
        {
            var owner = TestClient.LoggedIn(server);
            var other = new TestClient(server.Port);
            // Only clients other than the logged-in owner see the server as locked, and closing
            // the owner's connection frees it.
            Assert.True(other.Manager.IsServerLocked());
            Assert.False(owner.Manager.IsServerLocked());

            owner.Manager.CloseConnection();
            Assert.False(other.Manager.IsServerLocked());
            other.Manager.Dispose();
        }

        [Fact]
        public void LostConnectionIsReported()
        {
            // A separate server is used so that disposing it does not cut off the shared fixture;
            // the listener must be registered before the server goes away.
            using (var ownServer = new StandInServer())
            {
                var client = TestClient.LoggedIn(ownServer);
                client.Manager.RegisterLostConnectionListener(client);
                ownServer.Dispose();
                Assert.True(client.LostConnection.Wait(TimeSpan.FromSeconds(30)));
            }
        }

        [Fact]
        public void AReconnectWhileNotConnectedLeavesLaterConnectErrorsReported()
        {
            var client = new TestClient();
            // The manager is built by hand, with the client as answer handler and listeners, so
            // that it can be reconnected without the connection TestClient makes.
            var manager = new WebSocketBridgeCommandManager(new ICommandAnswerHandler[] { client }, client, client) { Host = "localhost", Port = server.Port.ToString() };
            string[] wrongPath = { "ws://localhost:" + server.Port + "/wrong/webbridge/websocket" };
            Assert.Throws<CsException>(() => manager.ReInitDesktopServerConnection(wrongPath, ClientType.DESKTOP, null));
            System.Threading.Thread.Sleep(500); // the first socket's Closed event comes after its Error
            // The second failed connect must still throw, carrying the server's 404 in its detail
            // message, even though the first socket's late Closed event comes in between.
            var error = Assert.Throws<CsException>(() => manager.NewClient("localhost", server.Port.ToString(), "/wrong/", false, ClientType.DESKTOP, null, null));
            Assert.Contains("404", error.GetDetailMessage());
        }

        [Fact]
        public void ConnectingToAPortWithNoServerFails()
        {
            // This finds a port with no server on it, so the TestClient constructor, which
            // connects, throws CsException.
            int port = ServerLaunchUtil.GetNextAvailablePortNumber(2090);
            Assert.Throws<CsException>(() => new TestClient(port));
        }
    }
}
