// Stand-in for the solver server (not to be had here): listens on 127.0.0.1 only and keeps the
// sessions that CONNECT hands out.
using System;
using System.Collections.Concurrent;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace RennetorServer
{
    /// <summary>A client's session: the token CONNECT hands out, and who logged in on it.</summary>
    public class Session
    {
        public string Token { get; set; }
        public string HostName { get; set; }
        public string UserName { get; set; }
        public bool Authenticated { get; set; }
        public bool Closed { get; set; }
        public Connection Connection { get; set; }
    }

    public class Server
    {
        public const string WebSocketPath = "/webbridge/websocket";

        private readonly TcpListener listener;
        private readonly ConcurrentDictionary<Connection, bool> connections = new ConcurrentDictionary<Connection, bool>();
        private readonly ConcurrentDictionary<string, Session> sessions = new ConcurrentDictionary<string, Session>();
        private readonly ManualResetEvent stopped = new ManualResetEvent(false);

        public CommandDispatcher Dispatcher { get; private set; }

        public int Port { get; private set; }

        /// <summary>Started with -graphics: the clients are told that it shows graphics (which it draws nowhere).</summary>
        public bool Graphics { get; set; }

        public Server(int port)
        {
            Port = port;
            listener = new TcpListener(IPAddress.Loopback, port);
            // A port that a stopped server left in TIME_WAIT is taken again at once, as on Windows
            // (the desktop launcher picks the first port with no listener).
            listener.Server.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, true);
            Dispatcher = new CommandDispatcher();
        }

        public void Start()
        {
            listener.Start();
            new Thread(Accept) { IsBackground = true }.Start();
        }

        public void WaitForStop()
        {
            stopped.WaitOne();
        }

        public void Stop()
        {
            listener.Stop();
            stopped.Set();
        }

        private void Accept()
        {
            try
            {
                while (true)
                {
                    TcpClient client = listener.AcceptTcpClient();
                    new Thread(() =>
                    {
                        var channel = new WebSocketChannel(client);
                        try
                        {
                            if (!channel.Handshake(WebSocketPath))
                            {
                                channel.Dispose();
                                return;
                            }
                        }
                        catch (Exception e)
                        {
                            Console.Error.WriteLine("Handshake failed: " + e.Message);
                            channel.Dispose();
                            return;
                        }
                        var connection = new Connection(this, channel);
                        connections[connection] = true;
                        connection.Run();
                    }) { IsBackground = true }.Start();
                }
            }
            catch (SocketException)
            {
                // The listener was stopped.
            }
        }

        public Session NewSession(Connection connection, string hostName)
        {
            var session = new Session { Token = Guid.NewGuid().ToString("N"), HostName = hostName, Connection = connection };
            sessions[session.Token] = session;
            connection.Session = session;
            return session;
        }

        public void CloseSession(string token)
        {
            Session session;
            if (sessions.TryRemove(token, out session))
                session.Closed = true;
        }

        /// <summary>Locked while a client of another user on another connection is logged in.</summary>
        public bool IsLockedFor(Connection connection)
        {
            return LockingSession(connection) != null;
        }

        /// <summary>The session of another user, logged in on another open connection, if any.</summary>
        public Session LockingSession(Connection connection)
        {
            string user = connection.Session != null ? connection.Session.UserName : null;
            return sessions.Values.FirstOrDefault(s => s.Authenticated && !s.Closed && s.Connection != connection && IsOpen(s.Connection) && s.UserName != user);
        }

        public bool IsOpen(Connection connection)
        {
            return connections.ContainsKey(connection);
        }

        public void Remove(Connection connection)
        {
            bool ignored;
            connections.TryRemove(connection, out ignored);
        }
    }
}
