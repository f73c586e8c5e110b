/*
 * Disposable contract for a command connection. Host, port, base path, user name and password hash
 * are settable, while the session token and blocking state are read-only. A BridgeCommand goes out
 * through Run, which returns nothing, through a RunAndWait that returns a CommandAnswer, or
 * through a RunAndWait that hands the answer to an IRunAndWaitResponder.
 */
using System;
namespace Rennetor.Communication {
    public interface IBridgeCommandManager : IDisposable {

        Boolean IsNull();
        String SessionToken { get; }
        String Host { get; set; }
        String Port { get; set; }
        String BasePath { get; set; }
        String Username { get; set; }
        String PasswordHash { get; set; }
        Boolean SingleProcess { get; }
        Boolean IsRunningBlockingCommand { get; }
        void Run(Rennetor.Command.BridgeCommand command);
        Rennetor.NData.CommandAnswer RunAndWait(Rennetor.Command.BridgeCommand command);
        void RunAndWait(Rennetor.Command.BridgeCommand command, IRunAndWaitResponder responder);
        Boolean IsServerLocked();
        void CloseConnection();
    }
}
