/*
 * Implements IBridgeCommandManager with members that do nothing. Run and both RunAndWait overloads
 * return without sending anything, and the synchronous RunAndWait gives back null. IsNull returns
 * true so callers can tell this manager apart from one with a live connection. The fixed flags
 * report a single process, no blocking command and an unlocked server.
 */
namespace Rennetor.Communication {
    using System;
    using Rennetor.Command;
    using Rennetor.NData;
    
    
    public class NullBridgeCommandManager : IBridgeCommandManager, IDisposable {
        
        /// <summary>
        /// SessionToken can only be set inside the class and nothing here sets it, so it stays
        /// null.
        /// </summary>
        public string SessionToken {
            get;
            private set;
        }
        
        public string Host {
            get;
            set;
        }
        
        public string Port {
            get;
            set;
        }
        
        public string BasePath {
            get;
            set;
        }
        
        public string Username {
            get;
            set;
        }
        
        public string PasswordHash {
            get;
            set;
        }
        
        public bool SingleProcess {
            get {
                return true;
            }
        }
        
        public bool IsRunningBlockingCommand {
            get {
                return false;
            }
        }
        
        public bool IsNull() {
            return true;
        }
        
        public void Run(BridgeCommand command) {
        }
        
        /// <summary>
        /// Callers get null instead of a CommandAnswer and must handle that before reading the
        /// answer.
        /// </summary>
        public CommandAnswer RunAndWait(BridgeCommand command) {
            return null;
        }
        
        public void RunAndWait(BridgeCommand command, IRunAndWaitResponder responder) {
        }
        
        public bool IsServerLocked() {
            return false;
        }
        
        public void CloseConnection() {
        }
        
        public void Dispose() {
        }
    }
}
