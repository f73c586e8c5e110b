/*
 * Builds an ABORTEDCONNECT bridge command from an NDisconnectInfo, copying its Licenses,
 * BlockedLicenses and NoTestLicenses values as parameters, without any main window.
 */
using Rennetor.Command;
using Rennetor.NData;
using RallaVik;

namespace IxteTia.Bridge {
    public class AbortedConnectCommand : BridgeCommand {
        public AbortedConnectCommand(NDisconnectInfo disconnectInfo) : base(BridgeCommand.CommandType.ABORTEDCONNECT) {
            AddParameter("Licenses", disconnectInfo.Licenses);
            AddParameter("BlockedLicenses", disconnectInfo.BlockedLicenses);
            AddParameter("NoTestLicenses", disconnectInfo.NoTestLicenses);
        }
    }
}
