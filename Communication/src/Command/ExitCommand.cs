/*
 * An EXIT command with a ShutdownServer flag, false by default, whose ClosesConnection override
 * returns true.
 */
using System;

namespace Rennetor.Command
{
    public class ExitCommand : BridgeCommand {
        public ExitCommand(Boolean shutdownServer) : base(CommandType.EXIT) {
            AddParameter("ShutdownServer", shutdownServer);
        }
        public ExitCommand() : this(false) {
        }

        public override Boolean ClosesConnection() {
            return true;
        }
    }
}
