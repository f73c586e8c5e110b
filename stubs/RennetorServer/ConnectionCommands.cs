// Stand-in for the solver server (not to be had here): the commands of a connection's life,
// with the login checked against 037's FileUserManager store.
using System;
using System.Security.Cryptography;
using System.Text;
using RallaVik;
using Rennetor.NData;

namespace RennetorServer
{
    public static class ConnectionCommands
    {
        public static void Register(Server server)
        {
            CommandDispatcher dispatcher = server.Dispatcher;
            dispatcher.Register("CONNECT", command =>
                new CommandAnswer
                {
                    SessionToken = server.NewSession(command.Connection, command.Get("HostName")).Token,
                    IsGraphicsServer = server.Graphics ? "True" : null
                }, false);
            dispatcher.Register("AUTHENTICATE", Authenticate, false);
            dispatcher.Register("CLOSEALLTEMPORARYVIEWS", command => null, false);
            dispatcher.Register("RESPONSE", command => null, false);
            dispatcher.Register("DISPOSE", command =>
            {
                if (command.Session != null)
                    command.Session.Authenticated = false;
                return null;
            }, false);
            dispatcher.Register("EXIT", command =>
            {
                if (command.Session != null)
                    server.CloseSession(command.Session.Token);
                if (command.GetBool("ShutdownServer"))
                    server.Stop();
                return null;
            }, false);
        }

        /// <summary>
        /// The client sends Base64(MD5(session token + password hash)); the password hash is the
        /// one the user store keeps for the user.
        /// </summary>
        private static CommandAnswer Authenticate(ClientCommand command)
        {
            string user = command.Get("Username");
            string passwordHash;
            if (command.Session == null)
                throw new CommandException("Not connected");
            if (user == null || !new FileUserManager().UserToPassword.TryGetValue(user, out passwordHash)
                || command.Get("Hash") != Convert.ToBase64String(MD5.Create().ComputeHash(Encoding.ASCII.GetBytes(command.Session.Token + passwordHash))))
            {
                throw new CommandException("Login failed: wrong user name or password");
            }
            command.Session.UserName = user;
            command.Session.Authenticated = true;
            return null;
        }
    }
}
