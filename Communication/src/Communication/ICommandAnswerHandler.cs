/*
 * Callback contract for CommandAnswer data in several forms: connection and queued answers, event
 * data tied to a BridgeCommand, server commands, lock information with a runAndWait flag, conflict
 * lists and low-priority errors.
 */
using System;
using System.Collections.Generic;
using Rennetor.NData;
using Rennetor.Command;

namespace Rennetor.Communication
{
    public interface ICommandAnswerHandler
    {
        void HandleConnection(CommandAnswer data);
        void QueueAnswer(CommandAnswer data);
        void HandleEventData(BridgeCommand command, CommandAnswer data);
        void HandleServerCommand(CommandAnswer data);
        void HandleServerLocked(BridgeCommand command, NServerLockedInfo lockedInfo, bool runAndWait);
        void HandleConflict(List<NConflict> conflicts);
        void HandleLowPriorityError(BridgeCommand command, Exception exception);
    }
}
