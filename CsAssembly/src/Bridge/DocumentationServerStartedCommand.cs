/*
 * Builds a non-blocking DOCUMENTATIONSERVERSTARTED command with ClientHost, DocPort and, when
 * given, ErrorMessage; it is not tied to a main window.
 */
using Rennetor.Command;
using RallaVik;
using IxteTia.Util;
using Clipboard = System.Windows.Clipboard;

namespace IxteTia.Bridge {
    public class DocumentationServerStartedCommand : BridgeCommand {
        
        public DocumentationServerStartedCommand(string localIPAddress, string docPort, string errorMessage) : base(BridgeCommand.CommandType.DOCUMENTATIONSERVERSTARTED) {
            // Constructing the command also stores the address under cs.solrhost, even if the
            // command is never sent.
            SystemUtil.SetProperty("cs.solrhost", localIPAddress);
            AddParameter("ClientHost", localIPAddress);
            AddParameter("DocPort", docPort);
            if (errorMessage != null)
                AddParameter("ErrorMessage", errorMessage);
        }

        public override bool IsBlocking() {
            return false;
        }
    }
}
