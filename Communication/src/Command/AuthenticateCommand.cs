/*
 * Builds an AUTHENTICATE command that carries the user name and a Base64 MD5 digest of the session
 * token followed by the password hash, instead of the hash itself. If an optional delegate is set,
 * AfterServerBusyHook runs it.
 */
using System;
using System.Text;
using System.Security.Cryptography;

namespace Rennetor.Command
{
    public class AuthenticateCommand : BridgeCommand {

        public ConnectCommand.AfterServerBusyHookDelegate AfterServerBusyHookRunnable { get; set; }

        public AuthenticateCommand(string username, string passwordHash, string sessionToken) : base(CommandType.AUTHENTICATE) {

            var md5 = MD5.Create();
            // The session token comes first in the concatenation, and ASCII encoding is used, so
            // the server must hash the same string in the same order to match.
            byte[] computedHash = md5.ComputeHash(Encoding.ASCII.GetBytes(sessionToken + passwordHash));
            var hash = Convert.ToBase64String(computedHash);
        
            AddParameter("Username", username);
            AddParameter("Hash", hash);

        }

        public override void AfterServerBusyHook() {
            if (AfterServerBusyHookRunnable != null) {
                AfterServerBusyHookRunnable();
            }
        }

    }
}
