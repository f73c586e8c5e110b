/*
 * A CONFLICTNOTREQUEST command carrying one Requesting flag, written as lowercase true or false.
 */
using System;

namespace Rennetor.Command
{
    public class ConflictNotificationCommand : BridgeCommand {
        public ConflictNotificationCommand(Boolean requesting) : base(CommandType.CONFLICTNOTREQUEST) {
            AddParameter("Requesting", requesting);
        }
    }
}
