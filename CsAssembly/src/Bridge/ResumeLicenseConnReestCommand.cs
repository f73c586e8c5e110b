/*
 * Builds a non-blocking RESUMELICCONNREEST command carrying a session token as Session, without a
 * main window.
 */
using System;
using Rennetor.Command;

namespace IxteTia.Bridge {

    public class ResumeLicenseConnReestCommand : BridgeCommand {
        public ResumeLicenseConnReestCommand(String sessionToken) : base(BridgeCommand.CommandType.RESUMELICCONNREEST) {
            AddParameter("Session", sessionToken);            
        }

        public override bool IsBlocking() {
            return false;
        }
    }
}
