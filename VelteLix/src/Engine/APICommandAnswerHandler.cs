/*
 * Reacts to server answers for synchronous API commands. Most callbacks do nothing. Server
 * commands can trigger a ResponseCommand through CommandManager and pass conflict-refresh tags to
 * ChangedHandler. A server lock throws a busy exception when no BusyHandler is set, while
 * WaitForServer polls the server in steps until BusyHandler's timeout runs out. The three handlers
 * are set through write-only setters and must be assigned before the methods that dereference them
 * run: BusyHandler before WaitForServer, and CommandManager before a server command that requests
 * a response.
 */
namespace VelteLix.Engine
{
    using global::Rennetor.Communication;
    using global::Rennetor.NData;
    using global::Rennetor.Command;
    using global::RallaVik;
    using VelteLix.Util;
    using System;
    using System.Collections.Generic;
    using System.Threading;

    internal class APICommandAnswerHandler : ICommandAnswerHandler
    {
        public IBridgeCommandManager CommandManager { private get; set; }
        public ServerBusyHandler BusyHandler { private get; set; }
        public ModelChangedHandler ChangedHandler { private get; set; }

        public void QueueAnswer(CommandAnswer data)
        {
        }

        public void HandleConnection(CommandAnswer answer)
        {
        }


        public void HandleEventData(BridgeCommand command, CommandAnswer data)
        {
            // API command/answer is synchronous
            // this function needs not to be implemented for C# implementation
        }

        public void HandleServerCommand(CommandAnswer data)
        {
            // Only the exact string "True" sends a response; any other value, null included, sends
            // nothing, since the literal is the receiver of Equals.
            if ("True".Equals(data.SendResponse))
            {
                CommandManager.Run(new ResponseCommand());
            }
            // A null tag array means the server asked for no refresh, so the changed handler is
            // not called.
            if (data.RefreshDueToConflicts != null)
            {
                HandleModelChangeOnServer(data.RefreshDueToConflicts);
            }
        }

        public void HandleModelChangeOnServer(string[] modelTags)
        {
            // Be sure that handler exists
            if (this.ChangedHandler != null)
            {
                this.ChangedHandler.HandleModelChangeOnServer(new ModelChangeInfo(modelTags));
            }
        }

        public void HandleConflict(List<NConflict> conflicts)
        {
            // Conflicts are cleared through the engine rather than reported to a handler.
            APIEngine.ClearConflicts(conflicts);
        }

        public void HandleServerLocked(BridgeCommand command, NServerLockedInfo lockedInfo, bool runAndWait)
        {
            // With a busy handler set, nothing happens here; only a missing handler turns the lock
            // into an immediate exception.
            if (this.BusyHandler == null)
            {
                throwServerBusyException(lockedInfo);
            }
        }

        public void HandleLowPriorityError(BridgeCommand command, Exception exception)
        {
            // API commands are synchronous and needs no check that an correct low priority command really succeeded
            // For example it makes no sense to register a handler until we get an answer, and in fact we must have gotton one.
        }

        public void WaitForServer(NServerLockedInfo lockedInfo)
        {
            BusyHandler.PreWaitForServer(lockedInfo.HostName, lockedInfo.UserName);
            bool serverStillLocked = true;
            // The loop's increment clause queries the server after each sleep, so the first check
            // happens only after one sleep. Example: with TimeOut 2500 it sleeps 1000, 1000 and
            // 500 ms, checking after each, and stops early as soon as the server is unlocked. With
            // TimeOut 0, nothing sleeps and the lock counts as still held.
            for (long wait = 0; serverStillLocked && wait < BusyHandler.TimeOut; serverStillLocked = CommandManager.IsServerLocked())
            {
                // Each step is at most one second, and the last step is trimmed to the time left,
                // so the int cast never overflows.
                long waitInc = Math.Min(1000, BusyHandler.TimeOut - wait);
                Thread.Sleep((int)waitInc);
                wait += waitInc;
            }
            // The handler learns the outcome before any exception is thrown.
            BusyHandler.PostWaitForServer(serverStillLocked);
            if (serverStillLocked)
            {
                throwServerBusyException(lockedInfo);
            }
        }

        /// <summary>
        /// Host and user name travel with the exception as parameter pairs.
        /// </summary>
        private void throwServerBusyException(NServerLockedInfo lockedInfo)
        {
            CsException e = new CsException("Server_is_in_use_by_another_client");
            e.AddParameterPair("Host_name", lockedInfo.HostName);
            e.AddParameterPair("Username", lockedInfo.UserName);
            throw e;
        }
    }
}
