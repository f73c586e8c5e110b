using System;
using System.Collections.Generic;
using System.Threading;
using WebSocket4Net;
using SuperSocket.ClientEngine;
using System.Net.Sockets;
using Rennetor.Command;
using Rennetor.NData;
using RallaVik;
using System.Reflection;
using System.Linq;

namespace Rennetor.Communication {
    // Class used if communication is done over a web socket. The advantage of WebSocketBridgeCommandManager
    // is that messages to and from the server can be pushed without getting blocked by other communication,
    // which isn't the case for the NetBridgeCommandManager.
    public class WebSocketBridgeCommandManager : ChannelBasedCommandManager {

        /// <summary>
        /// The timer started in RegisterLostConnectionListener fires first after this interval and
        /// then repeats at it, so with 10 seconds a dead link is noticed within roughly 10 seconds
        /// plus the send time.
        /// </summary>
        private static readonly TimeSpan CheckAliveInterval = TimeSpan.FromSeconds(10d);

        private readonly object syncLock = new object();
        private string connectError;
        private string lostConnectionErrorMsg;
        private bool connecting = false;
        /// <summary>
        /// Starts true so that no check alive is sent and no lost connection is reported before the
        /// first socket has opened; webSocket_Opened clears it.
        /// </summary>
        private bool closedByClient = true;
        /// <summary>
        /// Set while an open socket is replaced; webSocket_Closed clears it, and webSocket_Error
        /// ignores errors while it is set.
        /// </summary>
        private bool reInitializing = false;
        /// <summary>
        /// Once a closing command has gone out, Block must still wait even though the socket is
        /// about to close.
        /// </summary>
        private bool closingCommandSent = false;

        private WebSocket webSocket;
        /// <summary>
        /// Released by webSocket_Opened, by a close or error during connecting, and by Dispose so
        /// that no waiter stays stuck.
        /// </summary>
        private ManualResetEvent openEvent = new ManualResetEvent(false);
        private ILostConnectionListener lostConnectionListener;
        private System.Threading.Timer checkAliveTimer;

        public bool IsConnected => webSocket != null && webSocket.State == WebSocketState.Open;

        public WebSocketBridgeCommandManager(ICommandAnswerHandler[] answerHandlers, IClientBlocker clientBlocker, ICommunicationErrorHandler communicationErrorHandler)
            : this(answerHandlers, clientBlocker, communicationErrorHandler, null) { }

        public WebSocketBridgeCommandManager(ICommandAnswerHandler[] answerHandlers, IClientBlocker clientBlocker, ICommunicationErrorHandler communicationErrorHandler, string lostConnectionErrorMsg)
            : base(false, answerHandlers, clientBlocker, communicationErrorHandler) {
            this.lostConnectionErrorMsg = lostConnectionErrorMsg;
        }

        // Registers the object that will be notified upon an unwanted websocket close.
        // Registering a listener also starts the alive checker thread.
        public void RegisterLostConnectionListener(ILostConnectionListener listener) {
            if (lostConnectionListener != null) {
                throw new InvalidOperationException("A listener has already been registered.");
            }

            if (listener == null) {
                throw new ArgumentNullException("listener");
            }

            lostConnectionListener = listener;
            // The timer calls SendCheckAlive on a pool thread, so it can run at the same time as
            // other sends.
            checkAliveTimer = new System.Threading.Timer((obj) => SendCheckAlive(), null, CheckAliveInterval, CheckAliveInterval);
        }

        private void UnregisterLostConnectionListeners() {
            lostConnectionListener = null;
        }

        // Returns the name of the server.
        public string NewClient(string host, string port, string basePath, bool encryption, ClientType clientType, string connectionstring, string staleSessionToken) {

            // The base path must end with a slash so that "webbridge/websocket" is joined to it
            // directly, for example "/app" becomes "/app/webbridge/websocket".
            if (!basePath.EndsWith("/")) {
                basePath += "/";
            }

            String webSocketURI;
            // A given connection string is used as the socket address as it is, and host, port,
            // base path and encryption are then ignored.
            if (connectionstring != null) {
                webSocketURI = connectionstring;
            } else {
                webSocketURI = (encryption ? "wss://" : "ws://") + host + ":" + port + basePath + "webbridge/websocket";
            }
            // A "new..." string for a service client that is already connected asks the server for
            // another application server over the open socket instead of opening a new one.
            if (webSocketURI.StartsWith("new") && IsConnected && clientType.Equals(ClientType.SERVICECLIENT)) {
                //Service calls go down a different pipeline and should try to reuse the webSocket

                Dictionary<string, object> param = new Dictionary<string, object>();
                param.Add("version", RallaVik.Version.GetFullName());
                String appIdOrPath;
                if (webSocketURI.StartsWith("new=")) {
                    // For "new=app.mph|My run" the application part is "app.mph" and the
                    // description is "My run"; with no "|", the whole rest is the application
                    // part.
                    appIdOrPath = webSocketURI.Replace("new=", "").Split('|')[0];
                    if (System.IO.Path.GetExtension(appIdOrPath).Equals(".mphapp") || System.IO.Path.GetExtension(appIdOrPath).Equals(".mph")) {
                        //Try to upload the file first
                        if (System.IO.File.Exists(appIdOrPath)) {
                            // If the upload fails, the local path itself is sent as the
                            // application id.
                            uploadApplication(appIdOrPath, "Temporary", false);
                            if ((String)SessionInfo["uploadedApplicationId"] != "failed") {
                                appIdOrPath = (String)SessionInfo["uploadedApplicationId"];
                            }
                        }
                    }
                    param.Add("applicationid", appIdOrPath);

                } else {
                    param.Add("applicationid", "");
                }
                String description = webSocketURI.IndexOf("|") > -1 ? webSocketURI.Substring(webSocketURI.IndexOf("|") + 1) : "No_description";
                param.Add("description", description);
                param.Add("preload", "false");
                param.Add("servertype", "APPSERVER");
                if (SystemUtil.GetProperty("cs.reconnectid") != null) {
                    param.Add("id", SystemUtil.GetProperty("cs.reconnectid"));
                } else {
                    param.Add("id", "");
                }

                CommandAnswer snd = RunAndWait(new ServiceCommand( param, new int[] {40} ));
                //This time everything is handled by handleServiceAnswer to sync the appservers such as in other Desktop.
                handleServiceAnswer(snd);
                List<String> appServers = (List<String>)SessionInfo["availableServers"];
                // Assumes the server answer appended the new server last; an empty list throws
                // here.
                webSocketURI = appServers[appServers.Count - 1]; //The new one is the last one
                return webSocketURI;
            }

            try {
                OpenNewWebSocket(webSocketURI);
            }
            catch (Exception e) {
                var csException = new CsException("Failed_to_connect_to_server");
                csException.AppendMessage("#" + e.Message);
                throw csException;
            }

            // The old session is closed only after the new socket is open, so the close command
            // has a channel to go out on.
            if (staleSessionToken != null) {
                CloseSession(staleSessionToken);
            }
            this.ClientType = InitializeConnection(clientType);

            return ClientType.SERVICECLIENT.Equals(ClientType) ? webSocketURI : null;
        }

        /// <summary>
        /// Returns "failed" when not connected or the file is missing; SessionInfo always holds the
        /// result afterwards.
        /// </summary>
        public string uploadApplication(String localfilepath, String remotepath, bool make_public, String[] sharewith = null) {
            if (SessionInfo.ContainsKey("uploadedApplicationId")) {
                SessionInfo.Remove("uploadedApplicationId");
            }
            SessionInfo.Add("uploadedApplicationId", "failed");
            if (IsConnected) {
                Dictionary<String, Object> param = new Dictionary<string, object>();

                try {
                    // The open stream is handed to the command in the parameters and is not closed
                    // here.
                    System.IO.FileStream reader = new System.IO.FileStream(localfilepath, System.IO.FileMode.Open, System.IO.FileAccess.Read);
                    param.Add("filestream", (Object)reader);
                    param.Add("name", System.IO.Path.GetFileName(localfilepath));
                    param.Add("path", remotepath);
                    // Sharing with named users takes precedence over making the application
                    // public; with neither, it goes to the current user.
                    param.Add("user", sharewith != null && sharewith.Length > 0 ? "shared" : make_public ? "all" : this.Username);
                    param.Add("sharewith", sharewith);
                    //Trigger upload to web server using a command
                    CommandAnswer snd = RunAndWait(new ServiceCommand(param, new int[]{110}));
                    handleServiceAnswer(snd);
                } catch (System.IO.FileNotFoundException) {
                    //Ignore
                }
            }
            return (String)SessionInfo["uploadedApplicationId"];
        }

        public void ReInitDesktopServerConnection(string[] uris, ClientType type, string staleSessionToken) {

            string uri = null;

            // Takes the first address that is either the current server or answers a plain TCP
            // connect; unreachable entries are skipped silently.
            if (uris != null && uris.Length > 0) {

                bool foundUri = false;
                for (int i = 0; i < uris.Length && !foundUri; i++) {
                    Uri tempUri = new Uri(uris[i]);
                    string host = tempUri.Host;
                    int port = (int)tempUri.Port;

                    // The port is compared as text, so "8080" matches but "08080" does not.
                    if (!(host.Equals(Host, StringComparison.OrdinalIgnoreCase) && port.ToString().Equals(Port))) {
                        try {
                            System.Net.Sockets.TcpClient tcpClient = new System.Net.Sockets.TcpClient(host, port);
                            uri = uris[i];
                            foundUri = true;
                            tcpClient.Close();
                        } catch (Exception) {
                        }
                    } else {
                        //Easiest to reconnect to the same server as before
                        uri = uris[i];
                        foundUri = true;
                    }
                }
            }

            if (!String.IsNullOrEmpty(uri)) {

                if (IsConnected) {

                    // Set before Close so that the close event is seen as a planned close and the
                    // errors it raises are ignored; only that close event clears it again.
                    reInitializing = true;
                    Close();
                    // Waits until webSocket_Closed has cleared the flag and the socket reports
                    // Closed; there is no time limit.
                    while (reInitializing || !webSocket.State.Equals(WebSocketState.Closed)) {
                        System.Threading.Thread.Sleep(200);
                    }
                }

                try {
                    // The token is cleared so that InitializeConnection starts a new session
                    // instead of reusing the old one.
                    SessionToken = "";
                    OpenNewWebSocket(uri);
                    WaitUntilConnected();
                }
                catch (Exception e) {
                    var csException = new CsException("Failed_to_connect_to_server");
                    csException.AppendMessage("#" + e.Message);
                    throw csException;
                }
            }
            else {
                //If this session cannot be (re-)saved, we have no functional web socket anymore
                //We would like to just use a new bwclient_... session to avoid confusing the server
                SessionToken = "";
            }

            if (staleSessionToken != null) {
                CloseSession(staleSessionToken);
            }
            this.ClientType = InitializeConnection(type);
        }

        /// <summary>
        /// A fresh socket is made each time; handlers stay attached to the old socket.
        /// </summary>
        private WebSocket OpenNewWebSocket(string uri) {
            // Open returns at once; the result arrives later through the Opened, Closed or Error
            // handlers.
            webSocket = new WebSocket(uri);
            webSocket.Opened += webSocket_Opened;
            webSocket.Closed += webSocket_Closed;
            webSocket.DataReceived += webSocket_DataReceived;
            webSocket.Error += webSocket_Error;
            // Set before Open so that an early Closed or Error event is read as a failure to
            // connect.
            connecting = true;
            webSocket.Open();

            return webSocket;
        }

        public override void Dispose() {
            base.Dispose();
            if (checkAliveTimer != null) {
                checkAliveTimer.Dispose();
                checkAliveTimer = null;
            }
            // Close marks the close as wanted, so no lost connection is reported; openEvent is
            // then set to release any waiter.
            Close();
            openEvent.Set();
        }

        private void Close() {
            closedByClient = true;
            if (IsConnected) {
                webSocket.Close();
            }
        }

        public override void CloseConnection() {
            if (!IsConnected) {
                throw new InvalidOperationException("Tried to disconnect while not connected.");
            }
            base.CloseConnection();
        }

        protected override void ServerClose() {
            webSocket.Close();
        }

        protected override void WaitUntilConnected() {

            // A wanted close, or a registered listener, lets the call go on to wait; otherwise a
            // lost link ends the client.
            if (!IsConnected && !closedByClient && lostConnectionListener == null) {
                var ex = new CsException("Lost_connection_to_server");
                if (lostConnectionErrorMsg != null) {
                    ex.AppendMessage(lostConnectionErrorMsg);
                }

                ex.ExitOnClose = true;
                throw ex;
            }

            // Any connect error recorded by the handlers is reported below, including a timeout.
            if (!openEvent.WaitOne(timeoutSettings.GetOpenEventTimeout())) {
                connectError = FlLocale.getString("Connection_timed_out");
            }

            if (connectError != null) {
                // Reset so that the next connect attempt waits again rather than passing straight
                // through.
                openEvent.Reset();
                string tmpConnectError = connectError;
                connectError = null;
                var exception = new CsException("Failed_to_connect_to_server");
                exception.AppendMessage("#" + tmpConnectError);
                throw exception;
            }
        }

        protected override void Run(bool sync, CommandQueue commandQueue, BridgeCommand command) {
            // The listener is dropped before sending, so the close that follows is not reported as
            // lost.
            if (command.ClosesConnection()) {
                UnregisterLostConnectionListeners();
                closingCommandSent = true;
            }
            base.Run(sync, commandQueue, command);
        }

        // Don't block if the websocket is closed due to unwanted error, as it
        // will never be released and hence would cause the blocking thread
        // to be stuck in-side this class' InInnerThreadAndWait.
        protected override void Block(BridgeCommand command, string commandCategory, bool block) {
            if (IsConnected || closingCommandSent) {
                base.Block(command, commandCategory, block);
            }
        }

        protected override void HandleError(BridgeCommand command, CommandAnswer data, bool runAndWait) {
            if (data != null && data.Exception != null && data.Exception.ForceClose) {
                UnregisterLostConnectionListeners();
                Dispose();
            }

            base.HandleError(command, data, runAndWait);
        }

        // Make sure we send the whole message at one go since we use length to split the received messages.
        protected override void SendMessage(byte[] bytes, int length) {
            // The lock keeps whole messages from interleaving between the timer thread and the
            // command threads.
            lock (syncLock) {
                webSocket.Send(bytes, 0, length);
            }
        }

        protected override void SendCheckAlive() {
            // There is no use sending check alive if client closes connection as the websocket will soon be closed.
            if (!closedByClient) {
                base.SendCheckAlive();
            }
        }

        private void webSocket_DataReceived(object sender, DataReceivedEventArgs e) {
            HandleReceivedMessage(e.Data);
        }

        private void webSocket_Opened(object sender, EventArgs e) {
            connecting = false;
            closedByClient = false;
            openEvent.Set();
        }

        private void webSocket_Closed(object sender, EventArgs e) {
            if (connecting) {
                // Web socket was closed during connecting. This implies that we're not able to connect to the
                // webserver (check running, port/password wrong...).
                connecting = false;
                // An empty string marks a failure without a message, which WaitUntilConnected
                // still reports.
                connectError = "";
                openEvent.Set();
                return;
            }

            // Later waits block until a new socket opens. A connect error not yet reported keeps
            // the event set: the socket raises Closed right after that Error, and the waiter must
            // still see it.
            if (connectError == null) {
                openEvent.Reset();
            }

            // Answers every pending command with a fatal error so that threads waiting on them are
            // released.
            foreach (CommandHandler ch in outgoingCommandHandlers.Values) {
                ch.FatalError = true;
                ch.HandleAnswer();
            }

            outgoingCommandHandlers.Clear();

            reInitializing = false;

            if (!closedByClient && lostConnectionListener != null) {
                lostConnectionListener.OnLostConnection(this);
            }
        }

        private void webSocket_Error(object sender, ErrorEventArgs e) {
            // Errors from the socket being replaced are ignored.
            if (reInitializing) {
                return;
            }

            if (connecting) {
                // Web socket could not open. This implies that we're not able to connect to the
                // webserver (check running, port/password wrong...).
                connecting = false;
                connectError = e.Exception.Message;
                openEvent.Set();
                return;
            }

            HandleChannelException(e.Exception);
        }

        // Thrown if local server failed to start (timeout, stopped, etc).
        protected override void ThrowInitFailException(String initFailMsg) {
            var ex = new CsException("Fatal_error_when_starting_server");
            // The extra message is added only when it has text; a null message throws here.
            if (initFailMsg.Length > 0) {
                ex.AppendMessage("#" + initFailMsg);
            }
            ex.AppendMessage("For_details_see_the_log_file_in_COMSOLs_preferences_folder_on_the_server_computer");
            throw ex;
        }
    }

}
